/*
 * Stand-in for the Windows CE system library coredll.dll, for the functions ControlsLib calls
 * (mapped by the <dllmap> entries of HMIPanel.exe.config):
 *  - MyGdi.DrawCursor (HistoricalTrendBox's XOR cursor): CreatePen, SelectObject, SetROP2,
 *    MoveToEx, LineTo, DeleteObject. Under Mono a Graphics has no Windows device context, so
 *    these only keep the pen handles and the current point; nothing is drawn.
 *  - MyListViewAPI (MyListView): SendMessage, GetWindowLong, SetWindowLong. Mono's window
 *    handles are not native windows: the styles are kept per handle, and LVM_GETCOUNTPERPAGE
 *    answers that every row fits the page (the list view scrolls by itself).
 *  - BitmapCtrl.GlobalMemoryStatus: real numbers from /proc/meminfo and /proc/self/status.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { int32_t x; int32_t y; } POINTAPI;

typedef struct {
	uint32_t dwLength;
	uint32_t dwMemoryLoad;
	uint32_t dwTotalPhys;
	uint32_t dwAvailPhys;
	uint32_t dwTotalPageFile;
	uint32_t dwAvailPageFile;
	uint32_t dwTotalVirtual;
	uint32_t dwAvailVirtual;
} MEMORYSTATUS;

/* ---- GDI: pens and the current point of a device context ---- */

typedef struct { int style; int width; int color; } PEN;

static int32_t cur_x, cur_y;
static int rop2 = 13; /* R2_COPYPEN */

void *CreatePen(int style, int width, int color)
{
	PEN *p = malloc(sizeof(PEN));
	if (p) {
		p->style = style;
		p->width = width;
		p->color = color;
	}
	return p;
}

static void *selected;

void *SelectObject(void *hdc, void *obj)
{
	void *old = selected;
	selected = obj;
	return old;
}

int DeleteObject(void *obj)
{
	if (obj == NULL || obj == selected)
		return 0;
	free(obj);
	return 1;
}

int SetROP2(void *hdc, int mode)
{
	int old = rop2;
	rop2 = mode;
	return old;
}

int MoveToEx(void *hdc, int x, int y, POINTAPI *old)
{
	if (old) {
		old->x = cur_x;
		old->y = cur_y;
	}
	cur_x = x;
	cur_y = y;
	return 1;
}

int LineTo(void *hdc, int x, int y)
{
	cur_x = x;
	cur_y = y;
	return 1;
}

/* ---- Windows: styles per handle, list view messages ---- */

#define LVM_GETCOUNTPERPAGE (0x1000 + 40)
#define MAX_WINDOWS 256

static struct { intptr_t hwnd; int index; int value; } longs[MAX_WINDOWS];
static int nlongs;

int GetWindowLong(intptr_t hwnd, int index)
{
	for (int i = 0; i < nlongs; i++)
		if (longs[i].hwnd == hwnd && longs[i].index == index)
			return longs[i].value;
	return 0;
}

int SetWindowLong(intptr_t hwnd, int index, uint32_t value)
{
	for (int i = 0; i < nlongs; i++)
		if (longs[i].hwnd == hwnd && longs[i].index == index) {
			int old = longs[i].value;
			longs[i].value = (int)value;
			return old;
		}
	if (nlongs < MAX_WINDOWS) {
		longs[nlongs].hwnd = hwnd;
		longs[nlongs].index = index;
		longs[nlongs].value = (int)value;
		nlongs++;
	}
	return 0;
}

intptr_t SendMessage(intptr_t hwnd, int32_t msg, int32_t wparam, int32_t lparam)
{
	if (msg == LVM_GETCOUNTPERPAGE)
		return 0x7fff;
	return 0;
}

/* ---- Memory ---- */

static uint64_t read_kb(const char *file, const char *key)
{
	char line[256];
	size_t len = strlen(key);
	uint64_t kb = 0;
	FILE *f = fopen(file, "r");
	if (!f)
		return 0;
	while (fgets(line, sizeof line, f))
		if (strncmp(line, key, len) == 0) {
			kb = strtoull(line + len, NULL, 10);
			break;
		}
	fclose(f);
	return kb;
}

/* Values above 4 GB do not fit the 32-bit fields: each pair (total, available) is then scaled
 * down by the same factor, so the share that callers compute stays right. */
static void put_pair(uint64_t total, uint64_t avail, uint32_t *t, uint32_t *a)
{
	while (total > 0xffffffffULL) {
		total >>= 1;
		avail >>= 1;
	}
	*t = (uint32_t)total;
	*a = (uint32_t)avail;
}

void GlobalMemoryStatus(MEMORYSTATUS *ms)
{
	uint64_t total = read_kb("/proc/meminfo", "MemTotal:") * 1024;
	uint64_t avail = read_kb("/proc/meminfo", "MemAvailable:") * 1024;
	uint64_t swap = read_kb("/proc/meminfo", "SwapTotal:") * 1024;
	uint64_t swapfree = read_kb("/proc/meminfo", "SwapFree:") * 1024;
	uint64_t vtotal = 0x80000000ULL; /* the 2 GB user address space of a 32-bit process */
	uint64_t vused = read_kb("/proc/self/status", "VmSize:") * 1024;

	ms->dwLength = sizeof(MEMORYSTATUS);
	ms->dwMemoryLoad = total ? (uint32_t)(100 - avail * 100 / total) : 0;
	put_pair(total, avail, &ms->dwTotalPhys, &ms->dwAvailPhys);
	put_pair(total + swap, avail + swapfree, &ms->dwTotalPageFile, &ms->dwAvailPageFile);
	put_pair(vtotal, vused < vtotal ? vtotal - vused : 0, &ms->dwTotalVirtual, &ms->dwAvailVirtual);
}
