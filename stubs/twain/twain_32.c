/* Scanner stand-in: a TWAIN data source manager with one source, built as libtwain_32.so beside
 * the program (cc -shared -fPIC -o libtwain_32.so twain_32.c). Its paper is the image file that
 * the environment variable STUB_SCANNER_IMAGE names: a file transfer copies that file to the file
 * that the program set up. With the variable unset or its file missing, the transfer fails. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#pragma pack(push, 2)
typedef struct {
    uint32_t Id;
    uint16_t MajorNum, MinorNum, Language, Country;
    char Info[34];
    uint16_t ProtocolMajor, ProtocolMinor;
    uint32_t SupportedGroups;
    char Manufacturer[34], ProductFamily[34], ProductName[34];
} TW_IDENTITY;
typedef struct { void *pEvent; uint16_t TWMessage; } TW_EVENT;
typedef struct { char FileName[256]; uint16_t Format; int16_t VRefNum; } TW_SETUPFILEXFER;
typedef struct { uint16_t Count; uint32_t EOJ; } TW_PENDINGXFERS;
#pragma pack(pop)

enum { DG_CONTROL = 1, DG_IMAGE = 2 };
enum { DAT_CAPABILITY = 1, DAT_EVENT = 2, DAT_IDENTITY = 3, DAT_PARENT = 4, DAT_PENDINGXFERS = 5,
       DAT_SETUPFILEXFER = 7, DAT_USERINTERFACE = 9, DAT_IMAGEFILEXFER = 0x105 };
enum { MSG_NULL = 0, MSG_GETDEFAULT = 3, MSG_GET = 1, MSG_SET = 6, MSG_XFERREADY = 0x101, MSG_OPENDSM = 0x301,
       MSG_CLOSEDSM = 0x302, MSG_OPENDS = 0x401, MSG_CLOSEDS = 0x402, MSG_USERSELECT = 0x403,
       MSG_DISABLEDS = 0x501, MSG_ENABLEDS = 0x502, MSG_PROCESSEVENT = 0x601, MSG_ENDXFER = 0x701 };
enum { TWRC_SUCCESS = 0, TWRC_FAILURE = 1, TWRC_DSEVENT = 4, TWRC_NOTDSEVENT = 5, TWRC_XFERDONE = 6 };

static const char *source_name = "Stand-in Scanner";
static int xfer_ready;
static char xfer_file[256];

static uint16_t copy_paper(void)
{
    const char *paper = getenv("STUB_SCANNER_IMAGE");
    FILE *in = paper ? fopen(paper, "rb") : NULL, *out;
    char buffer[65536];
    size_t n;
    if (!in)
        return TWRC_FAILURE;
    out = fopen(xfer_file, "wb");
    if (!out) {
        fclose(in);
        return TWRC_FAILURE;
    }
    while ((n = fread(buffer, 1, sizeof buffer, in)) > 0)
        fwrite(buffer, 1, n, out);
    fclose(in);
    fclose(out);
    return TWRC_XFERDONE;
}

uint16_t DSM_Entry(TW_IDENTITY *origin, TW_IDENTITY *dest, uint32_t dg, uint16_t dat, uint16_t msg, void *data)
{
    (void)dest;
    dg &= 0xffff;
    if (dg == DG_CONTROL && dat == DAT_PARENT) {
        if (msg == MSG_OPENDSM)
            origin->Id = 1;
        return msg == MSG_OPENDSM || msg == MSG_CLOSEDSM ? TWRC_SUCCESS : TWRC_FAILURE;
    }
    if (dg == DG_CONTROL && dat == DAT_IDENTITY) {
        TW_IDENTITY *source = data;
        if (msg == MSG_GETDEFAULT || msg == MSG_USERSELECT) {
            memset(source, 0, sizeof *source);
            source->Id = 2;
            strcpy(source->ProductName, source_name);
            return TWRC_SUCCESS;
        }
        if (msg == MSG_OPENDS)
            return strcmp(source->ProductName, source_name) == 0 ? TWRC_SUCCESS : TWRC_FAILURE;
        return msg == MSG_CLOSEDS ? TWRC_SUCCESS : TWRC_FAILURE;
    }
    if (dg == DG_CONTROL && dat == DAT_CAPABILITY)
        return msg == MSG_SET ? TWRC_SUCCESS : TWRC_FAILURE;
    if (dg == DG_CONTROL && dat == DAT_USERINTERFACE) {
        xfer_ready = msg == MSG_ENABLEDS;
        return TWRC_SUCCESS;
    }
    if (dg == DG_CONTROL && dat == DAT_EVENT && msg == MSG_PROCESSEVENT) {
        TW_EVENT *event = data;
        event->TWMessage = xfer_ready ? MSG_XFERREADY : MSG_NULL;
        if (!xfer_ready)
            return TWRC_NOTDSEVENT;
        xfer_ready = 0;
        return TWRC_DSEVENT;
    }
    if (dg == DG_CONTROL && dat == DAT_SETUPFILEXFER && msg == MSG_SET) {
        snprintf(xfer_file, sizeof xfer_file, "%s", ((TW_SETUPFILEXFER *)data)->FileName);
        return TWRC_SUCCESS;
    }
    if (dg == DG_IMAGE && dat == DAT_IMAGEFILEXFER && msg == MSG_GET)
        return copy_paper();
    if (dg == DG_CONTROL && dat == DAT_PENDINGXFERS && msg == MSG_ENDXFER) {
        ((TW_PENDINGXFERS *)data)->Count = 0;
        return TWRC_SUCCESS;
    }
    return TWRC_FAILURE;
}
