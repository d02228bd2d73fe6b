/*
 * Calls AnKeylink in ankeylink.dll by passing KEY_NET by reference. Before the call the caller
 * sets net_command, command, label and password, and after it reads status and data back from the
 * same struct.
 */
using System.Runtime.InteropServices;

namespace SMARTKEY
{
	public class SKEYLINK
	{
		/// <summary>
		/// The returned short goes unread in EutronModule, which checks key.status instead.
		/// </summary>
		[DllImport("ankeylink.dll", EntryPoint = "AnKeylink", CallingConvention = CallingConvention.StdCall)]
		public extern static short smartlink(ref KEY_NET key);

		/// <summary>
		/// Same layout as SKEY_DATA, preceded by net_command and net_password.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct KEY_NET
		{
			public SK_NET_COMMANDS net_command;
			public int net_password;
			public short lpt;
			public SK_COMMANDS command;
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
      public byte[] label;
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
      public byte[] password;
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
      public byte[] data;
			public short fail_counter;
			public SK_NET_ERRORS status;
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 352)]
      public byte[] ext_data;
		}
	}
}
