/*
 * Declares the value types a wireless profile layer works with: connection mode, authentication
 * and encryption choices, a length-plus-pointer buffer and a numbered set of result codes. None of
 * these types has behaviour of its own; they only fix the names and numeric values that other code
 * stores and compares.
 */
using System;
using System.Management;
using System.ServiceProcess;
using NETPROVLib;

namespace WPSAPI_SP2
{
    /// <summary>
    /// Internal, and its members take 0 and 1 in declaration order, so reordering them changes any
    /// stored value.
    /// </summary>
    internal enum connectType
    {
        IBSS,
        ESS
    }

    public enum authenticationType
    {
        Open,
        Shared,
        AutoSwitch,
        WPA,
        WPA2,
        WPAPSK,
        WPANone,
        unknown

    }

    public enum encryptionType
    {
        /// <summary>
        /// None is 0, so an unassigned encryptionType field reads as None.
        /// </summary>
        None,
        WEP,
        TKIP,
        AES
    }
    /// <summary>
    /// Pairs a byte count with an unmanaged address; nothing in the struct allocates or frees the
    /// memory that data points to.
    /// </summary>
    internal struct RAW_DATA
    {
        public uint length;
        public IntPtr data;
    }


    public enum WZCERRORMESSAGE
    {
        /// <summary>
        /// Only success is pinned to 0, and each later member counts up by one, so SSID_NOT_FOUND
        /// is 4 and inserting a member shifts every code after it.
        /// </summary>
        WZC_PROFILE_SUCCESS = 0,
        WZC_PROFILE_XML_ERROR_NO_VERSION,
        WZC_PROFILE_XML_ERROR_BAD_VERSION,
        WZC_PROFILE_XML_ERROR_UNSUPPORTED_VERSION,
        WZC_PROFILE_XML_ERROR_SSID_NOT_FOUND,
        WZC_PROFILE_XML_ERROR_BAD_SSID,
        WZC_PROFILE_XML_ERROR_CONNECTION_TYPE,
        WZC_PROFILE_XML_ERROR_AUTHENTICATION,
        WZC_PROFILE_XML_ERROR_ENCRYPTION,
        WZC_PROFILE_XML_ERROR_KEY_PROVIDED_AUTOMATICALLY,
        WZC_PROFILE_XML_ERROR_1X_ENABLED,
        WZC_PROFILE_XML_ERROR_EAP_METHOD,
        WZC_PROFILE_XML_ERROR_BAD_KEY_INDEX,
        WZC_PROFILE_XML_ERROR_KEY_INDEX_RANGE,
        WZC_PROFILE_XML_ERROR_BAD_NETWORK_KEY,
        /// <summary>
        /// The CONFIG-prefixed codes start here at 15.
        /// </summary>
        WZC_PROFILE_CONFIG_ERROR_INVALID_AUTH_FOR_CONNECTION_TYPE,
        WZC_PROFILE_CONFIG_ERROR_INVALID_ENCRYPTION_FOR_AUTHMODE,
        WZC_PROFILE_CONFIG_ERROR_KEY_REQUIRED,
        WZC_PROFILE_CONFIG_ERROR_KEY_INDEX_REQUIRED,
        WZC_PROFILE_CONFIG_ERROR_KEY_INDEX_NOT_APPLICABLE,
        WZC_PROFILE_CONFIG_ERROR_1X_NOT_ALLOWED,
        WZC_PROFILE_CONFIG_ERROR_1X_NOT_ALLOWED_KEY_REQUIRED,
        WZC_PROFILE_CONFIG_ERROR_1X_NOT_ENABLED_KEY_PROVIDED,
        WZC_PROFILE_CONFIG_ERROR_EAP_METHOD_REQUIRED,
        WZC_PROFILE_CONFIG_ERROR_EAP_METHOD_NOT_APPLICABLE,
        WZC_PROFILE_CONFIG_ERROR_WPA_NOT_SUPPORTED,
        WZC_PROFILE_CONFIG_ERROR_WPA_ENCRYPTION_NOT_SUPPORTED,
        /// <summary>
        /// The SET-prefixed codes start at 27.
        /// </summary>
        WZC_PROFILE_SET_ERROR_DUPLICATE_NETWORK,
        WZC_PROFILE_SET_ERROR_MEMORY_ALLOCATION,
        WZC_PROFILE_SET_ERROR_READING_1X_CONFIG,
        WZC_PROFILE_SET_ERROR_WRITING_1X_CONFIG,
        WZC_PROFILE_SET_ERROR_WRITING_WZC_CFG,
        WZC_PROFILE_API_ERROR_NOT_SUPPORTED,
        WZC_PROFILE_API_ERROR_FAILED_TO_LOAD_XML,
        WZC_PROFILE_API_ERROR_FAILED_TO_LOAD_SCHEMA,
        WZC_PROFILE_API_ERROR_XML_VALIDATION_FAILED,
        /// <summary>
        /// INTERNAL is the last code, 36.
        /// </summary>
        WZC_PROFILE_API_ERROR_INTERNAL
    }
}
