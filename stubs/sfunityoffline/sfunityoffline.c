/* Stand-in for the payment SDK's native library (libsfunityoffline): the calls AndroidUtility declares. It takes no
 * money: pay answers at once, through the activity's UnitySendMessage, that nothing was paid. The context is the
 * Unity stand-in's activity block: UnitySendMessage's address, then the SDK's last call, written here. */
#include <stdio.h>

typedef struct {
    void (*unity_send_message)(const char *game_object, const char *method, const char *message);
    const char *last_call;
} activity;

static int pay_result = 1; /* 0 paid, 1 failed, 2 cancelled */
static char last_call[512];

#define NOTE(context, ...) (snprintf(last_call, sizeof last_call, __VA_ARGS__), \
    fprintf(stderr, "sfunityoffline: %s\n", last_call), (context)->last_call = last_call)

/* For a test's own call only: nothing in the game or the host calls it. */
void set_pay_result(int result) { pay_result = result; }

void onInit_listener(activity *context, const char *game_object, const char *listener)
{
    NOTE(context, "onInit_listener %s %s", game_object, listener);
}

void pay(activity *context, const char *id, const char *game_object, const char *method)
{
    char message[300];
    NOTE(context, "pay %s %s %s", id, game_object, method);
    snprintf(message, sizeof message, "{\"result\":%d,\"customParams\":\"%s\"}", pay_result, id);
    context->unity_send_message(game_object, method, message);
}

void onPause(activity *context) { NOTE(context, "onPause"); }
void onResume(activity *context) { NOTE(context, "onResume"); }
void onExit(activity *context) { NOTE(context, "onExit"); }
