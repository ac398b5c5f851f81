using System;
using System.Linq;
using Xunit;

public unsafe class StartTests : Stage
{
	[Fact]
	public void WinMainOpensTheWindowRunsFramesAndReturnsZeroWhenClosed()
	{
		Environment.SetEnvironmentVariable("WIN32_STUB_CLOSE_AFTER", "3");
		Module.msg_mode = 3;
		int code = Module.WinMain(null, null, null, 1);
		Module.msg_mode = 0;
		Environment.SetEnvironmentVariable("WIN32_STUB_CLOSE_AFTER", null);
		string[] log = Log();
		Assert.Equal(0, code);
		Assert.Contains(log, l => l.StartsWith("CreateWindowExA slimepod slimepod ca0000 0 0 640 480 -> "));
		Assert.Equal(3, log.Count(l => l.StartsWith("DispatchMessageA ") && l.EndsWith(" 113")));
		Assert.Equal(3, *(int*)At(Module.e_industry, 301008L));
		Assert.Contains(log, l => l.StartsWith($"BitBlt {(int)Module.wndDC} 16 240 625 16 {(int)Module.bfDC} 16 240 "));
		Assert.Contains(log, l => l.StartsWith("GetMessageA -> WM_CLOSE "));
		Assert.Contains("PostQuitMessage 0", log);
		Assert.Equal("GetMessageA -> WM_QUIT 0", log.Last());
	}
}
