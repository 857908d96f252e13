/*
 * Stand-in for MAPI32.DLL, the Windows Simple MAPI mail client that FendaLix.MAPI.EasyMAPI calls.
 * MAPILogon and MAPILogoff open and close a session; MAPISendMail writes each message (subject,
 * note text, each attachment's file name and content) as one new file into the outbox folder:
 * $MAPI_OUTBOX, else ~/mapi-outbox, created if missing. Built by FendaLix.MAPI.csproj into
 * out/libMAPI32.so; FendaLix.MAPI.dll.config maps MAPI32.DLL to it.
 */
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

#define SUCCESS_SUCCESS 0
#define MAPI_E_FAILURE 2
#define MAPI_E_DISK_FULL 4
#define MAPI_E_ATTACHMENT_NOT_FOUND 11
#define MAPI_E_INVALID_SESSION 19

/* The layouts of EasyMAPI's sequential classes: ULONG fields are 32 bits, pointers 64. */
typedef struct {
	uint32_t ulReserved;
	uint32_t flFlags;
	int32_t nPosition;
	char *lpszPathName;
	char *lpszFileName;
	void *lpFileType;
} MapiFileDesc;

typedef struct {
	uint32_t ulReserved;
	char *lpszSubject;
	char *lpszNoteText;
	char *lpszMessageType;
	char *lpszDateReceived;
	char *lpszConversationID;
	uint32_t flFlags;
	void *lpOriginator;
	uint32_t nRecipCount;
	void *lpRecips;
	uint32_t nFileCount;
	MapiFileDesc *lpFiles;
} MapiMessage;

static int session_count;

uint32_t MAPILogon(void *ui_param, const char *profile, const char *password, uint32_t flags,
	uint32_t reserved, void **session)
{
	/* Each logon gets its own nonzero handle. */
	*session = (void *)(intptr_t)++session_count;
	return SUCCESS_SUCCESS;
}

uint32_t MAPILogoff(void *session, void *ui_param, uint32_t flags, uint32_t reserved)
{
	return session != NULL ? SUCCESS_SUCCESS : MAPI_E_INVALID_SESSION;
}

/* Creates every missing folder of path. */
static int make_dirs(char *path)
{
	char *p;
	for (p = path + 1; *p; p++) {
		if (*p != '/')
			continue;
		*p = '\0';
		if (mkdir(path, 0777) != 0 && errno != EEXIST)
			return -1;
		*p = '/';
	}
	return mkdir(path, 0777) != 0 && errno != EEXIST ? -1 : 0;
}

/* Opens a new file in the outbox; returns NULL when the folder cannot be made or written. */
static FILE *open_message_file(void)
{
	char dir[4096], name[4352];
	const char *outbox = getenv("MAPI_OUTBOX");
	char stamp[32];
	time_t now = time(NULL);
	struct tm local;
	int n, fd;

	if (outbox != NULL && *outbox)
		snprintf(dir, sizeof dir, "%s", outbox);
	else
		snprintf(dir, sizeof dir, "%s/mapi-outbox", getenv("HOME") ? getenv("HOME") : ".");
	if (make_dirs(dir) != 0)
		return NULL;
	strftime(stamp, sizeof stamp, "%Y%m%d-%H%M%S", localtime_r(&now, &local));
	for (n = 1; n < 10000; n++) {
		snprintf(name, sizeof name, "%s/message-%s-%d-%d.txt", dir, stamp, (int)getpid(), n);
		fd = open(name, O_WRONLY | O_CREAT | O_EXCL, 0666);
		if (fd >= 0)
			return fdopen(fd, "w");
		if (errno != EEXIST)
			return NULL;
	}
	return NULL;
}

/* Windows callers build attachment paths with backslashes; here the folder separator is '/'. */
static FILE *open_attachment(const char *path_name)
{
	char path[4096];
	char *p;

	snprintf(path, sizeof path, "%s", path_name);
	for (p = path; *p; p++)
		if (*p == '\\')
			*p = '/';
	return fopen(path, "rb");
}

uint32_t MAPISendMail(void *session, void *ui_param, MapiMessage *message, uint32_t flags,
	uint32_t reserved)
{
	FILE *out, *in;
	char buf[8192];
	size_t len;
	uint32_t i;
	const char *name;

	for (i = 0; i < message->nFileCount; i++) {
		in = open_attachment(message->lpFiles[i].lpszPathName);
		if (in == NULL)
			return MAPI_E_ATTACHMENT_NOT_FOUND;
		fclose(in);
	}
	out = open_message_file();
	if (out == NULL)
		return MAPI_E_FAILURE;
	fprintf(out, "Subject: %s\n\n%s\n", message->lpszSubject ? message->lpszSubject : "",
		message->lpszNoteText ? message->lpszNoteText : "");
	for (i = 0; i < message->nFileCount; i++) {
		/* Without a file name the attachment is named after its path's last part. */
		name = message->lpFiles[i].lpszFileName;
		if (name == NULL || !*name) {
			name = strrchr(message->lpFiles[i].lpszPathName, '/');
			if (name == NULL)
				name = strrchr(message->lpFiles[i].lpszPathName, '\\');
			name = name != NULL ? name + 1 : message->lpFiles[i].lpszPathName;
		}
		fprintf(out, "\nAttachment: %s\n", name);
		in = open_attachment(message->lpFiles[i].lpszPathName);
		if (in == NULL) {
			fclose(out);
			return MAPI_E_ATTACHMENT_NOT_FOUND;
		}
		while ((len = fread(buf, 1, sizeof buf, in)) > 0)
			fwrite(buf, 1, len, out);
		fclose(in);
	}
	if (fclose(out) != 0)
		return MAPI_E_DISK_FULL;
	return SUCCESS_SUCCESS;
}
