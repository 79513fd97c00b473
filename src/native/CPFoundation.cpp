// The module's own native foundation (CPFoundation.dll): strings, data and objects, with the
// members that the module and its callers call. A CPString holds UTF-8 characters, a CPData
// bytes, a CPObject a shared, counted pointer; each is 16 bytes, as the module's offsets show.
#include <cstdint>
#include <cstring>

#define EXPORT extern "C" __attribute__((visibility("default")))

struct CPData { uint8_t* bytes; uint64_t length; };
struct CPString { char* chars; uint64_t length; };
struct CPObjectControl { void* pointer; uint32_t retainCount; };
struct CPObject { CPObjectControl* control; uint64_t unused; };

static_assert(sizeof(CPData) == 16 && sizeof(CPString) == 16 && sizeof(CPObject) == 16, "16-byte objects");

// A copy of the bytes with a NUL after them, so that a string's copy is also a C string.
static char* CopyWithNul(const void* bytes, uint64_t length)
{
    char* copy = new char[length + 1];
    if (length)
        memcpy(copy, bytes, length);
    copy[length] = 0;
    return copy;
}

static void SetBytes(CPData* d, const void* bytes, uint64_t length)
{
    d->bytes = (uint8_t*)CopyWithNul(bytes, length);
    d->length = length;
}

static void SetChars(CPString* s, const char* chars, uint64_t length)
{
    s->chars = CopyWithNul(chars, length);
    s->length = length;
}

EXPORT CPData* CPData_Create(CPData* h) { SetBytes(h, nullptr, 0); return h; }
EXPORT CPData* CPData_Create_CPData(CPData* h, const CPData* other) { SetBytes(h, other->bytes, other->length); return h; }
EXPORT void CPData_Destroy(CPData* h) { delete[] (char*)h->bytes; h->bytes = nullptr; h->length = 0; }
EXPORT uint32_t CPData_Length(const CPData* h) { return (uint32_t)h->length; }
EXPORT void* CPData_Bytes(const CPData* h) { return h->bytes; }

EXPORT CPData* CPData_Assign(CPData* h, const CPData* other)
{
    if (h != other) {
        char* old = (char*)h->bytes;
        SetBytes(h, other->bytes, other->length);
        delete[] old;
    }
    return h;
}

EXPORT CPString* CPString_Create(CPString* h) { SetChars(h, "", 0); return h; }
EXPORT CPString* CPString_Create_sbyte(CPString* h, const char* chars) { SetChars(h, chars, strlen(chars)); return h; }
EXPORT CPString* CPString_Create_CPString(CPString* h, const CPString* other) { SetChars(h, other->chars, other->length); return h; }
EXPORT void CPString_Destroy(CPString* h) { delete[] h->chars; h->chars = nullptr; h->length = 0; }
EXPORT bool CPString_IsEmpty(const CPString* h) { return h->length == 0; }

// From UTF-16 (the module's wide characters) to UTF-8.
EXPORT CPString* CPString_Create_char(CPString* h, const uint16_t* wide)
{
    uint64_t n = 0;
    while (wide[n])
        n++;
    char* out = new char[n * 3 + 1];
    uint64_t length = 0;
    for (uint64_t i = 0; i < n; i++) {
        uint32_t c = wide[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && wide[i + 1] >= 0xDC00 && wide[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (wide[++i] - 0xDC00);
        if (c < 0x80) {
            out[length++] = (char)c;
        } else if (c < 0x800) {
            out[length++] = (char)(0xC0 | (c >> 6));
            out[length++] = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            out[length++] = (char)(0xE0 | (c >> 12));
            out[length++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[length++] = (char)(0x80 | (c & 0x3F));
        } else {
            out[length++] = (char)(0xF0 | (c >> 18));
            out[length++] = (char)(0x80 | ((c >> 12) & 0x3F));
            out[length++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[length++] = (char)(0x80 | (c & 0x3F));
        }
    }
    SetChars(h, out, length);
    delete[] out;
    return h;
}

EXPORT CPString* CPString_Assign_CPString(CPString* h, const CPString* other)
{
    if (h != other) {
        char* old = h->chars;
        SetChars(h, other->chars, other->length);
        delete[] old;
    }
    return h;
}

EXPORT CPString* CPString_Assign_sbyte(CPString* h, const char* chars)
{
    char* old = h->chars;
    SetChars(h, chars, strlen(chars));
    delete[] old;
    return h;
}

EXPORT CPData* CPString_UTF8Data(const CPString* h, CPData* result)
{
    SetBytes(result, h->chars, h->length);
    return result;
}

EXPORT CPObject* CPObject_Create(CPObject* h) { h->control = nullptr; h->unused = 0; return h; }

EXPORT CPObject* CPObject_Create_void(CPObject* h, void** pointer)
{
    h->control = new CPObjectControl{*pointer, 1};
    h->unused = 0;
    return h;
}

EXPORT void CPObject_Destroy(CPObject* h)
{
    if (h->control && --h->control->retainCount == 0)
        delete h->control;
    h->control = nullptr;
}

EXPORT bool CPObject_IsValid(const CPObject* h) { return h->control && h->control->pointer; }
