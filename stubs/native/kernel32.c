/* Stand-in for kernel32 (Windows), for the tests under Mono: LoadLibrary, GetProcAddress and
   FreeLibrary over dlopen/dlsym, GetDiskFreeSpaceEx over statvfs, GlobalMemoryStatusEx over
   sysinfo. Mono finds it through the dllmap in kernel32.dll.config. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <string.h>
#include <sys/statvfs.h>
#include <sys/sysinfo.h>

/* A Windows path as a Unix one: "C:" dropped, '\' turned into '/'. */
static void unix_path(const char *in, char *out, size_t size)
{
    size_t n = 0;
    if (in[0] && in[1] == ':')
        in += 2;
    for (; *in && n + 1 < size; in++)
        out[n++] = *in == '\\' ? '/' : *in;
    out[n] = 0;
}

/* The library stays loaded (RTLD_NODELETE) so that a stand-in keeps its state. */
void *LoadLibrary(const char *name)
{
    char path[4096];
    unix_path(name, path, sizeof path);
    return dlopen(path, RTLD_NOW | RTLD_NODELETE);
}

void *GetProcAddress(void *module, const char *name) { return dlsym(module, name); }

int FreeLibrary(void *module) { return dlclose(module) == 0; }

int GetDiskFreeSpaceEx(const char *dir, uint64_t *freeToCaller, uint64_t *total, uint64_t *totalFree)
{
    char path[4096];
    struct statvfs st;
    unix_path(dir ? dir : ".", path, sizeof path);
    if (statvfs(path[0] ? path : ".", &st) != 0)
        return 0;
    if (freeToCaller) *freeToCaller = (uint64_t)st.f_bavail * st.f_frsize;
    if (total) *total = (uint64_t)st.f_blocks * st.f_frsize;
    if (totalFree) *totalFree = (uint64_t)st.f_bfree * st.f_frsize;
    return 1;
}

int GetDiskFreeSpaceExA(const char *dir, uint64_t *a, uint64_t *t, uint64_t *f)
{
    return GetDiskFreeSpaceEx(dir, a, t, f);
}

/* UTF-16 (CharSet.Unicode) in, UTF-8 out. */
int GetDiskFreeSpaceExW(const uint16_t *dir, uint64_t *a, uint64_t *t, uint64_t *f)
{
    char s[4096];
    size_t n = 0;
    if (!dir)
        return GetDiskFreeSpaceEx(NULL, a, t, f);
    for (; *dir && n + 4 < sizeof s; dir++) {
        if (*dir < 0x80) s[n++] = (char)*dir;
        else if (*dir < 0x800) { s[n++] = 0xC0 | *dir >> 6; s[n++] = 0x80 | (*dir & 0x3F); }
        else { s[n++] = 0xE0 | *dir >> 12; s[n++] = 0x80 | (*dir >> 6 & 0x3F); s[n++] = 0x80 | (*dir & 0x3F); }
    }
    s[n] = 0;
    return GetDiskFreeSpaceEx(s, a, t, f);
}

typedef struct {
    uint32_t dwLength, dwMemoryLoad;
    uint64_t ullTotalPhys, ullAvailPhys, ullTotalPageFile, ullAvailPageFile;
    uint64_t ullTotalVirtual, ullAvailVirtual, ullAvailExtendedVirtual;
} MEMORYSTATUSEX;

/* As on Windows, the caller sets dwLength first. */
int GlobalMemoryStatusEx(MEMORYSTATUSEX *m)
{
    struct sysinfo si;
    if (!m || m->dwLength != sizeof *m || sysinfo(&si) != 0)
        return 0;
    m->ullTotalPhys = (uint64_t)si.totalram * si.mem_unit;
    m->ullAvailPhys = (uint64_t)(si.freeram + si.bufferram) * si.mem_unit;
    m->ullTotalPageFile = m->ullTotalPhys + (uint64_t)si.totalswap * si.mem_unit;
    m->ullAvailPageFile = m->ullAvailPhys + (uint64_t)si.freeswap * si.mem_unit;
    m->ullTotalVirtual = m->ullAvailVirtual = (uint64_t)1 << 47;
    m->ullAvailExtendedVirtual = 0;
    m->dwMemoryLoad = m->ullTotalPhys ? (uint32_t)(100 - m->ullAvailPhys * 100 / m->ullTotalPhys) : 0;
    return 1;
}
