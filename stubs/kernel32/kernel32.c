/* Stand-in for Windows' kernel32 GlobalMemoryStatusEx, mapped for SolveVia with Mono's dllmap
 * (003_SolveVia/SolveVia.dll.config). It fills the caller's MEMORY_INFO (MEMORYSTATUSEX: two 32-bit
 * fields, then seven 64-bit ones) from this machine's /proc/meminfo, and like Windows fails (returns
 * 0) unless the caller set dwLength to the structure's size. Built by SolveVia's build with gcc. */
#include <stdint.h>
#include <stdio.h>
#include <string.h>

typedef struct {
    uint32_t dwLength, dwMemoryLoad;
    uint64_t ullTotalPhys, ullAvailPhys, ullTotalPageFile, ullAvailPageFile,
             ullTotalVirtual, ullAvailVirtual, ullAvailExtendedVirtual;
} MEMORY_INFO;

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

int GlobalMemoryStatusEx(MEMORY_INFO *info)
{
    unsigned long long total = field("/proc/meminfo", "MemTotal");
    unsigned long long avail = field("/proc/meminfo", "MemAvailable");
    unsigned long long swap = field("/proc/meminfo", "SwapTotal");
    unsigned long long swapFree = field("/proc/meminfo", "SwapFree");
    unsigned long long used = field("/proc/self/status", "VmSize");
    const unsigned long long virtualSize = 0x7FFFFFFE0000ull; /* a 64-bit process's user address space */

    if (info->dwLength != sizeof *info) return 0;
    info->dwMemoryLoad = total ? (uint32_t)((total - avail) * 100 / total) : 0;
    info->ullTotalPhys = total;
    info->ullAvailPhys = avail;
    info->ullTotalPageFile = total + swap;
    info->ullAvailPageFile = avail + swapFree;
    info->ullTotalVirtual = virtualSize;
    info->ullAvailVirtual = used < virtualSize ? virtualSize - used : 0;
    info->ullAvailExtendedVirtual = 0;
    return 1;
}
