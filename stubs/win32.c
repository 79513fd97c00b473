/* Stand-in for the Windows and MSVC-runtime functions that the module calls (KERNEL32, OLEAUT32,
 * ucrtbase, VCRUNTIME140, MSVCP140), for Linux. The module was built for a 32-bit process and
 * keeps heap pointers in 4-byte slots, so this heap hands out memory below 4 GB. Called members
 * only. */
#define _GNU_SOURCE
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <time.h>

#define EXPORT __attribute__((visibility("default")))

/* ---- heap below 4 GB (below 2 GB: the module also widens its 4-byte slots as signed ints):
 * size classes of 2^k bytes, each block with an 8-byte header ---- */
#define ARENA_SIZE (256u << 20)
#define CLASSES 28
static pthread_mutex_t heap_lock = PTHREAD_MUTEX_INITIALIZER;
static char *arena_next, *arena_end;
static void *free_lists[CLASSES];

static void *map_low(size_t size)
{
#ifdef MAP_32BIT
    void *p = mmap(NULL, size, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_32BIT | MAP_NORESERVE, -1, 0);
#else
    void *p = mmap((void *)0x40000000, size, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_NORESERVE, -1, 0);
    if (p != MAP_FAILED && (uintptr_t)p + size > 0x80000000u) {
        munmap(p, size);
        p = MAP_FAILED;
    }
#endif
    return p == MAP_FAILED ? NULL : p;
}

static void *malloc32(size_t size)
{
    int k = 4;
    while (k < CLASSES && ((size_t)1 << k) < size + 8)
        k++;
    if (k == CLASSES)
        return NULL;
    pthread_mutex_lock(&heap_lock);
    char *block = free_lists[k];
    if (block) {
        free_lists[k] = *(void **)block;
    } else {
        size_t need = (size_t)1 << k;
        if (!arena_next || (size_t)(arena_end - arena_next) < need) {
            size_t size_map = need > ARENA_SIZE ? need : ARENA_SIZE;
            arena_next = map_low(size_map);
            arena_end = arena_next ? arena_next + size_map : NULL;
        }
        if (arena_next) {
            block = arena_next;
            arena_next += need;
        }
    }
    pthread_mutex_unlock(&heap_lock);
    if (!block)
        return NULL;
    *(uint64_t *)block = (uint64_t)k;
    return block + 8;
}

static void free32(void *p)
{
    if (!p)
        return;
    char *block = (char *)p - 8;
    int k = (int)*(uint64_t *)block;
    pthread_mutex_lock(&heap_lock);
    *(void **)block = free_lists[k];
    free_lists[k] = block;
    pthread_mutex_unlock(&heap_lock);
}

/* The runtime names are mapped onto these by the module's <dllmap> (ucrtbase.dll, VCRUNTIME140.dll).
 * Every block has room for at least 8 bytes, so a 4-byte object can hold a 64-bit GC handle. */
EXPORT void *operator_new(uint32_t size) { return malloc32(size ? size : 1); }
EXPORT void operator_delete(void *p) { free32(p); }
EXPORT void operator_delete_sized(void *p, uint32_t size) { (void)size; free32(p); }
EXPORT void *win_malloc(uint32_t size) { return malloc32(size); }
EXPORT void win_free(void *p) { free32(p); }
EXPORT void *win_memmove(void *d, const void *s, uint32_t n) { return memmove(d, s, n); }
EXPORT void _cexit(void) { fflush(NULL); }

static void fatal(const char *what)
{
    fprintf(stderr, "%s\n", what);
    fflush(stderr);
    abort();
}

EXPORT void _invalid_parameter_noinfo_noreturn(void) { fatal("invalid parameter passed to a C runtime function"); }
EXPORT void ThrowBadArrayNewLength(void) { fatal("unhandled C++ exception: bad array new length"); }

EXPORT void RaiseException(uint32_t code, uint32_t flags, uint32_t nargs, const uint32_t *args)
{
    (void)nargs; (void)args;
    fprintf(stderr, "unhandled exception 0x%08X (flags %u)\n", code, flags);
    fatal("no handler for the raised exception");
}

/* std::exception_ptr, in the 32-bit layout: the exception and its reference count. */
EXPORT void __ExceptionPtrCopy(uint32_t *dst, const uint32_t *src)
{
    dst[0] = src[0];
    dst[1] = src[1];
    if (dst[1])
        __atomic_add_fetch((int32_t *)(uintptr_t)dst[1], 1, __ATOMIC_SEQ_CST);
}

EXPORT void __ExceptionPtrDestroy(uint32_t *p)
{
    if (p[1] && __atomic_sub_fetch((int32_t *)(uintptr_t)p[1], 1, __ATOMIC_SEQ_CST) == 0) {
        free32((void *)(uintptr_t)p[1]);
        free32((void *)(uintptr_t)p[0]);
    }
    p[0] = p[1] = 0;
}

/* ---- KERNEL32 ---- */
static __thread uint32_t last_error;
static uintptr_t pointer_cookie;

EXPORT uint32_t GetLastError(void) { return last_error; }

static uintptr_t cookie(void)
{
    if (!pointer_cookie) {
        struct timespec t;
        clock_gettime(CLOCK_MONOTONIC, &t);
        __atomic_compare_exchange_n(&pointer_cookie, &(uintptr_t){0}, ((uintptr_t)t.tv_nsec << 4) | 0x5A5A0001u,
                                    0, __ATOMIC_SEQ_CST, __ATOMIC_SEQ_CST);
    }
    return pointer_cookie;
}

EXPORT void *EncodePointer(void *p) { return (void *)((uintptr_t)p ^ cookie()); }
EXPORT void *DecodePointer(void *p) { return (void *)((uintptr_t)p ^ cookie()); }

/* A CRITICAL_SECTION holds a pointer to a recursive mutex. */
EXPORT int InitializeCriticalSectionEx(void *cs, uint32_t spin, uint32_t flags)
{
    (void)spin; (void)flags;
    pthread_mutex_t *m = malloc32(sizeof *m);
    if (!m) {
        last_error = 8; /* ERROR_NOT_ENOUGH_MEMORY */
        return 0;
    }
    pthread_mutexattr_t a;
    pthread_mutexattr_init(&a);
    pthread_mutexattr_settype(&a, PTHREAD_MUTEX_RECURSIVE);
    pthread_mutex_init(m, &a);
    pthread_mutexattr_destroy(&a);
    *(pthread_mutex_t **)cs = m;
    return 1;
}

EXPORT void DeleteCriticalSection(void *cs)
{
    pthread_mutex_t *m = *(pthread_mutex_t **)cs;
    if (m) {
        pthread_mutex_destroy(m);
        free32(m);
        *(pthread_mutex_t **)cs = NULL;
    }
}

/* ---- OLEAUT32: BSTRs carry their byte length in the 4 bytes before them ---- */
EXPORT uint16_t *SysAllocStringByteLen(const char *psz, uint32_t len)
{
    char *p = malloc32((size_t)len + 6);
    if (!p)
        return NULL;
    *(uint32_t *)p = len;
    if (psz)
        memcpy(p + 4, psz, len);
    else
        memset(p + 4, 0, len);
    p[4 + len] = p[5 + len] = 0;
    return (uint16_t *)(p + 4);
}

EXPORT uint32_t SysStringByteLen(uint16_t *bstr) { return bstr ? *((uint32_t *)bstr - 1) : 0; }
EXPORT void SysFreeString(uint16_t *bstr) { if (bstr) free32((uint32_t *)bstr - 1); }

/* VARIANT: the type at +0 and the value at +8. */
EXPORT int32_t VariantCopy(void *dest, const void *src)
{
    uint16_t vt = *(const uint16_t *)src;
    if (vt == 8) {
        uint16_t *s = *(uint16_t *const *)((const char *)src + 8);
        uint16_t *copy = s ? SysAllocStringByteLen((const char *)s, SysStringByteLen(s)) : NULL;
        if (s && !copy)
            return (int32_t)0x8007000E; /* E_OUTOFMEMORY */
        if (*(uint16_t *)dest == 8)
            SysFreeString(*(uint16_t **)((char *)dest + 8));
        memset(dest, 0, 16);
        *(uint16_t *)dest = 8;
        *(uint16_t **)((char *)dest + 8) = copy;
        return 0;
    }
    if (vt > 23 || vt == 9 || vt == 12 || vt == 13 || vt == 14 || vt == 15)
        return (int32_t)0x80020008; /* DISP_E_BADVARTYPE */
    if (*(uint16_t *)dest == 8)
        SysFreeString(*(uint16_t **)((char *)dest + 8));
    memcpy(dest, src, 16);
    return 0;
}
