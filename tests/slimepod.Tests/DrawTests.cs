using System.Linq;
using Xunit;

public unsafe class DrawTests : Stage
{
	[Fact]
	public void EachShapeLandsWhereItsUnitSaysAndMarksItsTiles()
	{
		Module.set_pattern(e, 0, 1, Module.add_brushes(e, 1, 0x00ff00, 0), 1, 1);
		Module.set_pattern(e, 1, 0, Module.add_pens(e, 1, 2, 2, 0x0000ff, 0), 1, 1);
		Module.next_frame(e);
		Module.add_unit(e, 0, 100, 100, 2, 0, 0, 128, 10, 30, 5, 5, 0, 4, 0, 0);
		Module.add_unit_m(e, 1, 200, 100, 0, 3, 0, 0, 20, 20, 0, 0, 4, 4, 0, 4, 0, 0);
		Module.add_unit_sizes(e, 2, 100, 300, 0, 0, 0, 0, 10, 10, 0, 0, 15, 15, 0, 0, 1, 4, 0, 0);
		Module.add_quad(e, 3, 400, 100, 420, 100, 420, 120, 400, 120, 1, 2, 0, 4, 0, 0);
		Module.add_quad_moving(e, 4, 100, 200, 120, 200, 120, 220, 100, 220, 1, 0, 2, 0, 0, 3, 0, 4, 1, 1, 0, 4, 0, 0);
		Module.add_quad_turning(e, 5, 300, 300, 0, 128, 10, 2, 320, 300, 256, 0, 5, 0, 320, 320, 0, 0, 0, 0, 300, 320, 384, 0, 4, 1, 0, 0, 0, 4, 0, 0);
		Module.add_unit_m(e, 1, -100, -100, 0, 0, 0, 0, 0, 0, 0, 0, 4, 4, 0, 4, 0, 0);
		Module.next_frame(e);
		Log();
		HDC__* dc = bf;
		Module.draw_units(e, &dc, 0, 3);
		int d = (int)bf;
		Assert.Equal(new[] {
			$"Ellipse {d} 97 110 107 120 pen=null brush=00ff00",
			$"Rectangle {d} 216 99 224 107 pen=null brush=00ff00",
			$"MoveToEx {d} 110 300",
			$"LineTo {d} 125 300 pen=0000ff/2 brush=null",
			$"Polygon {d} 401,102 421,102 421,122 401,122 pen=null brush=00ff00",
			$"Polygon {d} 102,201 123,201 121,224 101,225 pen=null brush=00ff00",
			$"Polygon {d} 300,312 315,300 320,320 300,315 pen=null brush=00ff00" },
			Drawn("Ellipse", "Rectangle", "MoveToEx", "LineTo", "Polygon"));
		Assert.True(Tile(1, 6, 7) && Tile(1, 14, 6) && Tile(1, 8, 18) && Tile(1, 26, 7) && Tile(1, 7, 14) && Tile(1, 20, 19));
		Assert.False(Tile(1, 9, 18) || Tile(1, 0, 0) || Tile(0, 6, 7));
	}

	[Fact]
	public void FramesDrawOnlyLiveUnitsAndQuakeShakesThemWithinItsRange()
	{
		Module.set_pattern(e, 0, 1, Module.add_brushes(e, 1, 0x00ff00, 0), 1, 1);
		Module.next_frame(e);
		Module.add_unit_m(e, 1, 200, 100, 0, 0, 0, 0, 0, 0, 0, 0, 4, 4, 0, 3, 2, 0);
		HDC__* dc = bf;
		bool[] live = new bool[7];
		for (int i = 0; i < 7; i++)
		{
			Log();
			Module.draw_units(e, &dc, 0, 3);
			live[i] = Drawn("Rectangle").Length == 1;
			Module.next_frame(e);
		}
		Assert.Equal(new[] { false, false, true, true, true, false, false }, live);

		Module.add_unit_m(e, 1, 200, 100, 0, 0, 0, 0, 0, 0, 0, 0, 4, 4, 0, 20, 0, 0);
		Module.start_quake(e, 3, 2);
		Module.srand(1U);
		int moved = 0;
		for (int i = 0; i < 5; i++)
		{
			Log();
			Module.draw_units(e, &dc, 0, 3);
			int[] r = Drawn("Rectangle")[0].Split(' ').Skip(2).Take(4).Select(int.Parse).ToArray();
			int dx = r[0] - 196;
			int dy = r[1] - 96;
			Assert.Equal(new[] { 204 + dx, 104 + dy }, new[] { r[2], r[3] });
			Assert.True(i < 3 ? System.Math.Abs(dx) <= 2 && System.Math.Abs(dy) <= 2 : dx == 0 && dy == 0);
			moved += dx * dx + dy * dy;
			Module.next_frame(e);
		}
		Assert.NotEqual(0, moved);
	}

	[Fact]
	public void FadeBlendsTheFadeRectAndSkipsARectOffTheArea()
	{
		HDC__* dc = bf;
		int w1 = *(int*)At(e, 4L);
		int w2 = *(int*)At(e, 8L);
		int d = (int)bf;
		Module.set_fade_rect(e, &dc, 10, 20, 110, 70);
		Module.draw_fade(e, &dc, 5);
		Assert.Equal(new[] {
			$"Rectangle {w2} 0 0 101 51 pen=null brush=282828",
			$"BitBlt {d} 10 20 100 50 {w2} 0 0 ee0086",
			$"Rectangle {w2} 0 0 101 51 pen=null brush=d7d7d7",
			$"BitBlt {w1} 0 0 100 50 {w2} 0 0 ee0086",
			$"BitBlt {d} 10 20 100 50 {w1} 0 0 8800c6" },
			Drawn("Rectangle", "BitBlt"));
		Assert.True(Tile(1, 0, 1) && Tile(1, 6, 4));
		Assert.False(Tile(1, 7, 4) || Tile(1, 6, 5));
		Module.set_fade_rect(e, &dc, 700, 500, 800, 600);
		Module.draw_fade(e, &dc, 5);
		Assert.Empty(Log());
	}
}
