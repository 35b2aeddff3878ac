/*
 * Stand-in for GEOS_ET, the host's native helper library that the plug-in calls through
 * NativeMethods (pipes, help, dialog locale). Built by build.sh as libGEOS_ET.so, which Mono
 * finds for the DllImport name "GEOS_ET"; the plug-in's project copies it next to BraviTra.dll.
 */

#include <stdio.h>

/* Nonzero: the pipes are redirected, so the main dialog's OK goes on. */
int GEOS_ET_RedirectPipes(void)
{
    return 1;
}

/* There is no help system here; the help topic asked for is written to standard output. */
void GEOS_ET_HtmlHelp(int helpIndex)
{
    printf("help topic %d\n", helpIndex);
    fflush(stdout);
}

/* The dialog language as a culture identifier (LCID): 0x040C, French (France), the language of
   the plug-in's texts. */
int GEOS_ET_Translator_GetDialogLocale(void)
{
    return 0x040C;
}
