/*
 * Stand-in for the phone's shell, the part that makes a window the active one. A program asks
 * for it with a _NET_ACTIVE_WINDOW message to the root window (Mono does so when a form is
 * shown); this answers by raising and focusing that window and naming it in the root's
 * _NET_ACTIVE_WINDOW property, which Mono turns into the form's Activated event.
 * A window that leaves the screen (hidden or minimized) is no longer the active one.
 * F4 stands for the title bar's "ok" button: it asks the active window to close.
 * It is not a window manager: windows are neither framed nor moved.
 */
#include <X11/Xatom.h>
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <string.h>

static int ignore_x_error(Display *d, XErrorEvent *e) { (void)d; (void)e; return 0; }

int main(void)
{
    Display *d = XOpenDisplay(NULL);
    Window root, current = 0;
    Atom active, protocols, deleteWindow;
    if (!d) return 1;
    XSetErrorHandler(ignore_x_error);
    root = DefaultRootWindow(d);
    active = XInternAtom(d, "_NET_ACTIVE_WINDOW", False);
    protocols = XInternAtom(d, "WM_PROTOCOLS", False);
    deleteWindow = XInternAtom(d, "WM_DELETE_WINDOW", False);
    XSelectInput(d, root, SubstructureNotifyMask);
    XGrabKey(d, XKeysymToKeycode(d, XK_F4), AnyModifier, root, True, GrabModeAsync, GrabModeAsync);
    for (;;) {
        XEvent e;
        XNextEvent(d, &e);
        if (e.type == ClientMessage && e.xclient.message_type == active) {
            Window w = current = e.xclient.window;
            XRaiseWindow(d, w);
            XSetInputFocus(d, w, RevertToParent, CurrentTime);
            XChangeProperty(d, root, active, XA_WINDOW, 32, PropModeReplace, (unsigned char *)&w, 1);
            XFlush(d);
        } else if (e.type == UnmapNotify && e.xunmap.window == current) {
            Window none = current = 0;
            XChangeProperty(d, root, active, XA_WINDOW, 32, PropModeReplace, (unsigned char *)&none, 1);
            XFlush(d);
        } else if (e.type == KeyPress && current) {
            XEvent close;
            memset(&close, 0, sizeof close);
            close.xclient.type = ClientMessage;
            close.xclient.window = current;
            close.xclient.message_type = protocols;
            close.xclient.format = 32;
            close.xclient.data.l[0] = (long)deleteWindow;
            close.xclient.data.l[1] = CurrentTime;
            XSendEvent(d, current, False, NoEventMask, &close);
            XFlush(d);
        }
    }
}
