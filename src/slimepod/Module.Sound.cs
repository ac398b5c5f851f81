internal partial class Module
{
	/// <summary>
	/// Fills the 40-byte record nomber from offset 768. Up to 31 name characters are copied,
	/// followed by a terminating zero, so "boom" leaves byte 4 zero. wait goes at byte 32 and
	/// priority at byte 36.
	/// </summary>
	public unsafe static void set_sound(Cs_industry* a, short nomber, sbyte* name, int wait, int priority)
	{
		int i;
		for (i = 0; i < 31 && name[i] != 0; i++)
		{
			*(sbyte*)((ulong)((long)a + 768L) + (ulong)((long)((long)nomber * 40L)) + (ulong)((long)i)) = name[i];
		}
		*(sbyte*)((ulong)((long)a + 768L) + (ulong)((long)((long)nomber * 40L)) + (ulong)((long)i)) = 0;
		*(int*)((ulong)((long)a + 768L) + (ulong)((long)((long)nomber * 40L)) + 32UL) = wait;
		*(int*)((ulong)((long)a + 768L) + (ulong)((long)((long)nomber * 40L)) + 36UL) = priority;
		return;
	}
}
