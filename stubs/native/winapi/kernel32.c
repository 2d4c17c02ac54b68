/* Stand-in for the private-profile (INI) functions of Windows' kernel32.dll that the code declares:
 * GetPrivateProfileStringW and WritePrivateProfileStringW. Mono maps KERNEL32.DLL to libwinapi.so
 * through the <dllmap> lines in the .dll.config beside each assembly that declares them.
 * Strings arrive as UTF-16; files are read and written in the Windows code page 1252, lines end in
 * CR LF. Windows' rules: section and key names compare without case and are trimmed, a read value
 * is trimmed and loses one pair of enclosing quotes, the first section of a name counts, a null key
 * lists the section's keys and a null section lists the sections (each followed by NUL, the list
 * by a second NUL, cut at the buffer size; an empty list is one NUL, two for a missing section),
 * a write creates file, section and key, a null value deletes the key and a null key the section. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t WCHAR;
typedef struct { WCHAR *s; int n; int own; } Line; /* a line without its line end */
typedef struct { Line *l; int n; WCHAR *text; } Ini;
enum { BLANK, HEADER, ENTRY, WORD };                  /* WORD: a line without '=' */

static const WCHAR cp1252[32] = {
	0x20AC, 0x81, 0x201A, 0x0192, 0x201E, 0x2026, 0x2020, 0x2021, 0x02C6, 0x2030, 0x0160, 0x2039, 0x0152, 0x8D, 0x017D, 0x8F,
	0x90, 0x2018, 0x2019, 0x201C, 0x201D, 0x2022, 0x2013, 0x2014, 0x02DC, 0x2122, 0x0161, 0x203A, 0x0153, 0x9D, 0x017E, 0x0178 };

static unsigned char to1252(WCHAR w)
{
	if (w < 0x80 || (w >= 0xA0 && w <= 0xFF))
		return (unsigned char)w;
	for (int i = 0; i < 32; i++)
		if (cp1252[i] == w)
			return (unsigned char)(0x80 + i);
	return '?';
}

static WCHAR fold(WCHAR c)
{
	if ((c >= 'a' && c <= 'z') || (c >= 0xE0 && c <= 0xFE && c != 0xF7))
		return c - 0x20;
	if (c == 0x161 || c == 0x153 || c == 0x17E)
		return c - 1;
	return c == 0xFF ? 0x178 : c;
}

static int wlen(const WCHAR *s)
{
	int n = 0;
	while (s[n])
		n++;
	return n;
}

static void trim(WCHAR **s, int *n)
{
	while (*n && (**s == ' ' || **s == '\t'))
		(*s)++, (*n)--;
	while (*n && ((*s)[*n - 1] == ' ' || (*s)[*n - 1] == '\t'))
		(*n)--;
}

/* equal names, without case; b ends with NUL */
static int same(const WCHAR *a, int an, const WCHAR *b)
{
	int bn = wlen(b);
	if (an != bn)
		return 0;
	for (int i = 0; i < an; i++)
		if (fold(a[i]) != fold(b[i]))
			return 0;
	return 1;
}

/* kind of a line; name = section name or key, val = value (both trimmed) */
static int parse(const Line *ln, WCHAR **name, int *nn, WCHAR **val, int *vn)
{
	WCHAR *s = ln->s;
	int n = ln->n;
	trim(&s, &n);
	*vn = 0;
	if (!n || s[0] == ';')
		return BLANK;
	if (s[0] == '[') {
		int e = 1;
		while (e < n && s[e] != ']')
			e++;
		*name = s + 1, *nn = e - 1;
		trim(name, nn);
		return HEADER;
	}
	int e = 0;
	while (e < n && s[e] != '=')
		e++;
	*name = s, *nn = e;
	trim(name, nn);
	if (e == n)
		return WORD;
	*val = s + e + 1, *vn = n - e - 1;
	trim(val, vn);
	return ENTRY;
}

static char *path(const WCHAR *w)
{
	char *p = malloc(3 * wlen(w) + 1), *q = p;
	for (; *w; w++) {
		unsigned c = *w;
		if (c == '\\')
			*q++ = '/';
		else if (c < 0x80)
			*q++ = (char)c;
		else if (c < 0x800)
			*q++ = (char)(0xC0 | c >> 6), *q++ = (char)(0x80 | (c & 0x3F));
		else
			*q++ = (char)(0xE0 | c >> 12), *q++ = (char)(0x80 | (c >> 6 & 0x3F)), *q++ = (char)(0x80 | (c & 0x3F));
	}
	*q = 0;
	return p;
}

static void load(const char *file, Ini *ini)
{
	memset(ini, 0, sizeof *ini);
	FILE *f = fopen(file, "rb");
	if (!f)
		return;
	fseek(f, 0, SEEK_END);
	long size = ftell(f);
	fseek(f, 0, SEEK_SET);
	if (size < 0)
		size = 0;
	unsigned char *b = malloc(size + 1);
	size = (long)fread(b, 1, size, f);
	fclose(f);
	ini->text = malloc((size + 1) * sizeof(WCHAR));
	ini->l = malloc((size + 2) * sizeof(Line));
	int start = 0;
	for (long i = 0; i <= size; i++) {
		if (i < size && b[i] != '\n') {
			ini->text[i] = b[i] >= 0x80 && b[i] < 0xA0 ? cp1252[b[i] - 0x80] : b[i];
			continue;
		}
		int n = (int)i - start;
		if (n && ini->text[i - 1] == '\r')
			n--;
		if (i < size || n)
			ini->l[ini->n++] = (Line){ ini->text + start, n, 0 };
		start = (int)i + 1;
	}
	free(b);
}

static void unload(Ini *ini)
{
	for (int i = 0; i < ini->n; i++)
		if (ini->l[i].own)
			free(ini->l[i].s);
	free(ini->l);
	free(ini->text);
}

/* line of the first header of that name, or -1; *end = the line of the next header or the count */
static int section(const Ini *ini, const WCHAR *sec, int *end)
{
	WCHAR *name, *val;
	int nn, vn, s = -1;
	for (int i = 0; i < ini->n; i++)
		if (parse(&ini->l[i], &name, &nn, &val, &vn) == HEADER) {
			if (s >= 0) {
				*end = i;
				return s;
			}
			if (same(name, nn, sec))
				s = i;
		}
	*end = ini->n;
	return s;
}

/* a list: each name and a NUL, then one more NUL; cut with two NULs at the buffer size */
static void add(WCHAR *list, int *len, const WCHAR *s, int n)
{
	memcpy(list + *len, s, n * sizeof(WCHAR));
	*len += n;
	list[(*len)++] = 0;
}

static uint32_t copy(WCHAR *buf, uint32_t size, const WCHAR *s, uint32_t n, int islist)
{
	if (islist == 2 && size > 1) /* the keys of a missing section: an empty list of two NULs */
		return buf[0] = buf[1] = 0;
	if (islist && n + 1 > size) {
		if (size < 2)
			return buf[0] = 0;
		memcpy(buf, s, (size - 2) * sizeof(WCHAR));
		buf[size - 2] = buf[size - 1] = 0;
		return size - 2;
	}
	if (n > size - 1)
		n = size - 1;
	memcpy(buf, s, n * sizeof(WCHAR));
	buf[n] = 0;
	return n;
}

uint32_t GetPrivateProfileStringW(const WCHAR *sec, const WCHAR *key, const WCHAR *def, WCHAR *buf, uint32_t size, const WCHAR *file)
{
	if (!buf || !size)
		return 0;
	Ini ini;
	char *p = path(file);
	load(p, &ini);
	free(p);
	WCHAR *name, *val, *list = 0;
	int nn, vn, len = 0, end, s = sec ? section(&ini, sec, &end) : -1;
	uint32_t r;
	if (!sec || !key) {
		/* every character of the file at most once, plus a NUL a line */
		int room = ini.n + 1;
		for (int i = 0; i < ini.n; i++)
			room += ini.l[i].n;
		list = malloc(room * sizeof(WCHAR));
		for (int i = sec ? s + 1 : 0; (sec ? s >= 0 && i < end : i < ini.n); i++) {
			int t = parse(&ini.l[i], &name, &nn, &val, &vn);
			if (nn && t == (sec ? ENTRY : HEADER))
				add(list, &len, name, nn);
		}
		r = copy(buf, size, list, len, sec && s < 0 ? 2 : 1);
	} else {
		for (int i = s + 1; s >= 0 && i < end; i++)
			if (parse(&ini.l[i], &name, &nn, &val, &vn) == ENTRY && same(name, nn, key)) {
				if (vn >= 2 && (val[0] == '"' || val[0] == '\'') && val[vn - 1] == val[0])
					val++, vn -= 2;
				r = copy(buf, size, val, vn, 0);
				goto done;
			}
		static const WCHAR none[1];
		val = (WCHAR *)(def ? def : none);
		vn = wlen(val);
		while (vn && val[vn - 1] == ' ')
			vn--;
		r = copy(buf, size, val, vn, 0);
	}
done:
	free(list);
	unload(&ini);
	return r;
}

static void put(Ini *ini, int at, int del, const WCHAR *a, const WCHAR *b)
{
	if (del) {
		if (ini->l[at].own)
			free(ini->l[at].s);
		memmove(ini->l + at, ini->l + at + 1, (--ini->n - at) * sizeof(Line));
		return;
	}
	ini->l = realloc(ini->l, (ini->n + 1) * sizeof(Line));
	memmove(ini->l + at + 1, ini->l + at, (ini->n++ - at) * sizeof(Line));
	int an = wlen(a), bn = b ? wlen(b) : 0;
	Line ln = { malloc((an + bn + 2) * sizeof(WCHAR)), an, 1 };
	if (b) { /* key=value */
		memcpy(ln.s, a, an * sizeof(WCHAR));
		ln.s[an] = '=';
		memcpy(ln.s + an + 1, b, bn * sizeof(WCHAR));
		ln.n = an + 1 + bn;
	} else { /* [section] */
		ln.s[0] = '[';
		memcpy(ln.s + 1, a, an * sizeof(WCHAR));
		ln.s[an + 1] = ']';
		ln.n = an + 2;
	}
	ini->l[at] = ln;
}

int32_t WritePrivateProfileStringW(const WCHAR *sec, const WCHAR *key, const WCHAR *value, const WCHAR *file)
{
	if (!sec) /* all null: flush the cache, which this stand-in does not keep */
		return !key && !value;
	Ini ini;
	char *p = path(file);
	load(p, &ini);
	WCHAR *name, *val;
	int nn, vn, end, s = section(&ini, sec, &end), changed = 1, ok = 1, last = s;
	if (!key) {
		for (int i = end - 1; s >= 0 && i >= s; i--)
			put(&ini, i, 1, 0, 0);
		changed = s >= 0;
	} else if (s < 0) {
		if (value) {
			put(&ini, ini.n, 0, sec, 0);
			put(&ini, ini.n, 0, key, value);
		}
		changed = value != 0;
	} else {
		int i = s + 1;
		for (; i < end; i++) {
			int t = parse(&ini.l[i], &name, &nn, &val, &vn);
			if (t != BLANK)
				last = i;
			if (t == ENTRY && same(name, nn, key))
				break;
		}
		if (i < end) {
			put(&ini, i, 1, 0, 0);
			if (value) { /* the key keeps its spelling */
				WCHAR *k = malloc((nn + 1) * sizeof(WCHAR));
				memcpy(k, name, nn * sizeof(WCHAR));
				k[nn] = 0;
				put(&ini, i, 0, k, value);
				free(k);
			}
		} else if (value)
			put(&ini, last + 1, 0, key, value);
		else
			changed = 0;
	}
	if (changed) {
		FILE *f = fopen(p, "wb");
		ok = f != 0;
		for (int i = 0; f && i < ini.n; i++) {
			for (int j = 0; j < ini.l[i].n; j++)
				fputc(to1252(ini.l[i].s[j]), f);
			fputs("\r\n", f);
		}
		if (f && fclose(f))
			ok = 0;
	}
	free(p);
	unload(&ini);
	return ok;
}
