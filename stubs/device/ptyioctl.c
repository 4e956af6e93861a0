/* LD_PRELOAD library for running the program against the device stand-in: Mono's SerialPort
 * sets and reads the modem lines (TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC), which a pty does not
 * support. When the real call fails with ENOTTY or EINVAL, these four requests succeed (TIOCMGET
 * reporting no lines set); every other call is passed through unchanged.
 * Build: gcc -shared -fPIC -o libptyioctl.so ptyioctl.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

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
