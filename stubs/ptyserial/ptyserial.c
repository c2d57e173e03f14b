/* Stand-in for a serial device's modem lines (DTR, RTS, ...) on a pseudo-terminal such as socat's pty,
 * for the tests and tries of the serial port section; loaded with LD_PRELOAD. Mono's SerialPort sets the
 * modem lines when it opens a port, and a pseudo-terminal has none: Linux answers ENOTTY and the open
 * fails. Here the modem-line calls on a terminal that has no lines succeed, reading all lines as off;
 * every other call goes through unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int r;
    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (real_ioctl == NULL) real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    r = real_ioctl(fd, request, arg);
    if (r == -1 && (errno == ENOTTY || errno == EINVAL) && isatty(fd)
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET) *(int *)arg = 0;
        r = 0;
    }
    return r;
}
