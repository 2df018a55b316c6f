/* Stand-in for Windows XP SP2's wzcsapi.dll, its WZC service and the radio, whose scan is read from
 * the file that WZC_SCAN names, one AP a line: {adapter-guid} BSSID-hex RSSI-dBm DSConfig-kHz SSID */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { uint32_t length; void *data; } RAW_DATA;
typedef struct { uint16_t *wszGuid; } INTF_KEY_ENTRY;
typedef struct { uint32_t dwNumIntfs; INTF_KEY_ENTRY *pIntfs; } INTFS_KEY_TABLE;
typedef struct {
    uint16_t *wszGuid, *wszDescr;
    uint32_t dwContext, ulMediaState, ulMediaType, ulPhysicalMediaType;
    int32_t nInfraMode, nAuthMode, nWepStatus;
    uint32_t dwCtlFlags, dwDynFlags, dwCapabilities;
    RAW_DATA rdNicCapabilities, rdSSID, rdBSSID, rdBSSIDList, rdStSSIDList, rdCtrlData;
} INTF_ENTRY;

typedef struct { char guid[64], mac[13], ssid[33]; int32_t rssi; uint32_t ds; } AP;

/* Reads the scan file into *aps; returns the number of APs, or -1 when it can't be read. */
static int readScan(AP **aps)
{
    const char *path = getenv("WZC_SCAN");
    FILE *f = path ? fopen(path, "r") : NULL;
    char line[256];
    int n = 0, at;
    if (!f)
        return -1;
    *aps = NULL;
    while (fgets(line, sizeof line, f)) {
        AP ap = {0};
        if (sscanf(line, "%63s %12s %d %u %n", ap.guid, ap.mac, &ap.rssi, &ap.ds, &at) < 4)
            continue;
        line[strcspn(line, "\r\n")] = 0;
        strncpy(ap.ssid, line + at, 32);
        *aps = realloc(*aps, ++n * sizeof(AP));
        (*aps)[n - 1] = ap;
    }
    fclose(f);
    return n;
}

uint32_t WZCEnumInterfaces(uint16_t *pSrvAddr, INTFS_KEY_TABLE *pIntfs)
{
    AP *aps;
    int n = readScan(&aps), i, j;
    if (n < 0)
        return 1062;
    pIntfs->dwNumIntfs = 0;
    pIntfs->pIntfs = calloc(n + 1, sizeof(INTF_KEY_ENTRY));
    for (i = 0; i < n; i++) {
        for (j = 0; j < i && strcmp(aps[j].guid, aps[i].guid); j++)
            ;
        if (j < i)
            continue;
        uint16_t *w = pIntfs->pIntfs[pIntfs->dwNumIntfs++].wszGuid = calloc(64, 2);
        for (j = 0; aps[i].guid[j]; j++)
            w[j] = aps[i].guid[j];
    }
    free(aps);
    return 0;
}

uint32_t WZCQueryInterface(uint16_t *pSrvAddr, uint32_t dwInFlags, INTF_ENTRY *pIntf, uint32_t *pdwOutFlags)
{
    AP *aps;
    char guid[64] = {0};
    int n = readScan(&aps), i, b;
    uint32_t count = 0;
    unsigned char *list, *e;
    if (n < 0)
        return 1062;
    for (i = 0; i < 63 && pIntf->wszGuid[i]; i++)
        guid[i] = (char)pIntf->wszGuid[i];
    list = calloc(1, 4 + n * 104);
    for (i = 0; i < n; i++) {
        if (strcmp(aps[i].guid, guid))
            continue;
        e = list + 4 + count++ * 104;
        *(uint32_t *)e = 104;
        for (b = 0; b < 6; b++)
            sscanf(aps[i].mac + 2 * b, "%2hhx", e + 4 + b);
        *(uint32_t *)(e + 12) = strlen(aps[i].ssid);
        memcpy(e + 16, aps[i].ssid, strlen(aps[i].ssid));
        *(int32_t *)(e + 52) = aps[i].rssi;
        *(uint32_t *)(e + 72) = aps[i].ds;
    }
    free(aps);
    if (count == 0) {
        free(list);
        return 2;
    }
    *(uint32_t *)list = count;
    pIntf->rdBSSIDList.length = 4 + count * 104;
    pIntf->rdBSSIDList.data = list;
    *pdwOutFlags = dwInFlags;
    return 0;
}
