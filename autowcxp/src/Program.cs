/*
 * Command-line tool that lists visible Wi-Fi access points as JSON-style objects. It checks the
 * arguments first, creates the Wi-Fi API object and then hands off to printAPs. Bad arguments
 * print usage and exit with 1; a failed API call exits with 10, printing the error only in verbose
 * mode.
 */
using WPSAPI_SP2;
using System;
using System.Text;
using System.Collections;

partial class Program
{
    static bool isVerbose;
    static WPSAPI_SP2.methods wapi;

    static void help()
    {
        Console.WriteLine("autowcxp.exe [-v] -list");
        Console.WriteLine(" -v verbose");
        Console.WriteLine();
        Environment.Exit(1);
    }

    /// <summary>
    /// Accepts exactly "-list" or "-v -list"; any other argument list, such as "-list -v", reaches
    /// help(), which exits.
    /// </summary>
    static void parseArgs(string[] args)
    {
        if (args.Length < 1)
        {
            help();
        }
        isVerbose = args[0].Equals("-v");
        if (args[0].Equals("-list") && args.Length == 1)
        {
            return;
        }
        if (args.Length < 2)
        {
            help();
        }
        if (args[1].Equals("-list"))
        {
            return;
        }
        help();
    }

    static void haltOnError(string error)
    {
        if (isVerbose)
        {
            Console.Error.WriteLine(error);
        }
        Environment.Exit(10);
    }

    static void checkResult(bool succ)
    {
        if (succ)
        {
            return;
        }
        // Reads wapi.ErrorMessage, so wapi must be created before any check.
        haltOnError("Wifi API call failed. " + wapi.ErrorMessage);
    }

    static void printLine(string name, string value, bool last = false)
    {
        StringBuilder strb = new StringBuilder("  ");
        strb.Append('"').Append(name).Append('"').Append(": ");
        // Backslashes are doubled before quotes are escaped, so a\"b becomes a\\\"b rather than
        // losing the quote's own escape.
        strb.Append('"').Append(value.Replace("\\", "\\\\").Replace("\"", "\\\"")).Append('"');
        if (! last)
        {
            strb.Append(", ");
        }
        Console.WriteLine(strb.ToString());
    }

    /// <summary>
    /// Splits hex pairs with dashes, so "001A2B3C4D5E" becomes "00-1A-2B-3C-4D-5E". An odd trailing
    /// character is dropped, and input shorter than two characters fails on Substring.
    /// </summary>
    static string formatMacAddress(string collapsedAddr)
    {
        var strb = new StringBuilder(22);
        int bytes = collapsedAddr.Length / 2;
        int i = 0;
        for ( ; i < bytes - 1; i++)
        {
            strb.Append(collapsedAddr.Substring(i*2, 2));
            strb.Append("-");
        }
        strb.Append(collapsedAddr.Substring(i*2, 2));

        return strb.ToString();
    }

    /// <summary>
    /// Static so commas separate records across repeated printAPList calls as well as within one.
    /// </summary>
    static int printedRecords = 0;
    static void printAPList(ArrayList apList)
    {
        foreach (AP_Datas apData in apList)
        {
            if (printedRecords != 0)
            {
                Console.WriteLine(",");
            }
            printedRecords++;

            Console.WriteLine("{");
            printLine("mac_address", formatMacAddress(apData.MacAddress));
            printLine("ssid", apData.Ssid);
            printLine("signal_strength", apData.Rssi.ToString());
            printLine("channel", apData.channel.ToString());
            // Always written last with an empty value, so it closes each object without a trailing
            // comma.
            printLine("signal_to_noise", "", true);
            Console.WriteLine("}");
        }
    }

    static int Main(string[] args)
    {
        parseArgs(args);

        wapi = new WPSAPI_SP2.methods();
        printAPs();
        return 0;
    }
}
