/* Stand-in for the AI programs 008 starts and stops by file name (built by build.sh under three names):
 *   CraftCata.exe  (CZLAI\CraftCata.exe): runs ai_engines.py czlai as its child while it lives; 008 stops it by
 *                  killing the process named CraftCata, and the child ends with it.
 *   bzaiweigh.exe  (BZAI\bzaiweigh.exe): starts ai_engines.py bzai in the background, notes its pid in
 *                  bzai.pid beside the exe and returns (008 waits for it to exit).
 *   stopbzai.exe   (BZAI\stopbzai.exe): ends the process noted in bzai.pid.
 * Port, tray file and key come from AI_ENGINE_PORT (default: the port the real program uses), AI_TRAY_FILE,
 * AI_ENGINE_KEY. SCRIPT is the path of ai_engines.py, given at build time. */
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/prctl.h>
#include <sys/wait.h>
#include <unistd.h>
#include <libgen.h>

static void pid_file(const char *argv0, char *out, size_t n)
{
    char buf[4096];
    ssize_t len = readlink("/proc/self/exe", buf, sizeof buf - 1);
    buf[len > 0 ? len : 0] = 0;
    snprintf(out, n, "%s/bzai.pid", dirname(len > 0 ? buf : (char *)argv0));
}

static void run_engine(const char *engine, const char *port)
{
    if (!getenv("AI_ENGINE_PORT")) setenv("AI_ENGINE_PORT", port, 1);
    if (!freopen("/dev/null", "w", stdout)) _exit(126);
    execlp("python3", "python3", SCRIPT, engine, (char *)NULL);
    perror("python3");
    _exit(127);
}

int main(int argc, char **argv)
{
    char path[4200];
    (void)argc;
#if defined(EXE_CZLAI)
    pid_t parent = getpid(), child = fork();
    if (child == 0) {
        prctl(PR_SET_PDEATHSIG, SIGTERM);
        if (getppid() != parent) _exit(0);
        run_engine("czlai", "17339");
    }
    int status = 0;
    waitpid(child, &status, 0);
    return WIFEXITED(status) ? WEXITSTATUS(status) : 1;
#elif defined(EXE_BZAI_START)
    pid_file(argv[0], path, sizeof path);
    pid_t child = fork();
    if (child == 0) {
        setsid();
        run_engine("bzai", "9999");
    }
    FILE *f = fopen(path, "w");
    if (!f) return 1;
    fprintf(f, "%d\n", (int)child);
    fclose(f);
    return 0;
#else
    pid_file(argv[0], path, sizeof path);
    FILE *f = fopen(path, "r");
    int pid = 0;
    if (!f) return 1;
    if (fscanf(f, "%d", &pid) != 1) pid = 0;
    fclose(f);
    unlink(path);
    return pid > 0 && kill(pid, SIGTERM) == 0 ? 0 : 1;
#endif
}
