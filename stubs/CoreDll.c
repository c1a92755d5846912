/*
 * Stand-in for the device's CoreDll.DLL (Windows CE), which is not on these machines.
 * It holds only PlaySound, the one call that src/Sound.cs makes. It plays nothing, since there
 * is no sound device here: it checks the wave's RIFF/WAVE header and reports each call on
 * standard error. The main project's build compiles it into libCoreDll.DLL.so, the name that
 * Mono looks for when asked for CoreDll.DLL.
 */
#include <stdio.h>
#include <string.h>

#define SND_MEMORY 0x0004

static int is_wave(const unsigned char *header)
{
	return memcmp(header, "RIFF", 4) == 0 && memcmp(header + 8, "WAVE", 4) == 0;
}

int PlaySound(const char *name, void *hmod, int flags)
{
	unsigned char header[12];
	FILE *file;

	(void)hmod;
	if (name == NULL) {
		fprintf(stderr, "PlaySound: stop\n");
		return 1;
	}
	if (flags & SND_MEMORY) {
		const unsigned char *bytes = (const unsigned char *)name;
		if (!is_wave(bytes)) {
			fprintf(stderr, "PlaySound: can't play memory: not a wave\n");
			return 0;
		}
		/* The RIFF size counts what follows its first 8 bytes. */
		fprintf(stderr, "PlaySound: memory, %lu bytes\n",
			8 + (bytes[4] | bytes[5] << 8 | bytes[6] << 16 | (unsigned long)bytes[7] << 24));
		return 1;
	}
	/* Otherwise (SND_FILENAME) the name is a file's path. */
	file = fopen(name, "rb");
	if (file == NULL || fread(header, 1, sizeof header, file) != sizeof header || !is_wave(header)) {
		fprintf(stderr, "PlaySound: can't play %s\n", name);
		if (file != NULL)
			fclose(file);
		return 0;
	}
	fclose(file);
	fprintf(stderr, "PlaySound: %s\n", name);
	return 1;
}
