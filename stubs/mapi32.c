/*
 * Stand-in for the mail client's Simple MAPI library (mapi32.dll), for machines that have no
 * mail client. It exports MAPISendMail only, as the MAPI class calls it: it writes the message
 * it is handed (recipients, subject, body) to a text file mail-*.txt in the folder that the
 * environment variable SYVENOR_MAIL_DIR names (the current folder when unset), then answers
 * success. Simple MAPI's ULONG fields are 32 bits wide on every platform.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <time.h>
#include <unistd.h>

typedef uint32_t ULONG;

typedef struct
{
    ULONG ulReserved;
    ULONG ulRecipClass;
    char *lpszName;
    char *lpszAddress;
    ULONG ulEIDSize;
    void *lpEntryID;
} MapiRecipDesc;

typedef struct
{
    ULONG ulReserved;
    char *lpszSubject;
    char *lpszNoteText;
    char *lpszMessageType;
    char *lpszDateReceived;
    char *lpszConversationID;
    ULONG flFlags;
    MapiRecipDesc *lpOriginator;
    ULONG nRecipCount;
    MapiRecipDesc *lpRecips;
    ULONG nFileCount;
    void *lpFiles;
} MapiMessage;

#define SUCCESS_SUCCESS 0
#define MAPI_E_FAILURE 2

ULONG MAPISendMail(uintptr_t session, uintptr_t uiParam, MapiMessage *message, ULONG flags, ULONG reserved)
{
    static unsigned sent;
    const char *dir = getenv("SYVENOR_MAIL_DIR");
    char path[4096];
    snprintf(path, sizeof path, "%s/mail-%ld-%d-%u.txt", dir && *dir ? dir : ".", (long)time(NULL), (int)getpid(), sent++);
    FILE *file = fopen(path, "w");
    if (file == NULL)
        return MAPI_E_FAILURE;
    for (ULONG i = 0; i < message->nRecipCount; i++)
    {
        MapiRecipDesc *recipient = &message->lpRecips[i];
        fprintf(file, "To: %s\n", recipient->lpszAddress ? recipient->lpszAddress : recipient->lpszName);
    }
    fprintf(file, "Subject: %s\n\n%s", message->lpszSubject ? message->lpszSubject : "",
            message->lpszNoteText ? message->lpszNoteText : "");
    fclose(file);
    return SUCCESS_SUCCESS;
}
