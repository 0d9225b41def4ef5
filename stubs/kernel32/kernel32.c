/*
 * Stand-in for the Windows kernel32.dll calls that SOLRINIX.Bases makes (Languages and
 * TimeBase.SetSysTime), for running under Mono on a machine that has no kernel32.dll.
 * The language calls return the Windows language ID of the locale in the environment
 * (LC_ALL, else LANG). SetLocalTime never changes this machine's clock: it prints the date
 * and time it was given and returns TRUE.
 * Built by stubs/stubs.targets into libkernel32.so; SOLRINIX.Bases.dll.config maps
 * kernel32.dll to it.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct
{
    unsigned short wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

static const struct { const char *locale; unsigned short id; } languages[] = {
    { "zh_CN", 0x0804 }, { "zh_TW", 0x0404 }, { "zh_HK", 0x0C04 }, { "en_US", 0x0409 },
    { "en_GB", 0x0809 }, { "ja_JP", 0x0411 }, { "ko_KR", 0x0412 }, { "de_DE", 0x0407 },
    { "fr_FR", 0x040C },
};

static unsigned short LocaleLangID(void)
{
    const char *locale = getenv("LC_ALL");
    size_t i;
    if (locale == NULL || *locale == '\0') locale = getenv("LANG");
    if (locale != NULL)
        for (i = 0; i < sizeof(languages) / sizeof(languages[0]); i++)
            if (strncmp(locale, languages[i].locale, 5) == 0) return languages[i].id;
    return 0x0409;
}

unsigned short GetUserDefaultUILanguage(void) { return LocaleLangID(); }
unsigned short GetSystemDefaultLangID(void) { return LocaleLangID(); }
unsigned short GetUserDefaultLangID(void) { return LocaleLangID(); }

int SetLocalTime(const SYSTEMTIME *time)
{
    printf("SetLocalTime %04u-%02u-%02u %02u:%02u:%02u.%03u\n", time->wYear, time->wMonth, time->wDay,
           time->wHour, time->wMinute, time->wSecond, time->wMilliseconds);
    fflush(stdout);
    return 1;
}
