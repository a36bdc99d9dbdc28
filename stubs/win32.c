/*
 * Stand-in for Windows' Gdi32.dll and User32.dll, which these machines lack: only the calls that
 * Quavemex.Windows.Forms makes (CreateRectRgn, CombineRgn with RGN_OR, DeleteObject, SetWindowRgn,
 * GetDC, PaintRgn), with the int signatures of its API class and Win32's return values, on X11.
 * Quavemex.Windows.Forms.dll.config maps Gdi32.dll and User32.dll to it; it is built off Windows only.
 * A region is a list of rectangles; a window is the X window that Mono gives as a control's Handle.
 */
#include <stdlib.h>
#include <string.h>
#include <X11/Xlib.h>
#include <X11/extensions/shape.h>

#define NULLREGION 1
#define SIMPLEREGION 2
#define COMPLEXREGION 3
#define RGN_OR 2
#define MIN(a, b) ((a) < (b) ? (a) : (b))
#define MAX(a, b) ((a) > (b) ? (a) : (b))

enum kind { FREE, REGION, DC };

typedef struct { int left, top, right, bottom; } rect;

typedef struct
{
	enum kind kind;
	Window window;	/* a DC's */
	int count;		/* a region's */
	rect *rects;
} object;

static object *objects;
static int object_count;
static Display *display;

static int new_object(enum kind kind)
{
	int i;
	for (i = 0; i < object_count && objects[i].kind != FREE; i++);
	if (i == object_count)
	{
		object *grown = realloc(objects, (object_count + 1) * sizeof(object));
		if (!grown)
			return 0;
		objects = grown;
		object_count++;
	}
	objects[i] = (object) { kind, 0, 0, NULL };
	return i + 1;
}

static object *get(int handle, enum kind kind)
{
	if (handle < 1 || handle > object_count || objects[handle - 1].kind != kind)
		return NULL;
	return &objects[handle - 1];
}

static Display *get_display(void)
{
	if (!display)
		display = XOpenDisplay(NULL);
	return display;
}

/* Adds a to the list, leaving out what another rectangle covers and joining two that make one. */
static int add_rect(rect **rects, int *count, rect a)
{
	int i;
	if (a.left >= a.right || a.top >= a.bottom)
		return 1;
	for (i = 0; i < *count; i++)
	{
		rect b = (*rects)[i];
		int covered = a.left >= b.left && a.right <= b.right && a.top >= b.top && a.bottom <= b.bottom;
		int covers = b.left >= a.left && b.right <= a.right && b.top >= a.top && b.bottom <= a.bottom;
		int joins = (a.top == b.top && a.bottom == b.bottom && a.left <= b.right && a.right >= b.left)
			|| (a.left == b.left && a.right == b.right && a.top <= b.bottom && a.bottom >= b.top);
		if (covered)
			return 1;
		if (covers || joins)
		{
			rect joined = { MIN(a.left, b.left), MIN(a.top, b.top), MAX(a.right, b.right), MAX(a.bottom, b.bottom) };
			(*rects)[i] = (*rects)[--*count];
			return add_rect(rects, count, joined);
		}
	}
	rect *grown = realloc(*rects, (*count + 1) * sizeof(rect));
	if (!grown)
		return 0;
	*rects = grown;
	(*rects)[(*count)++] = a;
	return 1;
}

/* The region's rectangles as X rectangles, for the caller to free. */
static XRectangle *to_xrects(object *rgn)
{
	XRectangle *xrects = malloc((rgn->count + 1) * sizeof(XRectangle));
	int i;
	for (i = 0; xrects && i < rgn->count; i++)
		xrects[i] = (XRectangle) { rgn->rects[i].left, rgn->rects[i].top,
			rgn->rects[i].right - rgn->rects[i].left, rgn->rects[i].bottom - rgn->rects[i].top };
	return xrects;
}

int CreateRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect)
{
	int handle = new_object(REGION);
	rect a = { MIN(nLeftRect, nRightRect), MIN(nTopRect, nBottomRect), MAX(nLeftRect, nRightRect), MAX(nTopRect, nBottomRect) };
	if (handle && !add_rect(&objects[handle - 1].rects, &objects[handle - 1].count, a))
	{
		objects[handle - 1].kind = FREE;
		return 0;
	}
	return handle;
}

int CombineRgn(int hrgnDest, int hrgnSrc1, int hrgnSrc2, int fnCombineMode)
{
	object *dest = get(hrgnDest, REGION), *src1 = get(hrgnSrc1, REGION), *src2 = get(hrgnSrc2, REGION);
	rect *rects;
	int count, i, ok = 1;
	if (!dest || !src1 || !src2 || fnCombineMode != RGN_OR || !(rects = malloc((src1->count + 1) * sizeof(rect))))
		return 0;
	/* src1's list went through add_rect already: copy it, then add src2's */
	count = src1->count;
	memcpy(rects, src1->rects, count * sizeof(rect));
	for (i = 0; ok && i < src2->count; i++)
		ok = add_rect(&rects, &count, src2->rects[i]);
	if (!ok)
	{
		free(rects);
		return 0;
	}
	free(dest->rects);
	dest->rects = rects;
	dest->count = count;
	return count == 0 ? NULLREGION : count == 1 ? SIMPLEREGION : COMPLEXREGION;
}

int DeleteObject(int hObject)
{
	object *o = get(hObject, REGION);
	if (!o)
		return 0;
	free(o->rects);
	o->kind = FREE;
	return 1;
}

int GetDC(int hWnd)
{
	int handle = get_display() ? new_object(DC) : 0;
	if (handle)
		objects[handle - 1].window = (Window)(unsigned int)hWnd;
	return handle;
}

int PaintRgn(int hdc, int hrgn)
{
	object *dc = get(hdc, DC), *rgn = get(hrgn, REGION);
	XRectangle *xrects;
	GC gc;
	if (!dc || !rgn || !(xrects = to_xrects(rgn)))
		return 0;
	/* a window DC's default brush is white */
	gc = XCreateGC(display, dc->window, 0, NULL);
	XSetForeground(display, gc, WhitePixel(display, DefaultScreen(display)));
	XFillRectangles(display, dc->window, gc, xrects, rgn->count);
	XFreeGC(display, gc);
	XFlush(display);
	free(xrects);
	return 1;
}

/* The region shapes the top-level window that holds hWnd (Mono's client window of a form). */
int SetWindowRgn(int hWnd, int hRgn, int bRedraw)
{
	object *rgn = get(hRgn, REGION);
	Window window = (Window)(unsigned int)hWnd, root, parent, *children;
	unsigned int n;
	XRectangle *xrects;
	if ((hRgn && !rgn) || !get_display())
		return 0;
	while (XQueryTree(display, window, &root, &parent, &children, &n))
	{
		if (children)
			XFree(children);
		if (parent == root)
			break;
		window = parent;
	}
	if (!rgn)
	{
		XShapeCombineMask(display, window, ShapeBounding, 0, 0, None, ShapeSet);
		XSync(display, False);
		return 1;
	}
	if (!(xrects = to_xrects(rgn)))
		return 0;
	XShapeCombineRectangles(display, window, ShapeBounding, 0, 0, xrects, rgn->count, ShapeSet, Unsorted);
	XSync(display, False);
	free(xrects);
	return 1;
}
