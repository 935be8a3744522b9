/*
 * Stand-in for Windows' kernel32 INI reader, for running TransSymbolList off Windows under Mono
 * (src/App.config maps KERNEL32.DLL to the libkernel32.so built from this file). It holds only
 * GetPrivateProfileStringW, in the two forms that ReadINI (src/Symbols.cs) calls:
 *  - with a key: that key's value, trimmed, or the default when the section or key is missing;
 *  - with a null key: every key name of the section, each ended by a NUL and the list by one more.
 * It returns the count of characters written, the final NUL left out, as Windows does, and never
 * writes more than `size` characters. Section and key names are compared without regard to case,
 * '\' in the path is taken as '/', and the file is read as UTF-8 and handed back as UTF-16.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t wchar16;

static size_t wlen(const wchar16 *s)
{
    size_t n = 0;
    while (s[n]) n++;
    return n;
}

static int is_blank(wchar16 c) { return c == ' ' || c == '\t' || c == '\r' || c == '\n'; }

static wchar16 fold(wchar16 c) { return c >= 'a' && c <= 'z' ? c - 'a' + 'A' : c; }

static void trim(const wchar16 **b, const wchar16 **e)
{
    while (*b < *e && is_blank(**b)) (*b)++;
    while (*e > *b && is_blank((*e)[-1])) (*e)--;
}

static int same_name(const wchar16 *b, const wchar16 *e, const wchar16 *name)
{
    size_t n = wlen(name);
    if ((size_t)(e - b) != n) return 0;
    for (size_t i = 0; i < n; i++)
        if (fold(b[i]) != fold(name[i])) return 0;
    return 1;
}

/* UTF-8 to UTF-16; `out` holds at least n units, as no sequence gives more units than bytes. */
static size_t utf8_to_utf16(const unsigned char *s, size_t n, wchar16 *out)
{
    size_t i = 0, o = 0;
    while (i < n) {
        uint32_t c = s[i++];
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more) c &= 0x3F >> more;
        for (; more > 0 && i < n; more--) c = (c << 6) | (s[i++] & 0x3F);
        if (c >= 0x10000) {
            c -= 0x10000;
            out[o++] = (wchar16)(0xD800 | (c >> 10));
            out[o++] = (wchar16)(0xDC00 | (c & 0x3FF));
        } else {
            out[o++] = (wchar16)c;
        }
    }
    return o;
}

/* The UTF-16 path as a UTF-8 file name, with '\' taken as '/'. */
static char *file_name(const wchar16 *p)
{
    size_t n = wlen(p);
    char *name = malloc(n * 3 + 1), *o = name;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = p[i] == '\\' ? '/' : p[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n)
            c = 0x10000 + ((c - 0xD800) << 10) + (p[++i] - 0xDC00);
        if (c < 0x80) {
            *o++ = (char)c;
        } else if (c < 0x800) {
            *o++ = (char)(0xC0 | c >> 6);
            *o++ = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            *o++ = (char)(0xE0 | c >> 12);
            *o++ = (char)(0x80 | (c >> 6 & 0x3F));
            *o++ = (char)(0x80 | (c & 0x3F));
        } else {
            *o++ = (char)(0xF0 | c >> 18);
            *o++ = (char)(0x80 | (c >> 12 & 0x3F));
            *o++ = (char)(0x80 | (c >> 6 & 0x3F));
            *o++ = (char)(0x80 | (c & 0x3F));
        }
    }
    *o = 0;
    return name;
}

/* The whole file as UTF-16, without a byte order mark; NULL when it cannot be read. */
static wchar16 *read_text(const wchar16 *path, size_t *len)
{
    char *name = file_name(path);
    FILE *f = fopen(name, "rb");
    free(name);
    if (f == NULL) return NULL;
    size_t cap = 4096, n = 0, got;
    unsigned char *bytes = malloc(cap);
    while ((got = fread(bytes + n, 1, cap - n, f)) > 0) {
        n += got;
        if (n == cap) bytes = realloc(bytes, cap *= 2);
    }
    fclose(f);
    wchar16 *text = malloc((n + 1) * sizeof(wchar16));
    *len = utf8_to_utf16(bytes, n, text);
    free(bytes);
    if (*len > 0 && text[0] == 0xFEFF) memmove(text, text + 1, --*len * sizeof(wchar16));
    return text;
}

int GetPrivateProfileStringW(const wchar16 *section, const wchar16 *key, const wchar16 *def,
                             wchar16 *ret, int size, const wchar16 *path)
{
    if (ret == NULL || size <= 0) return 0;
    if (def == NULL) def = (const wchar16 *)u"";

    size_t len = 0;
    wchar16 *text = read_text(path, &len);
    /* What would be written, before it is cut to the caller's buffer. */
    wchar16 *all = malloc((len + wlen(def) + 2) * sizeof(wchar16));
    size_t n = 0;
    int found = 0, in_section = 0;

    const wchar16 *line = text, *end = text + len;
    while (text != NULL && line < end && !found) {
        const wchar16 *b = line, *e = line;
        while (e < end && *e != '\n') e++;
        line = e + 1;
        trim(&b, &e);
        if (b < e && *b == '[') {
            const wchar16 *nb = b + 1, *ne = nb;
            while (ne < e && *ne != ']') ne++;
            trim(&nb, &ne);
            in_section = same_name(nb, ne, section);
            continue;
        }
        const wchar16 *eq = b;
        while (eq < e && *eq != '=') eq++;
        if (!in_section || eq == e) continue;
        const wchar16 *kb = b, *ke = eq;
        trim(&kb, &ke);
        if (key == NULL) {
            memcpy(all + n, kb, (ke - kb) * sizeof(wchar16));
            n += ke - kb;
            all[n++] = 0;
        } else if (same_name(kb, ke, key)) {
            const wchar16 *vb = eq + 1, *ve = e;
            trim(&vb, &ve);
            memcpy(all, vb, (ve - vb) * sizeof(wchar16));
            n = ve - vb;
            found = 1;
        }
    }
    if (key != NULL && !found) {
        n = wlen(def);
        memcpy(all, def, n * sizeof(wchar16));
    }

    /* What does not fit is cut: a value is still ended by a NUL, a list by two. */
    int count = n < (size_t)size ? (int)n : key != NULL ? size - 1 : size >= 2 ? size - 2 : 0;
    memcpy(ret, all, count * sizeof(wchar16));
    ret[count] = 0;
    if (key == NULL && n >= (size_t)size && size >= 2) ret[size - 1] = 0;
    free(all);
    free(text);
    return count;
}
