/* Stand-in for a serial line's control wires (RTS, DTR, CTS...) on a pty: an LD_PRELOAD library.
 * Mono's SerialPort.Open sets RTS and DTR with ioctl, which a pty refuses ("Inappropriate ioctl
 * for device"). This lets TIOCMBIS, TIOCMBIC, TIOCMSET and TIOCMGET succeed where they fail;
 * every other call goes to the real ioctl. Built by stubs/meters.sh. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int r;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    r = real(fd, request, arg);
    if (r == -1 && (request == TIOCMBIS || request == TIOCMBIC || request == TIOCMSET || request == TIOCMGET)) {
        if (request == TIOCMGET)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CAR;
        return 0;
    }
    return r;
}
