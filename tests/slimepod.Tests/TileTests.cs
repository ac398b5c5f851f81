using Xunit;

public unsafe class TileTests : Stage
{
	[Fact]
	public void MarkedTilesAreRestoredShownThenClearedAndALevelGoesWholePast85Percent()
	{
		HDC__* b = bf;
		HDC__* g = Module.bgDC;
		HDC__* w = Module.CreateCompatibleDC(null);
		int d = (int)b;
		Module.mark_rect(j, 0, 0, 20, 20);
		Module.flip_tiles(j);
		Log();
		Module.restore_tiles(j, &b, 0, 0, 640, 480, &g, 0, 0);
		Module.show_tiles(j, &w, 0, 0, 640, 480, &b, 0, 0);
		Assert.Equal(new[] {
			$"BitBlt {d} 0 0 32 16 {(int)g} 0 0 cc0020",
			$"BitBlt {d} 0 16 32 16 {(int)g} 0 16 cc0020",
			$"BitBlt {(int)w} 0 0 32 16 {d} 0 0 cc0020",
			$"BitBlt {(int)w} 0 16 32 16 {d} 0 16 cc0020" },
			Log());
		Module.flip_tiles(j);
		Module.restore_tiles(j, &b, 0, 0, 640, 480, &g, 0, 0);
		Module.show_tiles(j, &w, 0, 0, 640, 480, &b, 0, 0);
		Assert.Empty(Log());

		Module.mark_rect(j, 0, 0, 527, 447);
		Module.flip_tiles(j);
		Module.restore_tiles(j, &b, 0, 0, 640, 480, &g, 0, 0);
		Assert.Equal(29, Log().Length);
		Module.mark_rect(j, 0, 0, 527, 463);
		Module.flip_tiles(j);
		Module.restore_tiles(j, &b, 0, 0, 640, 480, &g, 0, 0);
		Assert.Equal(new[] { $"BitBlt {d} 0 0 640 480 {(int)g} 0 0 cc0020" }, Log());
	}
}
