/*
 * Checks the native foundation helpers against .NET: colour packing in both directions, font-spec
 * fields along with copying, and UTF-8 conversion of native strings and data.
 */
using System.Text;
using Xunit;

public unsafe class FoundationTests
{
	internal static CPString* MakeString(CPString* s, string text)
	{
		// CPString_Create receives only a pointer, so the text carries its own terminating zero.
		byte[] bytes = Encoding.UTF8.GetBytes(text + "\0");
		fixed (byte* p = bytes)
		{
			return Module1.CPString_Create(s, (sbyte*)p);
		}
	}

	[Fact]
	public void ColoursPackAndUnpackArgb()
	{
		// Arguments go alpha, red, green, blue, so 1, 1, 0, 0 gives 0xFFFF0000.
		Assert.Equal(unchecked((int)0xFFFF0000), Module1.ArgbFromComponents(1, 1, 0, 0));
		int argb = unchecked((int)0x80FF4020);
		Assert.Equal(0xFF / 255f, Module1.RedFromArgb(argb));
		Assert.Equal(0x40 / 255f, Module1.GreenFromArgb(argb));
		Assert.Equal(0x20 / 255f, Module1.BlueFromArgb(argb));
		// ByteFromArgb returns the low byte, here the same 0x20 as blue.
		Assert.Equal(0x20 / 255f, Module1.ByteFromArgb(argb));

		OBColor color;
		Module1.SetColorComponents(&color, 1, 0.25f, 0.125f, 0.5f);
		// SetColorComponents takes red, green, blue, alpha, hence the reordered arguments here.
		Assert.Equal(Module1.ArgbFromComponents(0.5f, 1, 0.25f, 0.125f), Module1.ColorToArgb(&color));
	}

	[Fact]
	public void FontSpecsSetGetAndAssign()
	{
		OBFontSpec font;
		OBFontSpec copy;
		CPString name;
		// The strings at offset 12 are built in place first, because SetFontName and
		// AssignFontSpec write into them.
		MakeString((CPString*)((byte*)&font + 12), "");
		MakeString((CPString*)((byte*)&copy + 12), "Courier");
		MakeString(&name, "Arial");
		Module1.SetFontName(&font, &name);
		Module1.SetFontSize(&font, 12.5f);
		Module1.SetFontStyle(&font, 2);
		// name is destroyed before the read, so the font must hold its own copy.
		Module1.CPString_Destroy(&name);
		Assert.Equal("Arial", Module1.awl(Module1.GetFontName(&font)));
		Assert.Equal(12.5f, Module1.GetFontSize(&font));
		Assert.Equal(2, Module1.GetFontStyle(&font));

		Module1.AssignFontSpec(&copy, &font);
		// Destroying the source's name before reading the copy checks that the two do not share
		// storage.
		Module1.CPString_Destroy(Module1.GetFontName(&font));
		Assert.Equal("Arial", Module1.awl(Module1.GetFontName(&copy)));
		Assert.Equal(12.5f, *Module1.GetFontSizeRef(&copy));
		Assert.Equal(2, *Module1.GetFontStyleRef(&copy));
		Module1.CPString_Destroy(Module1.GetFontName(&copy));
	}

	[Fact]
	public void NativeDataAndStringsToDotNet()
	{
		CPString s;
		CPData data;
		// é takes two bytes in UTF-8, so both the byte round trip and the string round trip are
		// tested beyond plain ASCII.
		MakeString(&s, "héllo");
		Module1.CPString_UTF8Data(&s, &data);
		Assert.Equal(Encoding.UTF8.GetBytes("héllo"), Module1.DataToBytes(&data));
		Assert.Equal("héllo", Module1.awl(&s));
		Module1.CPData_Destroy(&data);
		Module1.CPString_Destroy(&s);
	}
}
