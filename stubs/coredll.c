/* Stand-in for the Pocket PC's system libraries (coredll, aygshell): the device itself is not
 * rebuilt. It holds only the calls that HAL9000 makes. PlaySound is the speaker: it writes the
 * WAV image it is handed to played.wav in the current directory. */
#include <stdio.h>

int PlaySound(const unsigned char *sound, void *hmod, int flags)
{
    /* SND_MEMORY: a whole WAV image, whose RIFF length (bytes 4 to 7) excludes its first 8 bytes */
    unsigned long size = 8 + (sound[4] | sound[5] << 8 | sound[6] << 16 | (unsigned long)sound[7] << 24);
    FILE *f = fopen("played.wav", "wb");
    if (f == NULL)
        return 0;
    fwrite(sound, 1, size, f);
    fclose(f);
    fprintf(stderr, "PlaySound: %lu bytes, flags 0x%x\n", size, flags);
    return 1;
}

void *GetCapture(void)
{
    return NULL;
}

int MoveWindow(void *hwnd, int x, int y, int width, int height, int repaint)
{
    fprintf(stderr, "MoveWindow: %d,%d %dx%d\n", x, y, width, height);
    return 1;
}

int SHFullScreen(void *hwnd, unsigned int state)
{
    fprintf(stderr, "SHFullScreen: 0x%x\n", state);
    return 1;
}
