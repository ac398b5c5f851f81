/*
 * Starts the program: it seeds rand, registers and creates a 640x480 window, builds the off-screen
 * device contexts and the four industry objects, then runs the message loop. A 33 ms timer drives
 * WndProc, which on each tick rebuilds the frame in bfDC, copies it to the window, and advances
 * tiles, effects and sounds. setup fills all the static pointers before the timer starts, so
 * WndProc can rely on them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module
{
	[DllImport("user32.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint SetTimer(HWND__* p0, uint p1, uint p2, void* p3);

	public unsafe delegate long WNDPROC(HWND__* p0, uint p1, ulong p2, long p3);

	/// <summary>
	/// Keeping the delegate in a static field stops the garbage collector from reclaiming it while
	/// Windows calls through the function pointer taken from it.
	/// </summary>
	public static WNDPROC wndproc;

	public unsafe static HWND__* mainwnd;

	public unsafe static HDC__* wndDC;

	public unsafe static HDC__* bgDC;

	public unsafe static Ce_industry* e_industry;

	public unsafe static Cj_industry* j_industry;

	public unsafe static Cs_industry* s_industry;

	public unsafe static Cf_industry* f_industry;

	public unsafe static int Main(string[] args)
	{
		return Module.WinMain(null, null, null, 1);
	}

	public unsafe static int WinMain(HINSTANCE__* hInstance, HINSTANCE__* hPrevInstance, sbyte* lpCmdLine, int nCmdShow)
	{
		Module.srand((uint)Module.time(null));
		// The same ANSI string serves as both the class name and the window title.
		sbyte* name = (sbyte*)(void*)Marshal.StringToHGlobalAnsi("slimepod");
		tagWNDCLASSA wc = default(tagWNDCLASSA);
		// Fills the 64-bit WNDCLASSA fields for the window procedure (+8), the instance (+24) and
		// the class name (+64); the others stay zero.
		Module.wndproc = new WNDPROC(Module.WndProc);
		*(IntPtr*)((ulong)(&wc) + 8UL) = Marshal.GetFunctionPointerForDelegate(Module.wndproc);
		*(long*)((ulong)(&wc) + 24UL) = (long)hInstance;
		*(long*)((ulong)(&wc) + 64UL) = (long)name;
		Module.RegisterClassA(&wc);
		Module.mainwnd = Module.CreateWindowExA(0U, name, name, 13238272U, 0, 0, 640, 480, null, null, hInstance, null);
		Module.ShowWindow(Module.mainwnd, nCmdShow);
		Module.wndDC = Module.GetDC(Module.mainwnd);
		Module.setup(Module.wndDC);
		// Timer id 1 fires every 33 ms; WndProc kills this same id on destroy.
		Module.SetTimer(Module.mainwnd, 1U, 33U, null);
		tagMSG msg;
		while (Module.GetMessageA(&msg, null, 0U, 0U) != 0)
		{
			Module.DispatchMessageA(&msg);
		}
		// Returns the wParam of the message that ended the loop, which is 0 after
		// PostQuitMessage(0).
		return *(int*)((ulong)(&msg) + 16UL);
	}

	public unsafe static void setup(HDC__* hdc)
	{
		Module.bfDC = Module.CreateCompatibleDC(hdc);
		Module.SelectObject(Module.bfDC, Module.CreateCompatibleBitmap(hdc, 640, 480));
		Module.bgDC = Module.CreateCompatibleDC(hdc);
		Module.SelectObject(Module.bgDC, Module.CreateCompatibleBitmap(hdc, 640, 480));
		Module.msgfaceDC = Module.CreateCompatibleDC(hdc);
		Module.SelectObject(Module.msgfaceDC, Module.LoadImageA(null, (sbyte*)(void*)Marshal.StringToHGlobalAnsi(AppDomain.CurrentDomain.BaseDirectory + "msgface.bmp"), 0U, 0, 0, 16U));
		Module.msgmaskDC = Module.CreateCompatibleDC(hdc);
		Module.SelectObject(Module.msgmaskDC, Module.LoadImageA(null, (sbyte*)(void*)Marshal.StringToHGlobalAnsi(AppDomain.CurrentDomain.BaseDirectory + "msgmask.bmp"), 0U, 0, 0, 16U));
		Module.e_industry = Module.effects_ctor((Ce_industry*)Module.alloc_zeroed(sizeof(Ce_industry)));
		Module.j_industry = Module.tiles_ctor((Cj_industry*)Module.alloc_zeroed(sizeof(Cj_industry)));
		Module.s_industry = Module.sounds_ctor((Cs_industry*)Module.alloc_zeroed(sizeof(Cs_industry)));
		Module.f_industry = Module.paths_ctor((Cf_industry*)Module.alloc_zeroed(sizeof(Cf_industry)));
		// init_area and set_buffer_dc receive the address of the bfDC field, not its current
		// value.
		fixed (HDC__** b = &Module.bfDC)
		{
			Module.init_area(Module.e_industry, b, 0, 0, 640, 480);
			Module.set_buffer_dc(Module.f_industry, b);
		}
		Module.link_tiles(Module.e_industry, Module.j_industry);
		Module.link_tiles(Module.f_industry, Module.j_industry);
	}

	/// <summary>
	/// Zeroes every byte itself because AllocHGlobal does not clear memory, so the constructors
	/// start from an all-zero object.
	/// </summary>
	public unsafe static void* alloc_zeroed(int size)
	{
		byte* p = (byte*)(void*)Marshal.AllocHGlobal(size);
		for (int i = 0; i < size; i++)
		{
			p[i] = 0;
		}
		return p;
	}

	public unsafe static long WndProc(HWND__* hWnd, uint message, ulong wParam, long lParam)
	{
		// On WM_TIMER the frame is built in a fixed order: tiles are copied from bgDC into the
		// buffer, units are drawn, the message area is marked, the message is drawn, and then the
		// buffer is shown. State advances only after the copy.
		if (message == 275U)
		{
			fixed (HDC__** b = &Module.bfDC, g = &Module.bgDC, w = &Module.wndDC)
			{
				Module.restore_tiles(Module.j_industry, b, 0, 0, 640, 480, g, 0, 0);
				Module.draw_units(Module.e_industry, b, 0, 3);
				if (Module.msg_mode >= 2 && Module.msg_mode <= 4)
				{
					Module.mark_rect(Module.j_industry, 20, 240, 639, 479);
				}
				Module.drawmsg();
				Module.show_tiles(Module.j_industry, w, 0, 0, 640, 480, b, 0, 0);
			}
			Module.flip_tiles(Module.j_industry);
			Module.next_frame(Module.e_industry);
			Module.tick_sounds(Module.s_industry);
			return 0;
		}
		// On WM_DESTROY the timer is stopped and a quit is posted, which ends the loop in WinMain.
		if (message == 2U)
		{
			Module.KillTimer(hWnd, 1U);
			Module.PostQuitMessage(0);
			return 0;
		}
		return Module.DefWindowProcA(hWnd, message, wParam, lParam);
	}
}
