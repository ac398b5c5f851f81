/*
 * Implements a 2-D effects engine drawn with GDI. Native math, drawing, sound and window functions
 * are declared for platform invoke, and the static methods below work on raw Ce_industry,
 * Cf_industry, Cj_industry and Cs_industry blocks through fixed byte offsets. Callers build pens
 * and brushes into tables that clear_palettes treats as 256 entries each, describe colour
 * patterns, and queue timed units into four levels of 1000 slots; a unit is live between a first
 * frame and an end frame, measured against its level's frame counter. next_frame advances those
 * counters and draw_units walks the live units, while a grid of 16-pixel tiles records dirty areas
 * so only changed regions are copied between device contexts. Smaller parts handle path records
 * with easing, a timed sound queue, a message overlay and a width/height scale pair.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using System.Security;

internal partial class Module
{
	/// <summary>
	/// C runtime generator; create_units and the *_rand adders take its result modulo a range, so
	/// their output depends on the seed given to srand.
	/// </summary>
	[DllImport("msvcrt.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int rand();

	/// <summary>
	/// Returns a brush handle, which add_brushes and set_brushes keep as an int in the first four
	/// bytes of an 8-byte brush-table entry.
	/// </summary>
	[DllImport("gdi32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HBRUSH__* CreateSolidBrush(uint p0);

	[DllImport("msvcrt.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double sin(double p0);

	[DllImport("msvcrt.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double cos(double p0);

	[DllImport("msvcrt.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double tan(double p0);

	/// <summary>
	/// Returns a pen handle, which add_pens and set_pens keep as an int in the first four bytes of
	/// an 8-byte pen-table entry.
	/// </summary>
	[DllImport("gdi32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HPEN__* CreatePen(int p0, int p1, uint p2);

	[DllImport("msvcrt.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double fabs(double p0);

	[DllImport("msvcrt.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int abs(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AlphaBlend(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, int p8, int p9, _BLENDFUNCTION p10);

	[DllImport("gdi32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int Rectangle(HDC__* p0, int p1, int p2, int p3, int p4);

	[DllImport("gdi32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int LineTo(HDC__* p0, int p1, int p2);

	[DllImport("gdi32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int MoveToEx(HDC__* p0, int p1, int p2, tagPOINT* p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int Pie(HDC__* p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7, int p8);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int Arc(HDC__* p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7, int p8);

	[DllImport("gdi32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int Polygon(HDC__* p0, tagPOINT* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int Polyline(HDC__* p0, tagPOINT* p1, int p2);

	[DllImport("gdi32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int Ellipse(HDC__* p0, int p1, int p2, int p3, int p4);

	[DllImport("gdi32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int BitBlt(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, uint p8);

	/// <summary>
	/// Returns the object that was selected before; every caller in this class discards it.
	/// </summary>
	[DllImport("gdi32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* SelectObject(HDC__* p0, void* p1);

	[DllImport("gdi32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HBITMAP__* CreateCompatibleBitmap(HDC__* p0, int p1, int p2);

	[DllImport("gdi32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HDC__* CreateCompatibleDC(HDC__* p0);

	[DllImport("gdi32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* GetStockObject(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HFONT__* CreateFontA(int p0, int p1, int p2, int p3, int p4, uint p5, uint p6, uint p7, uint p8, uint p9, uint p10, uint p11, uint p12, sbyte* p13);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int lstrlenA(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int TextOutA(HDC__* p0, int p1, int p2, sbyte* p3, int p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint SetTextColor(HDC__* p0, uint p1);

	[DllImport("winmm.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int PlaySoundA(sbyte* p0, HINSTANCE__* p1, uint p2);

	/// <summary>
	/// Milliseconds since system start; play_sound compares this value with the end tick it keeps
	/// at offset 3332.
	/// </summary>
	[DllImport("kernel32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetTickCount();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int MessageBoxA(HWND__* p0, sbyte* p1, sbyte* p2, uint p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint SetPixel(HDC__* p0, int p1, int p2, uint p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CloseHandle(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* CreateFileA(sbyte* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern short GetKeyState(int p0);

	[DllImport("msvcrt.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int time(int* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ScreenToClient(HWND__* p0, tagPOINT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetCursorPos(tagPOINT* p0);

	[DllImport("msvcrt.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double sqrt(double p0);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern long DefWindowProcA(HWND__* p0, uint p1, ulong p2, long p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ChangeDisplaySettingsA(_devicemodeA* p0, uint p1);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ShowWindow(HWND__* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int MoveWindow(HWND__* p0, int p1, int p2, int p3, int p4, int p5);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetWindowLongA(HWND__* p0, int p1, int p2);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int KillTimer(HWND__* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SetBkMode(HDC__* p0, int p1);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* LoadImageA(HINSTANCE__* p0, sbyte* p1, uint p2, int p3, int p4, uint p5);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HDC__* GetDC(HWND__* p0);

	[DllImport("msvcrt.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void srand(uint p0);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void PostQuitMessage(int p0);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DispatchMessageA(tagMSG* p0);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetMessageA(tagMSG* p0, HWND__* p1, uint p2, uint p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int ShowCursor(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HICON__* SetCursor(HICON__* p0);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HWND__* CreateWindowExA(uint p0, sbyte* p1, sbyte* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);

	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ushort RegisterClassA(tagWNDCLASSA* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HICON__* LoadCursorA(HINSTANCE__* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void uf();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ug();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void uh();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ui();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint _WinMainCRTStartup();

	/// <summary>
	/// Float form of the runtime fabs: the value is widened to double and the result narrowed back.
	/// </summary>
	public static float fabsf(float _X)
	{
		return (float)Module.fabs((double)_X);
	}

	public static float tanf(float _X)
	{
		return (float)Module.tan((double)_X);
	}

	/// <summary>
	/// Float overload of abs, so an int argument binds to the native integer abs and a float
	/// argument to fabsf.
	/// </summary>
	public static float abs(float _X)
	{
		return Module.fabsf(_X);
	}

	/// <summary>
	/// fill_math passes a float angle, so its calls bind here and reach the native double tan
	/// through tanf.
	/// </summary>
	public static float tan(float _X)
	{
		return Module.tanf(_X);
	}

	/// <summary>
	/// Fills the Ce_math block with lookup tables addressed by byte offset: 513 sines at 0, 513
	/// cosines at 2052, four 101-entry float tables at 4104, 4508, 4912 and 5316, 513 running-sum
	/// ints at 5720, and their normalised floats at 7772. Each 513-entry table has room for an
	/// index of exactly 512.
	/// </summary>
	public unsafe static void fill_math(Ce_industry.Ce_math* a)
	{
		// Index x stands for the angle (x - 128) * pi / 256, so 512 steps make one full turn;
		// index 128 is angle 0 (cos 1.0) and index 384 is pi (cos -1.0).
		for (int x = 0; x < 513; x++)
		{
			*(float*)((ulong)((long)a + 2052L) + (ulong)((long)x * 4L)) = (float)Module.cos((double)(float)(x - 128) / 256.0 * 3.14159);
		}
		// Uses the same angle mapping for sine: index 128 gives 0.0 and index 256 gives pi/2, so
		// 1.0.
		for (int r = 0; r < 513; r++)
		{
			*(float*)((ulong)((long)a) + (ulong)((long)r * 4L)) = (float)Module.sin((double)(float)(r - 128) / 256.0 * 3.14159);
		}
		// Fills the first half of the four tables, indices 0 to 50, for angles from 1.0 down to
		// 0.0 radians in steps of 0.02.
		for (int g = 0; g < 51; g++)
		{
			float angle = (float)(50.0 - (double)(float)g) * 0.02f;
			// Rounds tan(angle) * 81.4874 / 2 to the nearest integer. For g = 0, tan(1.0) = 1.5574
			// gives 126.91 / 2 = 63.46, so offset is 63 and the four tables get 193, 63, 191 and
			// 321; at g = 50 the offset is 0 and they get 256, 0, 128 and 384.
			int offset = (int)((double)Module.tan(angle) * 81.4874 / 2.0 + 0.5);
			*(float*)((ulong)((long)a + 4104L) + (ulong)((long)g * 4L)) = (float)(256 - offset);
			*(float*)((ulong)((long)a + 4508L) + (ulong)((long)g * 4L)) = (float)offset;
			*(float*)((ulong)((long)a + 4912L) + (ulong)((long)g * 4L)) = (float)(offset + 128);
			*(float*)((ulong)((long)a + 5316L) + (ulong)((long)g * 4L)) = (float)(384 - offset);
		}
		// Fills the second half, indices 50 to 100, for angles from 0.0 up to 1.0. Index 50 is
		// written again here, so the second table holds 512 there, not the 0 from the first loop;
		// at c = 50 (offset 63) the four tables get 319, 449, 65 and 447.
		for (int c = 0; c < 51; c++)
		{
			float angle = (float)c * 0.02f;
			int offset = (int)((double)Module.tan(angle) * 81.4874 / 2.0 + 0.5);
			int index = 50 + c;
			*(float*)((ulong)((long)a + 4104L) + (ulong)((long)index * 4L)) = 256f + (float)offset;
			*(float*)((ulong)((long)a + 4508L) + (ulong)((long)index * 4L)) = 512f - (float)offset;
			*(float*)((ulong)((long)a + 4912L) + (ulong)((long)index * 4L)) = 128f - (float)offset;
			*(float*)((ulong)((long)a + 5316L) + (ulong)((long)index * 4L)) = 384f + (float)offset;
		}
		// Builds a running sum of i * (i + 256) / 256 with integer division: i = 1 adds 1, i = 2
		// adds 2 and i = 256 adds 512, so the curve climbs faster and faster toward index 512.
		int total = 0;
		for (int i = 0; i <= 512; i++)
		{
			total = total + i * (i + 256) / 256;
			*(int*)((ulong)((long)a + 5720L) + (ulong)((long)i * 4L)) = total;
		}
		// Divides each running sum by the final total, giving floats that rise from 0.0 at index 0
		// to exactly 1.0 at index 512.
		for (int p = 0; p <= 512; p++)
		{
			*(float*)((ulong)((long)a + 7772L) + (ulong)((long)p * 4L)) = (float)(*(int*)((ulong)((long)a + 5720L) + (ulong)((long)p * 4L))) / (float)total;
		}
	}

	public unsafe static void effects_dtor(Ce_industry* a)
	{
	}

	/// <summary>
	/// Creates count solid brushes in consecutive brush-table entries, starting at the first free
	/// one, and returns that first index. Entries at offset 304 are 8 bytes: the handle as an int,
	/// then a flag byte set to 99 so find_free_brush skips the entry. With count 0 nothing is
	/// created, but the free index is still returned.
	/// </summary>
	public unsafe static short add_brushes(Ce_industry* a, int count, uint c1, uint c2)
	{
		int start = (int)Module.find_free_brush(a);
		short result;
		if (count == 1)
		{
			*(int*)((ulong)((long)a + 304L) + (ulong)((long)start * 8L)) = (int)Module.CreateSolidBrush(c1);
			*(sbyte*)((ulong)((long)a + 304L) + (ulong)((long)start * 8L) + 4UL) = 99;
			result = (short)start;
		}
		else
		{
			// Splits the colours as COLORREF values: red in the low byte, green in the next byte
			// and blue in the third.
			short red1 = (byte)c1;
			short green1 = (byte)((ushort)c1 >> 8);
			short blue1 = (byte)(c1 >> 16);
			short red2 = (byte)c2;
			short green2 = (byte)((ushort)c2 >> 8);
			short blue2 = (byte)(c2 >> 16);
			// Entry i gets, for each channel, first + (last - first) * i / (count - 1) with
			// integer division, cut to a byte before packing. For red 0 to 200 over three brushes
			// this gives 0, 100 and 200.
			for (int i = 0; i < count; i++)
			{
				*(int*)((ulong)((long)a + 304L) + (ulong)((long)(i + start) * 8L)) = (int)Module.CreateSolidBrush((uint)(byte)(red1 + (red2 - red1) * i / (count - 1)) | (uint)(byte)(green1 + (green2 - green1) * i / (count - 1)) << 8 | (uint)(byte)(blue1 + (blue2 - blue1) * i / (count - 1)) << 16);
				*(sbyte*)((ulong)((long)a + 304L) + (ulong)((long)(i + start) * 8L) + 4UL) = 99;
			}
			result = (short)start;
		}
		return result;
	}

	/// <summary>
	/// Creates count pens of style 0, starting at the first free entry of the pen table at offset
	/// 2632, and returns that index. Colour is interpolated as in add_brushes. Byte 4 of each entry
	/// holds a width value that pen_width reads back; while it is nonzero, find_free_pen also
	/// treats the entry as taken.
	/// </summary>
	public unsafe static short add_pens(Ce_industry* a, int count, int size_1, int size_2, uint c1, uint c2)
	{
		int start = (int)Module.find_free_pen(a);
		int red1 = (int)((byte)c1);
		int green1 = (int)((byte)((ushort)c1 >> 8));
		int blue1 = (int)((byte)(c1 >> 16));
		int red2 = (int)((byte)c2);
		int green2 = (int)((byte)((ushort)c2 >> 8));
		int blue2 = (int)((byte)(c2 >> 16));
		short result;
		if (count == 1)
		{
			*(int*)((ulong)((long)a + 2632L) + (ulong)((long)((long)start * 8L))) = (int)Module.CreatePen(0, size_1, (uint)(byte)red1 | (uint)(byte)green1 << 8 | (uint)(byte)blue1 << 16);
			*(sbyte*)((ulong)((long)a + 2632L) + (ulong)((long)((long)start * 8L)) + 4UL) = (sbyte)((byte)size_1);
			result = (short)start;
		}
		else
		{
			// Interpolates width as well as colour; for widths 1 to 5 over three pens, the pens
			// are created with widths 1, 3 and 5.
			for (int i = 0; i < count; i++)
			{
				*(int*)((ulong)((long)a + 2632L) + (ulong)((long)((long)(i + start) * 8L))) = (int)Module.CreatePen(0, size_1 + (size_2 - size_1) * i / (count - 1), (uint)(byte)(red1 + (red2 - red1) * i / (count - 1)) | (uint)(byte)(green1 + (green2 - green1) * i / (count - 1)) << 8 | (uint)(byte)(blue1 + (blue2 - blue1) * i / (count - 1)) << 16);
				*(sbyte*)((ulong)((long)a + 2632L) + (ulong)((long)((long)(i + start) * 8L)) + 4UL) = (sbyte)((byte)(size_1 + (size_2 - size_1) * i / count));
			}
			result = (short)start;
		}
		return result;
	}

	/// <summary>
	/// Advances all four levels by one frame under the busy flag in the block's first byte. It
	/// spins while the flag is 1, sets it, runs the ranged next_frame for levels 0 to 3, then
	/// clears it; draw_units waits on and sets the same flag.
	/// </summary>
	public unsafe static void next_frame(Ce_industry* a)
	{
		while (*(sbyte*)a == 1)
		{
		}
		*(sbyte*)a = 1;
		Module.next_frame(a, 0, 3);
		*(sbyte*)a = 0;
		return;
	}

	/// <summary>
	/// Returns a size between s1 and s2 for step c of mc, using the curve chosen by gpt. A gpt of
	/// 0, or equal sizes, returns s1 without reading mc. For gpt 1 to 4, mc is a divisor and must
	/// be nonzero, and c should stay within 0..mc so the table indices stay within 0..512.
	/// </summary>
	public unsafe static short ease_size(Ce_industry* a, short gpt, short c, short mc, short s1, short s2)
	{
		short result;
		if (gpt == 0 || s1 == s2)
		{
			result = s1;
		}
		else
		{
			// Shifts gpt to a 0-based case number; a negative gpt becomes a large unsigned value
			// and falls through to the result 0, as does any gpt above 4.
			int mode = (int)(gpt - 1);
			switch ((uint)mode)
			{
			// Linear: c = 0 gives s2 and c = mc gives s1. With s1 10, s2 30, c 5 and mc 20 the
			// result is 30 - 20 * 5 / 20 = 25.
			case 0U:
				result = (short)((int)s2 - ((int)s2 - (int)s1) * (int)c / (int)mc);
				return result;
			// Reads the float table at offset 14932 at index c * 512 / mc; the value read sets how
			// far the size moves from s2 toward s1.
			case 1U:
				result = (short)((int)((float)((int)s2 - ((int)s2 - (int)s1) * *(float*)((ulong)((long)a + 14932L) + (ulong)((long)((long)c * 512L / (long)mc * 4L))))));
				return result;
			// Mirror of the previous case: it indexes the same table by (mc - c) * 512 / mc and
			// moves from s1 toward s2, so c = mc reads index 0.
			case 2U:
				result = (short)((int)((float)((int)s1 + ((int)s2 - (int)s1) * *(float*)((ulong)((long)a + 14932L) + (ulong)((long)((long)((int)mc - (int)c) * 512L / (long)mc * 4L))))));
				return result;
			// The index is |c * 1024 / mc - 512|, which is 512 at both ends and 0 at c = mc / 2.
			// With 1.0 at index 512 and 0.0 at index 0 in the table, the size is s1 at both ends
			// and s2 in the middle.
			case 3U:
				result = (short)((int)((float)((int)s2 - ((int)s2 - (int)s1) * *(float*)((ulong)((long)a + 14932L) + (ulong)((long)((long)Module.abs((int)c * 1024 / (int)mc - 512) * 4L))))));
				return result;
			}
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Writes a unit into the slot that find_free_unit picks on the given level and returns the
	/// slot. A record is 68 bytes at 16984 + level * 68000 + slot * 68, with shorts at 0
	/// (b_paturn), 12 (x), 20 (y), 28/30 (s1, s2), 44/46 (r1, r2), 52/54 (a, ma), 60/62 (mx, my)
	/// and 64 (c_paturn), and ints at 4 and 8 for the first and end frame. Fields not written here,
	/// such as 32 to 42, keep the slot's earlier values. With the level frame at 100, wait 10 and
	/// count 30, the unit is live in frames 110 to 139.
	/// </summary>
	public unsafe static short add_unit(Ce_industry* b, short b_paturn, short x, short y, short mx, short my, short a, short ma, short r1, short r2, short s1, short s2, short c_paturn, short count, short wait, short level)
	{
		short slot = Module.find_free_unit(b, level);
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L))) = b_paturn;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 12UL) = x;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 20UL) = y;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 60UL) = mx;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 62UL) = my;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 52UL) = a;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 54UL) = ma;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 44UL) = r1;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 46UL) = r2;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 28UL) = s1;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 30UL) = s2;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 64UL) = c_paturn;
		*(int*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 4UL) = *(int*)((ulong)((long)b + 301008L) + (ulong)((long)level * 4L)) + (int)wait;
		*(int*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 8UL) = *(int*)((ulong)((long)b + 301008L) + (ulong)((long)level * 4L)) + (int)wait + (int)count;
		return slot;
	}

	/// <summary>
	/// Mixes p1 and p2 by the float at offset 301032: 0 gives p2 and 1 gives p1. With p1 10, p2 50
	/// and 0.25 the result is 50 - 40 * 0.25 = 40, truncated toward zero.
	/// </summary>
	public unsafe static short blend(Ce_industry* a, short p1, short p2)
	{
		return (short)((int)(p2 - (p2 - p1) * *(float*)((ulong)((long)a + 301032L))));
	}

	/// <summary>
	/// Draws every live unit of levels first_level to finish_level through draw_unit, holding the
	/// same busy flag as next_frame. Before each call it stores the current level at 301006, the
	/// unit's remaining frames (end - level frame) at 301040 and its lifetime (end - first) at
	/// 301042. Helpers such as pen_width read these from the block rather than taking them as
	/// parameters.
	/// </summary>
	public unsafe static void draw_units(Ce_industry* a, HDC__** hdc, int first_level, int finish_level)
	{
		while (*(sbyte*)a == 1)
		{
		}
		*(sbyte*)a = 1;
		for (int i = first_level; i <= finish_level; i++)
		{
			*(short*)((ulong)((long)a + 301006L)) = (short)((long)i);
			// A level whose pass count at offset 272 is 0 or less draws each unit once, with the
			// pass counter at 280 held at 0. Otherwise the whole unit list is drawn once per pass,
			// with the counter running from 1 upward.
			if (*(short*)((ulong)((long)a + 272L) + (ulong)((long)((long)i << 1))) <= 0)
			{
				*(short*)((ulong)((long)a + 280L)) = 0;
				for (short unit = 0; unit < 1000; unit += 1)
				{
					// Live test: first frame <= level frame < end frame. With first 110, end 140
					// and frame 120, the unit is drawn with 20 frames left of a 30-frame life.
					if (*(int*)((ulong)((long)a + 16984L) + (ulong)((long)((long)i * 68000L)) + (ulong)((long)((long)unit * 68L)) + 4UL) <= *(int*)((ulong)((long)a + 301008L) + (ulong)((long)((long)i << 2))) && *(int*)((ulong)((long)a + 16984L) + (ulong)((long)((long)i * 68000L)) + (ulong)((long)((long)unit * 68L)) + 8UL) > *(int*)((ulong)((long)a + 301008L) + (ulong)((long)((long)i << 2))))
					{
						*(short*)((ulong)((long)a + 301040L)) = (short)(*(int*)((ulong)((long)a + 16984L) + (ulong)((long)((long)i * 68000L)) + (ulong)((long)((long)unit * 68L)) + 8UL) - *(int*)((ulong)((long)a + 301008L) + (ulong)((long)((long)i << 2))));
						*(short*)((ulong)((long)a + 301042L)) = (short)(*(int*)((ulong)((long)a + 16984L) + (ulong)((long)((long)i * 68000L)) + (ulong)((long)((long)unit * 68L)) + 8UL) - *(int*)((ulong)((long)a + 16984L) + (ulong)((long)((long)i * 68000L)) + (ulong)((long)((long)unit * 68L)) + 4UL));
						Module.draw_unit(a, hdc, (Ce_industry.Cunit*)((ulong)((long)a + 16984L) + (ulong)((long)((long)i * 68000L)) + (ulong)((long)((long)unit * 68L))));
					}
				}
			}
			else
			{
				*(short*)((ulong)((long)a + 280L)) = 1;
				// Counts passes from 1, so after n passes the counter at 280 stands at n + 1.
				for (int k = 0; k < (int)(*(short*)((ulong)((long)a + 272L) + (ulong)((long)((long)i << 1)))); k++)
				{
					for (short unit = 0; unit < 1000; unit += 1)
					{
						if (*(int*)((ulong)((long)a + 16984L) + (ulong)((long)((long)i * 68000L)) + (ulong)((long)((long)unit * 68L)) + 4UL) <= *(int*)((ulong)((long)a + 301008L) + (ulong)((long)((long)i << 2))) && *(int*)((ulong)((long)a + 16984L) + (ulong)((long)((long)i * 68000L)) + (ulong)((long)((long)unit * 68L)) + 8UL) > *(int*)((ulong)((long)a + 301008L) + (ulong)((long)((long)i << 2))))
						{
							*(short*)((ulong)((long)a + 301040L)) = (short)(*(int*)((ulong)((long)a + 16984L) + (ulong)((long)((long)i * 68000L)) + (ulong)((long)((long)unit * 68L)) + 8UL) - *(int*)((ulong)((long)a + 301008L) + (ulong)((long)((long)i << 2))));
							*(short*)((ulong)((long)a + 301042L)) = (short)(*(int*)((ulong)((long)a + 16984L) + (ulong)((long)((long)i * 68000L)) + (ulong)((long)((long)unit * 68L)) + 8UL) - *(int*)((ulong)((long)a + 16984L) + (ulong)((long)((long)i * 68000L)) + (ulong)((long)((long)unit * 68L)) + 4UL));
							Module.draw_unit(a, hdc, (Ce_industry.Cunit*)((ulong)((long)a + 16984L) + (ulong)((long)((long)i * 68000L)) + (ulong)((long)((long)unit * 68L))));
						}
					}
					*(short*)((ulong)((long)a + 280L)) = (short)((int)(*(short*)((ulong)((long)a + 280L))) + 1);
				}
			}
		}
		*(sbyte*)a = 0;
		return;
	}

	/// <summary>
	/// Creates the two memory device contexts at offsets 4 and 8, and a bitmap for each (at 300 and
	/// 12), all compatible with *hdc and sized to the area's width and height. Each bitmap is
	/// selected into its DC. draw_fade paints into these DCs from their 0,0 corner at the fade
	/// rectangle's size.
	/// </summary>
	public unsafe static void make_work_dcs(Ce_industry* a, HDC__** hdc, int x1, int y1, int x2, int y2)
	{
		*(int*)((ulong)((long)a + 4L)) = (int)Module.CreateCompatibleDC(*hdc);
		*(int*)((ulong)((long)a + 8L)) = (int)Module.CreateCompatibleDC(*hdc);
		*(int*)((ulong)((long)a + 300L)) = (int)Module.CreateCompatibleBitmap(*hdc, x2 - x1, y2 - y1);
		*(int*)((ulong)((long)a + 12L)) = (int)Module.CreateCompatibleBitmap(*hdc, x2 - x1, y2 - y1);
		Module.SelectObject((HDC__*)(*(int*)((ulong)((long)a + 4L))), (void*)(*(int*)((ulong)((long)a + 300L))));
		Module.SelectObject((HDC__*)(*(int*)((ulong)((long)a + 8L))), (void*)(*(int*)((ulong)((long)a + 12L))));
		return;
	}

	/// <summary>
	/// Writes the same record as add_unit, plus the shorts m_a and m_ma at 36 and 38. It adds
	/// nothing when the level's count at offset 298136 has reached 1000, and it gives the caller no
	/// slot index.
	/// </summary>
	public unsafe static void add_unit_m(Ce_industry* b, short b_paturn, short x, short y, short mx, short my, short a, short ma, short r1, short r2, short m_a, short m_ma, short s1, short s2, short c_paturn, short count, short wait, short level)
	{
		if (*(int*)((ulong)((long)b + 298136L) + (ulong)((long)((long)level << 2))) >= 1000)
		{
			return;
		}
		short slot = Module.find_free_unit(b, level);
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L))) = b_paturn;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 12UL) = x;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 20UL) = y;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 60UL) = mx;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 62UL) = my;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 52UL) = a;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 54UL) = ma;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 44UL) = r1;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 46UL) = r2;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 28UL) = s1;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 30UL) = s2;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 64UL) = c_paturn;
		*(int*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 4UL) = *(int*)((ulong)((long)b + 301008L) + (ulong)((long)level * 4L)) + (int)wait;
		*(int*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 8UL) = *(int*)((ulong)((long)b + 301008L) + (ulong)((long)level * 4L)) + (int)wait + (int)count;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 36UL) = m_a;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 38UL) = m_ma;
		return;
	}

	/// <summary>
	/// Builds fd_pt gradients of gra_pt brushes each and returns the index where the first brush
	/// was placed. Gradient s runs from a colour between c1 and c3 to a colour between c2 and c4,
	/// both taken at s / (fd_pt - 1). Each add_brushes call takes the next free entries, so with no
	/// gaps in the table gradient s starts at start + s * gra_pt, the layout select_pattern indexes
	/// into.
	/// </summary>
	public unsafe static short add_brush_fades(Ce_industry* a, int gra_pt, int fd_pt, uint c1, uint c2, uint c3, uint c4)
	{
		short start = Module.find_free_brush(a);
		int red1 = (int)((byte)c1);
		int green1 = (int)((byte)((ushort)c1 >> 8));
		int blue1 = (int)((byte)(c1 >> 16));
		int red2 = (int)((byte)c2);
		int green2 = (int)((byte)((ushort)c2 >> 8));
		int blue2 = (int)((byte)(c2 >> 16));
		int red3 = (int)((byte)c3);
		int green3 = (int)((byte)((ushort)c3 >> 8));
		int blue3 = (int)((byte)(c3 >> 16));
		int red4 = (int)((byte)c4);
		int green4 = (int)((byte)((ushort)c4 >> 8));
		int blue4 = (int)((byte)(c4 >> 16));
		for (int step = 0; step < fd_pt; step++)
		{
			int fromRed;
			int fromGreen;
			int fromBlue;
			int toRed;
			int toGreen;
			int toBlue;
			// With a single fade step only c1 and c2 are used, which also avoids dividing by fd_pt
			// - 1 = 0. For fd_pt 3 and red going from 0 to 100, the three gradients start at red
			// 0, 50 and 100.
			if (fd_pt > 1)
			{
				fromRed = red1 + (red3 - red1) * step / (fd_pt - 1);
				fromGreen = green1 + (green3 - green1) * step / (fd_pt - 1);
				fromBlue = blue1 + (blue3 - blue1) * step / (fd_pt - 1);
				toRed = red2 + (red4 - red2) * step / (fd_pt - 1);
				toGreen = green2 + (green4 - green2) * step / (fd_pt - 1);
				toBlue = blue2 + (blue4 - blue2) * step / (fd_pt - 1);
			}
			else
			{
				fromRed = red1;
				fromGreen = green1;
				fromBlue = blue1;
				toRed = red2;
				toGreen = green2;
				toBlue = blue2;
			}
			Module.add_brushes(a, gra_pt, (uint)(byte)fromRed | (uint)(byte)fromGreen << 8 | (uint)(byte)fromBlue << 16, (uint)(byte)toRed | (uint)(byte)toGreen << 8 | (uint)(byte)toBlue << 16);
		}
		return start;
	}

	/// <summary>
	/// Selects the pen or brush for colour pattern c_p into *hdc. Patterns are 16-byte entries at
	/// 288984: a short kind at 0, a base table index at 2, a stride at 4 and a fade count at 6. The
	/// table index is base + pass + (int)(fade count * float at 301036) * stride; for base 10, pass
	/// 2, fade count 4, factor 0.5 and stride 8 it is 10 + 2 + 2 * 8 = 28.
	/// </summary>
	public unsafe static void select_pattern(Ce_industry* a, HDC__** hdc, short c_p, short c, short mc, short pass)
	{
		// Kind 0 selects stock object 5 and then a pen from the pen table at 2632; any other kind
		// selects stock object 8 and then a brush from the brush table at 304.
		if (*(short*)((ulong)((long)a + 288984L) + (ulong)((long)((long)c_p << 4))) == 0)
		{
			Module.SelectObject(*hdc, Module.GetStockObject(5));
			Module.SelectObject(*hdc, (void*)(*(int*)((ulong)((long)a + 2632L) + (ulong)((long)((int)(*(short*)((ulong)((long)a + 288984L) + (ulong)((long)((long)c_p << 4)) + 2UL)) + (int)pass + (int)((float)(*(short*)((ulong)((long)a + 288984L) + (ulong)((long)((long)c_p << 4)) + 6UL)) * *(float*)((ulong)((long)a + 301036L))) * (int)(*(short*)((ulong)((long)a + 288984L) + (ulong)((long)((long)c_p << 4)) + 4UL))) * 8L))));
		}
		else
		{
			Module.SelectObject(*hdc, Module.GetStockObject(8));
			Module.SelectObject(*hdc, (void*)(*(int*)((ulong)((long)a + 304L) + (ulong)((long)((int)(*(short*)((ulong)((long)a + 288984L) + (ulong)((long)((long)c_p << 4)) + 2UL)) + (int)pass + (int)((float)(*(short*)((ulong)((long)a + 288984L) + (ulong)((long)((long)c_p << 4)) + 6UL)) * *(float*)((ulong)((long)a + 301036L))) * (int)(*(short*)((ulong)((long)a + 288984L) + (ulong)((long)((long)c_p << 4)) + 4UL))) * 8L))));
		}
		return;
	}

	/// <summary>
	/// Stores the work area as a RECT at offset 284 (left, top, right, bottom); draw_fade tests the
	/// fade rectangle against it.
	/// </summary>
	public unsafe static void set_area(Ce_industry* a, int x1, int y1, int x2, int y2)
	{
		*(int*)((ulong)((long)a + 284L)) = x1;
		*(int*)((ulong)((long)a + 288L)) = y1;
		*(int*)((ulong)((long)a + 292L)) = x2;
		*(int*)((ulong)((long)a + 296L)) = y2;
		return;
	}

	/// <summary>
	/// Pen counterpart of add_brush_fades: fd_pt gradients of gra_pt pens each. Colour fades from
	/// c1 toward c3 and from c2 toward c4, and width from s1 toward s3 and from s2 toward s4.
	/// Returns the first pen index; with no gaps in the pen table, gradient s starts at that index
	/// plus s * gra_pt.
	/// </summary>
	public unsafe static short add_pen_fades(Ce_industry* a, int gra_pt, int fd_pt, uint c1, int s1, uint c2, int s2, uint c3, int s3, uint c4, int s4)
	{
		int start = (int)Module.find_free_pen(a);
		int red1 = (int)((byte)c1);
		int green1 = (int)((byte)((ushort)c1 >> 8));
		int blue1 = (int)((byte)(c1 >> 16));
		int red2 = (int)((byte)c2);
		int green2 = (int)((byte)((ushort)c2 >> 8));
		int blue2 = (int)((byte)(c2 >> 16));
		int red3 = (int)((byte)c3);
		int green3 = (int)((byte)((ushort)c3 >> 8));
		int blue3 = (int)((byte)(c3 >> 16));
		int red4 = (int)((byte)c4);
		int green4 = (int)((byte)((ushort)c4 >> 8));
		int blue4 = (int)((byte)(c4 >> 16));
		for (int step = 0; step < fd_pt; step++)
		{
			int fromRed;
			int fromGreen;
			int fromBlue;
			int fromSize;
			int toRed;
			int toGreen;
			int toBlue;
			int toSize;
			// Interpolates widths the same way as colours; for s1 1, s3 5 and fd_pt 3, the
			// gradients start at widths 1, 3 and 5.
			if (fd_pt > 1)
			{
				fromRed = red1 + (red3 - red1) * step / (fd_pt - 1);
				fromGreen = green1 + (green3 - green1) * step / (fd_pt - 1);
				fromBlue = blue1 + (blue3 - blue1) * step / (fd_pt - 1);
				fromSize = s1 + (s3 - s1) * step / (fd_pt - 1);
				toRed = red2 + (red4 - red2) * step / (fd_pt - 1);
				toGreen = green2 + (green4 - green2) * step / (fd_pt - 1);
				toBlue = blue2 + (blue4 - blue2) * step / (fd_pt - 1);
				toSize = s2 + (s4 - s2) * step / (fd_pt - 1);
			}
			else
			{
				fromRed = red1;
				fromGreen = green1;
				fromBlue = blue1;
				fromSize = s1;
				toRed = red2;
				toGreen = green2;
				toBlue = blue2;
				toSize = s2;
			}
			Module.add_pens(a, gra_pt, fromSize, toSize, (uint)(byte)fromRed | (uint)(byte)fromGreen << 8 | (uint)(byte)fromBlue << 16, (uint)(byte)toRed | (uint)(byte)toGreen << 8 | (uint)(byte)toBlue << 16);
		}
		return (short)start;
	}

	/// <summary>
	/// Records the area rectangle, then builds the work DCs and bitmaps for it; draw_fade paints
	/// through the DCs this creates.
	/// </summary>
	public unsafe static void init_area(Ce_industry* a, HDC__** hdc, int x1, int y1, int x2, int y2)
	{
		Module.set_area(a, x1, y1, x2, y2);
		Module.make_work_dcs(a, hdc, x1, y1, x2, y2);
		return;
	}

	/// <summary>
	/// Returns the first brush entry whose flag byte at offset 4 is 0. The scan goes upward until
	/// it meets one, so callers rely on a free entry existing.
	/// </summary>
	public unsafe static short find_free_brush(Ce_industry* a)
	{
		int index;
		for (index = 0; *(sbyte*)((ulong)((long)a + 304L) + (ulong)((long)((long)index * 8L)) + 4UL) != 0; index++)
		{
		}
		return (short)index;
	}

	/// <summary>
	/// Returns the first pen entry whose byte at offset 4 is 0, scanning upward until it meets one.
	/// </summary>
	public unsafe static short find_free_pen(Ce_industry* a)
	{
		int index;
		for (index = 0; *(sbyte*)((ulong)((long)a + 2632L) + (ulong)((long)((long)index * 8L)) + 4UL) != 0; index++)
		{
		}
		return (short)index;
	}

	/// <summary>
	/// Zeros the first and end frames of all 1000 units on each of the four levels and resets each
	/// level's count at 298136. With both frames 0, no unit passes draw_units' live test, and
	/// find_free_unit treats every slot as free once the level frame is above 0.
	/// </summary>
	public unsafe static void clear_units(Ce_industry* a)
	{
		for (int i = 0; i <= 3; i++)
		{
			for (int j = 0; j < 1000; j++)
			{
				*(int*)((ulong)((long)a + 16984L) + (ulong)((long)((long)i * 68000L)) + (ulong)((long)((long)j * 68L)) + 4UL) = 0;
				*(int*)((ulong)((long)a + 16984L) + (ulong)((long)((long)i * 68000L)) + (ulong)((long)((long)j * 68L)) + 8UL) = 0;
			}
			*(int*)((ulong)((long)a + 298136L) + (ulong)((long)((long)i << 2))) = 0;
		}
		return;
	}

	/// <summary>
	/// Clears byte 14 of all 256 colour patterns and the first short of 128 entries of 32 bytes at
	/// 293400; the other fields keep their values.
	/// </summary>
	public unsafe static void clear_patterns(Ce_industry* a)
	{
		for (int i = 0; i < 256; i++)
		{
			*(sbyte*)((ulong)((long)a + 288984L) + (ulong)((long)((long)i << 4)) + 14UL) = 0;
		}
		for (int i = 0; i < 128; i++)
		{
			*(short*)((ulong)((long)a + 293400L) + (ulong)((long)((long)i << 5))) = 0;
		}
		return;
	}

	/// <summary>
	/// Marks all 256 pen and 256 brush entries free by zeroing their flag bytes, so find_free_pen
	/// and find_free_brush start again from index 0; the stored handle values stay in the entries.
	/// </summary>
	public unsafe static void clear_palettes(Ce_industry* a)
	{
		for (int i = 0; i < 256; i++)
		{
			*(sbyte*)((ulong)((long)a + 2632L) + (ulong)((long)((long)i * 8L)) + 4UL) = 0;
		}
		for (int i = 0; i < 256; i++)
		{
			*(sbyte*)((ulong)((long)a + 304L) + (ulong)((long)((long)i * 8L)) + 4UL) = 0;
		}
		return;
	}

	/// <summary>
	/// Returns the width byte of the pen a unit uses at the current frame, or 0 when its pattern's
	/// kind is 1. The pen index is base + fade count * elapsed / lifetime * stride, where elapsed
	/// is level frame - first frame, using the level stored at 301006. The unit's lifetime must be
	/// nonzero. Example: base 10, fade count 4, stride 5, frames 100 to 140 and level frame 120
	/// give 4 * 20 / 40 = 2, so the index is 10 + 2 * 5 = 20.
	/// </summary>
	public unsafe static short pen_width(Ce_industry* a, Ce_industry.Cunit* z_unit)
	{
		int result;
		if (*(short*)((ulong)((long)a + 288984L) + (ulong)((long)(*(short*)((ulong)((long)z_unit + 64L))) << 4)) == 1)
		{
			result = 0;
		}
		else
		{
			result = (int)(*(sbyte*)((ulong)((long)a + 2632L) + (ulong)((long)((int)(*(short*)((ulong)((long)a + 288984L) + (ulong)((long)(*(short*)((ulong)((long)z_unit + 64L))) << 4) + 2UL)) + (int)(*(short*)((ulong)((long)a + 288984L) + (ulong)((long)(*(short*)((ulong)((long)z_unit + 64L))) << 4) + 6UL)) * (*(int*)((ulong)((long)z_unit + 8L)) - *(int*)((ulong)((long)z_unit + 4L)) - (*(int*)((ulong)((long)z_unit + 8L)) - *(int*)((ulong)((long)a + 301008L) + (ulong)((long)(*(short*)((ulong)((long)a + 301006L))) << 2)))) / (*(int*)((ulong)((long)z_unit + 8L)) - *(int*)((ulong)((long)z_unit + 4L))) * (int)(*(short*)((ulong)((long)a + 288984L) + (ulong)((long)(*(short*)((ulong)((long)z_unit + 64L))) << 4) + 4UL))) * 8L) + 4UL));
		}
		return (short)result;
	}

	/// <summary>
	/// Like add_unit_m, but also writes s3 and s4 at 32 and 34 so all four size shorts are set, and
	/// returns the slot; it does not read the level count at 298136.
	/// </summary>
	public unsafe static short add_unit_sizes(Ce_industry* b, short b_paturn, short x, short y, short mx, short my, short a, short ma, short r1, short r2, short m_a, short m_ma, short s1, short s2, short s3, short s4, short c_paturn, short count, short wait, short level)
	{
		short slot = Module.find_free_unit(b, level);
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L))) = b_paturn;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 12UL) = x;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 20UL) = y;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 60UL) = mx;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 62UL) = my;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 52UL) = a;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 54UL) = ma;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 44UL) = r1;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 46UL) = r2;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 28UL) = s1;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 30UL) = s2;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 32UL) = s3;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 34UL) = s4;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 64UL) = c_paturn;
		*(int*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 4UL) = *(int*)((ulong)((long)b + 301008L) + (ulong)((long)level * 4L)) + (int)wait;
		*(int*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 8UL) = (int)count + *(int*)((ulong)((long)b + 301008L) + (ulong)((long)level * 4L)) + (int)wait;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 36UL) = m_a;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 38UL) = m_ma;
		return slot;
	}

	/// <summary>
	/// Writes the same fields as add_unit_sizes plus a random value from 0 to 127 at offset 40. It
	/// does nothing when the level count at 298136 has reached 1000.
	/// </summary>
	public unsafe static void add_unit_sizes_rand(Ce_industry* b, short b_paturn, short x, short y, short mx, short my, short a, short ma, short r1, short r2, short m_a, short m_ma, short s1, short s2, short s3, short s4, short c_paturn, short count, short wait, short level)
	{
		if (*(int*)((ulong)((long)b + 298136L) + (ulong)((long)((long)level << 2))) >= 1000)
		{
			return;
		}
		short slot = Module.find_free_unit(b, level);
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L))) = b_paturn;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 12UL) = x;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 20UL) = y;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 60UL) = mx;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 62UL) = my;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 52UL) = a;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 54UL) = ma;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 44UL) = r1;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 46UL) = r2;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 28UL) = s1;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 30UL) = s2;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 32UL) = s3;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 34UL) = s4;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 64UL) = c_paturn;
		*(int*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 4UL) = *(int*)((ulong)((long)b + 301008L) + (ulong)((long)level * 4L)) + (int)wait;
		*(int*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 8UL) = *(int*)((ulong)((long)b + 301008L) + (ulong)((long)level * 4L)) + (int)count + (int)wait;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 36UL) = m_a;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 38UL) = m_ma;
		*(short*)((ulong)((long)b + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 40UL) = (short)(Module.rand() % 128);
		return;
	}

	/// <summary>
	/// Adds a four-corner unit. The corners go to the x shorts at 12..18 and the y shorts at
	/// 20..26, and ax1..ax4 and ay1..ay4 take the 52..58 and 44..50 slots that single-point units
	/// use for a, ma, r1 and r2. Skipped when the level count has reached 1000.
	/// </summary>
	public unsafe static void add_quad_moving(Ce_industry* a, short b_paturn, short x1, short y1, short x2, short y2, short x3, short y3, short x4, short y4, short ax1, short ay1, short ax2, short ay2, short ax3, short ay3, short ax4, short ay4, short mx, short my, short c_paturn, short count, short wait, short level)
	{
		if (*(int*)((ulong)((long)a + 298136L) + (ulong)((long)((long)level << 2))) >= 1000)
		{
			return;
		}
		short slot = Module.find_free_unit(a, level);
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L))) = b_paturn;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 12UL) = x1;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 20UL) = y1;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 14UL) = x2;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 22UL) = y2;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 16UL) = x3;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 24UL) = y3;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 18UL) = x4;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 26UL) = y4;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 60UL) = mx;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 62UL) = my;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 52UL) = ax1;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 44UL) = ay1;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 54UL) = ax2;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 46UL) = ay2;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 56UL) = ax3;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 48UL) = ay3;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 58UL) = ax4;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 50UL) = ay4;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 64UL) = c_paturn;
		*(int*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 4UL) = *(int*)((ulong)((long)a + 301008L) + (ulong)((long)level * 4L)) + (int)wait;
		*(int*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 8UL) = *(int*)((ulong)((long)a + 301008L) + (ulong)((long)level * 4L)) + (int)wait + (int)count;
		return;
	}

	/// <summary>
	/// Adds a four-corner unit with only the corners, mx/my at 60 and 62, pattern and timing; the
	/// fields from 28 to 58 are not written and keep the slot's earlier values. Skipped when the
	/// level count has reached 1000.
	/// </summary>
	public unsafe static void add_quad(Ce_industry* a, short b_paturn, short x1, short y1, short x2, short y2, short x3, short y3, short x4, short y4, short mx, short my, short c_paturn, short count, short wait, short level)
	{
		if (*(int*)((ulong)((long)a + 298136L) + (ulong)((long)((long)level << 2))) >= 1000)
		{
			return;
		}
		short slot = Module.find_free_unit(a, level);
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L))) = b_paturn;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 12UL) = x1;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 20UL) = y1;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 14UL) = x2;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 22UL) = y2;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 16UL) = x3;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 24UL) = y3;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 18UL) = x4;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 26UL) = y4;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 60UL) = mx;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 62UL) = my;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 64UL) = c_paturn;
		*(int*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 4UL) = *(int*)((ulong)((long)a + 301008L) + (ulong)((long)level * 4L)) + (int)wait;
		*(int*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 8UL) = *(int*)((ulong)((long)a + 301008L) + (ulong)((long)level * 4L)) + (int)wait + (int)count;
		return;
	}

	/// <summary>
	/// Same as add_quad, plus a random value from 0 to 127 at offset 40.
	/// </summary>
	public unsafe static void add_quad_rand(Ce_industry* a, short b_paturn, short x1, short y1, short x2, short y2, short x3, short y3, short x4, short y4, short mx, short my, short c_paturn, short count, short wait, short level)
	{
		if (*(int*)((ulong)((long)a + 298136L) + (ulong)((long)((long)level << 2))) >= 1000)
		{
			return;
		}
		short slot = Module.find_free_unit(a, level);
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L))) = b_paturn;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 12UL) = x1;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 20UL) = y1;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 14UL) = x2;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 22UL) = y2;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 16UL) = x3;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 24UL) = y3;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 18UL) = x4;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 26UL) = y4;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 60UL) = mx;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 62UL) = my;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 64UL) = c_paturn;
		*(int*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 4UL) = *(int*)((ulong)((long)a + 301008L) + (ulong)((long)level * 4L)) + (int)wait;
		*(int*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 8UL) = *(int*)((ulong)((long)a + 301008L) + (ulong)((long)level * 4L)) + (int)wait + (int)count;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 40UL) = (short)(Module.rand() % 128);
		return;
	}

	/// <summary>
	/// Adds a four-corner unit where corner n also gets a, ma, r and ar values, stored as the n-th
	/// short of the groups at 52, 36, 44 and 28. Corner 1 fills the first short of each group and
	/// corner 4 the last.
	/// </summary>
	public unsafe static void add_quad_turning(Ce_industry* a, short b_paturn, short x1, short y1, short a1, short ma1, short r1, short ar1, short x2, short y2, short a2, short ma2, short r2, short ar2, short x3, short y3, short a3, short ma3, short r3, short ar3, short x4, short y4, short a4, short ma4, short r4, short ar4, short mx, short my, short c_paturn, short count, short wait, short level)
	{
		if (*(int*)((ulong)((long)a + 298136L) + (ulong)((long)((long)level << 2))) >= 1000)
		{
			return;
		}
		short slot = Module.find_free_unit(a, level);
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L))) = b_paturn;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 12UL) = x1;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 20UL) = y1;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 52UL) = a1;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 36UL) = ma1;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 44UL) = r1;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 28UL) = ar1;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 14UL) = x2;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 22UL) = y2;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 54UL) = a2;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 38UL) = ma2;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 46UL) = r2;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 30UL) = ar2;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 16UL) = x3;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 24UL) = y3;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 56UL) = a3;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 40UL) = ma3;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 48UL) = r3;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 32UL) = ar3;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 18UL) = x4;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 26UL) = y4;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 58UL) = a4;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 42UL) = ma4;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 50UL) = r4;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 34UL) = ar4;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 64UL) = c_paturn;
		*(int*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 4UL) = *(int*)((ulong)((long)a + 301008L) + (ulong)((long)level * 4L)) + (int)wait;
		*(int*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 8UL) = *(int*)((ulong)((long)a + 301008L) + (ulong)((long)level * 4L)) + (int)wait + (int)count;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 60UL) = mx;
		*(short*)((ulong)((long)a + 16984L) + (ulong)((long)level * 68000L) + (ulong)((long)((long)slot * 68L)) + 62UL) = my;
		return;
	}

	/// <summary>
	/// Zeros the 68-byte work record at 298160, which has the same layout as a unit: b_paturn at 0,
	/// frames at 4 and 8, the four-short groups from 12 to 58, mx/my at 60/62 and pattern at 64.
	/// create_units fills it before each create_unit call.
	/// </summary>
	public unsafe static void clear_work_unit(Ce_industry* a)
	{
		for (int i = 0; i < 4; i++)
		{
			*(short*)((ulong)((long)a + 298212L) + (ulong)((long)((long)i << 1))) = 0;
			*(short*)((ulong)((long)a + 298204L) + (ulong)((long)((long)i << 1))) = 0;
			*(short*)((ulong)((long)a + 298188L) + (ulong)((long)((long)i << 1))) = 0;
			*(short*)((ulong)((long)a + 298196L) + (ulong)((long)((long)i << 1))) = 0;
			*(short*)((ulong)((long)a + 298172L) + (ulong)((long)((long)i << 1))) = 0;
			*(short*)((ulong)((long)a + 298180L) + (ulong)((long)((long)i << 1))) = 0;
		}
		*(short*)((ulong)((long)a + 298160L)) = 0;
		*(short*)((ulong)((long)a + 298224L)) = 0;
		*(int*)((ulong)((long)a + 298164L)) = 0;
		*(int*)((ulong)((long)a + 298168L)) = 0;
		*(short*)((ulong)((long)a + 298220L)) = 0;
		*(short*)((ulong)((long)a + 298222L)) = 0;
		return;
	}

	/// <summary>
	/// Zeros template pointa: 204 bytes at 298228 + pointa * 204, made of three unit-layout records
	/// holding the base values, the per-unit step at +68 and the random range at +136.
	/// </summary>
	public unsafe static void clear_template(Ce_industry* a, int pointa)
	{
		for (int i = 0; i < 3; i++)
		{
			for (int j = 0; j < 4; j++)
			{
				*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + (ulong)((long)i * 68L) + 52UL + (ulong)((long)((long)j << 1))) = 0;
				*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + (ulong)((long)i * 68L) + 44UL + (ulong)((long)((long)j << 1))) = 0;
				*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + (ulong)((long)i * 68L) + 28UL + (ulong)((long)((long)j << 1))) = 0;
				*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + (ulong)((long)i * 68L) + 36UL + (ulong)((long)((long)j << 1))) = 0;
				*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + (ulong)((long)i * 68L) + 12UL + (ulong)((long)((long)j << 1))) = 0;
				*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + (ulong)((long)i * 68L) + 20UL + (ulong)((long)((long)j << 1))) = 0;
			}
			*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + (ulong)((long)i * 68L)) = 0;
			*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + (ulong)((long)i * 68L) + 64UL) = 0;
			*(int*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + (ulong)((long)i * 68L) + 4UL) = 0;
			*(int*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + (ulong)((long)i * 68L) + 8UL) = 0;
			*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + (ulong)((long)i * 68L) + 60UL) = 0;
			*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + (ulong)((long)i * 68L) + 62UL) = 0;
		}
		return;
	}

	/// <summary>
	/// Fills the work record from template pointa and calls create_unit with create_level, once per
	/// unit. Each field is base + rand() % (range + 1) + step * i / units for i = 1..units, so the
	/// first unit already gets step / units and the last gets the full step. Example: base x 100,
	/// range 10, step 60 and units 3 give x values 120, 140 and 160, each plus 0..10. A units value
	/// of 0 or less creates nothing, and no range may be -1, since range + 1 is a divisor.
	/// </summary>
	public unsafe static void create_units(Ce_industry* a, int pointa, int units, int create_level)
	{
		Module.clear_work_unit(a);
		int axis;
		for (int i = 1; i <= units; i++)
		{
			// axis walks the four shorts of each group, so every corner's x, y and group values
			// get their own random draw.
			for (axis = 0; axis < 4; axis++)
			{
				*(short*)((ulong)((long)a + 298212L) + (ulong)((long)((long)axis << 1))) = (short)((int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 52UL + (ulong)((long)((long)axis << 1)))) + Module.rand() % ((int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 188UL + (ulong)((long)((long)axis << 1)))) + 1) + (int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 120UL + (ulong)((long)((long)axis << 1)))) * i / units);
				*(short*)((ulong)((long)a + 298204L) + (ulong)((long)((long)axis << 1))) = (short)((int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 44UL + (ulong)((long)((long)axis << 1)))) + Module.rand() % ((int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 180UL + (ulong)((long)((long)axis << 1)))) + 1) + (int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 112UL + (ulong)((long)((long)axis << 1)))) * i / units);
				*(short*)((ulong)((long)a + 298188L) + (ulong)((long)((long)axis << 1))) = (short)((int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 28UL + (ulong)((long)((long)axis << 1)))) + Module.rand() % ((int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 164UL + (ulong)((long)((long)axis << 1)))) + 1) + (int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 96UL + (ulong)((long)((long)axis << 1)))) * i / units);
				*(short*)((ulong)((long)a + 298196L) + (ulong)((long)((long)axis << 1))) = (short)((int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 36UL + (ulong)((long)((long)axis << 1)))) + Module.rand() % ((int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 172UL + (ulong)((long)((long)axis << 1)))) + 1) + (int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 104UL + (ulong)((long)((long)axis << 1)))) * i / units);
				*(short*)((ulong)((long)a + 298172L) + (ulong)((long)((long)axis << 1))) = (short)((int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 12UL + (ulong)((long)((long)axis << 1)))) + Module.rand() % ((int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 148UL + (ulong)((long)((long)axis << 1)))) + 1) + (int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 80UL + (ulong)((long)((long)axis << 1)))) * i / units);
				*(short*)((ulong)((long)a + 298180L) + (ulong)((long)((long)axis << 1))) = (short)((int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 20UL + (ulong)((long)((long)axis << 1)))) + Module.rand() % ((int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 156UL + (ulong)((long)((long)axis << 1)))) + 1) + (int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 88UL + (ulong)((long)((long)axis << 1)))) * i / units);
			}
			*(short*)((ulong)((long)a + 298160L)) = (short)((int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)))) + Module.rand() % ((int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 136UL)) + 1) + (int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 68UL)) * i / units);
			*(short*)((ulong)((long)a + 298224L)) = (short)((int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 64UL)) + Module.rand() % ((int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 200UL)) + 1) + (int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 132UL)) * i / units);
			*(int*)((ulong)((long)a + 298164L)) = *(int*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 4UL) + Module.rand() % (*(int*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 140UL) + 1) + *(int*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 72UL) * i / units;
			*(int*)((ulong)((long)a + 298168L)) = *(int*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 8UL) + Module.rand() % (*(int*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 144UL) + 1) + *(int*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 76UL) * i / units;
			*(short*)((ulong)((long)a + 298220L)) = (short)((int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 60UL)) + Module.rand() % ((int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 196UL)) + 1) + (int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 128UL)) * i / units);
			*(short*)((ulong)((long)a + 298222L)) = (short)((int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 62UL)) + Module.rand() % ((int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 198UL)) + 1) + (int)(*(short*)((ulong)((long)a + 298228L) + (ulong)((long)((long)pointa * 204L)) + 130UL)) * i / units);
			Module.create_unit(a, create_level);
		}
		return;
	}

	/// <summary>
	/// Same as add_brushes, but writes from entry pointa rather than the first free entry,
	/// overwriting what is there, and returns nothing.
	/// </summary>
	public unsafe static void set_brushes(Ce_industry* a, int pointa, int count, uint c1, uint c2)
	{
		int start = pointa;
		if (count == 1)
		{
			*(int*)((ulong)((long)a + 304L) + (ulong)((long)((long)start * 8L))) = (int)Module.CreateSolidBrush(c1);
			*(sbyte*)((ulong)((long)a + 304L) + (ulong)((long)((long)start * 8L)) + 4UL) = 99;
		}
		else
		{
			short red1 = (byte)c1;
			short green1 = (byte)((ushort)c1 >> 8);
			short blue1 = (byte)(c1 >> 16);
			short red2 = (byte)c2;
			short green2 = (byte)((ushort)c2 >> 8);
			short blue2 = (byte)(c2 >> 16);
			for (int i = 0; i < count; i++)
			{
				*(int*)((ulong)((long)a + 304L) + (ulong)((long)((long)(i + start) * 8L))) = (int)Module.CreateSolidBrush((uint)(byte)(red1 + (red2 - red1) * i / (count - 1)) | (uint)(byte)(green1 + (green2 - green1) * i / (count - 1)) << 8 | (uint)(byte)(blue1 + (blue2 - blue1) * i / (count - 1)) << 16);
				*(sbyte*)((ulong)((long)a + 304L) + (ulong)((long)((long)(i + start) * 8L)) + 4UL) = 99;
			}
		}
		return;
	}

	/// <summary>
	/// Same as add_pens, but writes from entry pointa rather than the first free entry, overwriting
	/// what is there, and returns nothing.
	/// </summary>
	public unsafe static void set_pens(Ce_industry* a, int pointa, int count, uint c1, int size_1, uint c2, int size_2)
	{
		int start = pointa;
		int red1 = (int)((byte)c1);
		int green1 = (int)((byte)((ushort)c1 >> 8));
		int blue1 = (int)((byte)(c1 >> 16));
		int red2 = (int)((byte)c2);
		int green2 = (int)((byte)((ushort)c2 >> 8));
		int blue2 = (int)((byte)(c2 >> 16));
		if (count == 1)
		{
			*(int*)((ulong)((long)a + 2632L) + (ulong)((long)((long)start * 8L))) = (int)Module.CreatePen(0, size_1, (uint)(byte)red1 | (uint)(byte)green1 << 8 | (uint)(byte)blue1 << 16);
			*(sbyte*)((ulong)((long)a + 2632L) + (ulong)((long)((long)start * 8L)) + 4UL) = (sbyte)((byte)size_1);
		}
		else
		{
			for (int i = 0; i < count; i++)
			{
				*(int*)((ulong)((long)a + 2632L) + (ulong)((long)((long)(i + start) * 8L))) = (int)Module.CreatePen(0, size_1 + (size_2 - size_1) * i / (count - 1), (uint)(byte)(red1 + (red2 - red1) * i / (count - 1)) | (uint)(byte)(green1 + (green2 - green1) * i / (count - 1)) << 8 | (uint)(byte)(blue1 + (blue2 - blue1) * i / (count - 1)) << 16);
				*(sbyte*)((ulong)((long)a + 2632L) + (ulong)((long)((long)(i + start) * 8L)) + 4UL) = (sbyte)((byte)(size_1 + (size_2 - size_1) * i / count));
			}
		}
		return;
	}

	/// <summary>
	/// Sets the quake countdown at 301002 and its starting value at 301000 to count, and the range
	/// at 301004. next_frame lowers the countdown by one per level-0 frame until it reaches 0.
	/// </summary>
	public unsafe static void start_quake(Ce_industry* a, short count, short renge)
	{
		*(short*)((ulong)((long)a + 301002L)) = count;
		*(short*)((ulong)((long)a + 301000L)) = count;
		*(short*)((ulong)((long)a + 301004L)) = renge;
		return;
	}

	/// <summary>
	/// Sets how many passes draw_units makes over the level's units; 0 or less gives a single pass
	/// with the counter held at 0.
	/// </summary>
	public unsafe static void set_passes(Ce_industry* a, short level, short gra_pt)
	{
		*(short*)((ulong)((long)a + 272L) + (ulong)((long)((long)level << 1))) = gra_pt;
		return;
	}

	/// <summary>
	/// Returns a slot on the level whose end frame is below the level's frame, searching from the
	/// level's cursor at 301024 and wrapping from 999 to 0. The cursor is left on the returned
	/// slot, so the caller must give the slot an end frame at or past the current frame, or the
	/// next call returns the same slot. The search stops after 999 steps even if that slot is still
	/// in use. Example: cursor 998, with slots 998 and 999 busy and slot 0 free, returns 0.
	/// </summary>
	public unsafe static short find_free_unit(Ce_industry* a, short level)
	{
		short remaining = 999;
		while (*(int*)((ulong)((long)a + 16984L) + (ulong)((long)((long)level * 68000L)) + (ulong)((long)((long)(*(short*)((ulong)((long)a + 301024L) + (ulong)((long)((long)level << 1)))) * 68L)) + 8UL) >= *(int*)((ulong)((long)a + 301008L) + (ulong)((long)((long)level << 2))) && remaining > 0)
		{
			*(short*)((ulong)((long)a + 301024L) + (ulong)((long)((long)level << 1))) = (short)((int)(*(short*)((ulong)((long)a + 301024L) + (ulong)((long)((long)level << 1)))) + 1);
			if (*(short*)((ulong)((long)a + 301024L) + (ulong)((long)((long)level << 1))) >= 1000)
			{
				*(short*)((ulong)((long)a + 301024L) + (ulong)((long)((long)level << 1))) = 0;
			}
			remaining -= 1;
		}
		return *(short*)((ulong)((long)a + 301024L) + (ulong)((long)((long)level << 1)));
	}

	/// <summary>
	/// Adds one to the frame counter of each level from l1 to l2, which is how units age against
	/// their first and end frames. When level 0 is included, the quake countdown at 301002 also
	/// drops by one, stopping at 0.
	/// </summary>
	public unsafe static void next_frame(Ce_industry* a, short l1, short l2)
	{
		for (short level = l1; level <= l2; level += 1)
		{
			if (level == 0)
			{
				*(short*)((ulong)((long)a + 301002L)) = (short)((int)(*(short*)((ulong)((long)a + 301002L))) - (((int)(*(short*)((ulong)((long)a + 301002L))) > 0) ? 1 : 0));
			}
			*(int*)((ulong)((long)a + 301008L) + (ulong)((long)((long)level << 2))) = *(int*)((ulong)((long)a + 301008L) + (ulong)((long)((long)level << 2))) + 1;
		}
		return;
	}

	/// <summary>
	/// Stores the fade rectangle at 300268 as four ints; draw_fade takes its position and size from
	/// there.
	/// </summary>
	public unsafe static void set_fade_rect(Ce_industry* a, HDC__** hdc, short x1, short y1, short x2, short y2)
	{
		*(int*)((ulong)((long)a + 300268L)) = (int)x1;
		*(int*)((ulong)((long)a + 300272L)) = (int)y1;
		*(int*)((ulong)((long)a + 300276L)) = (int)x2;
		*(int*)((ulong)((long)a + 300280L)) = (int)y2;
		return;
	}

	/// <summary>
	/// Paints the fade rectangle onto *hdc with the two brushes that alpha_p selects from the
	/// handle arrays at 16 and 144. Each brush is painted into the work DC at 8. The first is
	/// blitted straight onto *hdc; the second is blitted into the work DC at 4, which is then
	/// blitted onto *hdc with a different raster code. When tiles are linked, the rectangle is then
	/// marked dirty.
	/// </summary>
	public unsafe static void draw_fade(Ce_industry* a, HDC__** hdc, short alpha_p)
	{
		// Returns without drawing when the fade rectangle and the work area at 284 do not overlap.
		if (Module.rects_overlap(a, *(tagRECT*)((ulong)((long)a + 300268L)), *(tagRECT*)((ulong)((long)a + 284L))) == 0)
		{
			return;
		}
		Module.SelectObject((HDC__*)(*(int*)((ulong)((long)a + 8L))), (void*)(*(int*)((ulong)((long)a + 16L) + (ulong)((long)((long)alpha_p << 2)))));
		Module.SelectObject((HDC__*)(*(int*)((ulong)((long)a + 8L))), Module.GetStockObject(8));
		// The extra pixel on the right and bottom makes the painted area cover the full width and
		// height blitted after it.
		Module.Rectangle((HDC__*)(*(int*)((ulong)((long)a + 8L))), 0, 0, *(int*)((ulong)((long)a + 300276L)) - *(int*)((ulong)((long)a + 300268L)) + 1, *(int*)((ulong)((long)a + 300280L)) - *(int*)((ulong)((long)a + 300272L)) + 1);
		Module.BitBlt(*hdc, *(int*)((ulong)((long)a + 300268L)), *(int*)((ulong)((long)a + 300272L)), *(int*)((ulong)((long)a + 300276L)) - *(int*)((ulong)((long)a + 300268L)), *(int*)((ulong)((long)a + 300280L)) - *(int*)((ulong)((long)a + 300272L)), (HDC__*)(*(int*)((ulong)((long)a + 8L))), 0, 0, 15597702U);
		Module.SelectObject((HDC__*)(*(int*)((ulong)((long)a + 8L))), (void*)(*(int*)((ulong)((long)a + 144L) + (ulong)((long)((long)alpha_p << 2)))));
		Module.Rectangle((HDC__*)(*(int*)((ulong)((long)a + 8L))), 0, 0, *(int*)((ulong)((long)a + 300276L)) - *(int*)((ulong)((long)a + 300268L)) + 1, *(int*)((ulong)((long)a + 300280L)) - *(int*)((ulong)((long)a + 300272L)) + 1);
		Module.BitBlt((HDC__*)(*(int*)((ulong)((long)a + 4L))), 0, 0, *(int*)((ulong)((long)a + 300276L)) - *(int*)((ulong)((long)a + 300268L)), *(int*)((ulong)((long)a + 300280L)) - *(int*)((ulong)((long)a + 300272L)), (HDC__*)(*(int*)((ulong)((long)a + 8L))), 0, 0, 15597702U);
		Module.BitBlt(*hdc, *(int*)((ulong)((long)a + 300268L)), *(int*)((ulong)((long)a + 300272L)), *(int*)((ulong)((long)a + 300276L)) - *(int*)((ulong)((long)a + 300268L)), *(int*)((ulong)((long)a + 300280L)) - *(int*)((ulong)((long)a + 300272L)), (HDC__*)(*(int*)((ulong)((long)a + 4L))), 0, 0, 8913094U);
		// The flag at 301048 is set by link_tiles; the tile pointer at 301052 is read only when
		// the flag is set.
		if (*(byte*)((ulong)((long)a + 301048L)) != 0)
		{
			Module.mark_rect((Cj_industry*)(*(long*)((ulong)((long)a + 301052L))), *(int*)((ulong)((long)a + 300268L)), *(int*)((ulong)((long)a + 300272L)), *(int*)((ulong)((long)a + 300276L)), *(int*)((ulong)((long)a + 300280L)));
		}
		return;
	}

	/// <summary>
	/// Ends every unit on all four levels by setting its end frame to 0; unlike clear_units, it
	/// leaves first frames and the level counts as they are.
	/// </summary>
	public unsafe static void stop_units(Ce_industry* a)
	{
		for (int i = 0; i <= 3; i++)
		{
			for (int j = 0; j < 1000; j++)
			{
				*(int*)((ulong)((long)a + 16984L) + (ulong)((long)((long)i * 68000L)) + (ulong)((long)((long)j * 68L)) + 8UL) = 0;
			}
		}
		return;
	}

	/// <summary>
	/// Attaches a tile grid so draw_fade marks the areas it paints; the pointer is stored as a
	/// 64-bit value at 301052.
	/// </summary>
	public unsafe static void link_tiles(Ce_industry* a, Cj_industry* j_industry)
	{
		*(sbyte*)((ulong)((long)a + 301048L)) = 1;
		*(long*)((ulong)((long)a + 301052L)) = (long)j_industry;
		return;
	}

	public unsafe static void paths_dtor(Cf_industry* a)
	{
	}

	/// <summary>
	/// Fills path entries nom1 to nom2 inclusive by calling the four-value set_path with x, y and a
	/// interpolated linearly. For nom1 10, nom2 14, sx1 0 and sx2 100, the x values are 0, 25, 50,
	/// 75 and 100.
	/// </summary>
	public unsafe static void set_path(Cf_industry* a, short nom1, short nom2, short sx1, short sx2, short sy1, short sy2, short sa1, short sa2)
	{
		short span = (short)(nom2 - nom1);
		// A span of 0 uses 1 as the divisor and writes entry nom1 with the start values; with nom2
		// below nom1 the loop writes nothing.
		int div = (span != 0) ? ((int)span) : 1;
		for (short step = 0; step <= span; step += 1)
		{
			Module.set_path(a, (short)(nom1 + step), (short)(((int)sx2 - (int)sx1) * (int)step / div + (int)sx1), (short)(((int)sy2 - (int)sy1) * (int)step / div + (int)sy1), (short)(((int)sa2 - (int)sa1) * (int)step / div + (int)sa1));
		}
		return;
	}

	/// <summary>
	/// Returns the first 196-byte record at 1584 whose byte 64 is not 1; the scan continues until
	/// it meets such a record.
	/// </summary>
	public unsafe static short find_free_record(Cf_industry* a)
	{
		short index = 0;
		while (*(sbyte*)((ulong)((long)a + 1584L) + (ulong)((long)((long)index * 196L)) + 64UL) == 1)
		{
			index += 1;
		}
		return index;
	}

	/// <summary>
	/// Resets the cursor at 57968 that next_record advances; call it before starting a new
	/// next_record loop.
	/// </summary>
	public unsafe static void rewind_records(Cf_industry* a)
	{
		*(short*)((ulong)((long)a + 57968L)) = 0;
		return;
	}

	/// <summary>
	/// Steps the cursor through the 256 records and returns the next one that is in use (byte 64 =
	/// 1) and matches lv1 at byte 65 and lv2 at byte 66, where a filter of 0 matches anything. On a
	/// match it writes the index to *unit_pointa and leaves the cursor just past that record. At
	/// the end it writes 0 and returns false, and it stays at the end until rewind_records.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool next_record(Cf_industry* a, short* unit_pointa, byte lv1, byte lv2)
	{
		int found;
		while (true)
		{
			if (*(short*)((ulong)((long)a + 57968L)) >= 256)
			{
				*unit_pointa = 0;
				found = 0;
				break;
			}
			if (*(sbyte*)((ulong)((long)a + 1584L) + (ulong)((long)((long)(*(short*)((ulong)((long)a + 57968L))) * 196L)) + 64UL) == 1)
			{
				if ((lv1 == 0 || lv1 == *(sbyte*)((ulong)((long)a + 1584L) + (ulong)((long)((long)(*(short*)((ulong)((long)a + 57968L))) * 196L)) + 65UL)) && (lv2 == 0 || lv2 == *(sbyte*)((ulong)((long)a + 1584L) + (ulong)((long)((long)(*(short*)((ulong)((long)a + 57968L))) * 196L)) + 66UL)))
				{
					*unit_pointa = *(short*)((ulong)((long)a + 57968L));
					*(short*)((ulong)((long)a + 57968L)) = (short)((int)(*(short*)((ulong)((long)a + 57968L))) + 1);
					found = 1;
					break;
				}
			}
			*(short*)((ulong)((long)a + 57968L)) = (short)((int)(*(short*)((ulong)((long)a + 57968L))) + 1);
		}
		return found != 0;
	}

	/// <summary>
	/// Returns a value between p1 and p2 for step count of count_max, with a count_max of 0 treated
	/// as 1 and a negative count as 0. Type 0 returns p1, type 1 is linear from p2 at count 0 to p1
	/// at count_max, type 2 is a V shape with p1 at both ends and p2 at the midpoint, and types 3
	/// and 4 read the float table at 55896. Any other type returns 0.
	/// </summary>
	public unsafe static short ease(Cf_industry* a, short p1, short p2, short count, short count_max, sbyte type)
	{
		if (count_max == 0)
		{
			count_max = 1;
		}
		if (count < 0)
		{
			count = 0;
		}
		short result;
		switch (type)
		{
		case 0:
			result = p1;
			break;
		// With p1 100, p2 0, count 5 and count_max 20: 100 * 5 / 20 + 0 = 25.
		case 1:
			result = (short)((int)(p1 - p2) * (int)count / (int)count_max + (int)p2);
			break;
		// Scales the distance from the midpoint to 0..1. For p1 100, p2 0 and count_max 20: count
		// 5 gives 100 * (20 - 10) / 20 = 50, count 10 gives 0 and count 20 gives 100.
		case 2:
			if ((int)(count * 2) > (int)count_max)
			{
				result = (short)((int)(p1 - p2) * ((int)(count * 2) - (int)count_max) / (int)count_max + (int)p2);
			}
			else
			{
				result = (short)((int)(p1 - p2) * ((int)count_max - (int)(count * 2)) / (int)count_max + (int)p2);
			}
			break;
		// Indexes the table at count * 512 / count_max, so count must not exceed count_max; the
		// table value scales p1 - p2 on top of p2.
		case 3:
			result = (short)((int)(*(float*)((ulong)((long)a + 55896L) + (ulong)((long)((long)count * 512L / (long)count_max * 4L))) * (float)((int)p1 - (int)p2) + (float)p2));
			break;
		// Reads the same table backwards from count_max - count, scaling p2 - p1 on top of p1.
		case 4:
			result = (short)((int)(*(float*)((ulong)((long)a + 55896L) + (ulong)((long)((long)((int)count_max - (int)count) * 512L / (long)count_max * 4L))) * (float)((int)p2 - (int)p1) + (float)p1));
			break;
		default:
			result = 0;
			break;
		}
		return result;
	}

	/// <summary>
	/// Marks the path block as linked to a tile grid, with the flag at 51764 and the pointer kept
	/// as a 32-bit value at 51760.
	/// </summary>
	public unsafe static void link_tiles(Cf_industry* a, Cj_industry* j_indus)
	{
		*(sbyte*)((ulong)((long)a + 51764L)) = 1;
		*(uint*)((ulong)((long)a + 51760L)) = (uint)j_indus;
		return;
	}

	/// <summary>
	/// Keeps the address of the caller's buffer DC variable, not the DC itself, as a 32-bit value
	/// at 57948, so that variable must still exist whenever it is read.
	/// </summary>
	public unsafe static void set_buffer_dc(Cf_industry* a, HDC__** buffer_dc)
	{
		*(int*)((ulong)((long)a + 57948L)) = (int)((uint)buffer_dc);
		return;
	}

	/// <summary>
	/// Starts with display level 0 at 16004 and draw level 1 at 16008, stores 1200 at 16012 and a
	/// full threshold of 1200 * 85 / 100 = 1020 at 16016. It also fills the x and y edge tables at
	/// 20072 and 20252 with 0, 16, ..., 704 for the 45 columns and 45 rows.
	/// </summary>
	[SpecialName]
	public unsafe static Cj_industry* tiles_ctor(Cj_industry* a)
	{
		*(int*)((ulong)((long)a + 16004L)) = 0;
		*(int*)((ulong)((long)a + 16008L)) = 1;
		*(int*)((ulong)((long)a + 16012L)) = 1200;
		*(int*)((ulong)((long)a + 16016L)) = *(int*)((ulong)((long)a + 16012L)) * 85 / 100;
		for (int i = 0; i < 45; i++)
		{
			*(int*)((ulong)((long)a + 20072L) + (ulong)((long)((long)i << 2))) = i << 4;
		}
		for (int j = 0; j < 45; j++)
		{
			*(int*)((ulong)((long)a + 20252L) + (ulong)((long)((long)j << 2))) = j << 4;
		}
		return a;
	}

	public unsafe static void tiles_dtor(Cj_industry* a)
	{
		return;
	}

	/// <summary>
	/// Unmarks all 45 x 45 tiles of the level (2025 bytes from 16020 + level * 2025, indexed column
	/// * 45 + row) and resets its marked count at 20432 and its full flag at 20440.
	/// </summary>
	public unsafe static void clear_tiles(Cj_industry* a, int level)
	{
		for (int i = 0; i < 45; i++)
		{
			for (int j = 0; j < 45; j++)
			{
				*(sbyte*)((ulong)((long)a + 16020L) + (ulong)((long)(level * 2025 + i * 45 + j))) = 0;
			}
		}
		*(int*)((ulong)((long)a + 20432L) + (ulong)((long)((long)level << 2))) = 0;
		*(sbyte*)((ulong)((long)a + 20440L) + (ulong)((long)level)) = 0;
		return;
	}

	/// <summary>
	/// Copies from *outdc to *putdc only the tiles marked on the level inside x1,y1..x2,y2,
	/// shifting the source by x3 - x1 and y3 - y1. A full level copies the whole rectangle in one
	/// blit, and a level with no marked tiles in range copies nothing.
	/// </summary>
	public unsafe static void copy_tiles(Cj_industry* a, int level, HDC__** putdc, int x1, int y1, int x2, int y2, HDC__** outdc, int x3, int y3)
	{
		if (*(sbyte*)((ulong)((long)a + 20440L) + (ulong)((long)level)) != 0)
		{
			Module.BitBlt(*putdc, x1, y1, x2 - x1, y2 - y1, *outdc, x3, y3, 13369376U);
			return;
		}
		if (Module.tile_rects(a, level, x1, y1, x2, y2))
		{
			for (int i = 0; i < *(int*)a; i++)
			{
				Module.BitBlt(*putdc, *(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)i << 4))), *(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)i << 4)) + 4UL), *(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)i << 4)) + 8UL) - *(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)i << 4))), *(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)i << 4)) + 12UL) - *(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)i << 4)) + 4UL), *outdc, *(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)i << 4))) + x3 - x1, *(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)i << 4)) + 4UL) + y3 - y1, 13369376U);
			}
		}
		return;
	}

	/// <summary>
	/// Like copy_tiles, but over both levels at once: a tile counts if it is marked on either
	/// level, and either level being full copies the whole rectangle. Level 0's grid is at 16020
	/// and level 1's at 18045.
	/// </summary>
	public unsafe static void copy_changed(Cj_industry* a, HDC__** putdc, int x1, int y1, int x2, int y2, HDC__** outdc, int x3, int y3)
	{
		if (*(sbyte*)((ulong)((long)a + 20440L)) != 0 || *(sbyte*)((ulong)((long)a + 20441L)) != 0)
		{
			Module.BitBlt(*putdc, x1, y1, x2 - x1, y2 - y1, *outdc, x3, y3, 13369376U);
			return;
		}
		if (Module.changed_rects(a, x1, y1, x2, y2))
		{
			for (int i = 0; i < *(int*)a; i++)
			{
				Module.BitBlt(*putdc, *(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)i << 4))), *(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)i << 4)) + 4UL), *(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)i << 4)) + 8UL) - *(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)i << 4))), *(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)i << 4)) + 12UL) - *(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)i << 4)) + 4UL), *outdc, *(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)i << 4))) + x3 - x1, *(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)i << 4)) + 4UL) + y3 - y1, 13369376U);
			}
		}
		return;
	}

	/// <summary>
	/// Swaps the display level at 16004 and the draw level at 16008 between 0 and 1, then clears
	/// the new draw level. Marks made since the last flip become the display set. After tiles_ctor,
	/// one flip gives display 1 and draw 0, with level 0 cleared.
	/// </summary>
	public unsafe static void flip_tiles(Cj_industry* a)
	{
		*(int*)((ulong)((long)a + 16004L)) = ((*(int*)((ulong)((long)a + 16004L)) == 0) ? 1 : 0);
		*(int*)((ulong)((long)a + 16008L)) = ((*(int*)((ulong)((long)a + 16008L)) == 0) ? 1 : 0);
		Module.clear_tiles(a, *(int*)((ulong)((long)a + 16008L)));
		return;
	}

	/// <summary>
	/// Copies back only the regions marked on the display level, which are the ones marked before
	/// the last flip_tiles.
	/// </summary>
	public unsafe static void restore_tiles(Cj_industry* a, HDC__** @out, int x1, int y1, int x2, int y2, HDC__** indc, int x3, int y3)
	{
		Module.copy_tiles(a, *(int*)((ulong)((long)a + 16004L)), @out, x1, y1, x2, y2, indc, x3, y3);
		return;
	}

	/// <summary>
	/// Turns the marked tiles of the level inside x1,y1..x2,y2 into a list of rectangles at offset
	/// 4 (16 bytes each: left, top, right, bottom), with their count at offset 0, and returns
	/// whether any were made. Each tile row gives one rectangle per horizontal run of marked tiles,
	/// clipped to the request. Negative x1 and y1 are clamped to 0, and a full level gives just the
	/// request rectangle.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool tile_rects(Cj_industry* a, int level, int x1, int y1, int x2, int y2)
	{
		int runStart = 0;
		if (x1 < 0)
		{
			x1 = 0;
		}
		if (y1 < 0)
		{
			y1 = 0;
		}
		int result;
		if (*(sbyte*)((ulong)((long)a + 20440L) + (ulong)((long)level)) != 0)
		{
			*(int*)((ulong)((long)a + 4L)) = x1;
			*(int*)((ulong)((long)a + 8L)) = y1;
			*(int*)((ulong)((long)a + 12L)) = x2;
			*(int*)((ulong)((long)a + 16L)) = y2;
			*(int*)a = 1;
			result = 1;
		}
		else
		{
			*(int*)a = 0;
			// Visits rows y1 / 16 through (y2 + 1) / 16; each row's top is clamped up to y1 and
			// its bottom down to y2.
			for (int i = y1 / 16; i <= (y2 + 1) / 16; i++)
			{
				int inRun = 0;
				int bottom = 0;
				int top = *(int*)((ulong)((long)a + 20252L) + (ulong)((long)((long)i << 2)));
				bottom = (i + 1) * 16;
				if (top < y1)
				{
					top = y1;
				}
				if (bottom > y2)
				{
					bottom = y2;
				}
				int j;
				for (j = x1 / 16; j <= (x2 + 1) / 16; j++)
				{
					// The grid index is column * 45 + row. A run starts at the first marked tile
					// and ends at the first unmarked one, whose left edge becomes the rectangle's
					// right edge.
					if (*(sbyte*)((ulong)((long)a + 16020L) + (ulong)((long)(level * 2025 + j * 45 + i))) == 1)
					{
						if (inRun == 0)
						{
							inRun = 1;
							runStart = j;
						}
					}
					else if (inRun == 1)
					{
						inRun = 0;
						*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4))) = *(int*)((ulong)((long)a + 20072L) + (ulong)((long)((long)runStart << 2)));
						*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4)) + 8UL) = *(int*)((ulong)((long)a + 20072L) + (ulong)((long)((long)j << 2)));
						*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4)) + 4UL) = top;
						*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4)) + 12UL) = bottom;
						// Example: with tiles 1 and 2 marked in row 0, x1 0 and x2 63, the
						// rectangle gets left 16, right 48, top 0 and bottom 16.
						if (*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4))) < x1)
						{
							*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4))) = x1;
						}
						if (*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4)) + 8UL) > x2 + 1)
						{
							*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4)) + 8UL) = x2 + 1;
						}
						*(int*)a = *(int*)a + 1;
					}
				}
				// A run still open after the last column is closed with j one past that column, so
				// its right edge is that column's far edge before clamping to x2 + 1.
				if (inRun == 1)
				{
					*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4))) = *(int*)((ulong)((long)a + 20072L) + (ulong)((long)((long)runStart << 2)));
					*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4)) + 8UL) = *(int*)((ulong)((long)a + 20072L) + (ulong)((long)((long)j << 2)));
					*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4)) + 4UL) = top;
					*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4)) + 12UL) = bottom;
					if (*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4))) < x1)
					{
						*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4))) = x1;
					}
					if (*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4)) + 8UL) > x2 + 1)
					{
						*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4)) + 8UL) = x2 + 1;
					}
					*(int*)a = *(int*)a + 1;
				}
			}
			if (*(int*)a == 0)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
		}
		return result != 0;
	}

	/// <summary>
	/// Builds runs the same way as tile_rects, but a tile counts when it is marked on level 0 or
	/// level 1, and either level being full returns the whole request rectangle. copy_changed uses
	/// it so that an area dirty in either frame is refreshed.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool changed_rects(Cj_industry* a, int x1, int y1, int x2, int y2)
	{
		int runStart = 0;
		if (x1 < 0)
		{
			x1 = 0;
		}
		if (y1 < 0)
		{
			y1 = 0;
		}
		int result;
		if (*(sbyte*)((ulong)((long)a + 20440L)) != 0 || *(sbyte*)((ulong)((long)a + 20441L)) != 0)
		{
			*(int*)((ulong)((long)a + 4L)) = x1;
			*(int*)((ulong)((long)a + 8L)) = y1;
			*(int*)((ulong)((long)a + 12L)) = x2;
			*(int*)((ulong)((long)a + 16L)) = y2;
			*(int*)a = 1;
			result = 1;
		}
		else
		{
			*(int*)a = 0;
			for (int i = y1 / 16; i <= (y2 + 1) / 16; i++)
			{
				int inRun = 0;
				int bottom = 0;
				int top = *(int*)((ulong)((long)a + 20252L) + (ulong)((long)((long)i << 2)));
				bottom = (i + 1) * 16;
				if (top < y1)
				{
					top = y1;
				}
				if (bottom > y2)
				{
					bottom = y2;
				}
				int j;
				for (j = x1 / 16; j <= (x2 + 1) / 16; j++)
				{
					if (*(sbyte*)((ulong)((long)a + 16020L) + (ulong)((long)(j * 45 + i))) != 0
						|| *(sbyte*)((ulong)((long)a + 18045L) + (ulong)((long)(j * 45 + i))) != 0)
					{
						if (inRun == 0)
						{
							inRun = 1;
							runStart = j;
						}
					}
					else if (inRun == 1)
					{
						inRun = 0;
						*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4))) = *(int*)((ulong)((long)a + 20072L) + (ulong)((long)((long)runStart << 2)));
						*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4)) + 8UL) = *(int*)((ulong)((long)a + 20072L) + (ulong)((long)((long)j << 2)));
						*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4)) + 4UL) = top;
						*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4)) + 12UL) = bottom;
						if (*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4))) < x1)
						{
							*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4))) = x1;
						}
						if (*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4)) + 8UL) > x2 + 1)
						{
							*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4)) + 8UL) = x2 + 1;
						}
						*(int*)a = *(int*)a + 1;
					}
				}
				if (inRun == 1)
				{
					*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4))) = *(int*)((ulong)((long)a + 20072L) + (ulong)((long)((long)runStart << 2)));
					*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4)) + 8UL) = *(int*)((ulong)((long)a + 20072L) + (ulong)((long)((long)j << 2)));
					*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4)) + 4UL) = top;
					*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4)) + 12UL) = bottom;
					if (*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4))) < x1)
					{
						*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4))) = x1;
					}
					if (*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4)) + 8UL) > x2 + 1)
					{
						*(int*)((ulong)((long)a + 4L) + (ulong)((long)((long)(*(int*)a) << 4)) + 8UL) = x2 + 1;
					}
					*(int*)a = *(int*)a + 1;
				}
			}
			if (*(int*)a == 0)
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
		}
		return result != 0;
	}

	/// <summary>
	/// Marks every tile touched by x1,y1..x2,y2 on the level and counts the newly marked ones. When
	/// the count reaches the threshold at 16016 (1020 after tiles_ctor), the level is flagged full
	/// and marking stops, since full levels are copied whole. A level that is already full returns
	/// at once.
	/// </summary>
	public unsafe static void mark_tiles(Cj_industry* a, int level, int x1, int y1, int x2, int y2)
	{
		if (*(sbyte*)((ulong)((long)a + 20440L) + (ulong)((long)level)) != 0)
		{
			return;
		}
		for (int i = x1 / 16; i <= (x2 + 1) / 16; i++)
		{
			for (int j = y1 / 16; j <= (y2 + 1) / 16; j++)
			{
				// Only unmarked tiles add to the count, so marking the same area twice does not
				// bring the level closer to full.
				if (*(sbyte*)((ulong)((long)a + 16020L) + (ulong)((long)(level * 2025 + i * 45 + j))) == 0)
				{
					*(sbyte*)((ulong)((long)a + 16020L) + (ulong)((long)(level * 2025 + i * 45 + j))) = 1;
					*(int*)((ulong)((long)a + 20432L) + (ulong)((long)((long)level << 2))) = *(int*)((ulong)((long)a + 20432L) + (ulong)((long)((long)level << 2))) + 1;
					if (*(int*)((ulong)((long)a + 20432L) + (ulong)((long)((long)level << 2))) >= *(int*)((ulong)((long)a + 16016L)))
					{
						*(sbyte*)((ulong)((long)a + 20440L) + (ulong)((long)level)) = 1;
						break;
					}
				}
			}
			if (*(sbyte*)((ulong)((long)a + 20440L) + (ulong)((long)level)) != 0)
			{
				break;
			}
		}
		return;
	}

	/// <summary>
	/// Clamps a negative left or top to 0, then marks the rectangle on the current draw level at
	/// 16008.
	/// </summary>
	public unsafe static void mark_rect(Cj_industry* a, int x1, int y1, int x2, int y2)
	{
		if (x1 < 0)
		{
			x1 = 0;
		}
		if (y1 < 0)
		{
			y1 = 0;
		}
		Module.mark_tiles(a, *(int*)((ulong)((long)a + 16008L)), x1, y1, x2, y2);
		return;
	}

	/// <summary>
	/// Copies the regions dirty on either level from *in to *out.
	/// </summary>
	public unsafe static void show_tiles(Cj_industry* a, HDC__** @out, int x1, int y1, int x2, int y2, HDC__** @in, int x3, int y3)
	{
		Module.copy_changed(a, @out, x1, y1, x2, y2, @in, x3, y3);
		return;
	}

	/// <summary>
	/// Turns sound on by setting the flag at 3336; play_sound does nothing while that flag is 0.
	/// </summary>
	[SpecialName]
	public unsafe static Cs_industry* sounds_ctor(Cs_industry* a)
	{
		*(short*)((ulong)((long)a + 3336L)) = 1;
		return a;
	}

	public unsafe static void sounds_dtor(Cs_industry* a)
	{
		return;
	}

	/// <summary>
	/// Plays entry nomber, a 40-byte record at 768 whose bytes from offset 0 are passed to
	/// PlaySoundA as the sound name, with a millisecond value at 32 and a rank at 36. When power is
	/// 0, a request of higher rank than a sound still playing is dropped, and one of equal rank is
	/// dropped too early after the last start. Otherwise the end tick and rank are stored at 3332
	/// and 3330 and the sound starts.
	/// </summary>
	public unsafe static void play_sound(Cs_industry* a, short nomber, sbyte power)
	{
		if (*(short*)((ulong)((long)a + 3336L)) == 0)
		{
			return;
		}
		int tickCount = (int)Module.GetTickCount();
		// With rank 2 playing until tick 5000 and the tick now at 4000, a rank-3 request is
		// dropped and a rank-1 request plays.
		if (power == 0 && *(int*)((ulong)((long)a + 768L) + (ulong)((long)((long)nomber * 40L)) + 36UL) > (int)(*(short*)((ulong)((long)a + 3330L))) && tickCount < *(int*)((ulong)((long)a + 3332L)))
		{
			return;
		}
		// The window uses the new entry's value at 32: with end tick 5000 and 800 there, a
		// same-rank request is dropped before tick 4300.
		if (power == 0 && *(int*)((ulong)((long)a + 768L) + (ulong)((long)((long)nomber * 40L)) + 36UL) == (int)(*(short*)((ulong)((long)a + 3330L))) && tickCount < *(int*)((ulong)((long)a + 3332L)) - *(int*)((ulong)((long)a + 768L) + (ulong)((long)((long)nomber * 40L)) + 32UL) + 100)
		{
			return;
		}
		*(int*)((ulong)((long)a + 3332L)) = tickCount + *(int*)((ulong)((long)a + 768L) + (ulong)((long)((long)nomber * 40L)) + 32UL);
		*(short*)((ulong)((long)a + 3330L)) = (short)(*(int*)((ulong)((long)a + 768L) + (ulong)((long)((long)nomber * 40L)) + 36UL));
		Module.PlaySoundA((sbyte*)((ulong)((long)a + 768L) + (ulong)((long)((long)nomber * 40L))), null, 131073U);
		return;
	}

	/// <summary>
	/// Queues sound number to play after count calls of tick_sounds, in the first free one of 64
	/// 12-byte slots at offset 0 (flag byte, int countdown at 4, number byte at 8). When slots 0 to
	/// 62 are all busy, the request takes slot 63 if it is free and is dropped otherwise.
	/// </summary>
	public unsafe static void queue_sound(Cs_industry* a, short number, short count)
	{
		ushort slot = 0;
		sbyte used = *(sbyte*)((ulong)((long)a + (long)slot * 12L));
		while (used != 0 && slot < 63)
		{
			slot += 1;
			used = *(sbyte*)((ulong)((long)a + (long)slot * 12L));
		}
		if (slot == 63 && *(sbyte*)((ulong)((long)a + 756L)) == 1)
		{
			return;
		}
		*(sbyte*)((ulong)((long)a + (long)slot * 12L)) = 1;
		*(int*)((ulong)((long)a + (long)slot * 12L + 4L)) = (int)count;
		*(sbyte*)((ulong)((long)a + (long)slot * 12L + 8L)) = (sbyte)number;
		return;
	}

	/// <summary>
	/// Counts every queued slot down by one per call. On reaching 0 or less, the slot is freed and
	/// its sound played with power 0, so play_sound's rank rules still apply. A count of 3 plays on
	/// the third call; a count of 0 or 1 plays on the next call.
	/// </summary>
	public unsafe static void tick_sounds(Cs_industry* a)
	{
		for (short slot = 0; slot < 64; slot += 1)
		{
			if (*(sbyte*)((ulong)((long)a + (long)slot * 12L)) == 1)
			{
				*(int*)((ulong)((long)a + (long)slot * 12L + 4L)) = *(int*)((ulong)((long)a + (long)slot * 12L + 4L)) - 1;
				if (*(int*)((ulong)((long)a + (long)slot * 12L + 4L)) <= 0)
				{
					*(sbyte*)((ulong)((long)a + (long)slot * 12L)) = 0;
					Module.play_sound(a, (short)(*(sbyte*)((ulong)((long)a + (long)slot * 12L + 8L))), 0);
				}
			}
		}
		return;
	}

	/// <summary>
	/// Float form of the runtime sqrt: the value is widened to double and the result narrowed back.
	/// </summary>
	public static float sqrtf(float _X)
	{
		return (float)Module.sqrt((double)_X);
	}

	public static float sqrt(float _X)
	{
		return Module.sqrtf(_X);
	}

	public static void winsize()
	{
		return;
	}

	/// <summary>
	/// Draws the message overlay onto bfDC for msg_mode 2 to 4; other modes draw nothing. The
	/// band's height is 25 - msg_point, 25 or msg_point for modes 2, 3 and 4; the band is striped
	/// every second row, and face images are copied in from msgmaskDC and msgfaceDC.
	/// </summary>
	public unsafe static void drawmsg()
	{
		if (Module.msg_mode < 2 || Module.msg_mode > 4)
		{
			return;
		}
		int height = 0;
		switch (Module.msg_mode)
		{
		case 2:
			height = 25 - Module.msg_point;
			break;
		case 3:
			height = 25;
			break;
		case 4:
			height = Module.msg_point;
			break;
		}
		Module.SelectObject(Module.bfDC, Module.GetStockObject(5));
		Module.SelectObject(Module.bfDC, Module.GetStockObject(6));
		// For height 25 the band runs from y 445 - 12 = 433 to 12 + 450 = 462, between x 20 and
		// 620.
		Module.Rectangle(Module.bfDC, 20, 445 - height / 2, 620, height / 2 + 450);
		Module.SelectObject(Module.bfDC, Module.GetStockObject(8));
		Module.SelectObject(Module.bfDC, Module.GetStockObject(4));
		// Every second row gets a two-pixel rectangle inset to x 22..619, drawn with stock objects
		// 8 and 4 selected.
		for (int i = 0; i < height; i += 2)
		{
			Module.Rectangle(Module.bfDC, 22, 447 - height / 2 + i, 619, 449 - height / 2 + i);
		}
		// Copies nine strips (j = 12, 37, ..., 212) from column now_parson * 200 of the face
		// images, each as a mask blit followed by a face blit with different raster codes. For
		// height 25 and j 12, the strip lands at y 240 from source y 0.
		int j = 12;
		while (j <= 223)
		{
			Module.BitBlt(Module.bfDC, 440, j + 240 - height / 2, 200, height, Module.msgmaskDC, (int)Module.now_parson * 200, j - height / 2, 15597702U);
			Module.BitBlt(Module.bfDC, 440, j + 240 - height / 2, 200, height, Module.msgfaceDC, (int)Module.now_parson * 200, j - height / 2, 8913094U);
			j += 25;
		}
		return;
	}

	/// <summary>
	/// Sets the value drawmsg uses for the band height in modes 2 and 4.
	/// </summary>
	public static void msg_move(int p)
	{
		Module.msg_point = p;
	}

	/// <summary>
	/// Splits a total of 2 between the horizontal and vertical scales: 1.2 gives a width scale of
	/// 1.2 and a height scale of 0.8.
	/// </summary>
	public static void set_rengepoint(float widthpoint)
	{
		Module.renge_width = widthpoint;
		Module.renge_height = 2f - widthpoint;
	}

	/// <summary>
	/// Scales an x value by renge_width and truncates toward zero: 100 at a scale of 1.2 gives 120.
	/// </summary>
	public static int gx(float point)
	{
		return (int)(point * Module.renge_width);
	}

	/// <summary>
	/// Scales a y value by renge_height and truncates toward zero: 100 at a scale of 0.8 gives 80.
	/// </summary>
	public static int gy(float point)
	{
		return (int)(point * Module.renge_height);
	}
}
