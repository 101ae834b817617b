/*
 * Stand-in for the Windows print spooler (winspool.drv) and for the two Kernel32 calls that the
 * print library makes with it (FormatMessage, LocalFree); none of them exists here. The library's
 * DllImports reach this file, built as libwinspool.so, through the dllmaps of its .dll.config.
 *
 * Its print system is a plain text file that names one printer a line (a network printer
 * connection is written \\server\printer), named by the environment variable LOGSHEET_PRINTERS.
 * Without that file the spooler counts as not running. Errors are left in errno, which is where
 * Mono reads the last Win32 error of a SetLastError call.
 */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_INVALID_HANDLE 6
#define ERROR_INSUFFICIENT_BUFFER 122
#define RPC_S_SERVER_UNAVAILABLE 1722
#define ERROR_INVALID_PRINTER_NAME 1801
#define ERROR_MR_MID_NOT_FOUND 317

static const struct { int code; const char *text; } messages[] = {
    { ERROR_INVALID_HANDLE, "The handle is invalid." },
    { ERROR_INSUFFICIENT_BUFFER, "The data area passed to a system call is too small." },
    { RPC_S_SERVER_UNAVAILABLE, "The RPC server is unavailable." },
    { ERROR_INVALID_PRINTER_NAME, "The printer name is invalid." },
};

/* A handle holds the name it was opened with; the local print server's is empty. */
typedef struct { char name[512]; } printer_handle;

/* UTF-16 (as Mono marshals a CharSet.Unicode string) to UTF-8, for the names of the BMP. */
static void to_utf8(const uint16_t *in, char *out, size_t size)
{
    size_t n = 0;
    for (; *in && n + 4 < size; in++) {
        uint16_t c = *in;
        if (c < 0x80) {
            out[n++] = (char)c;
        } else if (c < 0x800) {
            out[n++] = (char)(0xC0 | (c >> 6));
            out[n++] = (char)(0x80 | (c & 0x3F));
        } else {
            out[n++] = (char)(0xE0 | (c >> 12));
            out[n++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[n++] = (char)(0x80 | (c & 0x3F));
        }
    }
    out[n] = 0;
}

int OpenPrinterW(const uint16_t *pPrinterName, void **phPrinter, void *pDefault)
{
    const char *path = getenv("LOGSHEET_PRINTERS");
    FILE *file = path ? fopen(path, "r") : NULL;
    char wanted[512] = "", line[512];
    int found;

    *phPrinter = NULL;
    if (!file) {
        errno = RPC_S_SERVER_UNAVAILABLE;
        return 0;
    }
    if (pPrinterName)
        to_utf8(pPrinterName, wanted, sizeof wanted);
    found = pPrinterName == NULL;
    while (!found && fgets(line, sizeof line, file)) {
        line[strcspn(line, "\r\n")] = 0;
        found = strcmp(line, wanted) == 0;
    }
    fclose(file);
    if (!found) {
        errno = ERROR_INVALID_PRINTER_NAME;
        return 0;
    }

    printer_handle *handle = malloc(sizeof *handle);
    strcpy(handle->name, wanted);
    *phPrinter = handle;
    return 1;
}

int ClosePrinter(void *hPrinter)
{
    if (!hPrinter) {
        errno = ERROR_INVALID_HANDLE;
        return 0;
    }
    free(hPrinter);
    return 1;
}

/* Only FORMAT_MESSAGE_ALLOCATE_BUFFER | FROM_SYSTEM, as the library calls it: the text of a
 * system error code in a buffer that LocalFree releases. */
int FormatMessage(int dwFlags, void *lpSource, int dwMessageId, int dwLanguageId, char **lpBuffer, int nSize, void *Arguments)
{
    for (size_t i = 0; i < sizeof messages / sizeof messages[0]; i++) {
        if (messages[i].code == dwMessageId) {
            *lpBuffer = strdup(messages[i].text);
            return (int)strlen(*lpBuffer);
        }
    }
    *lpBuffer = NULL;
    errno = ERROR_MR_MID_NOT_FOUND;
    return 0;
}

void *LocalFree(void *hMem)
{
    free(hMem);
    return NULL;
}
