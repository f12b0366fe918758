/* Stand-in for the two calls of Windows' kernel32 that INIFILE makes, GetPrivateProfileString and
   WritePrivateProfileString, working on the INI file itself. Backend.csproj builds it with gcc into
   libkernel32.so beside the assemblies, where Mono finds it for [DllImport("kernel32")]. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* The whole file, or NULL when it is absent. */
static char *slurp(const char *path)
{
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    rewind(f);
    char *s = malloc(n + 1);
    s[fread(s, 1, n, f)] = 0;
    fclose(f);
    return s;
}

/* Whether the text from p to e, blanks around it aside, is name, without regard to case. */
static int same(const char *p, const char *e, const char *name)
{
    while (p < e && isspace((unsigned char)*p)) p++;
    while (e > p && isspace((unsigned char)e[-1])) e--;
    return (size_t)(e - p) == strlen(name) && strncasecmp(p, name, e - p) == 0;
}

/* Offsets in s: the key's value and the end of its line (-1 when absent), and the end of the
   section's last non-blank line (-1 when the section is absent). */
struct spot { long val, end, section_end; };

static struct spot find(const char *s, const char *section, const char *key)
{
    struct spot r = { -1, -1, -1 };
    int in = 0;
    for (const char *p = s; *p; ) {
        const char *e = strchr(p, '\n');
        if (!e) e = p + strlen(p);
        const char *q = p;
        while (q < e && isspace((unsigned char)*q)) q++;
        const char *c = q < e && *q == '[' ? memchr(q, ']', e - q) : NULL;
        const char *eq = memchr(q, '=', e - q);
        if (c) in = same(q + 1, c, section);
        else if (in && eq && r.val < 0 && same(q, eq, key)) { r.val = eq + 1 - s; r.end = e - s; }
        if (in && q < e) r.section_end = (*e ? e + 1 : e) - s;
        p = *e ? e + 1 : e;
    }
    return r;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret, int size, const char *path)
{
    char *s = slurp(path);
    struct spot r = { -1, -1, -1 };
    if (s) r = find(s, section, key);
    const char *v = r.val < 0 ? def : s + r.val;
    size_t n = r.val < 0 ? strlen(def) : (size_t)(r.end - r.val);
    while (n && isspace((unsigned char)*v)) v++, n--;
    while (n && isspace((unsigned char)v[n - 1])) n--;
    if (n >= (size_t)size) n = size - 1;
    memcpy(ret, v, n);
    ret[n] = 0;
    free(s);
    return (int)n;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *path)
{
    char *s = slurp(path);
    if (!s) s = calloc(1, 1);
    struct spot r = find(s, section, key);
    FILE *f = fopen(path, "wb");
    if (!f) { free(s); return 0; }
    if (r.val >= 0) {
        fwrite(s, 1, r.val, f);
        fprintf(f, "%s%s", val, s + r.end);
    } else if (r.section_end >= 0) {
        fwrite(s, 1, r.section_end, f);
        fprintf(f, "%s%s=%s\n%s", s[r.section_end - 1] == '\n' ? "" : "\n", key, val, s + r.section_end);
    } else {
        fprintf(f, "%s%s[%s]\n%s=%s\n", s, *s && s[strlen(s) - 1] != '\n' ? "\n" : "", section, key, val);
    }
    fclose(f);
    free(s);
    return 1;
}
