/*
 * Declares a COM interop view of the Windows Script Host shortcut object, exposing its full name,
 * target path, working directory and Save. Each member is bound to a fixed dispatch ID, and
 * strings are marshalled as BSTRs. FullName is read-only and is the default member.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace IWshRuntimeLibrary
{
    
	[ComImport]
	[TypeIdentifier]
	[Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
	[DefaultMember("FullName")]
	public interface IWshShortcut
	{
		[DispId(0)]
		string FullName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(1005)]
		string TargetPath { [MethodImpl(MethodImplOptions.InternalCall), DispId(1005)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1005)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(1007)]
		string WorkingDirectory { [MethodImpl(MethodImplOptions.InternalCall), DispId(1007)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1007)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(2001), MethodImpl(MethodImplOptions.InternalCall)]
		void Save();
	}
}
