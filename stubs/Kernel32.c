/* Stand-in for the Windows system library Kernel32, which Linux lacks: only the CloseHandle that
   004_IDisposableDemo's MyResource calls. It closes the handle as a file descriptor. */
#include <stdint.h>
#include <unistd.h>

/* Nonzero when the handle was closed; 0 for a null handle, as Windows does for an invalid one. */
int CloseHandle(void *handle)
{
    return handle != NULL && close((int)(intptr_t)handle) == 0;
}
