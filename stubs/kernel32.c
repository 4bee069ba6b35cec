/* Stand-in for kernel32's profile API, so that src/IniFile.cs runs under Mono on Linux
   (the tests build it; the program itself calls the real one on Windows).
   GetPrivateProfileStringW and WritePrivateProfileStringW on UTF-16 strings; the file's
   bytes are read and written as Latin-1, names are matched without regard to case and
   names and values are trimmed. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef uint16_t wchar16;

typedef struct {
    char **lines;
    size_t count;
} Profile;

/* A UTF-16 string as Latin-1; NULL stays NULL. */
static char *narrow(const wchar16 *s)
{
    if (!s)
        return NULL;
    size_t n = 0;
    while (s[n])
        n++;
    char *out = malloc(n + 1);
    for (size_t i = 0; i < n; i++)
        out[i] = s[i] < 256 ? (char)s[i] : '?';
    out[n] = 0;
    return out;
}

/* A UTF-16 file name as UTF-8. */
static char *path_of(const wchar16 *s)
{
    size_t n = 0;
    while (s[n])
        n++;
    char *out = malloc(3 * n + 1), *o = out;
    for (size_t i = 0; i < n; i++) {
        if (s[i] < 0x80) {
            *o++ = (char)s[i];
        } else if (s[i] < 0x800) {
            *o++ = (char)(0xC0 | s[i] >> 6);
            *o++ = (char)(0x80 | (s[i] & 0x3F));
        } else {
            *o++ = (char)(0xE0 | s[i] >> 12);
            *o++ = (char)(0x80 | ((s[i] >> 6) & 0x3F));
            *o++ = (char)(0x80 | (s[i] & 0x3F));
        }
    }
    *o = 0;
    return out;
}

static char *trim(char *s)
{
    while (*s == ' ' || *s == '\t')
        s++;
    char *e = s + strlen(s);
    while (e > s && (e[-1] == ' ' || e[-1] == '\t' || e[-1] == '\r' || e[-1] == '\n'))
        *--e = 0;
    return s;
}

/* The file's lines, trimmed; a missing file has none. */
static Profile load(const char *path)
{
    Profile p = { NULL, 0 };
    FILE *f = fopen(path, "rb");
    if (!f)
        return p;
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *text = malloc(size + 1);
    text[fread(text, 1, size, f)] = 0;
    fclose(f);
    p.lines = malloc((size + 1) * sizeof(char *));
    for (char *line = strtok(text, "\n"); line; line = strtok(NULL, "\n"))
        p.lines[p.count++] = strdup(trim(line));
    free(text);
    return p;
}

static void release(Profile *p)
{
    for (size_t i = 0; i < p->count; i++)
        free(p->lines[i]);
    free(p->lines);
}

/* The name of a section header line, trimmed into buf; NULL for other lines. */
static const char *section_name(const char *line, char *buf, size_t size)
{
    const char *end = strchr(line, ']');
    if (line[0] != '[' || !end || (size_t)(end - line) > size)
        return NULL;
    memcpy(buf, line + 1, end - line - 1);
    buf[end - line - 1] = 0;
    return trim(buf);
}

/* Splits a key=value line into its trimmed parts, into buf; 0 for other lines. */
static int key_value(const char *line, char *buf, size_t size, char **key, char **value)
{
    char *eq;
    if (line[0] == '[' || strlen(line) >= size)
        return 0;
    strcpy(buf, line);
    if (!(eq = strchr(buf, '=')))
        return 0;
    *eq = 0;
    *key = trim(buf);
    *value = trim(eq + 1);
    return 1;
}

/* The index of the line after the header of section app; -1 when it is missing. */
static long find_section(const Profile *p, const char *app)
{
    char buf[4096];
    for (size_t i = 0; i < p->count; i++) {
        const char *name = section_name(p->lines[i], buf, sizeof buf - 1);
        if (name && strcasecmp(name, app) == 0)
            return (long)i + 1;
    }
    return -1;
}

/* Copies len chars of out (a list of NUL-ended names when list is set) into the caller's
   buffer of size chars and returns the count written before the closing NUL. */
static uint32_t give(const char *out, size_t len, int list, wchar16 *ret, uint32_t size)
{
    size_t ends = list ? 2 : 1;
    if (size < ends)
        return 0;
    if (len + 1 > size)
        len = size - ends;
    for (size_t i = 0; i < len; i++)
        ret[i] = (unsigned char)out[i];
    ret[len] = 0;
    if (list && len + 1 < size)
        ret[len + 1] = 0;
    return (uint32_t)len;
}

/* Adds name and its NUL to the list out of *len chars. */
static char *append(char *out, size_t *len, const char *name)
{
    out = realloc(out, *len + strlen(name) + 1);
    strcpy(out + *len, name);
    *len += strlen(name) + 1;
    return out;
}

uint32_t GetPrivateProfileStringW(const wchar16 *app_w, const wchar16 *key_w, const wchar16 *def_w,
                                  wchar16 *ret, uint32_t size, const wchar16 *file_w)
{
    char *app = narrow(app_w), *key = narrow(key_w), *def = narrow(def_w), *path = path_of(file_w);
    Profile p = load(path);
    char buf[4096], *k, *v;
    char *out = NULL;
    size_t len = 0;
    long first = app ? find_section(&p, app) : 0;
    uint32_t result;

    if (!app) {
        for (size_t i = 0; i < p.count; i++) {
            const char *name = section_name(p.lines[i], buf, sizeof buf - 1);
            if (name)
                out = append(out, &len, name);
        }
    } else {
        const char *value = def ? trim(def) : "";
        for (long i = first; i >= 0 && (size_t)i < p.count && !section_name(p.lines[i], buf, sizeof buf - 1); i++) {
            if (!key_value(p.lines[i], buf, sizeof buf, &k, &v))
                continue;
            if (!key)
                out = append(out, &len, k);
            else if (strcasecmp(k, key) == 0) {
                value = v;
                break;
            }
        }
        if (key)
            out = append(out, &len, value);
    }
    /* a value: without its NUL; a list: each name with its NUL */
    result = app && key ? give(out, len - 1, 0, ret, size) : give(out, len, 1, ret, size);
    release(&p);
    free(out);
    free(app);
    free(key);
    free(def);
    free(path);
    return result;
}

int32_t WritePrivateProfileStringW(const wchar16 *app_w, const wchar16 *key_w, const wchar16 *value_w,
                                   const wchar16 *file_w)
{
    char *app = narrow(app_w), *key = narrow(key_w), *value = narrow(value_w), *path = path_of(file_w);
    Profile p = load(path);
    char buf[4096], *k, *v;
    char *line = malloc(strlen(key) + strlen(value) + 2);
    sprintf(line, "%s=%s", key, value);

    long at = find_section(&p, app), replace = -1;
    if (at < 0) {
        /* a new section at the end */
        p.lines = realloc(p.lines, (p.count + 2) * sizeof(char *));
        char *header = malloc(strlen(app) + 3);
        sprintf(header, "[%s]", app);
        p.lines[p.count++] = header;
        at = (long)p.count;
    } else {
        for (long i = at; (size_t)i < p.count && !section_name(p.lines[i], buf, sizeof buf - 1); i++) {
            if (key_value(p.lines[i], buf, sizeof buf, &k, &v) && strcasecmp(k, key) == 0) {
                replace = i;
                break;
            }
            if (p.lines[i][0])
                at = i + 1;
        }
    }
    if (replace >= 0) {
        free(p.lines[replace]);
        p.lines[replace] = line;
    } else {
        p.lines = realloc(p.lines, (p.count + 1) * sizeof(char *));
        memmove(p.lines + at + 1, p.lines + at, (p.count - at) * sizeof(char *));
        p.lines[at] = line;
        p.count++;
    }

    FILE *f = fopen(path, "wb");
    if (f) {
        for (size_t i = 0; i < p.count; i++)
            fprintf(f, "%s\r\n", p.lines[i]);
        fclose(f);
    }
    release(&p);
    free(app);
    free(key);
    free(value);
    free(path);
    return f != NULL;
}
