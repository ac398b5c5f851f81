/*
 * Keeps pools of animated shapes inside one Ce_industry block and draws them with GDI.
 * effects_ctor fills the angle lookup tables and two brush tables, set_pattern fills pattern
 * records, and create_unit copies a template unit into a free slot of a level pool. draw_unit
 * works out a unit's points from its fields and the block's frame counters, skips it when it falls
 * outside the clip rectangle, draws it, and can report the area it touched to the tile object
 * whose pointer the block holds.
 */
using System.Runtime.CompilerServices;

internal partial class Module
{
	[SpecialName]
	public unsafe static Ce_industry* effects_ctor(Ce_industry* a)
	{
		Module.fill_math((Ce_industry.Ce_math*)((ulong)((long)a + 7160L)));
		Module.clear_palettes(a);
		Module.clear_units(a);
		Module.clear_patterns(a);
		// Builds two 32-brush tables. At offset 16 the level rises as i*8 (0, 8, ..., 248), and at
		// offset 144 it falls as 255-i*8 (255, ..., 7). Each level is multiplied by the same
		// constant, and the handles are stored as 4-byte ints.
		for (int i = 0; i < 32; i++)
		{
			*(int*)((ulong)((long)a + 16L) + (ulong)((long)((long)i << 2))) = (int)Module.CreateSolidBrush((uint)(i * 8) * 65793U);
			*(int*)((ulong)((long)a + 144L) + (ulong)((long)((long)i << 2))) = (int)Module.CreateSolidBrush((uint)(255 - i * 8) * 65793U);
		}
		return a;
	}

	/// <summary>
	/// Writes record c_p of a 16-byte-per-record table at offset 288984: shorts at bytes 0, 2, 4
	/// and 6, then byte 14 set to 1; bytes 8 to 13 and 15 keep their old values.
	/// </summary>
	public unsafe static void set_pattern(Ce_industry* a, short c_p, short type, short start, short gra_pt, short fd_pt)
	{
		*(short*)((ulong)((long)a + 288984L) + (ulong)((long)((long)c_p << 4))) = type;
		*(short*)((ulong)((long)a + 288984L) + (ulong)((long)((long)c_p << 4)) + 2UL) = start;
		*(short*)((ulong)((long)a + 288984L) + (ulong)((long)((long)c_p << 4)) + 4UL) = gra_pt;
		*(short*)((ulong)((long)a + 288984L) + (ulong)((long)((long)c_p << 4)) + 6UL) = fd_pt;
		*(sbyte*)((ulong)((long)a + 288984L) + (ulong)((long)((long)c_p << 4)) + 14UL) = 1;
		return;
	}

	public unsafe static void draw_unit(Ce_industry* a, HDC__** hdc, Ce_industry.Cunit* u)
	{
		// t is the short at 301042 minus the short at 301040. Both ratios are stored before any
		// blend call; for example, 10 and 4 give t=6 with ratios 0.4 and 0.6.
		int all = (int)(*(short*)((ulong)((long)a + 301042L)));
		int t = all - (int)(*(short*)((ulong)((long)a + 301040L)));
		*(float*)((ulong)((long)a + 301032L)) = (float)(*(short*)((ulong)((long)a + 301040L))) / (float)all;
		*(float*)((ulong)((long)a + 301036L)) = (float)t / (float)all;
		int dx = 0;
		int dy = 0;
		// When the short at 301002 is positive, every point is jittered by dx and dy in [-renge,
		// renge]; renge 3 gives rand()%7-3, i.e. -3 to 3.
		if (*(short*)((ulong)((long)a + 301002L)) > 0)
		{
			int renge = (int)(*(short*)((ulong)((long)a + 301004L)));
			dx = Module.rand() % (renge * 2 + 1) - renge;
			dy = Module.rand() % (renge * 2 + 1) - renge;
		}
		short type = *(short*)u;
		int* pt = stackalloc int[8];
		int n = 4;
		int size = 0;
		// Types 0 to 2 have one centre, moved by the velocity at +60/+62 times t, with the point
		// placed at radius along the angle. Adding 128 and masking keeps the table index in
		// 0..511, e.g. 450 becomes 66.
		if (type <= 2)
		{
			int cx = (int)(*(short*)((ulong)((long)u + 12L))) + (int)(*(short*)((ulong)((long)u + 60L))) * t + dx;
			int cy = (int)(*(short*)((ulong)((long)u + 20L))) + (int)(*(short*)((ulong)((long)u + 62L))) * t + dy;
			int angle = ((int)(*(short*)((ulong)((long)u + 52L))) + (int)(*(short*)((ulong)((long)u + 54L))) * t + 128) & 511;
			int radius = (int)Module.blend(a, *(short*)((ulong)((long)u + 44L)), *(short*)((ulong)((long)u + 46L)));
			size = (int)Module.blend(a, *(short*)((ulong)((long)u + 28L)), *(short*)((ulong)((long)u + 30L)));
			float c = *(float*)((ulong)((long)a + 9212L) + (ulong)((long)angle * 4L));
			float s = *(float*)((ulong)((long)a + 7160L) + (ulong)((long)angle * 4L));
			pt[0] = cx + (int)(c * (float)radius);
			pt[1] = cy + (int)(s * (float)radius);
			n = 1;
			// A line gets a second point size further out, and size is zeroed so its box is not
			// padded.
			if (type == 2)
			{
				pt[2] = cx + (int)(c * (float)(radius + size));
				pt[3] = cy + (int)(s * (float)(radius + size));
				n = 2;
				size = 0;
			}
		}
		else
		{
			// Quads read per-corner shorts two bytes apart. Type 5 swings each corner around its
			// own point by an angle and radius that change with t. Other types move all corners by
			// the shared velocity, and type 4 adds per-corner drift.
			for (int i = 0; i < 4; i++)
			{
				int x = (int)(*(short*)((ulong)((long)u + 12L) + (ulong)((long)i * 2L)));
				int y = (int)(*(short*)((ulong)((long)u + 20L) + (ulong)((long)i * 2L)));
				int ca = (int)(*(short*)((ulong)((long)u + 52L) + (ulong)((long)i * 2L)));
				int cr = (int)(*(short*)((ulong)((long)u + 44L) + (ulong)((long)i * 2L)));
				if (type == 5)
				{
					int angle = (ca + (int)(*(short*)((ulong)((long)u + 36L) + (ulong)((long)i * 2L))) * t + 128) & 511;
					int radius = cr + (int)(*(short*)((ulong)((long)u + 28L) + (ulong)((long)i * 2L))) * t;
					pt[i * 2] = x + (int)(*(float*)((ulong)((long)a + 9212L) + (ulong)((long)angle * 4L)) * (float)radius) + dx;
					pt[i * 2 + 1] = y + (int)(*(float*)((ulong)((long)a + 7160L) + (ulong)((long)angle * 4L)) * (float)radius) + dy;
				}
				else
				{
					pt[i * 2] = x + (int)(*(short*)((ulong)((long)u + 60L))) * t + ((type == 4) ? (ca * t) : 0) + dx;
					pt[i * 2 + 1] = y + (int)(*(short*)((ulong)((long)u + 62L))) * t + ((type == 4) ? (cr * t) : 0) + dy;
				}
			}
		}
		// The box grows from the first point to hold the other n-1 points; ellipses and rectangles
		// then get a square of half-side size around their single point.
		int* box = stackalloc int[4];
		box[0] = pt[0];
		box[1] = pt[1];
		box[2] = pt[0];
		box[3] = pt[1];
		for (int i = 1; i < n; i++)
		{
			box[0] = ((pt[i * 2] < box[0]) ? pt[i * 2] : box[0]);
			box[1] = ((pt[i * 2 + 1] < box[1]) ? pt[i * 2 + 1] : box[1]);
			box[2] = ((pt[i * 2] > box[2]) ? pt[i * 2] : box[2]);
			box[3] = ((pt[i * 2 + 1] > box[3]) ? pt[i * 2 + 1] : box[3]);
		}
		box[0] -= size;
		box[1] -= size;
		box[2] += size;
		box[3] += size;
		if (Module.rects_overlap(a, *(tagRECT*)box, *(tagRECT*)((ulong)((long)a + 284L))) == 0)
		{
			return;
		}
		Module.select_pattern(a, hdc, *(short*)((ulong)((long)u + 64L)), (short)t, (short)all, *(short*)((ulong)((long)a + 280L)));
		switch (type)
		{
		case 0:
			Module.Ellipse(*hdc, box[0], box[1], box[2], box[3]);
			break;
		case 1:
			Module.Rectangle(*hdc, box[0], box[1], box[2], box[3]);
			break;
		case 2:
			Module.MoveToEx(*hdc, pt[0], pt[1], null);
			Module.LineTo(*hdc, pt[2], pt[3]);
			break;
		default:
			Module.Polygon(*hdc, (tagPOINT*)pt, 4);
			break;
		}
		// When the byte at 301048 is set, the box is widened by the pen width, clamped to the clip
		// rectangle and sent to mark_rect on the object stored at 301052. For example, a left of 5
		// with width 2 becomes 3, while a right past the clip edge is cut back to it.
		if (*(byte*)((ulong)((long)a + 301048L)) != 0)
		{
			int w = (int)Module.pen_width(a, u);
			int x1 = box[0] - w;
			int y1 = box[1] - w;
			int x2 = box[2] + w;
			int y2 = box[3] + w;
			Module.mark_rect((Cj_industry*)(*(long*)((ulong)((long)a + 301052L))), (x1 < *(int*)((ulong)((long)a + 284L))) ? (*(int*)((ulong)((long)a + 284L))) : x1, (y1 < *(int*)((ulong)((long)a + 288L))) ? (*(int*)((ulong)((long)a + 288L))) : y1, (x2 > *(int*)((ulong)((long)a + 292L))) ? (*(int*)((ulong)((long)a + 292L))) : x2, (y2 > *(int*)((ulong)((long)a + 296L))) ? (*(int*)((ulong)((long)a + 296L))) : y2);
		}
		return;
	}

	/// <summary>
	/// Edges compare inclusively, so boxes that only touch still overlap: a right edge of 100
	/// against a left edge of 100 returns 1.
	/// </summary>
	public unsafe static int rects_overlap(Ce_industry* a, tagRECT r1, tagRECT r2)
	{
		int* p = (int*)(&r1);
		int* q = (int*)(&r2);
		return (p[0] <= q[2] && q[0] <= p[2] && p[1] <= q[3] && q[1] <= p[3]) ? 1 : 0;
	}

	public unsafe static void create_unit(Ce_industry* a, int create_level)
	{
		// Each level pool is 1000 slots of 68 bytes (68000-byte stride), so a level whose count at
		// 298136 is already 1000 gets nothing.
		if (*(int*)((ulong)((long)a + 298136L) + (ulong)((long)((long)create_level << 2))) >= 1000)
		{
			return;
		}
		short slot = Module.find_free_unit(a, (short)create_level);
		// The slot is overwritten with the template unit at 298160. Its int at +4 then becomes the
		// level base at 301008 plus the template's +4, and its +8 becomes that plus the template's
		// +8; base 100 with 5 and 30 gives 105 and 135.
		Ce_industry.Cunit* u = (Ce_industry.Cunit*)((ulong)((long)a + 16984L) + (ulong)((long)create_level * 68000L) + (ulong)((long)((long)slot * 68L)));
		*u = *(Ce_industry.Cunit*)((ulong)((long)a + 298160L));
		*(int*)((ulong)((long)u + 4L)) = *(int*)((ulong)((long)a + 301008L) + (ulong)((long)create_level * 4L)) + *(int*)((ulong)((long)a + 298164L));
		*(int*)((ulong)((long)u + 8L)) = *(int*)((ulong)((long)u + 4L)) + *(int*)((ulong)((long)a + 298168L));
		return;
	}
}
