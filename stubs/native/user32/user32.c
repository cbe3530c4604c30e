/* Stand-in for the user32.dll window hooks that the chainer's MessageBoxManager sets under Mono. Mono's message
 * boxes are not native dialogs, so no hook can ever be called: a hook is accepted and removed, and the boxes keep
 * their usual button texts. */
#include <stdint.h>

typedef intptr_t (*HOOKPROC)(int code, intptr_t wParam, intptr_t lParam);

static int hook_count;

intptr_t SetWindowsHookEx(int hookType, HOOKPROC hook, intptr_t module, int threadId)
{
    (void)hookType; (void)hook; (void)module; (void)threadId;
    return ++hook_count;
}

int UnhookWindowsHookEx(intptr_t hook)
{
    return hook > 0 && hook <= hook_count;
}
