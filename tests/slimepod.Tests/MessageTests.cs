using System.Linq;
using Xunit;

public unsafe class MessageTests : Stage
{
	[Fact]
	public void TheWindowOpensStaysAndClosesWithTheFacesOfNowParson()
	{
		int d = (int)bf;
		Module.now_parson = 2;
		Module.msg_move(15);
		int[] modes = { 2, 3, 4, 1, 5 };
		string[][] drawn = new string[5][];
		for (int i = 0; i < 5; i++)
		{
			Module.msg_mode = modes[i];
			Module.msg_move(i == 2 ? 6 : 15);
			Module.drawmsg();
			drawn[i] = Drawn("Rectangle", "BitBlt");
		}
		Module.msg_mode = 0;
		Assert.Equal(new[] { 24, 32, 22, 0, 0 }, drawn.Select(l => l.Length));
		Assert.Equal(new[] {
			$"Rectangle {d} 20 440 620 455 pen=ffffff/1 brush=null",
			$"Rectangle {d} 22 442 619 444 pen=null brush=000000",
			$"BitBlt {d} 440 247 200 10 {(int)Module.msgmaskDC} 400 7 ee0086",
			$"BitBlt {d} 440 247 200 10 {(int)Module.msgfaceDC} 400 7 8800c6" },
			new[] { drawn[0][0], drawn[0][1], drawn[0][6], drawn[0][7] });
		Assert.Equal($"Rectangle {d} 20 433 620 462 pen=ffffff/1 brush=null", drawn[1][0]);
		Assert.Equal($"Rectangle {d} 20 442 620 453 pen=ffffff/1 brush=null", drawn[2][0]);
	}

	[Fact]
	public void ScalingSplitsTwoBetweenWidthAndHeight()
	{
		Module.set_rengepoint(1.25f);
		Assert.Equal(new[] { 125, 75 }, new[] { Module.gx(100f), Module.gy(100f) });
	}
}
