/*
 * Stand-in for ankeylink.dll, the native library of the SmartKey hardware key, which no machine here
 * has. No key is connected: every command answers ST_NONE_KEY and grants nothing.
 * Built with gcc into libankeylink.so beside the assemblies that run, where Mono finds ankeylink.dll.
 */
#include <stdint.h>

#define ST_NONE_KEY (-1)

/* Laid out as SMARTKEY.SKEYLINK.KEY_NET (Pack = 1). */
#pragma pack(push, 1)
typedef struct
{
	int16_t net_command;
	int32_t net_password;
	int16_t lpt;
	int16_t command;
	uint8_t label[16];
	uint8_t password[16];
	uint8_t data[64];
	int16_t fail_counter;
	int16_t status;
	uint8_t ext_data[352];
} KEY_NET;
#pragma pack(pop)

int16_t AnKeylink(KEY_NET *pKeyNet)
{
	pKeyNet->status = ST_NONE_KEY;
	return ST_NONE_KEY;
}
