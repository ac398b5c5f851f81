using Xunit;

public unsafe class PathTests : Stage
{
	[Fact]
	public void SetPathFillsThePointsBetweenTwoEndsLinearly()
	{
		Module.set_path(f, 2, 6, 0, 40, 10, 50, 0, 128);
		for (int k = 0; k <= 4; k++)
		{
			short* p = (short*)At(f, (2 + k) * 6);
			Assert.Equal(new[] { 10 * k, 10 + 10 * k, 32 * k }, new int[] { p[0], p[1], p[2] });
		}
		Assert.Equal(0, *(short*)At(f, 6) + *(short*)At(f, 42));
		Module.set_path(f, 9, 9, 7, 40, 8, 50, 5, 128);
		Assert.Equal(new[] { 7, 8, 5 }, new int[] { *(short*)At(f, 54), *(short*)At(f, 56), *(short*)At(f, 58) });
	}

	[Fact]
	public void EaseMovesBetweenP1AndP2InFiveModes()
	{
		Assert.Equal(100, Module.ease(f, 100, 0, 7, 10, 0));
		Assert.Equal(new short[] { 0, 50, 100 }, new[] { Module.ease(f, 100, 0, 0, 10, 1), Module.ease(f, 100, 0, 5, 10, 1), Module.ease(f, 100, 0, 10, 10, 1) });
		Assert.Equal(new short[] { 100, 60, 0, 100 }, new[] { Module.ease(f, 100, 0, 0, 10, 2), Module.ease(f, 100, 0, 2, 10, 2), Module.ease(f, 100, 0, 5, 10, 2), Module.ease(f, 100, 0, 10, 10, 2) });
		Assert.Equal(new short[] { 0, 17, 100 }, new[] { Module.ease(f, 100, 0, 0, 10, 3), Module.ease(f, 100, 0, 5, 10, 3), Module.ease(f, 100, 0, 10, 10, 3) });
		Assert.Equal(new short[] { 0, 82, 100 }, new[] { Module.ease(f, 100, 0, 0, 10, 4), Module.ease(f, 100, 0, 5, 10, 4), Module.ease(f, 100, 0, 10, 10, 4) });
		Assert.Equal(new short[] { 0, 100, 0 }, new[] { Module.ease(f, 100, 0, -5, 10, 1), Module.ease(f, 100, 0, 1, 0, 1), Module.ease(f, 100, 0, 5, 10, 9) });
	}

	[Fact]
	public void NextRecordWalksUsedRecordsOfTheAskedLevelsAndFindFreeRecordFindsTheFirstFree()
	{
		byte[][] used = { new byte[] { 0, 1, 1 }, new byte[] { 1, 2, 1 }, new byte[] { 3, 1, 2 } };
		foreach (byte[] r in used)
		{
			byte* p = At(f, 1584 + r[0] * 196 + 64);
			p[0] = 1;
			p[1] = r[1];
			p[2] = r[2];
		}
		Assert.Equal(2, Module.find_free_record(f));
		Assert.Equal(new short[] { 0, 3, -1 }, Walk(1, 0));
		Assert.Equal(new short[] { 0, 1, -1 }, Walk(0, 1));
		Assert.Equal(new short[] { 0, 1, 3, -1 }, Walk(0, 0));
	}

	short[] Walk(byte lv1, byte lv2)
	{
		Module.rewind_records(f);
		var found = new System.Collections.Generic.List<short>();
		short u;
		while (Module.next_record(f, &u, lv1, lv2))
		{
			found.Add(u);
		}
		found.Add((short)(u - 1));
		return found.ToArray();
	}
}
