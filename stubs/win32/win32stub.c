/*
 * Stand-in for the Windows system DLLs (kernel32 and the others the programs import).
 * Windows' own DLLs can't be had under Mono on Linux; each program's .config maps the DLL
 * names to this library with <dllmap>. Each function does its work with the C library.
 */
#include <stdint.h>

/* kernel32 SetThreadExecutionState: keeps the state the caller asks for and returns the
   previous one, as Windows does; no power management is done here. */
static uint32_t execution_state = 0x80000000u; /* ES_CONTINUOUS */

uint32_t SetThreadExecutionState(uint32_t flags)
{
    uint32_t previous = execution_state;
    execution_state = flags;
    return previous;
}
