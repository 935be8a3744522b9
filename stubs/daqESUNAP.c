/*
 * Stand-in for the MVP trading platform's daqESUNAP.exe, a host program that is not rebuilt here.
 * It lets TransSymbolList start the platform after a sync and see it running before one: copy the
 * built daqESUNAP.exe into the MVP folder. It prints one line naming itself and the folder it runs
 * from, then waits until it is ended (kill, or Ctrl+C).
 */
#include <libgen.h>
#include <limits.h>
#include <stdio.h>
#include <unistd.h>

int main(void)
{
    char self[PATH_MAX] = ".";
    ssize_t n = readlink("/proc/self/exe", self, sizeof self - 1);
    if (n > 0) self[n] = 0;
    printf("daqESUNAP stand-in running from %s\n", dirname(self));
    fflush(stdout);
    for (;;) pause();
}
