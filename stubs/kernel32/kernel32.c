/*
 * Stand-in for the two INI functions of Windows' kernel32 that ExtLibrary's IniFile calls through
 * DllImport("kernel32"): GetPrivateProfileString and WritePrivateProfileString. Linux has no
 * kernel32, so Mono loads this library, built as libkernel32.so beside ExtLibrary.dll, instead.
 * Strings arrive as narrow (ANSI) strings. Sections and keys match without regard to case, and
 * blanks around keys and values are ignored, as on Windows. Lines are written ending in LF.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Where a key stands in the text of an INI file. */
struct place
{
    const char *line, *line_end;   /* the key's line, with its newline */
    const char *value, *value_end; /* its value */
    const char *insert;            /* after the last line of the section; NULL: no section */
};

/* Reads a whole file into a string; NULL when it cannot be read. */
static char *read_file(const char *path)
{
    FILE *f = fopen(path, "rb");
    if (f == NULL)
        return NULL;
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *text = malloc(size + 1);
    size_t read = fread(text, 1, size, f);
    text[read] = '\0';
    fclose(f);
    return text;
}

/* Narrows the span [*s, *e) to leave out blanks at both ends. */
static void trim(const char **s, const char **e)
{
    while (*s < *e && isspace((unsigned char)**s))
        (*s)++;
    while (*e > *s && isspace((unsigned char)(*e)[-1]))
        (*e)--;
}

static int span_is(const char *s, const char *e, const char *name)
{
    size_t n = strlen(name);
    return (size_t)(e - s) == n && strncasecmp(s, name, n) == 0;
}

/* Looks for the key in the first section of that name; returns whether it is there. */
static int find(const char *text, const char *section, const char *key, struct place *at)
{
    int in_section = 0;
    memset(at, 0, sizeof *at);
    for (const char *p = text; *p != '\0';)
    {
        const char *eol = strchr(p, '\n');
        const char *next = eol != NULL ? eol + 1 : p + strlen(p);
        const char *s = p, *e = eol != NULL ? eol : next;
        trim(&s, &e);
        if (s < e && *s == '[')
        {
            if (in_section)
                break;
            const char *name = s + 1, *name_end = memchr(s, ']', e - s);
            if (name_end == NULL)
                name_end = e;
            trim(&name, &name_end);
            in_section = span_is(name, name_end, section);
            if (in_section)
                at->insert = next;
        }
        else if (in_section && s < e)
        {
            at->insert = next;
            const char *eq = memchr(s, '=', e - s);
            if (eq != NULL)
            {
                const char *k = s, *k_end = eq, *v = eq + 1, *v_end = e;
                trim(&k, &k_end);
                trim(&v, &v_end);
                if (span_is(k, k_end, key))
                {
                    at->line = p;
                    at->line_end = next;
                    at->value = v;
                    at->value_end = v_end;
                    return 1;
                }
            }
        }
        p = next;
    }
    return 0;
}

/* Copies the key's value, or the default, into buffer (at most size - 1 characters and a NUL);
   returns the number of characters copied. */
int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *buffer, int size, const char *path)
{
    struct place at;
    char *text = read_file(path);
    const char *value = def != NULL ? def : "";
    const char *value_end = value + strlen(value);
    if (text != NULL && find(text, section, key, &at))
    {
        value = at.value;
        value_end = at.value_end;
    }
    int n = 0;
    if (size > 0)
    {
        n = value_end - value < size - 1 ? (int)(value_end - value) : size - 1;
        memcpy(buffer, value, n);
        buffer[n] = '\0';
    }
    free(text);
    return n;
}

/* Sets the key in its section: replaces its value, or adds the key to the section, or adds the
   section with the key; creates the file when needed. Returns 0 when the file cannot be written. */
long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    struct place at;
    char *text = read_file(path);
    if (text == NULL)
        text = calloc(1, 1);
    int found = find(text, section, key, &at);
    FILE *f = fopen(path, "wb");
    if (f == NULL)
    {
        free(text);
        return 0;
    }
    if (found)
    {
        fwrite(text, 1, at.line - text, f);
        fprintf(f, "%s=%s\n", key, value);
        fputs(at.line_end, f);
    }
    else if (at.insert != NULL)
    {
        fwrite(text, 1, at.insert - text, f);
        if (at.insert[-1] != '\n')
            fputc('\n', f);
        fprintf(f, "%s=%s\n", key, value);
        fputs(at.insert, f);
    }
    else
    {
        size_t length = strlen(text);
        fputs(text, f);
        if (length > 0 && text[length - 1] != '\n')
            fputc('\n', f);
        fprintf(f, "[%s]\n%s=%s\n", section, key, value);
    }
    fclose(f);
    free(text);
    return 1;
}
