/*
 * Stand-in for the radio's cable, not part of the program: loaded with LD_PRELOAD, it lets a
 * serial port open on a pseudo-terminal. The kernel answers the modem-line requests (TIOCMGET,
 * TIOCMSET, TIOCMBIS, TIOCMBIC) with ENOTTY there, and Mono's SerialPort.Open then fails when it
 * sets DTR and RTS. Those four are answered as done, with no line raised; every other ioctl, and
 * every one that a descriptor accepts, passes through unchanged.
 *
 * Build: gcc -shared -fPIC -o stubs/ptyioctl.so stubs/ptyioctl.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int ret;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    ret = real_ioctl(fd, request, arg);
    if (ret == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return ret;
}
