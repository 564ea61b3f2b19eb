/*
 * Stand-in for the parts of Windows' user32.dll and comctl32.dll that
 * Nokia.TeltaLor.Controls.Interop.UnsafeNativeMethods imports. Built to libuser32.so and
 * libcomctl32.so beside the program, where Mono finds them. Window handles under Mono's X11
 * WinForms are X window ids, so the window queries ask the X server; the tool tip messages are
 * kept in a table of the tools each tool tip window holds. Nothing is drawn.
 */
#include <stdint.h>
#include <stdlib.h>
#include <X11/Xlib.h>

#define TTM_DELTOOL 1029
#define TTM_ADDTOOL 1074
#define TTM_GETTOOLINFO 1077
#define GA_ROOT 2
#define MAX_TOOLS 64

typedef struct { int cbSize; unsigned uFlags; intptr_t hwnd; intptr_t uId; int rect[4]; intptr_t hinst; void *lpszText; intptr_t lParam; void *lpReserved; } TOOLINFO;
typedef struct { int x; int y; } POINT;
typedef struct { intptr_t tip; intptr_t id; } Tool;

static Tool tools[MAX_TOOLS];
static Display *display;

static Display *Connection(void)
{
    if (display == NULL)
    {
        display = XOpenDisplay(NULL);
    }

    return display;
}

static Tool *FindTool(intptr_t tip, intptr_t id)
{
    for (int i = 0; i < MAX_TOOLS; i++)
    {
        if (tools[i].tip == tip && tools[i].id == id)
        {
            return &tools[i];
        }
    }

    return NULL;
}

/* The child of the root window that holds the given window: X's top-level window. */
static Window TopLevel(Display *d, Window w)
{
    Window root, parent, *children;
    unsigned count;
    while (w != None && XQueryTree(d, w, &root, &parent, &children, &count))
    {
        if (children != NULL)
        {
            XFree(children);
        }

        if (parent == root)
        {
            return w;
        }

        w = parent;
    }

    return None;
}

int InitCommonControlsEx(void *initCommonControls)
{
    return 1;
}

int SetWindowPos(intptr_t hwnd, intptr_t insertAfter, int x, int y, int cx, int cy, unsigned flags)
{
    return 1;
}

/* lParam is a TOOLINFO for the tool messages; the other messages need no answer. */
intptr_t SendMessage(intptr_t hwnd, int msg, intptr_t wParam, intptr_t lParam)
{
    TOOLINFO *info = (TOOLINFO *)lParam;
    Tool *tool = NULL;
    switch (msg)
    {
        case TTM_ADDTOOL:
            if (FindTool(hwnd, info->uId) == NULL && (tool = FindTool(0, 0)) != NULL)
            {
                tool->tip = hwnd;
                tool->id = info->uId;
            }

            return tool != NULL;
        case TTM_DELTOOL:
            if ((tool = FindTool(hwnd, info->uId)) != NULL)
            {
                tool->tip = 0;
                tool->id = 0;
            }

            return 0;
        case TTM_GETTOOLINFO:
            return hwnd != 0 && FindTool(hwnd, info->uId) != NULL;
        default:
            return 0;
    }
}

int ClientToScreen(intptr_t hwnd, POINT *point)
{
    Display *d = Connection();
    Window child;
    int x, y;
    if (d == NULL || !XTranslateCoordinates(d, (Window)hwnd, DefaultRootWindow(d), point->x, point->y, &x, &y, &child))
    {
        return 0;
    }

    point->x = x;
    point->y = y;
    return 1;
}

intptr_t GetAncestor(intptr_t hwnd, unsigned flags)
{
    Display *d = Connection();
    return d != NULL && flags == GA_ROOT ? (intptr_t)TopLevel(d, (Window)hwnd) : 0;
}

/* With no window manager the X focus follows the pointer, so the active window is the
   top-level window under the pointer. */
intptr_t GetActiveWindow(void)
{
    Display *d = Connection();
    Window focus, root, child;
    int revert, rootX, rootY, x, y;
    unsigned mask;
    if (d == NULL)
    {
        return 0;
    }

    XGetInputFocus(d, &focus, &revert);
    if (focus == PointerRoot || focus == None)
    {
        XQueryPointer(d, DefaultRootWindow(d), &root, &focus, &rootX, &rootY, &x, &y, &mask);
    }

    return (intptr_t)TopLevel(d, focus);
}

int DestroyWindow(intptr_t hwnd)
{
    Display *d = Connection();
    if (d != NULL)
    {
        XDestroyWindow(d, (Window)hwnd);
        XFlush(d);
    }

    for (int i = 0; i < MAX_TOOLS; i++)
    {
        if (tools[i].tip == hwnd)
        {
            tools[i].tip = 0;
            tools[i].id = 0;
        }
    }

    return 1;
}
