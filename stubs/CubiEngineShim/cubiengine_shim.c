/*
 * Stand-in for the maker's slicing engine library (CubiEngine2_64.dll), which can't be had. It
 * does the library's job by running Debian's CuraEngine: CubiEngine64(argc, argv, notify) gets
 * "SliceByRalrabex connect HOST:PORT ...", runs "CuraEngine connect HOST:PORT ..." (empty
 * arguments left out), hands each line the engine prints to notify, and returns the engine's
 * exit status once it ends. The library's own options that CuraEngine's connect mode does not
 * take are not handed on: -c, and -j with its definition file (in connect mode every setting
 * comes in the Slice message); "-m N" is handed on as CuraEngine's "-mN". The CURAENGINE environment variable names another engine binary.
 * Built by 003_Ralrabex/src/ThirdParty/Slicer/Slicer.targets; Ralrabex.dll.config maps the
 * library's entry name to CubiEngine64.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/wait.h>
#include <unistd.h>

typedef int (*notify_fn)(const char *message);

int CubiEngine64(int argc, char **argv, notify_fn notify)
{
    const char *engine = getenv("CURAENGINE") ? getenv("CURAENGINE") : "/usr/bin/CuraEngine";
    char **args = calloc(argc + 1, sizeof(char *));
    int n = 0, fds[2], status = -1;
    args[n++] = "CuraEngine";
    char threads[16] = "";
    for (int i = 1; i < argc; i++) {
        if (!argv[i] || !argv[i][0] || strcmp(argv[i], "-c") == 0)
            continue;
        if (strcmp(argv[i], "-j") == 0)
            i++;
        else if (strcmp(argv[i], "-m") == 0 && i + 1 < argc && argv[i + 1]) {
            snprintf(threads, sizeof threads, "-m%s", argv[++i]);
            args[n++] = threads;
        } else
            args[n++] = argv[i];
    }

    if (pipe(fds) != 0) {
        free(args);
        return -1;
    }
    pid_t pid = fork();
    if (pid == 0) {
        dup2(fds[1], 1);
        dup2(fds[1], 2);
        close(fds[0]);
        close(fds[1]);
        execv(engine, args);
        _exit(127);
    }
    close(fds[1]);
    free(args);

    FILE *out = fdopen(fds[0], "r");
    char line[4096];
    while (out && fgets(line, sizeof line, out)) {
        line[strcspn(line, "\r\n")] = 0;
        if (notify)
            notify(line);
    }
    if (out)
        fclose(out);
    if (pid > 0 && waitpid(pid, &status, 0) == pid && WIFEXITED(status))
        return WEXITSTATUS(status);
    return -1;
}
