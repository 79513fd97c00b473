// The other part of the module-level class: the members that src/Module1.cs calls and does not hold.
using ATL;
using Gdiplus;
using PDFManager;
using PrivateImplementation;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;
using PdfSharp.Drawing;

internal partial class Module1
{
	internal static int aui;

	/// <summary>
	/// Set once bvj has run _initatexit_m, so a later bvj call skips it.
	/// </summary>
	internal static bool auh;

	/// <summary>
	/// Set after the native startup state reaches initialized; together with that state it keeps
	/// the native startup branch in bvj to one run.
	/// </summary>
	internal static bool auo;

	internal static bool aul;

	internal static bool auf;

	internal static __scrt_native_startup_state __scrt_current_native_startup_state;

	// No DllMain runs here, so the reason stays unset.
	internal static uint __scrt_native_dllmain_reason = uint.MaxValue;

	/// <summary>
	/// Start of the process exit list. avc is its end and auz its size; all three are handed by
	/// address to _atexit_helper and read back by _exit_callback.
	/// </summary>
	internal unsafe static void** auy;

	internal unsafe static void** avc;

	internal static uint auz;

	/// <summary>
	/// Counts StartupGdiplus callers; aje keeps the token from the call that started GDI+.
	/// </summary>
	internal static uint ajd;

	internal static uint aje;

	// The module's start, as a C++/CLI module initializer runs it on the module's first use.
	[SecuritySafeCritical]
	unsafe static Module1()
	{
		b.LanguageSupport languageSupport;
		ConstructLanguageSupport(&languageSupport);
		// The finally runs DestructLanguageSupport even when initialization throws, so the local
		// is torn down on both paths.
		try
		{
			InitializeLanguageSupport(&languageSupport);
		}
		finally
		{
			DestructLanguageSupport(&languageSupport);
		}
	}

	[SecurityCritical]
	internal unsafe static void bvx(b.LanguageSupport* h)
	{
		if (IsInitializationNeeded())
		{
			InitializeDefaultAppDomain(h);
		}
		// Each phase's message is set before its Started mark. Only the app-domain phase does work
		// between its marks, where it runs _initatexit_app_domain.
		SetString((xz*)h, "The C++ module failed to load during vtable initialization.\n");
		VtablesInitialization = b.Progress.Started;
		VtablesInitialization = b.Progress.Finished;
		SetString((xz*)h, "The C++ module failed to load during native initialization.\n");
		NativeInitialization = b.Progress.Started;
		NativeInitialization = b.Progress.Finished;
		SetString((xz*)h, "The C++ module failed to load during process initialization.\n");
		PerProcessInitialization = b.Progress.Started;
		PerProcessInitialization = b.Progress.Finished;
		SetString((xz*)h, "The C++ module failed to load during appdomain initialization.\n");
		PerAppDomainInitialization = b.Progress.Started;
		_initatexit_app_domain();
		PerAppDomainInitialization = b.Progress.Finished;
		// DefaultDomainFlag becomes 1 only in the default domain; in any other domain it keeps its
		// value.
		if (AppDomain.CurrentDomain.IsDefaultAppDomain())
		{
			DefaultDomainFlag = 1;
		}
		InitializedFlag = true;
		auf = true;
		// Unload events are registered last, after InitializedFlag and auf are set.
		RegisterUnloadEvents(h);
	}

	[SecurityCritical]
	internal static void bvj()
	{
		// bvf and bvg always return true, so these branches depend only on the flags, and each
		// body runs once while its flag stays set.
		if (bvf() && !auh)
		{
			_initatexit_m();
			auh = true;
		}
		if (bvg() && !auo && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized)
		{
			__scrt_current_native_startup_state = __scrt_native_startup_state.initializing;
			aul = true;
			__scrt_current_native_startup_state = __scrt_native_startup_state.initialized;
			auo = true;
		}
	}

	// The module has per-process managed state: the process exit list.
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bvf()
	{
		return true;
	}

	// The module has a native half, whose runtime is torn down at process exit.
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bvg()
	{
		return true;
	}

	[SecurityCritical]
	internal unsafe static void bwa()
	{
		ProcessExitCallback(null);
	}

	internal unsafe static int _atexit_m(delegate*<void> func)
	{
		// fixed pins the static fields, so _atexit_helper can write a new end, begin and size
		// through the pointers.
		fixed (void*** end = &avc, begin = &auy)
		{
			fixed (uint* size = &auz)
			{
				return _atexit_helper(func, size, end, begin);
			}
		}
	}

	internal unsafe static void _exit_callback()
	{
		RunExitList(ref auy, ref avc);
	}

	internal unsafe static void _app_exit_callback()
	{
		RunExitList(ref __onexitbegin_app_domain, ref __onexitend_app_domain);
	}

	// Runs an exit list last-first, then frees it; _atexit_helper stores the entries as they are.
	internal unsafe static void RunExitList(ref void** begin, ref void** end)
	{
		// A list that has already run, or was never filled, has a null begin, so a second call
		// returns at once.
		if (begin == null)
		{
			return;
		}
		void** ptr = (void**)DecodePointer(begin);
		void** ptr2 = (void**)DecodePointer(end);
		// The fields are cleared before any entry runs, so a call made from inside an entry finds
		// the list empty.
		begin = null;
		end = null;
		if (ptr == null)
		{
			return;
		}
		// Pre-decrement makes the first slot visited end minus one: with three entries, end is
		// begin+3 and the calls go to begin[2], begin[1], then begin[0]. Null slots are passed
		// over.
		while (--ptr2 >= ptr)
		{
			if (*ptr2 != null)
			{
				((delegate*<void>)(*ptr2))();
			}
		}
		// FreeHGlobal needs the block to have come from Marshal.AllocHGlobal, so whatever fills
		// the list must allocate it that way.
		Marshal.FreeHGlobal((IntPtr)ptr);
	}

	// The exit functions of the module's static class-factory, dialog and file-support objects,
	// whose destructors have nothing to release here.
	internal static void bcf()
	{
	}

	internal static void blf()
	{
	}

	internal static void brg()
	{
	}

	internal unsafe static object bwk()
	{
		// With no handle stored, the result is null rather than an exception.
		ValueType lockHandle = GetLockHandle();
		if (lockHandle == null)
		{
			return null;
		}
		return ((GCHandle)lockHandle).Target;
	}

	internal unsafe static void bwj(object value)
	{
		// Each call allocates a new GCHandle, which keeps value alive until bwl frees it.
		LockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	internal unsafe static void bwl()
	{
		// Freeing and then clearing means a second bwl call does nothing.
		if (LockHandle != null)
		{
			GCHandle.FromIntPtr(new IntPtr(LockHandle)).Free();
			LockHandle = null;
		}
	}

	internal unsafe static void __ehvec_dtor(void* ptr, uint size, uint count, delegate*<void*, void> destructor)
	{
		// The pointer starts one element past the end. For example, size 16 and count 3 give
		// offset 48, and the destructor then receives offsets 32, 16 and 0; a count of 0 calls
		// nothing.
		byte* ptr2 = (byte*)ptr + size * count;
		while (count-- != 0)
		{
			ptr2 -= size;
			destructor(ptr2);
		}
	}

	/// <summary>
	/// The four colour setters write floats at offsets 4, 8, 12 and 16; bytes 0 to 3 keep whatever
	/// they held.
	/// </summary>
	internal unsafe static void azc(OBColor* h, float Red)
	{
		*(float*)((byte*)h + 4) = Red;
	}

	internal unsafe static void azd(OBColor* h, float Green)
	{
		*(float*)((byte*)h + 8) = Green;
	}

	internal unsafe static void aze(OBColor* h, float Blue)
	{
		*(float*)((byte*)h + 12) = Blue;
	}

	internal unsafe static void azf(OBColor* h, float Alpha)
	{
		*(float*)((byte*)h + 16) = Alpha;
	}

	internal unsafe static int azn(OBColor* h)
	{
		// ArgbFromComponents takes alpha first, so the stored order of red, green, blue, alpha is
		// reordered here.
		return ArgbFromComponents(*(float*)((byte*)h + 16), *(float*)((byte*)h + 4), *(float*)((byte*)h + 8), *(float*)((byte*)h + 12));
	}

	// AtlThrow: raises the HRESULT as an exception that carries it.
	internal unsafe static void azu(int hr)
	{
		CAtlException ex;
		InitAtlException(&ex, hr);
		// The first int of the CAtlException becomes the COMException's ErrorCode.
		throw new COMException(null, *(int*)(&ex));
	}

	internal unsafe static string awl(CPString* s)
	{
		CPData data;
		CPString_UTF8Data(s, &data);
		try
		{
			// The CPData is destroyed in the finally even when decoding throws.
			return Encoding.UTF8.GetString(DataToBytes(&data));
		}
		finally
		{
			CPData_Destroy(&data);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool brw(CPString* FilePath)
	{
		string path = awl(FilePath);
		// Empty or whitespace text, or text with invalid path characters, gives false before
		// GetFullPath runs; a throw from GetFullPath also gives false.
		if (path.Trim().Length == 0 || path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
		{
			return false;
		}
		try
		{
			return Path.GetFullPath(path).Length != 0;
		}
		catch (Exception)
		{
			return false;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool brx(CPString* FilePath, CPString* RootPath)
	{
		if (!brw(FilePath) || !brw(RootPath))
		{
			return false;
		}
		// The root ends in exactly one separator, so with root C:\data the file C:\database\x does
		// not match. The comparison is ordinal, so C:\Data\x does not match either, and the root
		// path itself lacks the trailing separator and gives false.
		string root = Path.GetFullPath(awl(RootPath)).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
		return Path.GetFullPath(awl(FilePath)).StartsWith(root, StringComparison.Ordinal);
	}

	internal unsafe static void bhr(OBImage* h)
	{
		// The CPData at offset 16 is destroyed before the CPObject part at offset 0.
		CPData_Destroy((CPData*)((byte*)h + 16));
		CPObject_Destroy((CPObject*)h);
	}

	internal unsafe static void bit(OBShopifyOAuth2* h)
	{
		// Seven 16-byte strings from offset 8 end at byte 120, the OBShopifyOAuth2 size; bjq's
		// nine end at 152.
		DestroyStrings((byte*)h + 8, 7);
	}

	internal unsafe static void bjq(OBUpsOAuth2* h)
	{
		DestroyStrings((byte*)h + 8, 9);
	}

	internal unsafe static void DestroyStrings(byte* first, int count)
	{
		// Strings are destroyed from the highest offset down.
		for (int i = count - 1; i >= 0; i--)
		{
			CPString_Destroy((CPString*)(first + i * 16));
		}
	}

	internal unsafe static void bsi(PDFPolygonInfo* h)
	{
		CPData_Destroy((CPData*)((byte*)h + 4));
	}

	internal unsafe static OBWFileOpenDialog* boi(OBWFileOpenDialog* h)
	{
		// Each dialog constructor stores a new Forms dialog in the slot at offset 0 and returns h.
		InitOpenFileDialogHandle((xa*)h, new OpenFileDialog());
		return h;
	}

	internal unsafe static OBWFileSaveDialog* bpb(OBWFileSaveDialog* h)
	{
		InitSaveFileDialogHandle((xc*)h, new SaveFileDialog());
		return h;
	}

	internal unsafe static OBWDirectoryOpenDialog* bli(OBWDirectoryOpenDialog* h)
	{
		InitFolderBrowserDialogHandle((wo*)h, new FolderBrowserDialog());
		return h;
	}

	internal unsafe static PDFWin* bsq(PDFWin* h)
	{
		// Program later replaces the XGraphics at offset 12 and reads the dash style at offset 20,
		// so both offsets must agree with it. The string at 168 ends at 184, inside the 200-byte
		// PDFWin.
		InitXGraphicsHandle((yc*)((byte*)h + 12), null);
		InitEnumHandle((ya*)((byte*)h + 20), XDashStyle.Solid);
		CPString_Create((CPString*)((byte*)h + 168));
		return h;
	}

	// ShutdownGdiplus's counterpart: the first user starts GDI+ and keeps its token in aje.
	internal unsafe static Status StartupGdiplus()
	{
		// The count rises on every call. The first caller sees 0 and starts GDI+; later callers
		// only add to the count and get Ok.
		if (ajd++ != 0)
		{
			return Status.Ok;
		}
		GdiplusStartupInput input = default(GdiplusStartupInput);
		*(int*)(&input) = 1;
		uint token;
		Status status = GdiplusStartup(&token, &input, null);
		if (status != Status.Ok)
		{
			// On failure the count is reset, so the next call tries again.
			ajd = 0u;
			return status;
		}
		aje = token;
		return Status.Ok;
	}
}
