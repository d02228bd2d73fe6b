/*
 * Declares SKEY_DATA, a byte-packed struct that matches a native key-driver record. It holds a
 * port, a command, a 16-byte label, a 16-byte password, 64 data bytes, a fail counter, a status
 * and 352 extended bytes.
 */
using System.Runtime.InteropServices;

namespace SMARTKEY
{
	public class SKEYDRV
	{
		public SKEYDRV()
		{
		}

		/// <summary>
		/// Each array must be allocated at exactly its SizeConst length, or marshalling fails.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct SKEY_DATA
		{
			public short lpt;
			public SK_COMMANDS command;
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
      public byte[] label;
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
      public byte[] password;
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
      public byte[] data;
			public short fail_counter;
			public SK_ERRORS status;
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 352)]
      public byte[] ext_data;
		}			
	}
}
