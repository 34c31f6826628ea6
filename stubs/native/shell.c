/*
 * Stand-in for the phone's shell, the part that makes a window the active one. A program asks
 * for it with a _NET_ACTIVE_WINDOW message to the root window (Mono does so when a form is
 * shown); this answers by raising and focusing that window and naming it in the root's
 * _NET_ACTIVE_WINDOW property, which Mono turns into the form's Activated event.
 * It is not a window manager: windows are neither framed nor moved.
 */
#include <X11/Xatom.h>
#include <X11/Xlib.h>

static int ignore_x_error(Display *d, XErrorEvent *e) { (void)d; (void)e; return 0; }

int main(void)
{
    Display *d = XOpenDisplay(NULL);
    Window root;
    Atom active;
    if (!d) return 1;
    XSetErrorHandler(ignore_x_error);
    root = DefaultRootWindow(d);
    active = XInternAtom(d, "_NET_ACTIVE_WINDOW", False);
    XSelectInput(d, root, SubstructureNotifyMask);
    for (;;) {
        XEvent e;
        XNextEvent(d, &e);
        if (e.type == ClientMessage && e.xclient.message_type == active) {
            Window w = e.xclient.window;
            XRaiseWindow(d, w);
            XSetInputFocus(d, w, RevertToParent, CurrentTime);
            XChangeProperty(d, root, active, XA_WINDOW, 32, PropModeReplace, (unsigned char *)&w, 1);
            XFlush(d);
        }
    }
}
