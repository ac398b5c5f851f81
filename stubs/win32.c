/* The Win32 stand-in: a plain replacement for the parts of GDI, USER, WINMM and KERNEL32 that
 * slimepod calls, so that the game's code runs on Linux under Mono. It is not a renderer: it keeps
 * the objects and state the game makes (brushes, pens, bitmaps, DCs, a window, a timer) and writes
 * one line per call to the file named by WIN32_STUB_LOG (else to stderr), so a run shows what the
 * game drew and played. Handles are small integers; colours are logged as COLORREF (0x00bbggrr). */
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

typedef struct { int x, y; } POINT;
typedef struct { void *hwnd; unsigned message; uintptr_t wParam; intptr_t lParam; unsigned time; POINT pt; } MSG;
typedef intptr_t (*WNDPROC)(void *, unsigned, uintptr_t, intptr_t);
typedef struct {
	unsigned style; WNDPROC lpfnWndProc; int cbClsExtra, cbWndExtra;
	void *hInstance, *hIcon, *hCursor, *hbrBackground; const char *lpszMenuName, *lpszClassName;
} WNDCLASSA;

enum { NONE, BRUSH, PEN, BITMAP, DC, WINDOW };
enum { WM_DESTROY = 2, WM_CLOSE = 0x10, WM_QUIT = 0x12, WM_TIMER = 0x113, MAXOBJ = 1 << 16 };
/* one object: a brush or pen (null, colour, width), a bitmap (w x h), a DC (its pen, brush,
 * bitmap and pen position) or a window (its procedure, DC and whether it lives) */
typedef struct { int kind, null, width, w, h, pen, brush, bmp, x, y, dc, alive; unsigned color; WNDPROC proc; } OBJ;
static OBJ obj[MAXOBJ] = { /* 1-9: the stock objects 0-8 */
	[1] = { .kind = BRUSH, .color = 0xffffff }, [2] = { .kind = BRUSH, .color = 0xc0c0c0 },
	[3] = { .kind = BRUSH, .color = 0x808080 }, [4] = { .kind = BRUSH, .color = 0x404040 },
	[5] = { .kind = BRUSH }, [6] = { .kind = BRUSH, .null = 1 }, [7] = { .kind = PEN, .width = 1, .color = 0xffffff },
	[8] = { .kind = PEN, .width = 1 }, [9] = { .kind = PEN, .null = 1 },
};
static int nobj = 10;
static char cls_name[64];
static WNDPROC cls_proc;
static void *tm_wnd;
static unsigned tm_id, tm_ms, ticks, closed, quit, quit_code;
static double tm_due;

static void lg(const char *fmt, ...)
{
	const char *path = getenv("WIN32_STUB_LOG");
	FILE *f = path && *path ? fopen(path, "a") : stderr;
	va_list ap;
	if (!f)
		return;
	va_start(ap, fmt);
	vfprintf(f, fmt, ap);
	va_end(ap);
	fputc('\n', f);
	if (f != stderr)
		fclose(f);
}

static double now_ms(void)
{
	struct timespec t;
	clock_gettime(CLOCK_MONOTONIC, &t);
	return t.tv_sec * 1000.0 + t.tv_nsec / 1e6;
}

static int make(OBJ o)
{
	if (nobj >= MAXOBJ)
		return 0;
	obj[nobj] = o;
	return nobj++;
}

static OBJ *get(void *h, int kind)
{
	intptr_t i = (intptr_t)h;
	return i > 0 && i < nobj && obj[i].kind == kind ? &obj[i] : NULL;
}

#define H(i) ((void *)(intptr_t)(i))

/* the pen and brush selected into a DC, as the drawing calls log them */
static const char *tools(void *dc)
{
	static char s[96];
	OBJ *d = get(dc, DC), *p, *b;
	if (!d)
		return "pen=? brush=?";
	p = &obj[d->pen];
	b = &obj[d->brush];
	int n = p->null ? sprintf(s, "pen=null") : sprintf(s, "pen=%06x/%d", p->color, p->width);
	if (b->null)
		sprintf(s + n, " brush=null");
	else
		sprintf(s + n, " brush=%06x", b->color);
	return s;
}

void *GetStockObject(int i)
{
	lg("GetStockObject %d -> %d", i, i >= 0 && i <= 8 ? i + 1 : 0);
	return i >= 0 && i <= 8 ? H(i + 1) : NULL;
}

void *CreateSolidBrush(unsigned c)
{
	int h = make((OBJ){ .kind = BRUSH, .color = c & 0xffffff });
	lg("CreateSolidBrush %06x -> %d", c & 0xffffff, h);
	return H(h);
}

void *CreatePen(int style, int width, unsigned c)
{
	int h = make((OBJ){ .kind = PEN, .null = style == 5, .width = width, .color = c & 0xffffff });
	lg("CreatePen %d %d %06x -> %d", style, width, c & 0xffffff, h);
	return H(h);
}

/* a new DC holds BLACK_PEN, WHITE_BRUSH and a 1 x 1 bitmap */
static int newdc(void)
{
	int h = make((OBJ){ .kind = DC, .pen = 8, .brush = 1 });
	obj[h].bmp = make((OBJ){ .kind = BITMAP, .w = 1, .h = 1 });
	return h;
}

void *CreateCompatibleDC(void *dc)
{
	int h = newdc();
	lg("CreateCompatibleDC %d -> %d", (int)(intptr_t)dc, h);
	return H(h);
}

void *CreateCompatibleBitmap(void *dc, int w, int h)
{
	int b = make((OBJ){ .kind = BITMAP, .w = w, .h = h });
	lg("CreateCompatibleBitmap %d %d %d -> %d", (int)(intptr_t)dc, w, h, b);
	return H(b);
}

void *SelectObject(void *dc, void *h)
{
	OBJ *d = get(dc, DC);
	int i = (int)(intptr_t)h, prev = 0, *slot = NULL;
	if (d && get(h, PEN))
		slot = &d->pen;
	else if (d && get(h, BRUSH))
		slot = &d->brush;
	else if (d && get(h, BITMAP))
		slot = &d->bmp;
	if (slot) {
		prev = *slot;
		*slot = i;
	}
	lg("SelectObject %d %d -> %d", (int)(intptr_t)dc, i, prev);
	return H(prev);
}

int Rectangle(void *dc, int x1, int y1, int x2, int y2)
{
	lg("Rectangle %d %d %d %d %d %s", (int)(intptr_t)dc, x1, y1, x2, y2, tools(dc));
	return get(dc, DC) != NULL;
}

int Ellipse(void *dc, int x1, int y1, int x2, int y2)
{
	lg("Ellipse %d %d %d %d %d %s", (int)(intptr_t)dc, x1, y1, x2, y2, tools(dc));
	return get(dc, DC) != NULL;
}

int Polygon(void *dc, const POINT *p, int n)
{
	char s[512];
	int i, k = 0;
	for (i = 0; i < n && k < 400; i++)
		k += sprintf(s + k, " %d,%d", p[i].x, p[i].y);
	s[k] = 0;
	lg("Polygon %d%s %s", (int)(intptr_t)dc, s, tools(dc));
	return get(dc, DC) != NULL;
}

int MoveToEx(void *dc, int x, int y, POINT *old)
{
	OBJ *d = get(dc, DC);
	lg("MoveToEx %d %d %d", (int)(intptr_t)dc, x, y);
	if (!d)
		return 0;
	if (old)
		*old = (POINT){ d->x, d->y };
	d->x = x;
	d->y = y;
	return 1;
}

int LineTo(void *dc, int x, int y)
{
	OBJ *d = get(dc, DC);
	lg("LineTo %d %d %d %s", (int)(intptr_t)dc, x, y, tools(dc));
	if (!d)
		return 0;
	d->x = x;
	d->y = y;
	return 1;
}

int BitBlt(void *dc, int x, int y, int w, int h, void *src, int sx, int sy, unsigned rop)
{
	lg("BitBlt %d %d %d %d %d %d %d %d %x", (int)(intptr_t)dc, x, y, w, h, (int)(intptr_t)src, sx, sy, rop);
	return get(dc, DC) != NULL;
}

void *LoadImageA(void *inst, const char *name, unsigned type, int cx, int cy, unsigned flags)
{
	unsigned char b[26] = { 0 };
	FILE *f = fopen(name, "rb");
	int ok = f && fread(b, 1, 26, f) == 26 && b[0] == 'B' && b[1] == 'M', h = 0;
	int w = b[18] | b[19] << 8 | b[20] << 16 | b[21] << 24, ht = b[22] | b[23] << 8 | b[24] << 16 | b[25] << 24;
	if (f)
		fclose(f);
	if (ok)
		h = make((OBJ){ .kind = BITMAP, .w = w, .h = abs(ht) });
	lg("LoadImageA %s -> %d %dx%d", name, h, ok ? w : 0, ok ? abs(ht) : 0);
	return H(h);
}

int PlaySoundA(const char *name, void *mod, unsigned flags)
{
	lg("PlaySoundA %s %x", name ? name : "(null)", flags);
	return 1;
}

unsigned GetTickCount(void)
{
	unsigned t = (unsigned)(uint64_t)now_ms();
	lg("GetTickCount -> %u", t);
	return t;
}

unsigned short RegisterClassA(const WNDCLASSA *wc)
{
	snprintf(cls_name, sizeof cls_name, "%s", wc->lpszClassName);
	cls_proc = wc->lpfnWndProc;
	lg("RegisterClassA %s", cls_name);
	return 1;
}

void *CreateWindowExA(unsigned ex, const char *cls, const char *title, unsigned style, int x, int y, int w, int h,
	void *parent, void *menu, void *inst, void *param)
{
	int wnd = cls && strcmp(cls, cls_name) == 0 ? make((OBJ){ .kind = WINDOW, .proc = cls_proc, .w = w, .h = h, .alive = 1 }) : 0;
	lg("CreateWindowExA %s %s %x %d %d %d %d -> %d", cls, title, style, x, y, w, h, wnd);
	return H(wnd);
}

int ShowWindow(void *h, int cmd)
{
	lg("ShowWindow %d %d", (int)(intptr_t)h, cmd);
	return 0;
}

void *GetDC(void *h)
{
	OBJ *w = get(h, WINDOW);
	if (w && !w->dc)
		w->dc = newdc();
	lg("GetDC %d -> %d", (int)(intptr_t)h, w ? w->dc : 0);
	return H(w ? w->dc : 0);
}

unsigned SetTimer(void *h, unsigned id, unsigned ms, void *proc)
{
	tm_wnd = h;
	tm_id = id;
	tm_ms = ms;
	tm_due = now_ms() + ms;
	ticks = closed = 0;
	lg("SetTimer %d %u %u", (int)(intptr_t)h, id, ms);
	return id;
}

int KillTimer(void *h, unsigned id)
{
	int ok = tm_id && tm_id == id && tm_wnd == h;
	if (ok)
		tm_id = 0;
	lg("KillTimer %d %u", (int)(intptr_t)h, id);
	return ok;
}

void PostQuitMessage(int code)
{
	quit = 1;
	quit_code = code;
	lg("PostQuitMessage %d", code);
}

/* the posted quit first; then, after WIN32_STUB_CLOSE_AFTER timer messages, a WM_CLOSE as a user
 * closing the window would send; else it sleeps until the timer is due and gives WM_TIMER. With no
 * timer left it answers 0, as a quit. */
int GetMessageA(MSG *m, void *h, unsigned min, unsigned max)
{
	const char *after = getenv("WIN32_STUB_CLOSE_AFTER");
	double wait;
	memset(m, 0, sizeof *m);
	if (quit || !tm_id) {
		m->message = WM_QUIT;
		m->wParam = quit ? quit_code : 0;
		quit = 0;
		lg("GetMessageA -> WM_QUIT %u", (unsigned)m->wParam);
		return 0;
	}
	m->hwnd = tm_wnd;
	if (after && *after && !closed && ticks >= (unsigned)atoi(after)) {
		closed = 1;
		m->message = WM_CLOSE;
		lg("GetMessageA -> WM_CLOSE %d", (int)(intptr_t)m->hwnd);
		return 1;
	}
	wait = tm_due - now_ms();
	if (wait > 0)
		usleep((useconds_t)(wait * 1000));
	tm_due += tm_ms;
	ticks++;
	m->message = WM_TIMER;
	m->wParam = tm_id;
	m->time = (unsigned)(uint64_t)now_ms();
	lg("GetMessageA -> WM_TIMER %u (%u)", tm_id, ticks);
	return 1;
}

int DispatchMessageA(const MSG *m)
{
	OBJ *w = get(m->hwnd, WINDOW);
	lg("DispatchMessageA %d %x", (int)(intptr_t)m->hwnd, m->message);
	return w && w->alive && w->proc ? w->proc(m->hwnd, m->message, m->wParam, m->lParam) : 0;
}

/* WM_CLOSE destroys the window, which sends it WM_DESTROY; all else is ignored */
intptr_t DefWindowProcA(void *h, unsigned msg, uintptr_t wp, intptr_t lp)
{
	OBJ *w = get(h, WINDOW);
	lg("DefWindowProcA %d %x", (int)(intptr_t)h, msg);
	if (msg == WM_CLOSE && w && w->alive) {
		w->alive = 0;
		w->proc(h, WM_DESTROY, 0, 0);
	}
	return 0;
}
