/*
 * Stand-in (stubs/) for the modem lines of the serial cable, which a socat pty pair replaces.
 * Mono's SerialPort sets RTS through TIOCMGET and TIOCMSET, which a pty refuses with ENOTTY, so
 * SerialPort.Open fails on it. Loaded with LD_PRELOAD, this answers those two ioctls with success
 * (no lines set) where the device refuses them, and hands every other call on unchanged.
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
	if (result == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET)) {
		if (request == TIOCMGET)
			*(int *)arg = 0;
		return 0;
	}
	return result;
}
