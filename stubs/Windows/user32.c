/*
 * Stand-in for the parts of Windows' user32.dll and comctl32.dll that
 * Nokia.TeltaLor.Controls.Interop.UnsafeNativeMethods imports. Built to libuser32.so and
 * libcomctl32.so beside the program, where Mono finds them. Window handles under Mono's X11
 * WinForms are X window ids, so the window queries ask the X server. The tool tip messages are
 * kept in a table of the tools each tool tip window holds, with their texts, and a table of the
 * tool tip windows with their titles and points. A tracked balloon is drawn plainly: a bordered
 * X window at its point, the title on the first line and the text below, in X's default font;
 * its colours, maximum width and stem are not drawn.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <X11/Xlib.h>

#define TTM_DELTOOL 1029
#define TTM_UPDATETIPTEXT 1081
#define TTM_TRACKACTIVATE 1041
#define TTM_TRACKPOSITION 1042
#define TTM_SETTITLE 1057
#define TTM_ADDTOOL 1074
#define TTM_GETTOOLINFO 1077
#define GA_ROOT 2
#define MAX_TOOLS 64
#define MAX_TEXT 1024
#define MARGIN 4

typedef struct { int cbSize; unsigned uFlags; intptr_t hwnd; intptr_t uId; int rect[4]; intptr_t hinst; void *lpszText; intptr_t lParam; void *lpReserved; } TOOLINFO;
typedef struct { int x; int y; } POINT;
typedef struct { intptr_t tip; intptr_t id; char text[MAX_TEXT]; } Tool;
/* A tool tip window: its title, its tracking point and the balloon shown for it, if any. */
typedef struct { intptr_t tip; char title[MAX_TEXT]; int x; int y; Window balloon; } Tip;

static Tool tools[MAX_TOOLS];
static Tip tips[MAX_TOOLS];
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

/* The tool tip window's entry, added when create is set and it has none. */
static Tip *FindTip(intptr_t tip, int create)
{
    Tip *empty = NULL;
    for (int i = 0; i < MAX_TOOLS; i++)
    {
        if (tips[i].tip == tip)
        {
            return &tips[i];
        }

        if (empty == NULL && tips[i].tip == 0)
        {
            empty = &tips[i];
        }
    }

    if (create && empty != NULL)
    {
        memset(empty, 0, sizeof(Tip));
        empty->tip = tip;
        return empty;
    }

    return NULL;
}

/* Keeps a UTF-16 string as ASCII; other characters become '?'. */
static void CopyText(char *target, const uint16_t *source)
{
    int i = 0;
    for (; source != NULL && source[i] != 0 && i < MAX_TEXT - 1; i++)
    {
        target[i] = source[i] < 128 ? (char)source[i] : '?';
    }

    target[i] = 0;
}

static void HideBalloon(Tip *tip)
{
    Display *d = Connection();
    if (tip == NULL || tip->balloon == None || d == NULL)
    {
        return;
    }

    XDestroyWindow(d, tip->balloon);
    XFlush(d);
    tip->balloon = None;
}

/* Draws the title and the text's lines into a pixmap that becomes the background of an
   override-redirect window, so the X server repaints it with no event loop here. */
static void ShowBalloon(Tip *tip, Tool *tool)
{
    Display *d = Connection();
    if (d == NULL)
    {
        return;
    }

    HideBalloon(tip);
    char text[2 * MAX_TEXT + 1];
    strcpy(text, tip->title);
    if (text[0] != 0)
    {
        strcat(text, "\n");
    }

    strcat(text, tool->text);
    int screen = DefaultScreen(d);
    GC gc = XCreateGC(d, RootWindow(d, screen), 0, NULL);
    XFontStruct *font = XQueryFont(d, XGContextFromGC(gc));
    int lineHeight = font->ascent + font->descent, width = 0, lines = 0;
    for (char *line = text, *end; line != NULL; line = end != NULL ? end + 1 : NULL, lines++)
    {
        end = strchr(line, '\n');
        int length = end != NULL ? (int)(end - line) : (int)strlen(line);
        int lineWidth = XTextWidth(font, line, length);
        width = lineWidth > width ? lineWidth : width;
    }

    width += 2 * MARGIN;
    int height = lines * lineHeight + 2 * MARGIN;
    Pixmap pixmap = XCreatePixmap(d, RootWindow(d, screen), width, height, DefaultDepth(d, screen));
    XSetForeground(d, gc, WhitePixel(d, screen));
    XFillRectangle(d, pixmap, gc, 0, 0, width, height);
    XSetForeground(d, gc, BlackPixel(d, screen));
    int y = MARGIN + font->ascent;
    for (char *line = text, *end; line != NULL; line = end != NULL ? end + 1 : NULL, y += lineHeight)
    {
        end = strchr(line, '\n');
        XDrawString(d, pixmap, gc, MARGIN, y, line, end != NULL ? (int)(end - line) : (int)strlen(line));
    }

    /* Moved inside the screen where the text would run past its edge, as Windows moves a tip. */
    int x = tip->x + width + 2 > DisplayWidth(d, screen) ? DisplayWidth(d, screen) - width - 2 : tip->x;
    int top = tip->y + height + 2 > DisplayHeight(d, screen) ? DisplayHeight(d, screen) - height - 2 : tip->y;
    XSetWindowAttributes attributes;
    attributes.override_redirect = True;
    attributes.border_pixel = BlackPixel(d, screen);
    attributes.background_pixmap = pixmap;
    tip->balloon = XCreateWindow(d, RootWindow(d, screen), x < 0 ? 0 : x, top < 0 ? 0 : top, width, height, 1, CopyFromParent, InputOutput, CopyFromParent, CWOverrideRedirect | CWBorderPixel | CWBackPixmap, &attributes);
    XMapRaised(d, tip->balloon);
    XFreePixmap(d, pixmap);
    XFreeFontInfo(NULL, font, 1);
    XFreeGC(d, gc);
    XFlush(d);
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

/* lParam is a TOOLINFO for the tool messages, the title for TTM_SETTITLE and the point for
   TTM_TRACKPOSITION; the other messages need no answer. */
intptr_t SendMessage(intptr_t hwnd, int msg, intptr_t wParam, intptr_t lParam)
{
    TOOLINFO *info = (TOOLINFO *)lParam;
    Tool *tool = NULL;
    Tip *tip = NULL;
    switch (msg)
    {
        case TTM_ADDTOOL:
            if (FindTool(hwnd, info->uId) == NULL && (tool = FindTool(0, 0)) != NULL)
            {
                tool->tip = hwnd;
                tool->id = info->uId;
                CopyText(tool->text, info->lpszText);
            }

            return tool != NULL;
        case TTM_UPDATETIPTEXT:
            if ((tool = FindTool(hwnd, info->uId)) != NULL)
            {
                CopyText(tool->text, info->lpszText);
            }

            return 0;
        case TTM_DELTOOL:
            if ((tool = FindTool(hwnd, info->uId)) != NULL)
            {
                tool->tip = 0;
                tool->id = 0;
                HideBalloon(FindTip(hwnd, 0));
            }

            return 0;
        case TTM_GETTOOLINFO:
            if (hwnd == 0 || (tool = FindTool(hwnd, info->uId)) == NULL)
            {
                return 0;
            }

            /* The tool's text goes, with its end, to the buffer that lpszText points to, if any. */
            for (int i = 0; info->lpszText != NULL; i++)
            {
                ((uint16_t *)info->lpszText)[i] = (unsigned char)tool->text[i];
                if (tool->text[i] == 0)
                {
                    break;
                }
            }

            return 1;
        case TTM_SETTITLE:
            if ((tip = FindTip(hwnd, 1)) != NULL)
            {
                CopyText(tip->title, (const uint16_t *)lParam);
            }

            return 1;
        case TTM_TRACKPOSITION:
            if ((tip = FindTip(hwnd, 1)) != NULL)
            {
                tip->x = (int16_t)(lParam & 0xFFFF);
                tip->y = (int16_t)((lParam >> 16) & 0xFFFF);
            }

            return 0;
        case TTM_TRACKACTIVATE:
            tool = FindTool(hwnd, info->uId);
            tip = FindTip(hwnd, 1);
            if (wParam != 0 && tool != NULL && tip != NULL)
            {
                ShowBalloon(tip, tool);
            }
            else
            {
                HideBalloon(tip);
            }

            return 0;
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

/* The uppermost mapped top-level window that is not override-redirect. */
static Window Uppermost(Display *d)
{
    Window root, parent, *children, found = None;
    unsigned count;
    XWindowAttributes attributes;
    if (!XQueryTree(d, DefaultRootWindow(d), &root, &parent, &children, &count))
    {
        return None;
    }

    /* XQueryTree lists the children from the bottom of the stack to the top. */
    for (unsigned i = count; i > 0 && found == None; i--)
    {
        if (XGetWindowAttributes(d, children[i - 1], &attributes) && attributes.map_state == IsViewable && !attributes.override_redirect)
        {
            found = children[i - 1];
        }
    }

    if (children != NULL)
    {
        XFree(children);
    }

    return found;
}

/* With no window manager the X focus follows the pointer, so the active window is the
   top-level window under the pointer. A popup there, such as an open menu, is override-redirect
   and, as on Windows, does not take activation; with it, or with no window under the pointer,
   the uppermost other window is the active one. */
intptr_t GetActiveWindow(void)
{
    Display *d = Connection();
    Window focus, root;
    int revert, rootX, rootY, x, y;
    unsigned mask;
    XWindowAttributes attributes;
    if (d == NULL)
    {
        return 0;
    }

    XGetInputFocus(d, &focus, &revert);
    if (focus == PointerRoot || focus == None)
    {
        XQueryPointer(d, DefaultRootWindow(d), &root, &focus, &rootX, &rootY, &x, &y, &mask);
    }

    Window top = TopLevel(d, focus);
    if (top == None || (XGetWindowAttributes(d, top, &attributes) && attributes.override_redirect))
    {
        top = Uppermost(d);
    }

    return (intptr_t)top;
}

int DestroyWindow(intptr_t hwnd)
{
    Display *d = Connection();
    if (d != NULL)
    {
        XDestroyWindow(d, (Window)hwnd);
        XFlush(d);
    }

    Tip *tip = FindTip(hwnd, 0);
    if (tip != NULL)
    {
        HideBalloon(tip);
        tip->tip = 0;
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
