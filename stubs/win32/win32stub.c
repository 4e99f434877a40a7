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
#include <stdio.h>
#include <ctype.h>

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

/* msvcr90 wcscpy and _wtoi on 2-byte wchar_t (mapped by <dllentry>): copy with the terminator;
   the leading whitespace, sign and decimal digits as an int (0 when there are none). */
uint16_t *msvcr90_wcscpy(uint16_t *dest, const uint16_t *src)
{
    uint16_t *d = dest;
    while ((*d++ = *src++) != 0)
        ;
    return dest;
}

int msvcr90_wtoi(const uint16_t *text)
{
    int sign = 1, value = 0;
    while (*text == ' ' || (*text >= '\t' && *text <= '\r'))
        text++;
    if (*text == '-' || *text == '+')
        sign = *text++ == '-' ? -1 : 1;
    while (*text >= '0' && *text <= '9')
        value = value * 10 + (*text++ - '0');
    return sign * value;
}

/* kernel32 GetPrivateProfileSectionW: the "key=value" lines of [section] (name compared without
   case) of an INI file read one byte a character, into buffer as NUL-terminated strings followed
   by one more NUL. Blank lines, ';' comments and lines without '=' are left out. Returns the
   characters written without the last NUL; size - 2 when the lines do not fit; 0 when the file
   or the section is missing. */
uint32_t GetPrivateProfileSectionW(const uint16_t *section, uint16_t *buffer, uint32_t size, const uint16_t *file)
{
    char *name = utf16_to_utf8_path(file), line[1024];
    FILE *f = name != NULL ? fopen(name, "r") : NULL;
    uint32_t n = 0;
    int inside = 0, full = 0;
    free(name);
    if (size < 2)
        return 0;
    while (f != NULL && fgets(line, sizeof line, f) != NULL) {
        char *s = line, *end = line + strcspn(line, "\r\n");
        while (*s == ' ' || *s == '\t')
            s++;
        *end = 0;
        if (*s == '[') {
            size_t i = 0;
            for (s++; section[i] != 0 && section[i] < 128 && tolower((unsigned char)s[i]) == tolower(section[i]); i++)
                ;
            inside = section[i] == 0 && s[i] == ']';
        } else if (inside && *s != ';' && strchr(s, '=') != NULL) {
            if (n + (size_t)(end - s) + 2 > size) {
                full = 1;
                break;
            }
            while (s < end)
                buffer[n++] = (unsigned char)*s++;
            buffer[n++] = 0;
        }
    }
    if (f != NULL)
        fclose(f);
    buffer[n] = 0;
    return full ? size - 2 : n;
}
