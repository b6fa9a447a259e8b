/* Stand-in for the iOS app's own native layer, which IosPlatform reaches through
 * DllImport("__Internal"); Stubs.csproj builds it with gcc into lib__Internal.so. Plain: the
 * clipboard keeps its text, and every other call is written to a record that the host reads with
 * _record(). Strings handed to .NET are malloc'd; the marshaller frees them. */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static char *clipboard;
static char record[16384];

static void note(const char *format, ...)
{
    size_t used = strlen(record);
    va_list args;
    va_start(args, format);
    vsnprintf(record + used, sizeof record - used, format, args);
    va_end(args);
}

int _isAppInstalled(const char *urlSchemes) { note("isAppInstalled %s\n", urlSchemes); return 0; }
char *_callFun(const char *funName, const char *args) { note("callFun %s %s\n", funName, args); return strdup(""); }
void _vibrate(int time) { note("vibrate %d\n", time); }
int _cancelVibrate(void) { note("cancelVibrate\n"); return 1; }
char *_getDeviceId(void) { note("getDeviceId\n"); return strdup(""); }
char *_getChannel(void) { note("getChannel\n"); return strdup(""); }
void _jumpApp(const char *uri) { note("jumpApp %s\n", uri); }
int _getVersionCode(void) { note("getVersionCode\n"); return 0; }
void _registerWeChatSDK(void) { note("registerWeChatSDK\n"); }
void _wxLogin(void) { note("wxLogin\n"); }
void _wechatPay(const char *userName, const char *path) { note("wechatPay %s %s\n", userName, path); }
void _wechatShare(const char *picturePath, int shareType) { note("wechatShare %s %d\n", picturePath, shareType); }

int _copy2Clipboard(const char *value)
{
    free(clipboard);
    clipboard = strdup(value ? value : "");
    return 1;
}

char *_pasteByClipboard(void) { return strdup(clipboard ? clipboard : ""); }

/* For the host: every call so far, a line each. */
char *_record(void) { return strdup(record); }
