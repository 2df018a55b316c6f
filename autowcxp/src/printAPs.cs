/*
 * For each adapter GUID, fetches that adapter's access point list and prints it, passing each
 * call's result to checkResult.
 */
using WPSAPI_SP2;
using System.Collections;

partial class Program
{
    static void printAPs()
    {
        string[] guids;
        checkResult(wapi.getInterfaces(out guids));
        foreach (string guid in guids)
        {
            ArrayList apList;
            checkResult(wapi.getAPList(guid, out apList));
            printAPList(apList);
        }
    }
}
