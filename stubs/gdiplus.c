/* Stand-in for gdiplus.dll: the module keeps GDI+ object pointers in 4-byte slots (the status
 * field right after them), so this hands it 32-bit handles for the objects and takes the low 32
 * bits of what it is handed. Debian's libgdiplus does the drawing and encoding. Called members
 * only, with those a caller uses to make the objects. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

#define EXPORT __attribute__((visibility("default")))
typedef int Status;
enum { Ok = 0, GenericError = 1, InvalidParameter = 2, OutOfMemory = 3 };

static void *gdiplus;
static void **objects;
static uint32_t object_count, object_capacity;
static pthread_mutex_t table_lock = PTHREAD_MUTEX_INITIALIZER;

static void *real(const char *name)
{
    /* Mono loads this stand-in into the global scope: libgdiplus binds its own calls to its
     * own functions first (RTLD_DEEPBIND), not to these of the same names. */
    if (!gdiplus && !(gdiplus = dlopen("libgdiplus.so.0", RTLD_NOW | RTLD_LOCAL | RTLD_DEEPBIND)))
        gdiplus = dlopen("libgdiplus.so", RTLD_NOW | RTLD_LOCAL | RTLD_DEEPBIND);
    void *f = gdiplus ? dlsym(gdiplus, name) : NULL;
    if (!f) {
        fprintf(stderr, "gdiplus stand-in: libgdiplus has no %s\n", name);
        abort();
    }
    return f;
}

#define REAL(ret, name, args) static ret(*name##_real) args; if (!name##_real) name##_real = (ret(*) args)real(#name)

/* Handles are 1-based indexes into the table; a freed slot is reused. */
static uint32_t to_handle(void *object)
{
    uint32_t h = 0;
    pthread_mutex_lock(&table_lock);
    for (uint32_t i = 0; i < object_count; i++)
        if (!objects[i]) { h = i + 1; break; }
    if (!h) {
        if (object_count == object_capacity) {
            uint32_t capacity = object_capacity ? object_capacity * 2 : 64;
            void **grown = realloc(objects, capacity * sizeof *objects);
            if (!grown) { pthread_mutex_unlock(&table_lock); return 0; }
            objects = grown;
            object_capacity = capacity;
        }
        h = ++object_count;
    }
    objects[h - 1] = object;
    pthread_mutex_unlock(&table_lock);
    return h;
}

static void *from_handle(uintptr_t handle)
{
    uint32_t h = (uint32_t)handle;
    pthread_mutex_lock(&table_lock);
    void *object = h && h <= object_count ? objects[h - 1] : NULL;
    pthread_mutex_unlock(&table_lock);
    return object;
}

static void release_handle(uintptr_t handle)
{
    uint32_t h = (uint32_t)handle;
    pthread_mutex_lock(&table_lock);
    if (h && h <= object_count)
        objects[h - 1] = NULL;
    pthread_mutex_unlock(&table_lock);
}

/* Makes a handle for a new object and writes it where the module keeps it. */
static Status hand_out(Status status, void *object, uintptr_t *out)
{
    if (status == Ok) {
        uintptr_t h = to_handle(object);
        if (!h)
            return OutOfMemory;
        *out = h;
    }
    return status;
}

EXPORT Status GdiplusStartup(uint32_t *token, const void *input, void *output)
{
    REAL(Status, GdiplusStartup, (uintptr_t *, const void *, void *));
    uintptr_t t;
    Status status = GdiplusStartup_real(&t, input, output);
    uintptr_t h = 0;
    status = hand_out(status, (void *)t, &h);
    if (status == Ok)
        *token = (uint32_t)h;
    return status;
}

EXPORT void GdiplusShutdown(uint32_t token)
{
    REAL(void, GdiplusShutdown, (uintptr_t));
    GdiplusShutdown_real((uintptr_t)from_handle(token));
    release_handle(token);
}

EXPORT void *GdipAlloc(uint32_t size) { REAL(void *, GdipAlloc, (size_t)); return GdipAlloc_real(size); }
EXPORT void GdipFree(void *p) { REAL(void, GdipFree, (void *)); GdipFree_real(p); }

EXPORT Status GdipCreateBitmapFromScan0(int w, int h, int stride, int format, uint8_t *scan0, uintptr_t *bitmap)
{
    REAL(Status, GdipCreateBitmapFromScan0, (int, int, int, int, uint8_t *, void **));
    void *b = NULL;
    Status status = GdipCreateBitmapFromScan0_real(w, h, stride, format, scan0, &b);
    return hand_out(status, b, bitmap);
}

EXPORT Status GdipGetImageGraphicsContext(uintptr_t image, uintptr_t *graphics)
{
    REAL(Status, GdipGetImageGraphicsContext, (void *, void **));
    void *g = NULL;
    Status status = GdipGetImageGraphicsContext_real(from_handle(image), &g);
    return hand_out(status, g, graphics);
}

EXPORT Status GdipDrawImageRect(uintptr_t graphics, uintptr_t image, float x, float y, float w, float h)
{
    REAL(Status, GdipDrawImageRect, (void *, void *, float, float, float, float));
    return GdipDrawImageRect_real(from_handle(graphics), from_handle(image), x, y, w, h);
}

EXPORT Status GdipDrawImageRectI(uintptr_t graphics, uintptr_t image, int x, int y, int w, int h)
{
    REAL(Status, GdipDrawImageRectI, (void *, void *, int, int, int, int));
    return GdipDrawImageRectI_real(from_handle(graphics), from_handle(image), x, y, w, h);
}

EXPORT Status GdipDeleteGraphics(uintptr_t graphics)
{
    REAL(Status, GdipDeleteGraphics, (void *));
    Status status = GdipDeleteGraphics_real(from_handle(graphics));
    if (status == Ok)
        release_handle(graphics);
    return status;
}

EXPORT Status GdipDisposeImage(uintptr_t image)
{
    REAL(Status, GdipDisposeImage, (void *));
    Status status = GdipDisposeImage_real(from_handle(image));
    if (status == Ok)
        release_handle(image);
    return status;
}

EXPORT Status GdipSaveImageToFile(uintptr_t image, const uint16_t *file, const void *clsid, const void *params)
{
    REAL(Status, GdipSaveImageToFile, (void *, const uint16_t *, const void *, const void *));
    return GdipSaveImageToFile_real(from_handle(image), file, clsid, params);
}

EXPORT Status GdipCreateHBITMAPFromBitmap(uintptr_t bitmap, uintptr_t *hbitmap, uint32_t background)
{
    REAL(Status, GdipCreateHBITMAPFromBitmap, (void *, void **, uint32_t));
    void *hb = NULL;
    Status status = GdipCreateHBITMAPFromBitmap_real(from_handle(bitmap), &hb, background);
    return hand_out(status, hb, hbitmap);
}

/* The codec descriptions are passed on in the platform's own layout. */
EXPORT Status GdipGetImageEncodersSize(uint32_t *count, uint32_t *size)
{
    REAL(Status, GdipGetImageEncodersSize, (uint32_t *, uint32_t *));
    return GdipGetImageEncodersSize_real(count, size);
}

EXPORT Status GdipGetImageEncoders(uint32_t count, uint32_t size, void *encoders)
{
    REAL(Status, GdipGetImageEncoders, (uint32_t, uint32_t, void *));
    return GdipGetImageEncoders_real(count, size, encoders);
}

EXPORT Status GdipCreateStringFormat(int flags, uint16_t language, uintptr_t *format)
{
    REAL(Status, GdipCreateStringFormat, (int, uint16_t, void **));
    void *f = NULL;
    Status status = GdipCreateStringFormat_real(flags, language, &f);
    return hand_out(status, f, format);
}

EXPORT Status GdipCloneStringFormat(uintptr_t format, uintptr_t *clone)
{
    REAL(Status, GdipCloneStringFormat, (void *, void **));
    void *f = NULL;
    Status status = GdipCloneStringFormat_real(from_handle(format), &f);
    return hand_out(status, f, clone);
}

EXPORT Status GdipDeleteStringFormat(uintptr_t format)
{
    REAL(Status, GdipDeleteStringFormat, (void *));
    Status status = GdipDeleteStringFormat_real(from_handle(format));
    if (status == Ok)
        release_handle(format);
    return status;
}

EXPORT Status GdipGetStringFormatFlags(uintptr_t format, int *flags)
{
    REAL(Status, GdipGetStringFormatFlags, (void *, int *));
    return GdipGetStringFormatFlags_real(from_handle(format), flags);
}
