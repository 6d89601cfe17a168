/*
 * Stand-in for a serial port's modem lines (DTR, RTS...) on a pseudo-terminal, which has none:
 * Mono's SerialPort.Open sets them, and a pty refuses with ENOTTY. Loaded with LD_PRELOAD, this
 * ioctl passes every call to the real one and, where TIOCMGET, TIOCMSET, TIOCMBIS or TIOCMBIC
 * fails with ENOTTY, answers done (TIOCMGET: no line set).
 *   gcc -shared -fPIC -o modemlines.so modemlines.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list args;
	void *arg;
	int result;

	va_start(args, request);
	arg = va_arg(args, void *);
	va_end(args);
	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	result = real_ioctl(fd, request, arg);
	if (result == -1 && errno == ENOTTY
		&& (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
		if (request == TIOCMGET)
			*(int *)arg = 0;
		return 0;
	}
	return result;
}
