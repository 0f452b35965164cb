/* Shared by the driver stand-ins: posts a window message to a Windows Forms window under Mono,
   as Mono's own PostMessage does (an X11 ClientMessage of type _SWF_PostMessageAtom). */
#include <X11/Xlib.h>
#include <string.h>

static void post_message(Window hwnd, long msg, long wparam, long lparam)
{
    Display *dpy = XOpenDisplay(NULL);
    XEvent ev;

    if (!dpy)
        return;
    memset(&ev, 0, sizeof ev);
    ev.xclient.type = ClientMessage;
    ev.xclient.window = hwnd;
    ev.xclient.message_type = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
    ev.xclient.format = 32;
    ev.xclient.data.l[0] = hwnd;
    ev.xclient.data.l[1] = msg;
    ev.xclient.data.l[2] = wparam;
    ev.xclient.data.l[3] = lparam;
    XSendEvent(dpy, hwnd, False, 0, &ev);
    XFlush(dpy);
    XCloseDisplay(dpy);
}
