/*
 * Stand-in for coredll, the Windows CE system library that Zalnolia.Controls calls through
 * P/Invoke (WinAPI, CustomRadioControl). It answers those calls on Linux: window longs are kept
 * in a table so a value that is set is read back; GWL_WNDPROC holds small window-procedure
 * handles (a 64-bit function pointer does not fit in a LONG), and every window starts with a
 * default procedure that returns 0. CallWindowProc calls the procedure behind a handle. The
 * stand-in never sees Mono's mouse capture, so GetCapture names one window of its own.
 */
#include <stdint.h>
#include <stdlib.h>

#define GWL_WNDPROC (-4)
#define CAPTURE_WINDOW ((void *) 0x7e57)

typedef int (*WNDPROC)(void *hWnd, unsigned int msg, void *wParam, void *lParam);

struct window_long { void *hWnd; int nIndex; intptr_t value; };

static struct window_long *longs;
static int long_count, long_size;
static WNDPROC *procs;
static int proc_count, proc_size;

static int DefWindowProc(void *hWnd, unsigned int msg, void *wParam, void *lParam)
{
	return 0;
}

/* handle of a procedure: its place in the table plus one; the default procedure is 1 */
static intptr_t proc_handle(WNDPROC proc)
{
	int i;
	if (proc_count == 0)
	{
		procs = malloc(8 * sizeof(WNDPROC));
		proc_size = 8;
		procs[proc_count++] = DefWindowProc;
	}
	for (i = 0; i < proc_count; i++)
		if (procs[i] == proc)
			return i + 1;
	if (proc_count == proc_size)
		procs = realloc(procs, (proc_size *= 2) * sizeof(WNDPROC));
	procs[proc_count++] = proc;
	return proc_count;
}

static struct window_long *find_long(void *hWnd, int nIndex)
{
	int i;
	for (i = 0; i < long_count; i++)
		if (longs[i].hWnd == hWnd && longs[i].nIndex == nIndex)
			return &longs[i];
	if (long_count == long_size)
		longs = realloc(longs, (long_size = long_size ? long_size * 2 : 16) * sizeof(struct window_long));
	longs[long_count].hWnd = hWnd;
	longs[long_count].nIndex = nIndex;
	longs[long_count].value = nIndex == GWL_WNDPROC ? proc_handle(DefWindowProc) : 0;
	return &longs[long_count++];
}

void *GetCapture(void)
{
	return CAPTURE_WINDOW;
}

int GetWindowLong(void *hWnd, int nIndex)
{
	if (hWnd == NULL)
		return 0;
	return (int) find_long(hWnd, nIndex)->value;
}

/* dwNewLong is a LONG, or for GWL_WNDPROC a procedure pointer or a handle this library gave */
int SetWindowLong(void *hWnd, int nIndex, intptr_t dwNewLong)
{
	struct window_long *entry;
	intptr_t old;
	if (hWnd == NULL)
		return 0;
	entry = find_long(hWnd, nIndex);
	old = entry->value;
	if (nIndex == GWL_WNDPROC)
		entry->value = dwNewLong > 0 && dwNewLong <= proc_count ? dwNewLong : proc_handle((WNDPROC) dwNewLong);
	else
		entry->value = (int) dwNewLong;
	return (int) old;
}

int SetWindowPos(void *hWnd, void *hWndInsertAfter, int X, int Y, int cx, int cy, unsigned int uFlags)
{
	/* Mono draws the frames, so there is nothing to redraw; a known window answers TRUE */
	return hWnd != NULL;
}

int CallWindowProc(intptr_t lpPrevWndFunc, void *hWnd, unsigned int msg, void *wParam, void *lParam)
{
	WNDPROC proc = lpPrevWndFunc > 0 && lpPrevWndFunc <= proc_count ? procs[lpPrevWndFunc - 1] : (WNDPROC) lpPrevWndFunc;
	if (proc == NULL)
		return 0;
	return proc(hWnd, msg, wParam, lParam);
}
