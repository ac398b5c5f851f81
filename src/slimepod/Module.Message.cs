internal partial class Module
{
	/// <summary>
	/// WndProc marks the lower message area dirty while this is 2, 3 or 4.
	/// </summary>
	public static int msg_mode;

	public static int msg_point;

	/// <summary>
	/// Back buffer that each frame is composed in before reaching the window.
	/// </summary>
	public unsafe static HDC__* bfDC;

	public unsafe static HDC__* msgmaskDC;

	public unsafe static HDC__* msgfaceDC;

	public static short now_parson;

	public static float renge_width;

	public static float renge_height;
}
