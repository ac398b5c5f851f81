using System.Threading;
using Xunit;

public unsafe class SoundTests : Stage
{
	[Fact]
	public void CuesPlayByRankAndQueuedCuesPlayAfterTheirFrames()
	{
		Module.set_sound(s, 1, Ansi("hit.wav"), 400, 2);
		Module.set_sound(s, 2, Ansi("boom.wav"), 400, 1);
		Module.set_sound(s, 3, Ansi("tick.wav"), 400, 5);
		Module.queue_sound(s, 1, 2);
		Module.tick_sounds(s);
		Assert.Empty(Drawn("PlaySoundA"));
		Module.tick_sounds(s);
		Assert.Equal(new[] { "PlaySoundA hit.wav 20001" }, Drawn("PlaySoundA"));
		Module.play_sound(s, 1, 0);
		Module.play_sound(s, 3, 0);
		Assert.Empty(Drawn("PlaySoundA"));
		Module.play_sound(s, 2, 0);
		Module.play_sound(s, 3, 1);
		Assert.Equal(new[] { "PlaySoundA boom.wav 20001", "PlaySoundA tick.wav 20001" }, Drawn("PlaySoundA"));
		Thread.Sleep(150);
		Module.play_sound(s, 3, 0);
		Assert.Equal(new[] { "PlaySoundA tick.wav 20001" }, Drawn("PlaySoundA"));
	}
}
