/* Stand-in for serial hardware: Mono's SerialPort sets the modem lines (RTS, DTR) with ioctls that
 * a pseudo-terminal refuses with ENOTTY. Loaded with LD_PRELOAD, this answers those ioctls with
 * success so that SerialPort can open one end of a socat pty pair.
 *   gcc -shared -fPIC -o /tmp/ptyshim.so stubs/ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long req, ...)
{
	static int (*real)(int, unsigned long, ...);
	va_list ap;
	void *arg;
	int r;

	va_start(ap, req);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real)
		real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	r = real(fd, req, arg);
	if (r < 0 && errno == ENOTTY &&
	    (req == TIOCMBIS || req == TIOCMBIC || req == TIOCMGET || req == TIOCMSET)) {
		if (req == TIOCMGET)
			*(int *)arg = 0;
		errno = 0;
		return 0;
	}
	return r;
}
