/*
 * Wraps the WZC service's wzcsapi.dll calls: getInterfaces lists the adapter GUIDs, and getAPList
 * queries one GUID's BSSID list and turns each packed entry into an AP_Datas by reading fixed byte
 * offsets. On failure, both return false and set ErrorMessage through succeeded, so callers check
 * the bool before using the out value.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;

namespace WPSAPI_SP2
{
    internal struct INTFS_KEY_TABLE
    {
        public uint dwNumIntfs;
        public IntPtr pIntfs;
    }

    internal struct INTF_ENTRY
    {
        public IntPtr wszGuid;
        public IntPtr wszDescr;
        public uint dwContext, ulMediaState, ulMediaType, ulPhysicalMediaType;
        public int nInfraMode, nAuthMode, nWepStatus;
        public uint dwCtlFlags, dwDynFlags, dwCapabilities;
        public RAW_DATA rdNicCapabilities, rdSSID, rdBSSID, rdBSSIDList, rdStSSIDList, rdCtrlData;
    }

    /// <summary>
    /// An access point, read from one NDIS_WLAN_BSSID entry of the adapter's BSSID list.
    /// </summary>
    public class AP_Datas
    {
        public string MacAddress;
        public string Ssid;
        public int Rssi;
        public int channel;

        internal AP_Datas(IntPtr bssid)
        {
            byte[] mac = new byte[6];
            // The MAC is the six bytes at offset 4, which ToHexString gives as twelve hex digits
            // with no separators; the SSID's byte count is the int at offset 12, and its bytes
            // follow from offset 16.
            Marshal.Copy(bssid + 4, mac, 0, 6);
            MacAddress = Convert.ToHexString(mac);
            byte[] ssid = new byte[Marshal.ReadInt32(bssid, 12)];
            Marshal.Copy(bssid + 16, ssid, 0, ssid.Length);
            Ssid = Encoding.UTF8.GetString(ssid);
            Rssi = Marshal.ReadInt32(bssid, 52);
            // Offset 72 holds the frequency in kHz, so dividing by 1000 gives MHz.
            int mhz = Marshal.ReadInt32(bssid, 72) / 1000;
            // 2484 MHz is channel 14; other values below 5000 count 5 MHz steps from 2407, so 2412
            // gives 1, and higher values count from 5000, so 5180 gives 36.
            channel = mhz == 2484 ? 14 : mhz < 5000 ? (mhz - 2407) / 5 : (mhz - 5000) / 5;
        }
    }

    public class methods
    {
        const uint INTF_BSSIDLIST = 0x04000000;

        public string ErrorMessage;

        [DllImport("wzcsapi.dll")]
        static extern uint WZCEnumInterfaces(IntPtr pSrvAddr, ref INTFS_KEY_TABLE pIntfs);

        [DllImport("wzcsapi.dll")]
        static extern uint WZCQueryInterface(IntPtr pSrvAddr, uint dwInFlags, ref INTF_ENTRY pIntf, out uint pdwOutFlags);

        bool succeeded(string call, uint ret)
        {
            if (ret != 0)
            {
                ErrorMessage = call + " failed with return code " + ret + ".";
            }
            return ret == 0;
        }

        /// <summary>
        /// Gives the GUIDs of the wireless adapters that the WZC service manages.
        /// </summary>
        public bool getInterfaces(out string[] guids)
        {
            var table = new INTFS_KEY_TABLE();
            guids = new string[0];
            if (! succeeded("WZCEnumInterfaces", WZCEnumInterfaces(IntPtr.Zero, ref table)))
            {
                return false;
            }
            guids = new string[table.dwNumIntfs];
            for (int n = 0; n < guids.Length; n++)
            {
                // pIntfs points to an array of pointers, so entry n is read at n * IntPtr.Size and
                // then copied out as a UTF-16 string.
                guids[n] = Marshal.PtrToStringUni(Marshal.ReadIntPtr(table.pIntfs, n * IntPtr.Size));
            }
            return true;
        }

        /// <summary>
        /// Gives the AP_Datas of the access points that the adapter with this GUID sees.
        /// </summary>
        public bool getAPList(string guid, out ArrayList apList)
        {
            var intf = new INTF_ENTRY();
            uint outFlags;
            apList = new ArrayList();
            intf.wszGuid = Marshal.StringToHGlobalUni(guid);
            uint ret = WZCQueryInterface(IntPtr.Zero, INTF_BSSIDLIST, ref intf, out outFlags);
            // The GUID copy is freed right after the call, before the result is checked, so it is
            // released on failure too.
            Marshal.FreeHGlobal(intf.wszGuid);
            if (! succeeded("WZCQueryInterface", ret))
            {
                return false;
            }
            // The list data starts with a 4-byte entry count, and each entry begins with its own
            // length in bytes, which moves the pointer to the next entry.
            IntPtr bssid = intf.rdBSSIDList.data + 4;
            for (int n = Marshal.ReadInt32(intf.rdBSSIDList.data); n > 0; n--)
            {
                apList.Add(new AP_Datas(bssid));
                bssid += Marshal.ReadInt32(bssid);
            }
            return true;
        }
    }
}
