/*
 * Builds the path object's easing table and stores path points as x, y, angle records.
 */
using System.Runtime.CompilerServices;

internal partial class Module
{
	[SpecialName]
	public unsafe static Cf_industry* paths_ctor(Cf_industry* a)
	{
		int total = 0;
		// Both loops weight step p by p*(p+256)/256 (1 at p=1, 512 at p=256, 1536 at p=512), so
		// the 513 stored fractions rise from 0 to exactly 1.0, slowly at first.
		for (int i = 0; i <= 512; i++)
		{
			total = total + i * (i + 256) / 256;
		}
		int sum = 0;
		for (int p = 0; p <= 512; p++)
		{
			sum = sum + p * (p + 256) / 256;
			*(float*)((ulong)((long)a + 55896L) + (ulong)((long)p * 4L)) = (float)sum / (float)total;
		}
		*(short*)((ulong)((long)a + 57968L)) = 0;
		return a;
	}

	/// <summary>
	/// Record nom is 6 bytes from the start of the block, and callers must keep nom inside the
	/// block.
	/// </summary>
	public unsafe static void set_path(Cf_industry* a, short nom, short x, short y, short angle)
	{
		*(short*)((ulong)((long)a) + (ulong)((long)nom * 6L)) = x;
		*(short*)((ulong)((long)a) + (ulong)((long)nom * 6L) + 2UL) = y;
		*(short*)((ulong)((long)a) + (ulong)((long)nom * 6L) + 4UL) = angle;
		return;
	}
}
