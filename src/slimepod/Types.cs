/*
 * Declares fixed-size blocks for native objects and Win32 structs that the Module methods reach by
 * byte offset, so each size must cover the highest offset used. Ce_industry holds the brush tables
 * at 16, the clip rectangle at 284, the angle tables at 7160, the unit pools from 16984, the
 * patterns at 288984, the level counts at 298136, the template unit at 298160 and the frame
 * counters near 301040. Its tile pointer at 301052 plus 8 bytes ends exactly at 301060.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

// The native structs that Module.cs works on, as a C++/CLI build leaves them: sizes only,
// their fields reached through byte offsets.

[StructLayout(LayoutKind.Sequential, Size = 301060)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct Ce_industry
{
	/// <summary>
	/// Embedded at offset 7160; its 9824 bytes end at 16984, where the unit pools begin.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 9824)]
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct Ce_math
	{
	}

	/// <summary>
	/// This 68-byte size is the stride create_unit uses. draw_unit reads the type from the first
	/// short and the pattern index from +64.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 68)]
	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct Cunit
	{
	}
}

[StructLayout(LayoutKind.Sequential, Size = 20444)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct Cj_industry
{
}

/// <summary>
/// At most 64 sound records of 40 bytes fit after offset 768.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 3340)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct Cs_industry
{
}

/// <summary>
/// Holds the 513-float easing table at 55896 and the short at 57968.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 57972)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct Cf_industry
{
}

/// <summary>
/// Code here only passes pointers to HDC__, never reading its bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct HDC__
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct HWND__
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct HBRUSH__
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct HPEN__
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct HBITMAP__
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct HFONT__
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct HINSTANCE__
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct HICON__
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct HMENU__
{
}

/// <summary>
/// Two ints, so draw_unit's eight-int buffer reads as four points.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct tagPOINT
{
}

/// <summary>
/// Four ints, compared as left, top, right and bottom by rects_overlap and the clip clamps.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct tagRECT
{
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct tagMSG
{
}

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct tagWNDCLASSA
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct _BLENDFUNCTION
{
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct _OVERLAPPED
{
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct _SECURITY_ATTRIBUTES
{
}

[StructLayout(LayoutKind.Sequential, Size = 156)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct _devicemodeA
{
}
