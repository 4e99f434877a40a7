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

/* ---- Scene-cut editor (003): USER32, GDI32, MSVCR90 and KERNEL32 functions it reaches ---- */
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <errno.h>
#include <dlfcn.h>

/* user32 PostMessageW: there are no Windows windows to post to, so the post fails (0), as
   Windows answers for a handle that is not a window. */
int PostMessageW(void *hwnd, uint32_t msg, uintptr_t wparam, intptr_t lparam)
{
    (void)hwnd; (void)msg; (void)wparam; (void)lparam;
    return 0;
}

/* gdi32 DeleteObject: under Mono an HBITMAP (Bitmap.GetHbitmap) is a libgdiplus image, so it
   is freed with GdipDisposeImage from the libgdiplus that System.Drawing loaded. Nonzero on
   success. */
int DeleteObject(void *object)
{
    static int (*dispose_image)(void *);
    if (object == NULL)
        return 0;
    if (dispose_image == NULL) {
        static const char *names[] = { "libgdiplus.so.0", "libgdiplus.so", NULL };
        for (int i = 0; names[i] != NULL && dispose_image == NULL; i++) {
            void *lib = dlopen(names[i], RTLD_LAZY | RTLD_NOLOAD);
            if (lib == NULL)
                lib = dlopen(names[i], RTLD_LAZY);
            if (lib != NULL)
                dispose_image = (int (*)(void *))dlsym(lib, "GdipDisposeImage");
        }
        if (dispose_image == NULL)
            return 0;
    }
    return dispose_image(object) == 0; /* Gdiplus Ok */
}

/* msvcr90 operator new (??2@YAPAXI@Z) and operator delete (??3@YAXPAX@Z): the mangled names
   are not C identifiers, so the exe's dllmap maps them to these with <dllentry>. new(0) gives a
   distinct block, as C++ requires; delete(NULL) does nothing. */
void *msvcr90_new(size_t size)
{
    return malloc(size != 0 ? size : 1);
}

void msvcr90_delete(void *block)
{
    free(block);
}

/* Converts a NUL-terminated UTF-16 string to a malloc'd UTF-8 one; '\' becomes '/'. */
static char *utf16_to_utf8_path(const uint16_t *text)
{
    size_t n = 0;
    while (text[n] != 0)
        n++;
    char *out = malloc(n * 3 + 1), *p = out;
    if (out == NULL)
        return NULL;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = text[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && text[i + 1] >= 0xDC00 && text[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (text[++i] - 0xDC00);
        if (c == '\\')
            c = '/';
        if (c < 0x80) {
            *p++ = (char)c;
        } else if (c < 0x800) {
            *p++ = (char)(0xC0 | (c >> 6));
            *p++ = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            *p++ = (char)(0xE0 | (c >> 12));
            *p++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *p++ = (char)(0x80 | (c & 0x3F));
        } else {
            *p++ = (char)(0xF0 | (c >> 18));
            *p++ = (char)(0x80 | ((c >> 12) & 0x3F));
            *p++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *p++ = (char)(0x80 | (c & 0x3F));
        }
    }
    *p = 0;
    return out;
}

/* kernel32 DeleteFileW: deletes the file named by the UTF-16 path. Nonzero on success; 0 with
   errno set (e.g. ENOENT) on failure. */
int DeleteFileW(const uint16_t *path)
{
    if (path == NULL) {
        errno = EINVAL;
        return 0;
    }
    char *name = utf16_to_utf8_path(path);
    if (name == NULL)
        return 0;
    int ok = unlink(name) == 0;
    free(name);
    return ok;
}

/* msvcr90 wcslen on Windows' 2-byte wchar_t (named apart from the C library's, mapped by
   <dllentry>). */
size_t msvcr90_wcslen(const uint16_t *text)
{
    size_t n = 0;
    while (text[n] != 0)
        n++;
    return n;
}
