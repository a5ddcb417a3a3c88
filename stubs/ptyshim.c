/* Stand-in for a real serial port's modem-control lines and parity, loaded with LD_PRELOAD.
 * Mono's SerialPort.Open sets DTR/RTS with TIOCMBIS/TIOCMBIC, which fail on a
 * pseudo-terminal with ENOTTY. This lets those four modem-line requests succeed
 * there (TIOCMGET reports no lines set). A pseudo-terminal has no parity either: the
 * kernel drops PARENB, and the C library's tcsetattr then reports EINVAL, so such a call
 * is passed on once more without PARENB/PARODD. Every other call is passed on unchanged.
 * Build: gcc -shared -fPIC -o ptyshim.so ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int r;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    r = real_ioctl(fd, request, arg);
    if (r == -1 && errno == ENOTTY &&
        (request == TIOCMBIS || request == TIOCMBIC || request == TIOCMGET || request == TIOCMSET)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        errno = 0;
        return 0;
    }
    return r;
}

int tcsetattr(int fd, int action, const struct termios *t)
{
    static int (*real_tcsetattr)(int, int, const struct termios *);
    struct termios no_parity;
    int r;

    if (!real_tcsetattr)
        real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    r = real_tcsetattr(fd, action, t);
    if (r == -1 && errno == EINVAL && (t->c_cflag & PARENB)) {
        no_parity = *t;
        no_parity.c_cflag &= ~(PARENB | PARODD);
        r = real_tcsetattr(fd, action, &no_parity);
    }
    return r;
}
