/* Stand-in for Windows' kernel32 GlobalMemoryStatus, mapped for SolveVia with Mono's dllmap
 * (003_SolveVia/SolveVia.dll.config). It fills the caller's MEMORY_INFO (eight 32-bit fields) from
 * this machine's /proc/meminfo as 32-bit Windows does: a value past 32 bits reads as 0xFFFFFFFF.
 * Built by SolveVia's build with gcc. */
#include <stdint.h>
#include <stdio.h>
#include <string.h>

typedef struct {
    uint32_t dwLength, dwMemoryLoad, dwTotalPhys, dwAvailPhys,
             dwTotalPageFile, dwAvailPageFile, dwTotalVirtual, dwAvailVirtual;
} MEMORY_INFO;

static uint32_t clamp(unsigned long long bytes)
{
    return bytes > 0xFFFFFFFFull ? 0xFFFFFFFFu : (uint32_t)bytes;
}

/* a "Name: value kB" line of a /proc file, in bytes */
static unsigned long long field(const char *file, const char *name)
{
    char line[256];
    unsigned long long kb = 0;
    size_t length = strlen(name);
    FILE *f = fopen(file, "r");
    if (!f) return 0;
    while (fgets(line, sizeof line, f))
        if (strncmp(line, name, length) == 0 && line[length] == ':') { sscanf(line + length + 1, "%llu", &kb); break; }
    fclose(f);
    return kb * 1024;
}

void GlobalMemoryStatus(MEMORY_INFO *info)
{
    unsigned long long total = field("/proc/meminfo", "MemTotal");
    unsigned long long avail = field("/proc/meminfo", "MemAvailable");
    unsigned long long swap = field("/proc/meminfo", "SwapTotal");
    unsigned long long swapFree = field("/proc/meminfo", "SwapFree");
    unsigned long long used = field("/proc/self/status", "VmSize");
    const unsigned long long virtualSize = 0x7FFE0000ull; /* a 32-bit process's user address space */

    info->dwLength = sizeof *info;
    info->dwMemoryLoad = total ? (uint32_t)((total - avail) * 100 / total) : 0;
    info->dwTotalPhys = clamp(total);
    info->dwAvailPhys = clamp(avail);
    info->dwTotalPageFile = clamp(total + swap);
    info->dwAvailPageFile = clamp(avail + swapFree);
    info->dwTotalVirtual = (uint32_t)virtualSize;
    info->dwAvailVirtual = used < virtualSize ? (uint32_t)(virtualSize - used) : 0;
}
