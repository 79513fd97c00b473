/*
 * Starts the module on its first use, then builds two in-memory ARGB bitmaps, draws the small red
 * one into the middle of the white one, and saves the result through the GDI+ encoder whose ID
 * matches. It then creates a PDF object and uses its dash-style slot to set the pen for a line
 * drawn on a new PdfSharp page. Every GDI+ call, and the release of the encoder buffer, sits
 * between StartupGdiplus and ShutdownGdiplus.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Gdiplus;
using PDFManager;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

// Uses the module the way its callers do: its first use starts it; then it draws an image
// through GDI+ and saves it as a PNG, and draws a dashed line into a PDF.
internal static unsafe class Program
{
	private static void Main(string[] args)
	{
		string folder = args.Length > 0 ? args[0] : ".";
		// Reading IsInitialized is the first use of Module1, so its static constructor has already
		// run when the value prints.
		Console.WriteLine("module initialized: " + Module1.IsInitialized());

		Module1.StartupGdiplus();
		GpBitmap* red;
		GpBitmap* white;
		Image redImage;
		Image whiteImage;
		Graphics graphics;
		GpGraphics* native;
		// The stride is the row length in bytes: 32 pixels of 4 bytes each from Filled gives 128,
		// and 64 pixels gives 256.
		Module1.GdipCreateBitmapFromScan0(32, 32, 128, 0x26200A, Filled(32, 0xFFFF0000), &red);
		Module1.GdipCreateBitmapFromScan0(64, 64, 256, 0x26200A, Filled(64, 0xFFFFFFFF), &white);
		Module1.SetNativeImage(&redImage, (GpImage*)red);
		Module1.SetNativeImage(&whiteImage, (GpImage*)white);
		Module1.GdipGetImageGraphicsContext((GpImage*)white, &native);
		Module1.SetNativeGraphics(&graphics, native);
		// Drawing at (16,16) with size 32 centres the red square in the 64-pixel white image.
		Module1.DrawImage(&graphics, &redImage, 16, 16, 32, 32);
		Module1.DeleteGraphics(&graphics);
		uint count;
		uint size;
		Module1.GetImageEncodersSize(&count, &size);
		byte* encoders = (byte*)Module1.AllocGdiplusMemory(size);
		Module1.GetImageEncoders(count, size, (ImageCodecInfo*)encoders);
		for (uint i = 0; i < count; i++)
		{
			// Entries lie back to back at sizeof(ImageCodecInfo), which is 104 bytes, and the
			// format GUID compared below is read 16 bytes into each entry.
			byte* encoder = encoders + i * sizeof(ImageCodecInfo);
			if (Module1.ToManagedGuid((_GUID*)(encoder + 16)) == new Guid("b96b3caf-0728-11d3-9d7b-0000f81ef32e"))
			{
				fixed (char* file = Path.Combine(folder, "example.png"))
				{
					Console.WriteLine("PNG saved: " + Module1.SaveImage(&whiteImage, file, (_GUID*)encoder, null));
				}
			}
		}
		Module1.FreeGdiplusMemory(encoders);
		Module1.ShutdownGdiplus();

		PDFWin* pdf = (PDFWin*)Module1.CreatePDF();
		Module1.SetDashedLine(pdf, true);
		PdfDocument document = new PdfDocument();
		// Offsets 12 and 20 are the XGraphics and dash-style slots that the PDFWin constructor bsq
		// sets up.
		Module1.SetXGraphics((yc*)((byte*)pdf + 12), XGraphics.FromPdfPage(document.AddPage()));
		XPen pen = new XPen(XColors.DarkBlue, 4);
		pen.DashStyle = (XDashStyle)Module1.GetEnum((ya*)((byte*)pdf + 20));
		Module1.GetGraphics(pdf).DrawLine(pen, 50, 50, 500, 500);
		document.Save(Path.Combine(folder, "example.pdf"));
		Console.WriteLine("PDF saved with a " + pen.DashStyle + " line");
	}

	private static byte* Filled(int side, uint argb)
	{
		// Each pixel takes 4 bytes, so side 32 needs 4096 bytes, all holding the same ARGB value.
		uint* pixels = (uint*)Marshal.AllocHGlobal(side * side * 4);
		for (int i = 0; i < side * side; i++)
		{
			pixels[i] = argb;
		}
		return (byte*)pixels;
	}
}
