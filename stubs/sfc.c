/* Stand-in for sfc.dll (Windows File Protection). Linux has no Windows File Protection, so no file
   is protected. */
#include <stdint.h>

int SfcIsFileProtected(void *rpcHandle, const uint16_t *fileName)
{
    (void)rpcHandle;
    (void)fileName;
    return 0;
}
