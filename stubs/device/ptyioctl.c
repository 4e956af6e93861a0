/* LD_PRELOAD library for running the program against the device stand-in on a pty.
 * - Mono's SerialPort sets and reads the modem lines (TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC), which a
 *   pty does not support. When the real call fails with ENOTTY or EINVAL, these four requests
 *   succeed (TIOCMGET reporting no lines set).
 * - Discarding the output queue of a pty slave (tcflush TCOFLUSH, done before each request) throws
 *   away what the other end has not read yet, where a serial line has already sent it: on a pty
 *   slave only the input queue is discarded.
 * Every other call is passed through unchanged.
 * Build: gcc -shared -fPIC -o libptyioctl.so ptyioctl.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <termios.h>

int tcflush(int fd, int queue)
{
    static int (*real_tcflush)(int, int);
    struct stat st;

    if (!real_tcflush)
        real_tcflush = (int (*)(int, int))dlsym(RTLD_NEXT, "tcflush");
    /* Unix98 pty slaves have majors 136 to 143 */
    if (fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143) {
        if (queue == TCOFLUSH)
            return 0;
        if (queue == TCIOFLUSH)
            queue = TCIFLUSH;
    }
    return real_tcflush(fd, queue);
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *argp;
    int result;

    va_start(args, request);
    argp = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, argp);
    if (result == -1 && (errno == ENOTTY || errno == EINVAL) &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && argp)
            *(int *)argp = 0;
        return 0;
    }
    return result;
}
