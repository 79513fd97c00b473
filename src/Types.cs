// The native C++ types of the module as the decompiler shows them: opaque blocks of the size that
// the code's offsets and delete sizes show, with room for a 64-bit pointer where the code writes one.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// These structs have no fields, so Size alone decides how many bytes a local, a sizeof or an
/// offset step covers. Each Size must reach past the last byte the code writes, or a stack local
/// such as OBFontSpec font would be overrun. _GUID's 16 bytes match System.Guid, which
/// ToManagedGuid returns.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct _GUID { }
[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct IUnknown { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct _EXCEPTION_POINTERS { }
[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct HINSTANCE__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct HWND__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct HKEY__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct HBITMAP__ { }
[StructLayout(LayoutKind.Sequential, Size = 44)] [NativeCppClass] internal struct tagBITMAPINFO { }
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct tagVARIANT { }
[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct IStream { }
[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct IBindCtx { }
[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct IShellItem { }
[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct IShellItemArray { }
[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct IFileDialogEvents { }
[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct IFileDialogControlEvents { }
[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct IFileDialogCustomize { }
[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct IOleWindow { }
[StructLayout(LayoutKind.Sequential, Size = 24)] [NativeCppClass] internal struct _RTL_CRITICAL_SECTION { }
/// <summary>
/// DestroyStrings steps through strings 16 bytes apart, and every string embedded at a shown offset
/// ends within its owner's Size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct CPString { }
/// <summary>
/// Its 16 bytes let OBImage place one at offset 16 and end exactly at its 32-byte Size, and let
/// PDFPolygonInfo place one at offset 4 that ends at 20 of its 24 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct CPData { }
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct CPMutableData { }
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct CPDictionary { }
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct CPMutableDictionary { }
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct CPEnumerator { }
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct CPArray { }
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct CPMutableArray { }
/// <summary>
/// This is the part of OBImage at offset 0; its 16 bytes end where the CPData at 16 begins.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct CPObject { }
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct CPValue { }
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct CPSize { }
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct CPPoint { }
[StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct CPRect { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct CPRange { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct CPDate { }
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct CPError { }
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct CPException { }
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct CPURL { }
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct CPBundle { }
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct CPVersion { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct id { }
/// <summary>
/// Floats at offsets 4, 8, 12 and 16 mean the last one ends at byte 20, its Size; FoundationTests
/// keeps one as a stack local.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)] [NativeCppClass] internal struct OBColor { }
/// <summary>
/// The string at offset 12 plus its 16 bytes gives the 28-byte Size the tests rely on when they
/// build that string in place.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)] [NativeCppClass] internal struct OBFontSpec { }
[StructLayout(LayoutKind.Sequential, Size = 32)] [NativeCppClass] internal struct OBImage { }
[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct OBFileDialog { }
[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct OBFileOpenDialog { }
[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct OBFileSaveDialog { }
[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct OBDirectoryOpenDialog { }
/// <summary>
/// The dialog tests free this object with size 4, so delete must receive this Size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct OBWFileOpenDialog { }
[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct OBWFileSaveDialog { }
/// <summary>
/// The dialog tests free this object with size 28, and bli reaches its folder-browser slot by
/// casting it, so the slot sits at offset 0.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)] [NativeCppClass] internal struct OBWDirectoryOpenDialog { }
[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct OBWorkspace { }
/// <summary>
/// 8 + 7 × 16 = 120, the seven strings bit destroys.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 120)] [NativeCppClass] internal struct OBShopifyOAuth2 { }
/// <summary>
/// 8 + 9 × 16 = 152, the nine strings bjq destroys.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 152)] [NativeCppClass] internal struct OBUpsOAuth2 { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct bl { }
[StructLayout(LayoutKind.Sequential, Size = 24)] [NativeCppClass] internal struct bm { }
[StructLayout(LayoutKind.Sequential, Size = 24)] [NativeCppClass] internal struct cz { }
[StructLayout(LayoutKind.Sequential, Size = 24)] [NativeCppClass] internal struct dd { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct di { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct dv { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct dw { }
[StructLayout(LayoutKind.Sequential, Size = 20)] [NativeCppClass] internal struct ke { }
[StructLayout(LayoutKind.Sequential, Size = 12)] [NativeCppClass] internal struct nb { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct nl { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct no { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct nq { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct nr { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct ns { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct ps { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct wi { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct wj { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct wk { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct wl { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct wm { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct wn { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct wp { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct wq { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct wr { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct nu { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct nw { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct ny { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct oa { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct oc { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct oe { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct og { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct oi { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct ok { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct om { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct op { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct os { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct ou { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct ow { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct oy { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct pa { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct pc { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct pe { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct pg { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct pi { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct pk { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct pm { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct po { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct vg { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct vv { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct vw { }
/// <summary>
/// bli fills this slot with a new FolderBrowserDialog, and the tests read it back through
/// GetFolderBrowserDialog.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct wo { }
/// <summary>
/// This slot holds an OpenFileDialog. DialogTests copies one into an 8-byte stack local and frees
/// each copy separately, so this Size must cover whatever InitOpenFileDialogHandle writes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct xa { }
/// <summary>
/// This is the same arrangement as xa, for a SaveFileDialog.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct xc { }
/// <summary>
/// bvx passes this to SetString at offset 0 of LanguageSupport, whose 8 bytes it fills.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct xz { }
/// <summary>
/// bsq sets this slot to Solid at PDFWin offset 20, and Program casts GetEnum's result from it to
/// XDashStyle.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct ya { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct yb { }
/// <summary>
/// This slot holds an XGraphics at PDFWin offset 12. Its 8 bytes end at 20, where ya starts, so a
/// larger yc would overlap ya.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct yc { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct yd { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct ye { }

/// <summary>
/// Values are explicit and not consecutive; a cast from int accepts any number, including ones not
/// listed here, without error.
/// </summary>
internal enum CPStringEncoding
{
	ASCII = 1,
	UTF8 = 4,
	ISOLatin1 = 5,
	Unicode = 10
}

/// <summary>
/// Members take 0, 1 and 2 in order, so inserting one would shift the numbers of those after it.
/// </summary>
internal enum FDE_OVERWRITE_RESPONSE
{
	FDEOR_DEFAULT,
	FDEOR_ACCEPT,
	FDEOR_REFUSE
}

internal enum FDE_SHAREVIOLATION_RESPONSE
{
	FDESVR_DEFAULT,
	FDESVR_ACCEPT,
	FDESVR_REFUSE
}

/// <summary>
/// A nested type is not a field, so _Bxty's 16 bytes add nothing to dh's 8.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct dh
{
	[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct _Bxty { }
}

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct CAtlBaseModule { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct CAtlComModule { }
	/// <summary>
	/// azu reads the HRESULT as the first int of this struct, which its 4-byte Size holds exactly.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct CAtlException { }
	[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct CAtlReleaseManagedClassFactories { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct CAtlTransactionManager { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct CComBSTR { }
	[StructLayout(LayoutKind.Sequential, Size = 24)] [NativeCppClass] internal struct CComCriticalSection { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct CComVariant { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct CHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct CRegKey { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct CWindow { }
	[StructLayout(LayoutKind.Sequential, Size = 44)] [NativeCppClass] internal struct _ATL_WIN_MODULE70 { }
	/// <summary>
	/// As with dh, the nested stringdispid does not count toward these 4 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct CComTypeInfoHolder
	{
		[StructLayout(LayoutKind.Sequential, Size = 12)] [NativeCppClass] internal struct stringdispid { }
	}
}

namespace Gdiplus
{
	/// <summary>
	/// Program keeps two of these as stack locals and fills each with SetNativeImage before drawing
	/// or saving.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct Image { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct Bitmap { }
	/// <summary>
	/// Program keeps this as a stack local, filled by SetNativeGraphics and closed by
	/// DeleteGraphics before the image is saved.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct Graphics { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct GraphicsPath { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct StringFormat { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct Color { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct Size { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct SizeF { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct Point { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct PointF { }
	/// <summary>
	/// StartupGdiplus zeroes all 24 bytes with default and then writes only the first int.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)] [NativeCppClass] internal struct GdiplusStartupInput { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct GdiplusStartupOutput { }
	/// <summary>
	/// Program walks the encoder buffer in steps of this Size, so it must equal the entry size GDI+
	/// fills in.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 104)] [NativeCppClass] internal struct ImageCodecInfo { }
	[StructLayout(LayoutKind.Sequential, Size = 40)] [NativeCppClass] internal struct EncoderParameters { }
	/// <summary>
	/// The Gp types appear only behind pointers that the code casts or passes on and never
	/// dereferences, so their 1-byte Size bounds nothing.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct GpImage { }
	[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct GpBitmap { }
	[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct GpGraphics { }
	[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct GpPath { }
	[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct GpStringFormat { }

	/// <summary>
	/// Values follow declaration order from Ok = 0; StartupGdiplus returns any status other than Ok
	/// unchanged.
	/// </summary>
	internal enum Status
	{
		Ok,
		GenericError,
		InvalidParameter,
		OutOfMemory,
		ObjectBusy,
		InsufficientBuffer,
		NotImplemented,
		Win32Error,
		WrongState,
		Aborted,
		FileNotFound,
		ValueOverflow,
		AccessDenied,
		UnknownImageFormat,
		FontFamilyNotFound,
		FontStyleNotFound,
		NotTrueTypeFont,
		UnsupportedGdiplusVersion,
		GdiplusNotInitialized,
		PropertyNotFound,
		PropertyNotSupported,
		ProfileNotFound
	}
}

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct exception_ptr { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct _Container_base12 { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct _Iterator_base12 { }
	[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct _Nil { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct __std_exception_data { }
}

namespace PDFManager
{
	/// <summary>
	/// Its slots sit at offsets 12, 20 and 168, and the last one ends at 184, inside these 200
	/// bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 200)] [NativeCppClass] internal struct PDFWin { }
	[StructLayout(LayoutKind.Sequential, Size = 24)] [NativeCppClass] internal struct PDFPolygonInfo { }
}

namespace ObsoleteBridge.PDFSupport
{
	[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] internal struct PDF { }
}

namespace PrivateImplementation
{
	[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] internal struct _s__ThrowInfo { }

	/// <summary>
	/// bvj starts native startup only from uninitialized and then moves through initializing to
	/// initialized; a state left at initializing would block that branch.
	/// </summary>
	internal enum __scrt_native_startup_state
	{
		uninitialized,
		initializing,
		initialized
	}
}

namespace a
{
	[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] internal struct yf { }
}

namespace b
{
	/// <summary>
	/// Disabled is 0, the value of an unset field; bvx moves each phase field from it to Started
	/// and then to Finished.
	/// </summary>
	internal enum Progress
	{
		Disabled,
		Started,
		Finished
	}

	// The message handle xz sits at offset 0.
	[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct LanguageSupport { }

	internal class ThisModule
	{
	}

	[Serializable]
	internal class ModuleLoadException : Exception
	{
		public ModuleLoadException(string message) : base(message)
		{
		}

		public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		/// <summary>
		/// Kept apart from InnerException, so both the first failure and the one from its handler
		/// stay reachable.
		/// </summary>
		public Exception NestedException;

		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
		{
			NestedException = nestedException;
		}
	}

	// Holds the modules' unload handlers and runs them last-first when the domain unloads or the
	// process exits.
	internal class ModuleUninitializer : Stack
	{
		/// <summary>
		/// The singleton is built on the type's first use, and that single constructor run
		/// subscribes the handler to both events.
		/// </summary>
		internal static ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

		private ModuleUninitializer()
		{
			AppDomain.CurrentDomain.DomainUnload += SingletonDomainUnload;
			// The same handler serves both events. Whichever event fires first empties the stack,
			// so the other finds Count at 0 and runs nothing.
			AppDomain.CurrentDomain.ProcessExit += SingletonDomainUnload;
		}

		internal void AddHandler(EventHandler handler)
		{
			// Locking on the instance keeps a push from interleaving with the unload loop on
			// another thread.
			lock (this)
			{
				Push(handler);
			}
		}

		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			lock (this)
			{
				// Monitor locks are reentrant, so a handler that calls AddHandler on this thread
				// pushes onto the stack this loop is draining, and the new handler runs too.
				while (Count != 0)
				{
					((EventHandler)Pop())(source, arguments);
				}
			}
		}
	}
}
