/* Stand-in for the touchpad API DLL (BriveriaTPApi.dll) that SysaVex loads: keeps the touchpad
   on (1) or off (0) and whether it is initialised. The driver counts as loaded unless the
   environment variable TPAPI_DRIVER is "0" (set by a test). */
#include <stdlib.h>
#include <string.h>

static int status = 1, initialised;

int ATPDLL_GetDrvLoadStatus(void)
{
    const char *d = getenv("TPAPI_DRIVER");
    return !d || strcmp(d, "0") != 0;
}

int ATPDLL_BriveriaTPHwInit(void) { return initialised = ATPDLL_GetDrvLoadStatus(); }

int ATPDLL_BriveriaTPHwDeInit(void)
{
    initialised = 0;
    return 1;
}

int ATPDLL_GetTPStatus(int *s)
{
    if (!initialised)
        return 0;
    *s = status;
    return 1;
}

int ATPDLL_SetTPStatus(int s)
{
    if (!initialised || (s != 0 && s != 1))
        return 0;
    status = s;
    return 1;
}
