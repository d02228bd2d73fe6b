using System;

namespace SMARTKEY
{
	/*--------------------------------------------------------------------------*/
	/*  Parameters for all                                                      */
	/*  and for network commands                                                */

	public enum SK_COMMANDS : System.Int16
	{
		SCRAMBLING_MODE =115,
		READING_MODE		=114,
		WRITING_MODE   =119,
		FIXING_MODE        =102,
		LOCATING_MODE      =108,
		COMPARING_MODE     =99,
		PROGRAMMING_MODE   =112,
		MODEL_READING_MODE =109,
		ENCRYPTING_MODE    =101,
		BLOCK_READING_MODE =29282,
		BLOCK_WRITING_MODE =30562,
		SERIAL_NUMBER_READING_MODE =110,
		FIX_READING_MODE   =120,
		EXT_MODEL_READING_MODE =104,
		FAIL_COUNTER_READING_MODE =97,
		DEACTIVATE_ACCESS_MODE =25700,
		ACTIVATE_ACCESS_MODE =24932,
		ANTIHACKER_MODE = 116
	}

	public enum SK_ERRORS : System.Int16
	{
		ST_OK =     0,
		ST_NONE_KEY         = -1,
		ST_SYNT_ERR         = -2,
		ST_LABEL_FAILED     = -3,
		ST_PW_DATA_FAILED   = -4,
		ST_EXEC_ERROR       = -16,
		ST_HW_FAILURE       = -20
	}

	public enum SK_CONSTANTS : int
	{
		LABEL_LENGTH=16,
		PASSWORD_LENGTH=16,
		DATA_LENGTH=64,
		EXTENDED_DATA_LENGTH=352,
		SCRAMBLE_LENGTH=8
	}

	public enum SK_MODELS : System.Byte
	{
		SKEY_NONE=(byte)'0',
		SKEY_FX=(byte)'1',
		SKEY_PR=(byte)'2',
		SKEY_EP=(byte)'3',
		SKEY_NET_5=(byte)'4',
		SKEY_NET_10=(byte)'5',
		SKEY_NET_25=(byte)'6',
		SKEY_NET_50=(byte)'7',
		SKEY_NET_NL=(byte)'8',
		SKEY_SP=(byte)'9',
		SKEY_NET=(byte)'A',
		SKEY_SB=(byte)'B',
		SKEY_WI=(byte)'C'
	}


	public enum SK_NET_COMMANDS : System.Int16
	{
		NET_KEY_OPEN    = (short)'O',
		NET_KEY_ACCESS  = (short)'A',
		NET_KEY_CLOSE   = (short)'C',
		USER_NUMBER_MODE = (short)'U'
	}


	public enum SK_NET_ERRORS : System.Int16
	{
	  NET_SK_DONE			=   0,
	  ST_NONE_KEY			=  -1,
	  ST_SYNT_ERR			=  -2,
	  ST_LABEL_FAILED		=  -3,
	  ST_PW_DATA_FAILED		=  -4,
	  ST_EXEC_ERROR			=  -16,
	  ST_HW_FAILURE			=  -20,

	  ST_NET_ERROR			=  -5,
	  ST_CLOSE_ERROR		=  -6,
	  ST_ACCESS_ERROR		=  -7,
	  ST_USER_ERROR			=  -8,
	  ST_NET_PWD_ERR		=  -9,
	  ST_TSR_NOT_INST       = -10,
	  ST_INIT_ERROR			= -11,
	  ST_PATH_ERR			= -12,
	  ST_DRIVER_NOT_INST	= -13,
	  ST_TOO_MANY_OPEN_KEY	= -14,
	  ST_NET_PASS_INVALID	= -15,
	  ST_NET_CONF_ERROR = -21,
	  ST_NET_ANP_INIT_ERROR = -22,
	  ST_NET_TCPIP_INIT_ERROR = -23,
	  ST_NET_NOVELL_INIT_ERROR = -24,
	  ST_NET_LOCAL_INIT_ERROR = -25,
	  ST_NET_KEY_NOT_MAP = -26
	}

	public enum SK_NET_TYPES :
	System.Byte 
	{
	  NET_TYPE_LOCAL  = 0,
	  NET_TYPE_IPX    = 1,
	  NET_TYPE_ANP    = 2,
	  NET_TYPE_TCPIP  = 3
	}

}
