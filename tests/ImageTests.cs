/*
 * Drives GDI+ through the Module1 wrappers and a 32-bit libgdiplus. The tests build solid bitmaps
 * from raw pixel buffers, draw one into another, save the result as PNG and read it back with
 * System.Drawing to check pixels. Filled makes the bitmaps, and PngEncoder finds the encoder CLSID
 * by scanning the codec list. Each fact starts GDI+ before its first call. The wrapper structs are
 * read by offset for their native pointer and last-status fields.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Gdiplus;
using Xunit;

public unsafe class ImageTests
{
	/// <summary>
	/// These two string-format calls go straight to the library, so the test can check that a copy
	/// made by CopyStringFormat really carries the flags.
	/// </summary>
	[DllImport("libgdiplus32.so")]
	static extern Status GdipCreateStringFormat(int flags, ushort language, GpStringFormat** format);

	[DllImport("libgdiplus32.so")]
	static extern Status GdipGetStringFormatFlags(GpStringFormat* format, int* flags);

	static GpBitmap* Filled(int size, uint argb)
	{
		// The buffer holds size squared pixels of 4 bytes each; for size 4 that is 64 bytes. Every
		// pixel gets the same ARGB value, and the stride below is size*4.
		uint* pixels = (uint*)Marshal.AllocHGlobal(size * size * 4);
		for (int i = 0; i < size * size; i++)
		{
			pixels[i] = argb;
		}
		GpBitmap* bitmap;
		Assert.Equal(Status.Ok, Module1.GdipCreateBitmapFromScan0(size, size, size * 4, 0x26200A, (byte*)pixels, &bitmap));
		return bitmap;
	}

	static _GUID PngEncoder()
	{
		uint count;
		uint size;
		// The codec list is fetched in two steps: first its count and total byte size, then the
		// entries themselves into a buffer of that size.
		Assert.Equal(Status.Ok, Module1.GetImageEncodersSize(&count, &size));
		byte* encoders = (byte*)Module1.AllocGdiplusMemory(size);
		Assert.Equal(Status.Ok, Module1.GetImageEncoders(count, size, (ImageCodecInfo*)encoders));
		Guid png = new Guid("b96b3caf-0728-11d3-9d7b-0000f81ef32e");
		for (uint i = 0; i < count; i++)
		{
			// Each ImageCodecInfo has its CLSID at offset 0 and its format id at offset 16. The
			// loop matches the format id and returns the CLSID.
			byte* encoder = encoders + i * sizeof(ImageCodecInfo);
			if (Module1.ToManagedGuid((_GUID*)(encoder + 16)) == png)
			{
				_GUID clsid = *(_GUID*)encoder;
				Module1.FreeGdiplusMemory(encoders);
				return clsid;
			}
		}
		// This is reached only when no codec reports the PNG format id.
		throw new InvalidOperationException("no PNG encoder");
	}

	[Fact]
	public void DrawsIntoABitmapAndSavesItAsPng()
	{
		Assert.Equal(Status.Ok, Module1.StartupGdiplus());
		Image red;
		Image white;
		Graphics graphics;
		Module1.SetNativeImage(&red, (GpImage*)Filled(4, 0xFFFF0000));
		Module1.SetNativeImage(&white, (GpImage*)Filled(8, 0xFFFFFFFF));
		GpGraphics* native;
		// Offset 4 of an Image holds its native GpImage pointer. The graphics context draws onto
		// the 8x8 white bitmap.
		Assert.Equal(Status.Ok, Module1.GdipGetImageGraphicsContext(*(GpImage**)((byte*)&white + 4), &native));
		Module1.SetNativeGraphics(&graphics, native);

		Assert.Equal(Status.Ok, Module1.DrawImage(&graphics, &red, 0f, 0f, 4f, 4f));
		// A null image fails with InvalidParameter.
		Assert.Equal(Status.InvalidParameter, Module1.DrawImage(&graphics, null, 0, 0, 4, 4));
		Assert.Equal((int)Status.InvalidParameter, *(int*)((byte*)&graphics + 4));
		// The 4x4 red bitmap, drawn at (0,0) and again at (4,4), fills the top-left and
		// bottom-right quarters of the 8x8 white image.
		Assert.Equal(Status.Ok, Module1.DrawImage(&graphics, &red, 4, 4, 4, 4));
		Module1.DeleteGraphics(&graphics);

		string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
		_GUID png = PngEncoder();
		fixed (char* file = path)
		{
			Assert.Equal(Status.Ok, Module1.SaveImage(&white, file, &png, null));
		}
		// Saving succeeded, so the image's stored status is still Ok.
		Assert.Equal(Status.Ok, Module1.GetLastImageStatus(&white));
		using (var saved = new System.Drawing.Bitmap(path))
		{
			// Pixel (1,1) lies in the first red square and (6,6) in the second. Pixel (6,1) is
			// outside both and stays white, 0xFFFFFFFF, which reads as -1 as a signed int.
			Assert.Equal(unchecked((int)0xFFFF0000), saved.GetPixel(1, 1).ToArgb());
			Assert.Equal(unchecked((int)0xFFFF0000), saved.GetPixel(6, 6).ToArgb());
			Assert.Equal(-1, saved.GetPixel(6, 1).ToArgb());
		}
		File.Delete(path);

		Color background;
		HBITMAP__* hbitmap = null;
		Module1.InitColor(&background, 0xFFFFFFFF);
		// The drawn image is converted to a GDI bitmap handle against a white background.
		Assert.Equal(Status.Ok, Module1.GetHBitmap((Bitmap*)&white, &background, &hbitmap));
		Assert.True(hbitmap != null);

		Module1.SetImageStatus(&red, Status.Win32Error);
		// Reading the last status returns the stored value once and then resets it to Ok, which
		// the next line checks.
		Assert.Equal(Status.Win32Error, Module1.GetLastImageStatus(&red));
		Assert.Equal(Status.Ok, Module1.GetLastImageStatus(&red));
		Module1.GdipDisposeImage(*(GpImage**)((byte*)&red + 4));
		Module1.GdipDisposeImage(*(GpImage**)((byte*)&white + 4));
	}

	[Fact]
	public void StringFormatsCloneAndGdiplusStopsWithTheLastUser()
	{
		Assert.Equal(Status.Ok, Module1.StartupGdiplus());
		// Starting twice adds an extra user, so the single shutdown below still leaves a user
		// behind.
		Assert.Equal(Status.Ok, Module1.StartupGdiplus());
		StringFormat source;
		StringFormat clone;
		Assert.Equal(Status.Ok, GdipCreateStringFormat(0x1000, 0, (GpStringFormat**)&source));
		Module1.CopyStringFormat(&clone, &source);
		// The clone's status field at offset 4 reads 0 (Ok), and its native format carries the
		// 0x1000 flag the source was created with.
		Assert.Equal(0, *(int*)((byte*)&clone + 4));
		int flags;
		Assert.Equal(Status.Ok, GdipGetStringFormatFlags(*(GpStringFormat**)&clone, &flags));
		Assert.Equal(0x1000, flags);

		byte* memory = (byte*)Module1.AllocGdiplusMemory(64);
		// Writing the last byte checks that the whole 64-byte block is usable before it is freed.
		memory[63] = 1;
		Module1.FreeGdiplusMemory(memory);

		uint users = Module1.ajd;
		Module1.ShutdownGdiplus();
		// One shutdown removes exactly one user, and aje stays nonzero while a user remains.
		Assert.Equal(users - 1, Module1.ajd);
		Assert.NotEqual(0u, Module1.aje);
	}

	[Fact]
	public void ImagesAreValidWhileTheyHoldOne()
	{
		// A 32-byte block is laid out by hand, with a CPObject at offset 0 created to hold a
		// pointer and a CPData at offset 16.
		byte* image = (byte*)Module1.@new(32);
		void* held = image;
		Module1.CPObject_Create((CPObject*)image, &held);
		Module1.CPData_Create((CPData*)(image + 16));
		Assert.True(Module1.IsImageValid((OBImage*)image));
		Module1.DestroyAndFreeImage((OBImage*)image, 1);

		CPObject empty;
		Module1.CPObject_Create(&empty);
		// A CPObject created with no value is not valid, while the image above was valid because
		// its object held one.
		Assert.False(Module1.CPObject_IsValid(&empty));
	}
}
