/*
 * Drives the PDF writer object made by CreatePDF through its raw fields: a dash-style handle at
 * offset 20, an XGraphics handle at 12 and the font-name string at 168. The first fact draws a
 * dashed line through GetGraphics onto a PdfSharp page, saves the document and searches the raw
 * PDF text for the dash pattern and the line. The other facts check polygon-info copies and that
 * ThreadProc runs as a thread start.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using PDFManager;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using Xunit;

public unsafe class PdfTests
{
	[Fact]
	public void DashedLineDrawnThroughGetGraphicsLandsInTheSavedPdf()
	{
		byte* pdf = (byte*)Module1.CreatePDF();
		Assert.Equal(XDashStyle.Solid, Module1.GetEnum((ya*)(pdf + 20)));
		// Turning dashed lines on switches the stored style from Solid to Dash.
		Module1.SetDashedLine((PDFWin*)pdf, true);
		Assert.Equal(XDashStyle.Dash, Module1.GetEnum((ya*)(pdf + 20)));
		CPString name;
		FoundationTests.MakeString(&name, "Helvetica");
		Module1.SetPDFFontName((PDFWin*)pdf, &name);
		// The font setter must keep its own copy of the name, because the local string is
		// destroyed before the check.
		Module1.CPString_Destroy(&name);
		Assert.Equal("Helvetica", Module1.awl((CPString*)(pdf + 168)));

		ye document;
		yd page;
		PdfDocument created = new PdfDocument();
		// Uncompressed content streams keep the drawing operators as plain text for the regex
		// below.
		created.Options.CompressContentStreams = false;
		Module1.InitPdfDocumentHandle(&document, created);
		Module1.InitPdfPageHandle(&page, Module1.GetPdfDocument(&document).AddPage());
		Module1.SetXGraphics((yc*)(pdf + 12), XGraphics.FromPdfPage(Module1.GetPdfPage(&page)));
		XGraphics graphics = Module1.GetGraphics((PDFWin*)pdf);
		// With a graphics stored in the handle, GetGraphics returns that same object.
		Assert.Same(Module1.GetXGraphics((yc*)(pdf + 12)), graphics);
		XPen pen = new XPen(XColors.Black, 3);
		pen.DashStyle = (XDashStyle)Module1.GetEnum((ya*)(pdf + 20));
		graphics.DrawLine(pen, 50, 50, 400, 400);
		graphics.Dispose();

		string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
		Module1.GetPdfDocumentConst(&document).Save(path);
		string content = Encoding.ASCII.GetString(File.ReadAllBytes(path));
		// The pattern matches a dash array with phase 0 ("[...] 0 d") before a move-to at x 50 and
		// a line-to at x 400. The y values are left open because PdfSharp flips them into page
		// coordinates.
		Assert.Matches(@"\[[0-9. ]+\]\s*0 d[^\[]*\n50 \d+ m\s+400 \d+ l", content);
		File.Delete(path);

		Module1.SetXGraphics((yc*)(pdf + 12), null);
		// With the handle cleared, GetGraphics still returns a usable graphics object rather than
		// null.
		XGraphics throwaway = Module1.GetGraphics((PDFWin*)pdf);
		Assert.NotNull(throwaway);
		throwaway.DrawLine(pen, 0, 0, 10, 10);

		Module1.FreePdfPageHandle(&page);
		Module1.FreePdfDocumentHandle(&document);
		Module1.FreeXGraphicsHandle((yc*)(pdf + 12));
		Module1.FreeEnumHandle((ya*)(pdf + 20));
		Module1.CPString_Destroy((CPString*)(pdf + 168));
		// The fields set up by CreatePDF are freed one by one before the 200-byte block itself.
		Module1.delete(pdf, 200);
	}

	[Fact]
	public void PolygonInfoCopiesItsDataAndPointCount()
	{
		byte* source = (byte*)Module1.@new(24);
		byte* copy = (byte*)Module1.@new(24);
		CPString points;
		FoundationTests.MakeString(&points, "0,0 10,0 10,10");
		// The point text goes in as UTF-8 data at offset 4, and the point count goes at offset 20.
		Module1.CPString_UTF8Data(&points, (CPData*)(source + 4));
		Module1.CPString_Destroy(&points);
		*(int*)(source + 20) = 3;
		Module1.CPData_Create((CPData*)(copy + 4));

		Module1.CopyPolygonInfo((PDFPolygonInfo*)copy, (PDFPolygonInfo*)source);
		// Freeing the source first shows that the copy kept its own data and count.
		Module1.DestroyAndFreePolygonInfo((PDFPolygonInfo*)source, 1);
		Assert.Equal(3u, Module1.GetPolygonPointCount((PDFPolygonInfo*)copy));
		Assert.Equal("0,0 10,0 10,10", Encoding.UTF8.GetString(Module1.DataToBytes((CPData*)(copy + 4))));
		Module1.DestroyAndFreePolygonInfo((PDFPolygonInfo*)copy, 1);
	}

	[Fact]
	public void ThreadProcRunsAsAThreadStart()
	{
		Thread thread = new Thread(ThreadExample.ThreadProc);
		thread.Start();
		// The thread must finish within ten seconds.
		Assert.True(thread.Join(10000));
	}
}
