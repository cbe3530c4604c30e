/* Native stand-in for the kernel32.dll call that the code page encoding provider (System.Text.Encoding.CodePages,
 * registered by 006's HTML FileService) makes for the system's default code pages. Mono has no kernel32, so
 * GetCPInfoExW answers here: the ANSI code page (CP_ACP, 0) is windows-1252, the OEM one (CP_OEMCP, 1) is 437, and any
 * other code page is described as itself, single-byte, with '?' as its default character. */
#include <stdint.h>
#include <string.h>

typedef struct
{
    uint32_t MaxCharSize;
    uint8_t DefaultChar[2];
    uint8_t LeadByte[12];
    uint16_t UnicodeDefaultChar;
    uint32_t CodePage;
    uint16_t CodePageName[260];
} CPINFOEXW;

int GetCPInfoExW(uint32_t codePage, uint32_t flags, CPINFOEXW *info)
{
    (void)flags;
    memset(info, 0, sizeof *info);
    info->MaxCharSize = 1;
    info->DefaultChar[0] = '?';
    info->UnicodeDefaultChar = '?';
    info->CodePage = codePage == 0 ? 1252 : codePage == 1 ? 437 : codePage;
    return 1;
}
