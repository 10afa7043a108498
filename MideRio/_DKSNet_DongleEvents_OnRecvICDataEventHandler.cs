/*
 * Defines a callback signature taking a 16-bit code and two input-only strings marshaled as COM
 * BSTRs.
 */
namespace MideRio
{
	using System;
	using System.Runtime.InteropServices;
	
	[ComVisible(false)]
	public delegate void _DKSNet_DongleEvents_OnRecvICDataEventHandler(Int16 code, [MarshalAs(UnmanagedType.BStr)] [In] string cardno, [MarshalAs(UnmanagedType.BStr)] [In] string msg);
}
