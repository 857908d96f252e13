/*
 * Stand-in for FCID.dll, the Windows helper FileCourier calls to read the network card
 * address (macInfo.Win98GetMac). Built into out/libFCID.so and mapped by the dllmap in
 * FileCourier.exe.config. Writes "xx:xx:xx:xx:xx:xx" of the first non-loopback interface
 * (by name) listed in /sys/class/net and returns true; returns false when there is none.
 */
#include <dirent.h>
#include <stdio.h>
#include <string.h>

int Win98GetMac(unsigned char *lpMacAdd)
{
	DIR *dir = opendir("/sys/class/net");
	struct dirent *entry;
	char best[256] = "";
	char address[32];

	if (dir == NULL)
		return 0;
	while ((entry = readdir(dir)) != NULL) {
		char path[512];
		FILE *f;

		if (entry->d_name[0] == '.' || strcmp(entry->d_name, "lo") == 0)
			continue;
		if (best[0] != '\0' && strcmp(entry->d_name, best) >= 0)
			continue;
		snprintf(path, sizeof(path), "/sys/class/net/%s/address", entry->d_name);
		f = fopen(path, "r");
		if (f == NULL)
			continue;
		if (fscanf(f, "%17s", address) == 1 && strlen(address) == 17
				&& strcmp(address, "00:00:00:00:00:00") != 0) {
			strncpy(best, entry->d_name, sizeof(best) - 1);
			memcpy(lpMacAdd, address, 17);
		}
		fclose(f);
	}
	closedir(dir);
	return best[0] != '\0';
}
