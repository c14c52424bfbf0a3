/*
 * Stand-in for Windows' kernel32 on Linux: not the real library. It serves the two calls the
 * library makes, GetVersionEx and GetProductInfo, and reports what its environment says, as
 * Windows reports what its registry holds:
 *   KERNEL32_PRODUCT_TYPE  wProductType (1 workstation, 2 domain controller, 3 server)
 *   KERNEL32_SUITE_MASK    wSuiteMask (0x200 is XP Home)
 *   KERNEL32_PRODUCT_INFO  the product code GetProductInfo returns (e.g. 0x30 Professional)
 * Values are read on every call, in decimal or 0x hex; a variable not set reads as 0.
 * The build compiles it into libkernel32.so and libkernel32.dll.so.
 */
#include <stdint.h>
#include <stdlib.h>

/* The ANSI OSVERSIONINFOEX layout (156 bytes). */
typedef struct
{
    uint32_t dwOSVersionInfoSize;
    uint32_t dwMajorVersion;
    uint32_t dwMinorVersion;
    uint32_t dwBuildNumber;
    uint32_t dwPlatformId;
    char szCSDVersion[128];
    uint16_t wServicePackMajor;
    uint16_t wServicePackMinor;
    uint16_t wSuiteMask;
    uint8_t wProductType;
    uint8_t wReserved;
} OSVERSIONINFOEXA;

static long read_variable(const char *name)
{
    const char *value = getenv(name);
    if (value == NULL)
    {
        return 0;
    }
    int hex = value[0] == '0' && (value[1] == 'x' || value[1] == 'X');
    return strtol(value, NULL, hex ? 16 : 10);
}

int GetVersionEx(OSVERSIONINFOEXA *osvi)
{
    osvi->wSuiteMask = (uint16_t)read_variable("KERNEL32_SUITE_MASK");
    osvi->wProductType = (uint8_t)read_variable("KERNEL32_PRODUCT_TYPE");
    return 1;
}

int GetProductInfo(int dwOSMajorVersion, int dwOSMinorVersion, int dwSpMajorVersion,
                   int dwSpMinorVersion, int *pdwReturnedProductType)
{
    *pdwReturnedProductType = (int)read_variable("KERNEL32_PRODUCT_INFO");
    return 1;
}
