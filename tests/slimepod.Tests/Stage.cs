using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Sets the engine up as the start does (Module.setup: the four constructors, init_area, link_tiles,
// set_buffer_dc) and reads the Win32 stand-in's log, one file per test.
public unsafe class Stage : IDisposable
{
	readonly string log = Path.GetTempFileName();
	internal Ce_industry* e;
	internal Cj_industry* j;
	internal Cs_industry* s;
	internal Cf_industry* f;
	internal HDC__* bf;

	public Stage()
	{
		Environment.SetEnvironmentVariable("WIN32_STUB_LOG", log);
		Module.setup(Module.CreateCompatibleDC(null));
		e = Module.e_industry;
		j = Module.j_industry;
		s = Module.s_industry;
		f = Module.f_industry;
		bf = Module.bfDC;
		Log();
	}

	// the lines logged since the last call
	public string[] Log()
	{
		string[] lines = File.ReadAllLines(log);
		File.WriteAllText(log, "");
		return lines;
	}

	// the drawing calls logged since the last call
	public string[] Drawn(params string[] names)
	{
		return Log().Where(l => names.Contains(l.Split(' ')[0])).ToArray();
	}

	internal byte* At(void* p, long offset)
	{
		return (byte*)p + offset;
	}

	internal int* Unit(int level, int slot)
	{
		return (int*)At(e, 16984L + level * 68000L + slot * 68L);
	}

	internal bool Tile(int level, int x, int y)
	{
		return *At(j, 16020L + level * 2025 + x * 45 + y) != 0;
	}

	internal static sbyte* Ansi(string text)
	{
		return (sbyte*)(void*)Marshal.StringToHGlobalAnsi(text);
	}

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("WIN32_STUB_LOG", null);
		File.Delete(log);
	}
}
