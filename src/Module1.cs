/*
 * Binds managed code to native libraries through three kinds of members: P/Invoke declarations for
 * CPFoundation.dll, GDI+, COM, the C runtime and Win32; small helpers that read and write native
 * objects at fixed byte offsets, such as the status word at offset 8 of an image; and 4-byte
 * GCHandle slots that let native structures hold .NET objects like PdfDocument, XGraphics, file
 * dialogs and threads. Stored pointers are read and written as 4-byte ints, so these layouts
 * assume 4-byte pointers. Module start-up and teardown run through InitializeLanguageSupport,
 * Cleanup, DomainUnload and ProcessExitCallback, which share the counter aui and several flags.
 * Exit callbacks are appended by _atexit_helper to a growable list whose begin and end pointers
 * are stored encoded and changed only under a reference-counted lock.
 */
using ATL;
using Gdiplus;
using ObsoleteBridge;
using PDFManager;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PrivateImplementation;
using std;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;

internal partial class Module1
{
	/// <summary>
	/// Every static field in this block carries FixedAddressValueType, which keeps the field at one
	/// address for its lifetime, so native code and the Interlocked calls below can keep using a
	/// pointer or reference to it.
	/// </summary>
	[FixedAddressValueType]
	internal static a.yf GlobalModule;

	/// <summary>
	/// Progress of vtable setup; the only write visible here is ResetVtablesInitialization, which
	/// sets it back to b.Progress.Disabled. NativeInitialization, PerAppDomainInitialization and
	/// PerProcessInitialization follow the same pattern, each with its own reset method.
	/// </summary>
	[FixedAddressValueType]
	internal static b.Progress VtablesInitialization;

	/// <summary>
	/// Zero until the first DomainUnload call swaps in 1 with Interlocked.Exchange; because the
	/// exchange returns the old value, only one caller sees 0 and runs the exit callbacks.
	/// ResetUninitializedFlag puts it back to 0 so a later unload can run them again.
	/// </summary>
	[FixedAddressValueType]
	internal static int UninitializedFlag;

	[FixedAddressValueType]
	internal static b.Progress NativeInitialization;

	/// <summary>
	/// DomainUnload does nothing while this is 0, so it must hold a nonzero value before an unload
	/// for the exit callbacks to run; ResetDefaultDomainFlag clears it.
	/// </summary>
	[FixedAddressValueType]
	internal static int DefaultDomainFlag;

	[FixedAddressValueType]
	internal static b.Progress PerAppDomainInitialization;

	/// <summary>
	/// Cleared by ResetInitializedFlag; IsInitialized reports auf, not this field, so the two are
	/// separate values.
	/// </summary>
	[FixedAddressValueType]
	internal static bool InitializedFlag;

	[FixedAddressValueType]
	internal static b.Progress PerProcessInitialization;

	/// <summary>
	/// Encoded pointer one slot past the last callback in the per-appdomain exit list;
	/// _initatexit_app_domain starts it equal to the begin pointer, which marks the list empty. It
	/// has to pass through DecodePointer before any use.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void** __onexitend_app_domain;

	/// <summary>
	/// Raw GCHandle value for the lock object, or null when none is set; GetLockHandle turns it
	/// back into a boxed GCHandle and SetLockObject clears it before handing the new object to bwj.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* LockHandle;

	/// <summary>
	/// Number of InitializeLock calls not yet matched by ReleaseLock; AddLockRef restarts it at 0
	/// when it creates a fresh lock object, and RemoveLockRef calls bwl when it drops back to 0. It
	/// is changed with plain ++ and --, not with Interlocked.
	/// </summary>
	[FixedAddressValueType]
	internal static int LockRefCount;

	/// <summary>
	/// Capacity of the per-appdomain exit list counted in 4-byte entries, not bytes;
	/// _initatexit_app_domain sets 32 to match its 128-byte block, and _atexit_helper raises it
	/// each time it grows the block it is given.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Encoded pointer to the first slot of the per-appdomain exit list block from
	/// Marshal.AllocHGlobal; when _atexit_helper is given these fields it may move the block with
	/// ReAllocHGlobal and then stores the new encoded address here.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void** __onexitbegin_app_domain;

	/// <summary>
	/// EncodePointer and DecodePointer are paired: the exit-list begin and end pointers are written
	/// only through EncodePointer and decoded each time _atexit_helper reads them, so a value
	/// stored without encoding would decode to a wrong address.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* DecodePointer(void* _Ptr);

	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public unsafe static extern void* EncodePointer(void* _Ptr);

	/// <summary>
	/// AllocateBytes and DeallocateBytes call this as a stop when a size, pointer or alignment
	/// check fails; they do not expect it to return.
	/// </summary>
	[DllImport("ucrtbase.dll", EntryPoint = "_invalid_parameter_noinfo_noreturn", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _invalid_parameter_noinfo_noreturn();

	/// <summary>
	/// Imports declared ThisCall pass their first pointer argument as the object the native method
	/// works on; the Cdecl ones, such as CPString_TemporaryDirectory, CPData_FromFile and
	/// CPRect_Make, take every argument as an ordinary parameter.
	/// </summary>
	[DllImport("CPFoundation.dll", EntryPoint = "CPDictionary_Destroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPDictionary_Destroy(CPDictionary* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPDictionary_ValueForKey", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPDictionary_ValueForKey(CPDictionary* p0, CPString* p1, CPString* p2);

	[DllImport("CPFoundation.dll", EntryPoint = "CPDictionary_KeyEnumerator", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPEnumerator* CPDictionary_KeyEnumerator(CPDictionary* p0, CPEnumerator* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPMutableDictionary_Create", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPMutableDictionary* CPMutableDictionary_Create(CPMutableDictionary* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPMutableDictionary_Destroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPMutableDictionary_Destroy(CPMutableDictionary* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPMutableDictionary_SetValue", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPMutableDictionary_SetValue(CPMutableDictionary* p0, CPString* p1, CPString* p2);

	[DllImport("CPFoundation.dll", EntryPoint = "CPMutableDictionary_ToDictionary", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPDictionary* CPMutableDictionary_ToDictionary(CPMutableDictionary* p0, CPDictionary* p1);

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__CxxQueryExceptionSize", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport("VCRUNTIME140.dll", EntryPoint = "_CxxThrowException", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPData_Destroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPData_Destroy(CPData* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPData_Length", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint CPData_Length(CPData* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPData_Bytes", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* CPData_Bytes(CPData* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPData_Chars", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* CPData_Chars(CPData* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_Create_sbyte", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPString_Create(CPString* p0, sbyte* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_Create_CPString", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPString_Create(CPString* p0, CPString* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_Create", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPString_Create(CPString* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_Destroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPString_Destroy(CPString* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_Assign_CPString", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPString_Assign(CPString* p0, CPString* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_IsEmpty", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CPString_IsEmpty(CPString* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_ToData", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPData* CPString_ToData(CPString* p0, CPData* p1);

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__CxxDetectRethrow", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__CxxExceptionFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("CPFoundation.dll", EntryPoint = "CPMutableData_CreateWithCapacity", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPMutableData* CPMutableData_CreateWithCapacity(CPMutableData* p0, uint p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPMutableData_Destroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPMutableData_Destroy(CPMutableData* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPMutableData_MutableBytes", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* CPMutableData_MutableBytes(CPMutableData* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPMutableData_ToData", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPData* CPMutableData_ToData(CPMutableData* p0, CPData* p1);

	[DllImport("MSVCP140.dll", EntryPoint = "__ExceptionPtrDestroy", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __ExceptionPtrDestroy(void* p0);

	/// <summary>
	/// Two delete overloads: the sized one is what the Create* factories and DestroyAndFree*
	/// helpers call with the exact byte count they allocated, while DeallocateBytes calls the
	/// unsized one on the raw block address.
	/// </summary>
	[DllImport("VCRUNTIME140.dll", EntryPoint = "operator_delete_sized", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0, uint p1);

	[DllImport("VCRUNTIME140.dll", EntryPoint = "operator_delete", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0);

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__std_exception_copy", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPEnumerator_Destroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPEnumerator_Destroy(CPEnumerator* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPEnumerator_NextObject", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPEnumerator_NextObject(CPEnumerator* p0, CPString* p1);

	[DllImport("MSVCP140.dll", EntryPoint = "ThrowLengthError", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ThrowLengthError(sbyte* p0);

	[DllImport("MSVCP140.dll", EntryPoint = "ThrowOutOfRange", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ThrowOutOfRange(sbyte* p0);

	[DllImport("MSVCP140.dll", EntryPoint = "ThrowBadArrayNewLength", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ThrowBadArrayNewLength();

	[DllImport("MSVCP140.dll", EntryPoint = "__ExceptionPtrCopy", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __ExceptionPtrCopy(void* p0, void* p1);

	/// <summary>
	/// Raw allocation used by the Create* factories and by AllocateBytes; both test for a null
	/// result, AllocateBytes treating it as fatal and the factories returning null to their caller.
	/// </summary>
	[DllImport("VCRUNTIME140.dll", EntryPoint = "operator_new", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(uint p0);

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("VCRUNTIME140.dll", EntryPoint = "memmove", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* memmove(void* p0, void* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteArray(void* p0, uint p1);

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__std_exception_destroy", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __std_exception_destroy(__std_exception_data* p0);

	/// <summary>
	/// Returns 0 on failure; InitCriticalSection turns that case into an HRESULT built from
	/// GetLastError.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "InitializeCriticalSectionEx", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int InitializeCriticalSectionEx(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CAtlComModule* CAtlComModule_Construct(CAtlComModule* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CAtlComModule_Destruct(CAtlComModule* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CAtlComModule_Term(CAtlComModule* p0);

	[DllImport("USER32.dll", EntryPoint = "UnregisterClassW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int UnregisterClassW(char* p0, HINSTANCE__* p1);

	[DllImport("OLEAUT32.dll", EntryPoint = "VariantCopy", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

	[DllImport("OLEAUT32.dll", EntryPoint = "SysAllocStringByteLen", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* SysAllocStringByteLen(sbyte* p0, uint p1);

	[DllImport("OLEAUT32.dll", EntryPoint = "SysStringByteLen", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint SysStringByteLen(char* p0);

	[DllImport("KERNEL32.dll", EntryPoint = "DeleteCriticalSection", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("KERNEL32.dll", EntryPoint = "GetLastError", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetLastError();

	/// <summary>
	/// RaiseStructuredException and GetArrayElement call this with an argument count of 0 and a
	/// null argument array, so the raised exception carries only its code and flags.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "RaiseException", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RaiseException(uint p0, uint p1, uint p2, uint* p3);

	[DllImport("OLEAUT32.dll", EntryPoint = "SysFreeString", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SysFreeString(char* p0);

	[DllImport("ucrtbase.dll", EntryPoint = "free", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void free(void* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_Concat", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPString_Concat(CPString* p0, CPString* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_AppendPathComponent", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPString_AppendPathComponent(CPString* p0, CPString* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_IsValidPath", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CPString_IsValidPath(CPString* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPSize_SetWidth", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPSize_SetWidth(CPSize* p0, double p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPSize_SetHeight", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPSize_SetHeight(CPSize* p0, double p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPSize_Create_CPSize", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPSize* CPSize_Create(CPSize* p0, CPSize* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPSize_Assign", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPSize* CPSize_Assign(CPSize* p0, CPSize* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPSize_Create", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPSize* CPSize_Create(CPSize* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPSize_Width", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double CPSize_Width(CPSize* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPSize_Height", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double CPSize_Height(CPSize* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPSize_Destroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPSize_Destroy(CPSize* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPSize_Make", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPSize* CPSize_Make(CPSize* p0, double p1, double p2);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_FileExists", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CPString_FileExists(CPString* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPData_WriteToFile", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPData_WriteToFile(CPData* p0, CPString* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_Create_char", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPString_Create(CPString* p0, char* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_TemporaryDirectory", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPString_TemporaryDirectory(CPString* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_ByAppending", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPString_ByAppending(CPString* p0, CPString* p1, CPString* p2);

	[DllImport("CPFoundation.dll", EntryPoint = "CPData_Create", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPData* CPData_Create(CPData* p0);

	[DllImport("ole32.dll", EntryPoint = "CreateStreamOnHGlobal", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CreateStreamOnHGlobal(void* p0, int p1, IStream** p2);

	[DllImport("CPFoundation.dll", EntryPoint = "CPData_FromFile", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPData* CPData_FromFile(CPData* p0, CPString* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_LastPathComponent", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPString_LastPathComponent(CPString* p0, CPString* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_DirectoryExists", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CPString_DirectoryExists(CPString* p0, bool* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPBundle_Main", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPBundle* CPBundle_Main();

	[DllImport("CPFoundation.dll", EntryPoint = "CPBundle_PathForResource", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPBundle_PathForResource(CPBundle* p0, CPString* p1, CPString* p2, CPString* p3);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_Assign_sbyte", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPString_Assign(CPString* p0, sbyte* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_EqualsChars", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CPString_EqualsChars(CPString* p0, sbyte* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPValue_Pointer", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* CPValue_Pointer(CPValue* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPValue_WithPointer", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPValue* CPValue_WithPointer(CPValue* p0, void** p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPValue_SetPointer", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPValue_SetPointer(CPValue* p0, void* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPValue_Destroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPValue_Destroy(CPValue* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPValue_Create", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPValue* CPValue_Create(CPValue* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPObject_Destroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPObject_Destroy(CPObject* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "Id_Equals", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool Id_Equals(id* p0, void* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPObject_IsValid", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CPObject_IsValid(CPObject* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPObject_Release", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPObject_Release(CPObject* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPObject_RetainCount", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint CPObject_RetainCount(CPObject* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPObject_InitWithPointer", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPObject* CPObject_InitWithPointer(CPObject* p0, void** p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPObject_Pointer", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* CPObject_Pointer(CPObject* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPObject_Create_void", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPObject* CPObject_Create(CPObject* p0, void** p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPObject_Retain", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPObject_Retain(CPObject* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPObject_Create", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPObject* CPObject_Create(CPObject* p0);

	[DllImport("ucrtbase.dll", EntryPoint = "malloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* malloc(uint p0);

	/// <summary>
	/// Takes the token kept in aje; ShutdownGdiplus calls it only when its user counter reaches 0.
	/// </summary>
	[DllImport("gdiplus.dll", EntryPoint = "GdiplusShutdown", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void GdiplusShutdown(uint p0);

	[DllImport("gdiplus.dll", EntryPoint = "GdiplusStartup", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Status GdiplusStartup(uint* p0, GdiplusStartupInput* p1, GdiplusStartupOutput* p2);

	[DllImport("gdiplus.dll", EntryPoint = "GdipGetImageEncoders", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Status GdipGetImageEncoders(uint p0, uint p1, ImageCodecInfo* p2);

	[DllImport("gdiplus.dll", EntryPoint = "GdipGetImageEncodersSize", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Status GdipGetImageEncodersSize(uint* p0, uint* p1);

	[DllImport("gdiplus.dll", EntryPoint = "GdipCreateHBITMAPFromBitmap", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Status GdipCreateHBITMAPFromBitmap(GpBitmap* p0, HBITMAP__** p1, uint p2);

	[DllImport("gdiplus.dll", EntryPoint = "GdipCreateBitmapFromGdiDib", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Status GdipCreateBitmapFromGdiDib(tagBITMAPINFO* p0, void* p1, GpBitmap** p2);

	[DllImport("gdiplus.dll", EntryPoint = "GdipCreateBitmapFromScan0", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Status GdipCreateBitmapFromScan0(int p0, int p1, int p2, int p3, byte* p4, GpBitmap** p5);

	[DllImport("gdiplus.dll", EntryPoint = "GdipGetImagePixelFormat", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Status GdipGetImagePixelFormat(GpImage* p0, int* p1);

	[DllImport("gdiplus.dll", EntryPoint = "GdipGetImageVerticalResolution", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Status GdipGetImageVerticalResolution(GpImage* p0, float* p1);

	[DllImport("gdiplus.dll", EntryPoint = "GdipGetImageHorizontalResolution", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Status GdipGetImageHorizontalResolution(GpImage* p0, float* p1);

	[DllImport("gdiplus.dll", EntryPoint = "GdipGetImageHeight", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Status GdipGetImageHeight(GpImage* p0, uint* p1);

	[DllImport("gdiplus.dll", EntryPoint = "GdipGetImageWidth", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Status GdipGetImageWidth(GpImage* p0, uint* p1);

	[DllImport("gdiplus.dll", EntryPoint = "GdipSaveImageToFile", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Status GdipSaveImageToFile(GpImage* p0, char* p1, _GUID* p2, EncoderParameters* p3);

	[DllImport("gdiplus.dll", EntryPoint = "GdipCloneImage", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Status GdipCloneImage(GpImage* p0, GpImage** p1);

	[DllImport("gdiplus.dll", EntryPoint = "GdipLoadImageFromStream", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Status GdipLoadImageFromStream(IStream* p0, GpImage** p1);

	[DllImport("gdiplus.dll", EntryPoint = "GdipLoadImageFromStreamICM", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Status GdipLoadImageFromStreamICM(IStream* p0, GpImage** p1);

	[DllImport("gdiplus.dll", EntryPoint = "GdipDrawImageRectI", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Status GdipDrawImageRectI(GpGraphics* p0, GpImage* p1, int p2, int p3, int p4, int p5);

	[DllImport("gdiplus.dll", EntryPoint = "GdipDrawImageRect", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Status GdipDrawImageRect(GpGraphics* p0, GpImage* p1, float p2, float p3, float p4, float p5);

	[DllImport("gdiplus.dll", EntryPoint = "GdipDeleteGraphics", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Status GdipDeleteGraphics(GpGraphics* p0);

	[DllImport("gdiplus.dll", EntryPoint = "GdipGetImageGraphicsContext", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Status GdipGetImageGraphicsContext(GpImage* p0, GpGraphics** p1);

	[DllImport("gdiplus.dll", EntryPoint = "GdipClonePath", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Status GdipClonePath(GpPath* p0, GpPath** p1);

	[DllImport("gdiplus.dll", EntryPoint = "GdipCloneStringFormat", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Status GdipCloneStringFormat(GpStringFormat* p0, GpStringFormat** p1);

	[DllImport("gdiplus.dll", EntryPoint = "GdipDisposeImage", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Status GdipDisposeImage(GpImage* p0);

	[DllImport("gdiplus.dll", EntryPoint = "GdipAlloc", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GdipAlloc(uint p0);

	[DllImport("gdiplus.dll", EntryPoint = "GdipFree", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void GdipFree(void* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPData_CString", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* CPData_CString(CPData* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPDictionary_IsEmpty", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CPDictionary_IsEmpty(CPDictionary* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPDictionary_Description", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPDictionary_Description(CPDictionary* p0, CPString* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPDictionary_FromData", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPDictionary* CPDictionary_FromData(CPDictionary* p0, CPData* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPError_Destroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPError_Destroy(CPError* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPError_Create", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPError* CPError_Create(CPError* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPData_SaveToFile", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CPData_SaveToFile(CPData* p0, CPString* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_DataUsingEncoding", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPData* CPString_DataUsingEncoding(CPString* p0, CPData* p1, CPStringEncoding p2);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_SubstringFromIndex", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPString_SubstringFromIndex(CPString* p0, CPString* p1, uint p2);

	[DllImport("CPFoundation.dll", EntryPoint = "CPRange_Location", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint CPRange_Location(CPRange* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPRange_Assign", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPRange* CPRange_Assign(CPRange* p0, CPRange* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_SubstringToIndex", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPString_SubstringToIndex(CPString* p0, CPString* p1, uint p2);

	[DllImport("CPFoundation.dll", EntryPoint = "CPRange_Length", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint CPRange_Length(CPRange* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPRange_IsNotFound", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CPRange_IsNotFound(CPRange* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_RangeOfString", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPRange* CPString_RangeOfString(CPString* p0, CPRange* p1, CPString* p2);

	[DllImport("CPFoundation.dll", EntryPoint = "WaitSeconds", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void WaitSeconds(double p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_FromData", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPString_FromData(CPString* p0, CPData* p1, CPStringEncoding p2);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_PathExtension", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPString_PathExtension(CPString* p0, CPString* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPDate_Destroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPDate_Destroy(CPDate* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPDate_Now", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPDate* CPDate_Now(CPDate* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPDate_TimeInterval", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double CPDate_TimeInterval(CPDate* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPArray_Destroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPArray_Destroy(CPArray* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPMutableArray_ToArray", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPArray* CPMutableArray_ToArray(CPMutableArray* p0, CPArray* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPMutableArray_AddString", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPMutableArray_AddString(CPMutableArray* p0, CPString* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPMutableArray_AddObject", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPMutableArray_AddObject(CPMutableArray* p0, CPObject* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPMutableArray_Destroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPMutableArray_Destroy(CPMutableArray* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPMutableArray_Create", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPMutableArray* CPMutableArray_Create(CPMutableArray* p0);

	[DllImport("USER32.dll", EntryPoint = "GetActiveWindow", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HWND__* GetActiveWindow();

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_FromWideChars", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPString_FromWideChars(CPString* p0, char* p1, CPStringEncoding p2);

	[DllImport("CPFoundation.dll", EntryPoint = "CPVersion_Destroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPVersion_Destroy(CPVersion* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPVersion_Current", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPVersion* CPVersion_Current(CPVersion* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPVersion_IsSupported", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CPVersion_IsSupported(CPVersion* p0);

	[DllImport("SHELL32.dll", EntryPoint = "SHCreateItemFromParsingName", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SHCreateItemFromParsingName(char* p0, IBindCtx* p1, _GUID* p2, void** p3);

	[DllImport("ole32.dll", EntryPoint = "CoCreateInstance", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

	[DllImport("ole32.dll", EntryPoint = "CoTaskMemFree", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CoTaskMemFree(void* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPMutableArray_RemoveObject", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPMutableArray_RemoveObject(CPMutableArray* p0, CPObject* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPArray_StringAtIndex", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPArray_StringAtIndex(CPArray* p0, CPString* p1, uint p2);

	[DllImport("CPFoundation.dll", EntryPoint = "CPArray_Count", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint CPArray_Count(CPArray* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_HasPrefix", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CPString_HasPrefix(CPString* p0, CPString* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_HasPrefixChars", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CPString_HasPrefixChars(CPString* p0, sbyte* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPArray_ComponentsJoined", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPArray_ComponentsJoined(CPArray* p0, CPString* p1, CPString* p2);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_UTF8Data", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPData* CPString_UTF8Data(CPString* p0, CPData* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_HasSuffix", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CPString_HasSuffix(CPString* p0, CPString* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPURL_Destroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPURL_Destroy(CPURL* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPURL_Create", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPURL* CPURL_Create(CPURL* p0, CPURL* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPURL_AbsoluteString", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPURL_AbsoluteString(CPURL* p0, CPString* p1);

	[DllImport("KERNEL32.dll", EntryPoint = "FreeLibrary", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int FreeLibrary(HINSTANCE__* p0);

	[DllImport("KERNEL32.dll", EntryPoint = "LoadLibraryW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HINSTANCE__* LoadLibraryW(char* p0);

	[DllImport("KERNEL32.dll", EntryPoint = "MultiByteToWideChar", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

	[DllImport("CPFoundation.dll", EntryPoint = "CPData_Assign", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPData* CPData_Assign(CPData* p0, CPData* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPData_Create_CPData", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPData* CPData_Create(CPData* p0, CPData* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPData_Subdata", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPData* CPData_Subdata(CPData* p0, CPData* p1, CPRange* p2);

	[DllImport("CPFoundation.dll", EntryPoint = "CPPoint_Create_CPPoint", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPPoint* CPPoint_Create(CPPoint* p0, CPPoint* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPRange_Make", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPRange* CPRange_Make(CPRange* p0, uint p1, uint p2);

	[DllImport("CPFoundation.dll", EntryPoint = "CPPoint_Destroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPPoint_Destroy(CPPoint* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPPoint_Create", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPPoint* CPPoint_Create(CPPoint* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPMutableData_AppendBytes", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPMutableData_AppendBytes(CPMutableData* p0, void* p1, uint p2);

	[DllImport("CPFoundation.dll", EntryPoint = "CPMutableData_CreateWithData", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPMutableData* CPMutableData_CreateWithData(CPMutableData* p0, CPData* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "FilePathToDomain", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* FilePathToDomain(CPString* p0, CPString* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPError_Make", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPError* CPError_Make(CPError* p0, int p1, CPString* p2, CPString* p3);

	[DllImport("CPFoundation.dll", EntryPoint = "CPArray_ContainsObject", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CPArray_ContainsObject(CPArray* p0, CPObject* p1);

	[DllImport("GDI32.dll", EntryPoint = "DeleteObject", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int DeleteObject(void* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPPoint_X", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double CPPoint_X(CPPoint* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPPoint_Y", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double CPPoint_Y(CPPoint* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPString_Default", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPString* CPString_Default();

	[DllImport("CPFoundation.dll", EntryPoint = "CPException_Make", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPException* CPException_Make(CPException* p0, CPString* p1, CPString* p2);

	[DllImport("CPFoundation.dll", EntryPoint = "CPRect_X", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double CPRect_X(CPRect* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPRect_Y", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double CPRect_Y(CPRect* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPRect_Width", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double CPRect_Width(CPRect* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPRect_Height", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double CPRect_Height(CPRect* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPRect_Make_double_double_double_double", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPRect* CPRect_Make(CPRect* p0, double p1, double p2, double p3, double p4);

	[DllImport("CPFoundation.dll", EntryPoint = "CPRect_Create", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPRect* CPRect_Create(CPRect* p0, CPRect* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPError_Create_CPError", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPError* CPError_Create(CPError* p0, CPError* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPRect_Assign", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPRect* CPRect_Assign(CPRect* p0, CPRect* p1);

	[DllImport("CPFoundation.dll", EntryPoint = "CPRect_Destroy", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CPRect_Destroy(CPRect* p0);

	[DllImport("CPFoundation.dll", EntryPoint = "CPPoint_Make", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPPoint* CPPoint_Make(CPPoint* p0, double p1, double p2);

	[DllImport("CPFoundation.dll", EntryPoint = "CPRect_Make_CPPoint_CPSize", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPRect* CPRect_Make(CPRect* p0, CPPoint* p1, CPSize* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _getFiberPtrId();

	[DllImport("ucrtbase.dll", EntryPoint = "_cexit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	[DllImport("KERNEL32.dll", EntryPoint = "Sleep", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);

	[DllImport("ucrtbase.dll", EntryPoint = "abort", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void abort();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__FrameUnwindFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("ucrtbase.dll", EntryPoint = "terminate", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool _Init_thread_wait(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_notify();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_unlock();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_lock();

	/// <summary>
	/// Forwards h to the C++ runtime's __ExceptionPtrDestroy, the counterpart of the copy made in
	/// AssignExceptionPtr.
	/// </summary>
	internal unsafe static void DestroyExceptionPtr(exception_ptr* h)
	{
		__ExceptionPtrDestroy(h);
	}

	/// <summary>
	/// Copies _Rhs into h with __ExceptionPtrCopy and returns h, so the result can be used the way
	/// an assignment expression is.
	/// </summary>
	[SpecialName]
	internal unsafe static exception_ptr* AssignExceptionPtr(exception_ptr* h, exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy(h, _Rhs);
		return h;
	}

	/// <summary>
	/// Placement form of new: allocates nothing, ignores _Size and returns _Where, so an object can
	/// be built in memory the caller already holds.
	/// </summary>
	internal unsafe static void* @new(uint _Size, void* _Where)
	{
		return _Where;
	}

	/// <summary>
	/// Copies _Count bytes from _First2 to _First1 and returns _First1; memmove keeps the copy
	/// correct when the ranges overlap, and a count of 0 skips the call entirely, so neither
	/// pointer is touched in that case.
	/// </summary>
	internal unsafe static sbyte* CopyChars(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		sbyte* result;
		if (_Count == 0)
		{
			result = _First1;
		}
		else
		{
			result = (sbyte*)memmove(_First1, _First2, _Count);
		}
		return result;
	}

	internal unsafe static void AssignChar(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	/// <summary>
	/// Assigning one container base to another does not copy A_0: the first 4-byte word of h is set
	/// to 0 and h is returned, so the target starts with an empty first word whatever A_0 held.
	/// </summary>
	[SpecialName]
	internal unsafe static _Container_base12* AssignContainerBase(_Container_base12* h, _Container_base12* A_0)
	{
		*(int*)h = 0;
		return h;
	}

	/// <summary>
	/// Copies the first 4-byte word of _Parent into h; with a null _Parent, h is left as it was
	/// rather than cleared.
	/// </summary>
	internal unsafe static void AdoptContainer(_Iterator_base12* h, _Container_base12* _Parent)
	{
		if (_Parent != null)
		{
			*(int*)h = *(int*)_Parent;
		}
	}

	/// <summary>
	/// Allocates _Count elements of _Sz bytes and returns null for a zero count. Requests of 4096
	/// bytes or more with _Try_aligned_allocation set get a 32-byte aligned address with the raw
	/// block start stored in the 4 bytes just before it; DeallocateBytes relies on that word, so it
	/// must receive the same count and size. _Sz must be nonzero because it is used as a divisor.
	/// </summary>
	internal unsafe static void* AllocateBytes(uint _Count, uint _Sz, [MarshalAs(UnmanagedType.U1)] bool _Try_aligned_allocation)
	{
		if (_Count == 0)
		{
			return null;
		}
		// Rejects products that would overflow 32 bits before multiplying: with _Sz 4 and _Count
		// 0x40000000, uint.MaxValue / 4 is 0x3FFFFFFF, which is below the count, so
		// ThrowBadArrayNewLength runs.
		if (uint.MaxValue / _Sz < _Count)
		{
			ThrowBadArrayNewLength();
		}
		void* ptr;
		uint num = _Count * _Sz;
		// The aligned path starts at 4096 bytes; DeallocateBytes uses the same threshold to decide
		// whether to look for the stored raw address.
		if (_Try_aligned_allocation && 4096u <= num)
		{
			// The 35 extra bytes cover up to 31 bytes of padding to reach a 32-byte boundary plus
			// the 4-byte slot for the raw address.
			uint num2 = num + 35;
			// Detects wrap-around of the padded size: num 0xFFFFFFF0 plus 35 gives 0x13, which is
			// not greater than num, so the request is refused.
			if (num2 <= num)
			{
				ThrowBadArrayNewLength();
			}
			// The raw address is held as a uint, which assumes 4-byte pointers; a null result
			// stops through _invalid_parameter_noinfo_noreturn.
			uint num3 = (uint)@new(num2);
			if (num3 == 0)
			{
				_invalid_parameter_noinfo_noreturn();
			}
			// Rounds raw+35 down to a multiple of 32 and stores the raw address just below the
			// result. Raw 0x1000 gives 0x1020, a 32-byte gap; raw 0x101C also gives 0x1020, a
			// 4-byte gap, the smallest possible, so the slot at ptr-4 always lies inside the
			// allocated block.
			ptr = (void*)((num3 + 35) & 0xFFFFFFE0);
			*(int*)((byte*)ptr - 4) = (int)num3;
		}
		else
		{
			// Below 4096 bytes, or when alignment is not requested, the block comes straight from
			// new with no header word.
			ptr = @new(num);
			if (ptr == null)
			{
				_invalid_parameter_noinfo_noreturn();
			}
		}
		return ptr;
	}

	/// <summary>
	/// Frees a block from AllocateBytes. For 4096 bytes or more it assumes the aligned layout,
	/// checks that the pointer is 32-byte aligned, that the stored raw address lies below it and
	/// that the gap is 4 to 35 bytes, then frees the raw address; any failed check stops through
	/// _invalid_parameter_noinfo_noreturn.
	/// </summary>
	internal unsafe static void DeallocateBytes(void* _Ptr, uint _Count, uint _Sz)
	{
		if (_Count > uint.MaxValue / _Sz)
		{
			_invalid_parameter_noinfo_noreturn();
		}
		// The path is chosen by size alone, so count and size here must describe a block that
		// AllocateBytes gave the aligned layout; the character helpers in this file always request
		// alignment, which keeps the two sides in step.
		if (4096u <= _Count * _Sz)
		{
			if (((uint)(nint)_Ptr & 0x1F) != 0)
			{
				_invalid_parameter_noinfo_noreturn();
			}
			// Reads the raw block address that AllocateBytes saved in the 4 bytes before _Ptr.
			uint num = (uint)(*(int*)((byte*)_Ptr - 4));
			if (num >= (uint)(nint)_Ptr)
			{
				_invalid_parameter_noinfo_noreturn();
			}
			// Gap between the aligned pointer and the raw block; AllocateBytes only produces gaps
			// of 4 to 35 bytes, so a value outside that range means the header word is not the one
			// it wrote.
			uint num2 = (uint)((int)_Ptr - (int)num);
			if (4 > num2)
			{
				_invalid_parameter_noinfo_noreturn();
			}
			if (num2 > 35)
			{
				_invalid_parameter_noinfo_noreturn();
			}
			// From here on the raw address is what gets deleted, undoing the padding added during
			// allocation.
			_Ptr = (void*)num;
		}
		delete(_Ptr);
	}

	[SpecialName]
	internal unsafe static bl* AssignEmptyBase(bl* h, bl* A_0)
	{
		return h;
	}

	/// <summary>
	/// Copies the bytes of a native CPData into a new managed array of CPData_Length bytes; the
	/// length is read twice, once to size the array and once for Marshal.Copy, so the data must not
	/// change in between.
	/// </summary>
	internal unsafe static byte[] DataToBytes(CPData* Data)
	{
		byte[] array = new byte[CPData_Length(Data)];
		Marshal.Copy((IntPtr)CPData_Bytes(Data), array, 0, (int)CPData_Length(Data));
		return array;
	}

	/// <summary>
	/// DestroyStringStorage and the three methods after it have empty bodies: calling them leaves h
	/// and any memory it points to untouched, so any buffer release comes from separate calls such
	/// as DeallocateChars.
	/// </summary>
	internal unsafe static void DestroyStringStorage(cz* h)
	{
	}

	internal unsafe static void DestroyStringPair(dd* h)
	{
	}

	internal unsafe static void DestroyStringVal(dh* h)
	{
	}

	internal unsafe static void DestroyStringBuffer(dh._Bxty* h)
	{
	}

	/// <summary>
	/// Returns r, not h; the _Nil argument only selects this overload.
	/// </summary>
	internal unsafe static di* GetAllocatorRef(di* h, di* r, _Nil A_0)
	{
		return r;
	}

	/// <summary>
	/// The object at h keeps its current length as a uint at byte offset 16 and its capacity at
	/// offset 20 (see GetCapacityRef); GetSizeRefConst reads the same length slot.
	/// </summary>
	internal unsafe static uint* GetSizeRef(cz* h)
	{
		return (uint*)((byte*)h + 16);
	}

	/// <summary>
	/// These accessors return h itself under another pointer type: the allocator, buffer and value
	/// views all start at byte offset 0 of the object.
	/// </summary>
	internal unsafe static di* GetAllocator(cz* h)
	{
		return (di*)h;
	}

	internal unsafe static di* GetAllocatorConst(cz* h)
	{
		return (di*)h;
	}

	internal unsafe static di* GetPairAllocator(dd* h)
	{
		return (di*)h;
	}

	internal unsafe static di* GetPairAllocatorConst(dd* h)
	{
		return (di*)h;
	}

	internal unsafe static dv* CopyAllocator(dv* h, dv* _Al)
	{
		return h;
	}

	/// <summary>
	/// Element size 1 makes _Count a byte count; it must equal the count used with AllocateChars so
	/// DeallocateBytes takes the same aligned or plain path.
	/// </summary>
	internal unsafe static void DeallocateChars(di* h, sbyte* _Ptr, uint _Count)
	{
		DeallocateBytes(_Ptr, _Count, 1u);
	}

	internal unsafe static uint* GetCapacityRef(cz* h)
	{
		return (uint*)((byte*)h + 20);
	}

	internal unsafe static uint* GetSizeRefConst(cz* h)
	{
		return (uint*)((byte*)h + 16);
	}

	internal unsafe static dh._Bxty* GetBuffer(cz* h)
	{
		return (dh._Bxty*)h;
	}

	internal unsafe static dh* GetStringVal(cz* h)
	{
		return (dh*)h;
	}

	internal unsafe static dh* GetStringValConst(cz* h)
	{
		return (dh*)h;
	}

	/// <summary>
	/// Returns how many of _Size characters fit after offset _Off, using the length at byte offset
	/// 16: length 10, _Off 3, _Size 20 gives 7, while _Size 5 stays 5. _Off must not exceed the
	/// length, since the unsigned subtraction would otherwise wrap to a huge value and _Size would
	/// pass through unclamped.
	/// </summary>
	internal unsafe static uint ClampSuffixSize(bm* h, uint _Off, uint _Size)
	{
		uint num = (uint)(*(int*)((byte*)h + 16)) - _Off;
		uint result;
		if (_Size > num)
		{
			result = num;
		}
		else
		{
			result = _Size;
		}
		return result;
	}

	internal unsafe static dh* GetPairStringVal(dd* h)
	{
		return (dh*)h;
	}

	internal unsafe static dh* GetPairStringValConst(dd* h)
	{
		return (dh*)h;
	}

	/// <summary>
	/// Returns uint.MaxValue - 1 as the largest size, one below the limit the allocator helpers
	/// report.
	/// </summary>
	internal unsafe static uint GetMaxSize(bm* h)
	{
		return 4294967294u;
	}

	[SpecialName]
	internal unsafe static dw* AssignProxyAllocator(dw* h, dw* A_0)
	{
		return h;
	}

	internal unsafe static void DeallocateCharsWith(dv* h, sbyte* _Ptr, uint _Count)
	{
		DeallocateBytes(_Ptr, _Count, 1u);
	}

	[SpecialName]
	internal unsafe static dv* AssignAllocator(dv* h, dv* A_0)
	{
		return h;
	}

	/// <summary>
	/// GetAllocatorMaxSize, GetMaxSizeOf and GetAllocatorLimit each report uint.MaxValue regardless
	/// of their arguments.
	/// </summary>
	internal unsafe static uint GetAllocatorMaxSize(di* h, _Nil A_0)
	{
		return uint.MaxValue;
	}

	/// <summary>
	/// Passes true for alignment on every call, so blocks of 4096 bytes or more carry the header
	/// DeallocateChars expects; a count of 0 returns null.
	/// </summary>
	internal unsafe static sbyte* AllocateChars(di* h, uint _Count)
	{
		return (sbyte*)AllocateBytes(_Count, 1u, true);
	}

	internal unsafe static uint GetMaxSizeOf(dv* _Al)
	{
		return uint.MaxValue;
	}

	/// <summary>
	/// Same as AllocateChars for the other allocator type; pairs with DeallocateCharsWith.
	/// </summary>
	internal unsafe static sbyte* AllocateCharsWith(dv* h, uint _Count)
	{
		return (sbyte*)AllocateBytes(_Count, 1u, true);
	}

	internal unsafe static uint GetAllocatorLimit(dv* h)
	{
		return uint.MaxValue;
	}

	internal unsafe static di* ForwardAllocator(di* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns h unchanged and ignores _Right; the Forward* helpers around it likewise return their
	/// argument as given.
	/// </summary>
	internal unsafe static di* ConvertAllocator(di* h, dv* _Right)
	{
		return h;
	}

	internal unsafe static sbyte** ForwardCharPtrRef(sbyte** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// DestroyCharPtr and its With and In variants do nothing; the slot keeps its value.
	/// </summary>
	internal unsafe static void DestroyCharPtr(di* h, sbyte** _Ptr)
	{
	}

	internal unsafe static sbyte* ForwardCharPtr(sbyte* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Writes *_Val into the slot at _Ptr and skips the write when _Ptr is null, in which case _Val
	/// is not read either.
	/// </summary>
	internal unsafe static void ConstructCharPtr(di* h, sbyte** _Ptr, sbyte** _Val)
	{
		if (_Ptr != null)
		{
			*_Ptr = *_Val;
		}
	}

	internal unsafe static dh._Bxty* ForwardBuffer(dh._Bxty* h)
	{
		return h;
	}

	internal unsafe static di* ForwardAllocatorRef(di* _Arg)
	{
		return _Arg;
	}

	internal unsafe static dv* ForwardAllocatorOf(dv* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void DestroyCharPtrWith(dv* _Al, sbyte** _Ptr)
	{
	}

	internal unsafe static sbyte** ForwardCharPtrArg(sbyte** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ConstructCharPtrWith(dv* _Al, sbyte** _Ptr, sbyte** _Val)
	{
		if (_Ptr != null)
		{
			*_Ptr = *_Val;
		}
	}

	internal unsafe static di* CopyAllocatorRef(di* h, di* _Right)
	{
		return h;
	}

	internal unsafe static void DestroyCharPtrIn(dv* h, sbyte** _Ptr)
	{
	}

	internal unsafe static void ConstructCharPtrIn(dv* h, sbyte** _Ptr, sbyte** _Val)
	{
		if (_Ptr != null)
		{
			*_Ptr = *_Val;
		}
	}

	/// <summary>
	/// Passes the four float components to azc, azd, aze and azf in red, green, blue, alpha order;
	/// the accepted range is whatever those setters allow.
	/// </summary>
	internal unsafe static void SetColorComponents(OBColor* h, float Red, float Green, float Blue, float Alpha)
	{
		azc(h, Red);
		azd(h, Green);
		aze(h, Blue);
		azf(h, Alpha);
	}

	/// <summary>
	/// Shifts the red byte into the low 8 bits and lets ByteFromArgb scale it: ARGB 0xFF336699
	/// gives 0x33 = 51, which becomes 0.2.
	/// </summary>
	internal static float RedFromArgb(int ARGB)
	{
		return ByteFromArgb(ARGB >> 16);
	}

	/// <summary>
	/// Same for green: 0xFF336699 &gt;&gt; 8 leaves 0x66 = 102 in the low byte, giving 0.4; blue
	/// takes the low byte directly, 0x99 = 153, giving 0.6.
	/// </summary>
	internal static float GreenFromArgb(int ARGB)
	{
		return ByteFromArgb(ARGB >> 8);
	}

	internal static float BlueFromArgb(int ARGB)
	{
		return ByteFromArgb(ARGB);
	}

	/// <summary>
	/// Keeps only the low byte, so bits left over from the shifts above are dropped, and maps
	/// 0..255 onto 0.0..1.0 by dividing by 255.
	/// </summary>
	internal static float ByteFromArgb(int ARGB)
	{
		return (float)((byte)ARGB / 255.0);
	}

	/// <summary>
	/// Packs four 0..1 components into one ARGB int with alpha in the top byte: 1.0, 0.2, 0.4, 0.6
	/// scale to 255, 51, 102, 153 and give 0xFF336699. Scaling truncates instead of rounding and
	/// each byte is masked with 0xFF, so 1.5 (382) wraps to 126 instead of clamping to 255.
	/// </summary>
	internal static int ArgbFromComponents(float ARGBAlpha, float ARGBRed, float ARGBGreen, float ARGBBlue)
	{
		return (((((((int)(uint)(ARGBAlpha * 255.0) & 0xFF) << 8) | ((int)(uint)(ARGBRed * 255.0) & 0xFF)) << 8) | ((int)(uint)(ARGBGreen * 255.0) & 0xFF)) << 8) | ((int)(uint)(ARGBBlue * 255.0) & 0xFF);
	}

	/// <summary>
	/// Returns whatever azn computes for h; the reverse direction is ArgbFromComponents.
	/// </summary>
	internal unsafe static int ColorToArgb(OBColor* h)
	{
		return azn(h);
	}

	/// <summary>
	/// This and the other Assign* methods whose body is only a return copy nothing from A_0; after
	/// the call h holds exactly what it held before.
	/// </summary>
	internal unsafe static OBDirectoryOpenDialog* AssignDirectoryOpenDialog(OBDirectoryOpenDialog* h, OBDirectoryOpenDialog* A_0)
	{
		return h;
	}

	/// <summary>
	/// Raises a Win32 structured exception with the given code and flags and no extra arguments.
	/// </summary>
	internal unsafe static void RaiseStructuredException(uint dwExceptionCode, uint dwExceptionFlags)
	{
		RaiseException(dwExceptionCode, dwExceptionFlags, 0u, null);
	}

	/// <summary>
	/// Stores hr in the first 4-byte word of h and returns h.
	/// </summary>
	internal unsafe static CAtlException* InitAtlException(CAtlException* h, int hr)
	{
		*(int*)h = hr;
		return h;
	}

	/// <summary>
	/// Does nothing; DeleteCriticalSection is called from TermCriticalSection instead.
	/// </summary>
	internal unsafe static void DestroyCriticalSection(CComCriticalSection* h)
	{
	}

	/// <summary>
	/// Returns 0 on success; when InitializeCriticalSectionEx fails, the Win32 error from
	/// GetLastError is converted by HRESULT_FROM_WIN32.
	/// </summary>
	internal unsafe static int InitCriticalSection(CComCriticalSection* h)
	{
		int result = 0;
		if (InitializeCriticalSectionEx((_RTL_CRITICAL_SECTION*)h, 0u, 0u) == 0)
		{
			result = HRESULT_FROM_WIN32(GetLastError());
		}
		return result;
	}

	/// <summary>
	/// Deletes the critical section at h and reports 0 in every case; h must have been set up by
	/// InitCriticalSection first.
	/// </summary>
	internal unsafe static int TermCriticalSection(CComCriticalSection* h)
	{
		DeleteCriticalSection((_RTL_CRITICAL_SECTION*)h);
		return 0;
	}

	/// <summary>
	/// Reads the module instance handle stored as a pointer at byte offset 4 of h.
	/// </summary>
	internal unsafe static HINSTANCE__* GetModuleInstance(CAtlBaseModule* h)
	{
		return *(HINSTANCE__**)((byte*)h + 4);
	}

	/// <summary>
	/// Replaces h's string pointer with a fresh copy of src's without freeing what h held before. A
	/// null src leaves h null without error.
	/// </summary>
	[SpecialName]
	internal unsafe static CComBSTR* CopyBstr(CComBSTR* h, CComBSTR* src)
	{
		char* pszStrSrc = CopyBstrValue(src);
		*(char**)h = pszStrSrc;
		// A null copy from a non-null source means the allocation failed, and azu is then called
		// with an HRESULT value.
		if ((*(char**)src != null) && (pszStrSrc == null))
		{
			azu(-2147024882);
		}
		return h;
	}

	/// <summary>
	/// Returns null for a null source; otherwise allocates a new string of exactly SysStringByteLen
	/// bytes copied from the source, so content past an embedded zero is kept. The caller owns the
	/// returned string.
	/// </summary>
	internal unsafe static char* CopyBstrValue(CComBSTR* h)
	{
		uint num = (uint)(*(char**)h);
		if (num == 0)
		{
			return null;
		}
		if (num != 0)
		{
			return SysAllocStringByteLen(*(sbyte**)h, SysStringByteLen((char*)num));
		}
		return SysAllocStringByteLen(null, 0u);
	}

	/// <summary>
	/// True when the first slot of h holds no string.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsBstrNull(CComBSTR* h)
	{
		return (*(char**)h == null);
	}

	/// <summary>
	/// Frees the string in h's slot but leaves the pointer there, so the slot must be overwritten
	/// before h is read or freed again.
	/// </summary>
	internal unsafe static void FreeBstr(CComBSTR* h)
	{
		SysFreeString(*(char**)h);
	}

	/// <summary>
	/// Copies varSrc into h after zeroing h's type field, so VariantCopy does not act on whatever h
	/// held before. On a failing HRESULT the type field is set to 10 and the HRESULT is stored at
	/// byte offset 8 before azu is called with it.
	/// </summary>
	[SpecialName]
	internal unsafe static CComVariant* CopyVariant(CComVariant* h, CComVariant* varSrc)
	{
		*(short*)h = 0;
		int num = VariantCopy((tagVARIANT*)h, (tagVARIANT*)varSrc);
		if (num < 0)
		{
			*(short*)h = 10;
			*(int*)((byte*)h + 8) = num;
			azu(num);
		}
		return h;
	}

	/// <summary>
	/// Unlike CopyVariant, leaves h's type field as it is before copying and returns the HRESULT
	/// without recording it or calling azu.
	/// </summary>
	internal unsafe static int CopyVariantFrom(CComVariant* h, tagVARIANT* pSrc)
	{
		return VariantCopy((tagVARIANT*)h, pSrc);
	}

	/// <summary>
	/// Copies into h without clearing it first; on failure records type 10 and the HRESULT at byte
	/// offset 8, as CopyVariant does, and calls azu.
	/// </summary>
	internal unsafe static void InternalCopyVariant(CComVariant* h, tagVARIANT* pSrc)
	{
		int num = VariantCopy((tagVARIANT*)h, pSrc);
		if (num < 0)
		{
			*(short*)h = 10;
			*(int*)((byte*)h + 8) = num;
			azu(num);
		}
	}

	/// <summary>
	/// Moves ownership: the handle in h goes to r and h's slot is zeroed, so only r holds it
	/// afterwards. Any handle r already held is overwritten without being closed.
	/// </summary>
	[SpecialName]
	internal unsafe static CHandle* MoveHandle(CHandle* r, CHandle* h)
	{
		void* m = (void*)(*(int*)h);
		*(int*)h = 0;
		*(void**)r = m;
		return r;
	}

	/// <summary>
	/// Stores h in r's slot, overwriting any handle already there without closing it.
	/// </summary>
	internal unsafe static void AttachHandle(CHandle* r, void* h)
	{
		*(void**)r = h;
	}

	/// <summary>
	/// Returns the handle to the caller and zeroes the slot, so h no longer refers to it.
	/// </summary>
	internal unsafe static void* DetachHandle(CHandle* h)
	{
		void* p = (void*)(*(int*)h);
		*(int*)h = 0;
		return p;
	}

	internal unsafe static CAtlReleaseManagedClassFactories* InitReleaseManagedClassFactories(CAtlReleaseManagedClassFactories* h)
	{
		return h;
	}

	/// <summary>
	/// Passes the address of bcf to _atexit_m; RegisterDialogsExit and RegisterFileSupportExit do
	/// the same for blf and brg.
	/// </summary>
	internal unsafe static void RegisterClassFactoriesExit()
	{
		_atexit_m((delegate*<void>)(&bcf));
	}

	/// <summary>
	/// Transfers the three words of key (handle at offset 0, samWOW64 at 4, transaction manager
	/// pointer at 8) into h and zeroes them in key, so key no longer refers to the registry key.
	/// Any key h held is overwritten without being closed.
	/// </summary>
	[SpecialName]
	internal unsafe static CRegKey* MoveRegKey(CRegKey* h, CRegKey* key)
	{
		uint samWOW64 = (uint)(*(int*)((byte*)key + 4));
		CAtlTransactionManager* transactionManager = (CAtlTransactionManager*)(*(int*)((byte*)key + 8));
		HKEY__* p = (HKEY__*)(*(int*)key);
		*(int*)key = 0;
		*(int*)((byte*)key + 4) = 0;
		*(int*)((byte*)key + 8) = 0;
		*(HKEY__**)h = p;
		*(int*)((byte*)h + 4) = (int)samWOW64;
		*(CAtlTransactionManager**)((byte*)h + 8) = transactionManager;
		return h;
	}

	/// <summary>
	/// Returns the handle and clears all three words, leaving h empty; the caller becomes
	/// responsible for the returned key.
	/// </summary>
	internal unsafe static HKEY__* DetachRegKey(CRegKey* h)
	{
		HKEY__* p = (HKEY__*)(*(int*)h);
		*(int*)h = 0;
		*(int*)((byte*)h + 4) = 0;
		*(int*)((byte*)h + 8) = 0;
		return p;
	}

	/// <summary>
	/// Adopts hKey and clears the samWOW64 and transaction manager words, so the attached key
	/// carries neither.
	/// </summary>
	internal unsafe static void AttachRegKey(CRegKey* h, HKEY__* hKey)
	{
		*(HKEY__**)h = hKey;
		*(int*)((byte*)h + 4) = 0;
		*(int*)((byte*)h + 8) = 0;
	}

	/// <summary>
	/// Returns -2147024809 without touching anything when pWinModule is null or its first word is
	/// not 44. Otherwise it clears the word at offset 28 and returns the result of setting up the
	/// critical section at offset 4.
	/// </summary>
	internal unsafe static int InitWinModule(_ATL_WIN_MODULE70* pWinModule)
	{
		if (pWinModule == null)
		{
			return -2147024809;
		}
		if (*(int*)pWinModule != 44)
		{
			return -2147024809;
		}
		*(int*)((byte*)pWinModule + 28) = 0;
		return InitCriticalSection((CComCriticalSection*)((byte*)pWinModule + 4));
	}

	/// <summary>
	/// Frees the string whose pointer sits in the first slot of h; the slot keeps its old value.
	/// </summary>
	internal unsafe static void FreeStringDispId(CComTypeInfoHolder.stringdispid* h)
	{
		SysFreeString(*(char**)h);
	}

	/// <summary>
	/// Allocates 28 bytes and builds the object in place with bli, returning it typed as the base
	/// dialog; a null allocation returns null. If bli throws, the block is freed with the same
	/// 28-byte size and the exception is rethrown.
	/// </summary>
	internal unsafe static OBDirectoryOpenDialog* CreateDirectoryOpenDialog()
	{
		OBWDirectoryOpenDialog* ptr = (OBWDirectoryOpenDialog*)@new(28u);
		try
		{
			if (ptr != null)
			{
				return (OBDirectoryOpenDialog*)bli(ptr);
			}
			return null;
		}
		catch
		{
			delete(ptr, 28u);
			throw;
		}
	}

	/// <summary>
	/// Returns the address of element nIndex in an array of 2-byte elements whose data pointer is
	/// at offset 0 and count at offset 4; index 3 is base + 6 bytes. An index below 0 or at or
	/// above the count raises structured exception 3221225612 with flag 1 instead, and null is
	/// returned only if execution resumes.
	/// </summary>
	internal unsafe static ushort* GetArrayElement(nb* h, int nIndex)
	{
		if ((nIndex >= 0) && (nIndex < *(int*)((byte*)h + 4)))
		{
			return (ushort*)(*(uint*)h) + nIndex;
		}
		RaiseException(3221225612u, 1u, 0u, null);
		return null;
	}

	/// <summary>
	/// Frees the data block with free when one is present, then zeroes the pointer, the count at
	/// offset 4 and the word at offset 8, leaving h in the state InitArray produces.
	/// </summary>
	internal unsafe static void RemoveAllArray(nb* h)
	{
		uint num = (uint)(*(int*)h);
		if (num != 0)
		{
			free((void*)num);
			*(int*)h = 0;
		}
		*(int*)((byte*)h + 4) = 0;
		*(int*)((byte*)h + 8) = 0;
	}

	/// <summary>
	/// The element count lives at offset 4.
	/// </summary>
	internal unsafe static int GetArraySize(nb* h)
	{
		return *(int*)((byte*)h + 4);
	}

	/// <summary>
	/// Zeroes the data pointer, the count and the word at offset 8; RemoveAllArray treats a zero
	/// pointer as nothing to free.
	/// </summary>
	internal unsafe static nb* InitArray(nb* h)
	{
		*(int*)h = 0;
		*(int*)((byte*)h + 4) = 0;
		*(int*)((byte*)h + 8) = 0;
		return h;
	}

	/// <summary>
	/// This overload and the 22 that follow ignore the category name and return h without writing
	/// to it.
	/// </summary>
	internal unsafe static nu* InitTraceCategory(nu* h, char* pszCategoryName)
	{
		return h;
	}

	internal unsafe static nw* InitTraceCategory(nw* h, char* pszCategoryName)
	{
		return h;
	}

	internal unsafe static ny* InitTraceCategory(ny* h, char* pszCategoryName)
	{
		return h;
	}

	internal unsafe static oa* InitTraceCategory(oa* h, char* pszCategoryName)
	{
		return h;
	}

	internal unsafe static oc* InitTraceCategory(oc* h, char* pszCategoryName)
	{
		return h;
	}

	internal unsafe static oe* InitTraceCategory(oe* h, char* pszCategoryName)
	{
		return h;
	}

	internal unsafe static og* InitTraceCategory(og* h, char* pszCategoryName)
	{
		return h;
	}

	internal unsafe static oi* InitTraceCategory(oi* h, char* pszCategoryName)
	{
		return h;
	}

	internal unsafe static ok* InitTraceCategory(ok* h, char* pszCategoryName)
	{
		return h;
	}

	internal unsafe static om* InitTraceCategory(om* h, char* pszCategoryName)
	{
		return h;
	}

	internal unsafe static op* InitTraceCategory(op* h, char* pszCategoryName)
	{
		return h;
	}

	internal unsafe static os* InitTraceCategory(os* h, char* pszCategoryName)
	{
		return h;
	}

	internal unsafe static ou* InitTraceCategory(ou* h, char* pszCategoryName)
	{
		return h;
	}

	internal unsafe static ow* InitTraceCategory(ow* h, char* pszCategoryName)
	{
		return h;
	}

	internal unsafe static oy* InitTraceCategory(oy* h, char* pszCategoryName)
	{
		return h;
	}

	internal unsafe static pa* InitTraceCategory(pa* h, char* pszCategoryName)
	{
		return h;
	}

	internal unsafe static pc* InitTraceCategory(pc* h, char* pszCategoryName)
	{
		return h;
	}

	internal unsafe static pe* InitTraceCategory(pe* h, char* pszCategoryName)
	{
		return h;
	}

	internal unsafe static pg* InitTraceCategory(pg* h, char* pszCategoryName)
	{
		return h;
	}

	internal unsafe static pi* InitTraceCategory(pi* h, char* pszCategoryName)
	{
		return h;
	}

	internal unsafe static pk* InitTraceCategory(pk* h, char* pszCategoryName)
	{
		return h;
	}

	internal unsafe static pm* InitTraceCategory(pm* h, char* pszCategoryName)
	{
		return h;
	}

	internal unsafe static po* InitTraceCategory(po* h, char* pszCategoryName)
	{
		return h;
	}

	/// <summary>
	/// Same effect as RemoveAllArray: frees the data and zeroes all three words.
	/// </summary>
	internal unsafe static void DestroyArray(nb* h)
	{
		RemoveAllArray(h);
	}

	/// <summary>
	/// Turns a Win32 error code into an HRESULT. Codes that are 0 or already negative as an int
	/// pass through unchanged; others keep their low 16 bits under 0x80070000, so 5 becomes
	/// 0x80070005 and 0x12345 becomes 0x80072345, dropping the high bits.
	/// </summary>
	internal static int HRESULT_FROM_WIN32(uint x)
	{
		uint result;
		if ((int)x <= 0)
		{
			result = x;
		}
		else
		{
			result = ((x & 0xFFFF) | 0x80070000u);
		}
		return (int)result;
	}

	internal unsafe static OBFileDialog* AssignFileDialog(OBFileDialog* h, OBFileDialog* A_0)
	{
		return h;
	}

	internal unsafe static OBFileOpenDialog* AssignFileOpenDialog(OBFileOpenDialog* h, OBFileOpenDialog* A_0)
	{
		return h;
	}

	/// <summary>
	/// Same pattern as CreateDirectoryOpenDialog with a 4-byte object built by boi: a null
	/// allocation returns null, and a throwing constructor frees the 4 bytes and rethrows.
	/// </summary>
	internal unsafe static OBFileOpenDialog* CreateFileOpenDialog()
	{
		OBWFileOpenDialog* ptr = (OBWFileOpenDialog*)@new(4u);
		try
		{
			if (ptr != null)
			{
				return (OBFileOpenDialog*)boi(ptr);
			}
			return null;
		}
		catch
		{
			delete(ptr, 4u);
			throw;
		}
	}

	internal unsafe static OBFileSaveDialog* AssignFileSaveDialog(OBFileSaveDialog* h, OBFileSaveDialog* A_0)
	{
		return h;
	}

	/// <summary>
	/// As CreateFileOpenDialog, with bpb building the 4-byte save dialog.
	/// </summary>
	internal unsafe static OBFileSaveDialog* CreateFileSaveDialog()
	{
		OBWFileSaveDialog* ptr = (OBWFileSaveDialog*)@new(4u);
		try
		{
			if (ptr != null)
			{
				return (OBFileSaveDialog*)bpb(ptr);
			}
			return null;
		}
		catch
		{
			delete(ptr, 4u);
			throw;
		}
	}

	/// <summary>
	/// Ignores its argument; nothing in h changes.
	/// </summary>
	internal unsafe static void SetShouldPromptOnOverWrite(OBFileSaveDialog* h, [MarshalAs(UnmanagedType.U1)] bool ShouldPromptOnOverWrite)
	{
	}

	/// <summary>
	/// Copies the font name (a CPString at offset 12) through CPString_Assign and the size (float
	/// at 4) and style (int at 8) word by word; the first 4 bytes of h are not copied. Returns h so
	/// assignments can chain.
	/// </summary>
	internal unsafe static OBFontSpec* AssignFontSpec(OBFontSpec* h, OBFontSpec* Font)
	{
		CPString_Assign((CPString*)((byte*)h + 12), (CPString*)((byte*)Font + 12));
		*(float*)((byte*)h + 4) = *(float*)((byte*)Font + 4);
		*(int*)((byte*)h + 8) = *(int*)((byte*)Font + 8);
		return h;
	}

	/// <summary>
	/// The name, style and size accessors below read or write those same three offsets; the Ref
	/// variants return pointers into h that are valid only while h is.
	/// </summary>
	internal unsafe static void SetFontName(OBFontSpec* h, CPString* Name)
	{
		CPString_Assign((CPString*)((byte*)h + 12), Name);
	}

	internal unsafe static CPString* GetFontName(OBFontSpec* h)
	{
		return (CPString*)((byte*)h + 12);
	}

	internal unsafe static void SetFontStyle(OBFontSpec* h, int Style)
	{
		*(int*)((byte*)h + 8) = Style;
	}

	internal unsafe static int GetFontStyle(OBFontSpec* h)
	{
		return *(int*)((byte*)h + 8);
	}

	internal unsafe static int* GetFontStyleRef(OBFontSpec* h)
	{
		return (int*)((byte*)h + 8);
	}

	internal unsafe static void SetFontSize(OBFontSpec* h, float Size)
	{
		*(float*)((byte*)h + 4) = Size;
	}

	internal unsafe static float GetFontSize(OBFontSpec* h)
	{
		return *(float*)((byte*)h + 4);
	}

	internal unsafe static float* GetFontSizeRef(OBFontSpec* h)
	{
		return (float*)((byte*)h + 4);
	}

	/// <summary>
	/// Runs bhr on h, then frees its 32 bytes only when bit 0 of flags is set, so flags 1 destroys
	/// and frees while 0 only runs bhr. h is returned either way but must not be dereferenced after
	/// a free.
	/// </summary>
	internal unsafe static void* DestroyAndFreeImage(OBImage* h, uint flags)
	{
		bhr(h);
		if ((flags & 1) != 0)
		{
			delete(h, 32u);
		}
		return h;
	}

	/// <summary>
	/// Memory from AllocGdiplusMemory goes back through GdipFree; FreeGdiplusMemory and
	/// FreeGdiplusArray make the same call for single objects and arrays.
	/// </summary>
	internal unsafe static void FreeGdiplusMemory(void* in_pVoid)
	{
		GdipFree(in_pVoid);
	}

	internal unsafe static void* AllocGdiplusMemory(uint in_size)
	{
		return GdipAlloc(in_size);
	}

	internal unsafe static void FreeGdiplusArray(void* in_pVoid)
	{
		GdipFree(in_pVoid);
	}

	/// <summary>
	/// AssignSizeF, AssignSize, AssignPointF and AssignPoint each copy two 4-byte fields at offsets
	/// 0 and 4 and return h.
	/// </summary>
	[SpecialName]
	internal unsafe static SizeF* AssignSizeF(SizeF* h, SizeF* size)
	{
		*(float*)h = *(float*)size;
		*(float*)((byte*)h + 4) = *(float*)((byte*)size + 4);
		return h;
	}

	[SpecialName]
	internal unsafe static Size* AssignSize(Size* h, Size* size)
	{
		*(int*)h = *(int*)size;
		*(int*)((byte*)h + 4) = *(int*)((byte*)size + 4);
		return h;
	}

	[SpecialName]
	internal unsafe static PointF* AssignPointF(PointF* h, PointF* point)
	{
		*(float*)h = *(float*)point;
		*(float*)((byte*)h + 4) = *(float*)((byte*)point + 4);
		return h;
	}

	[SpecialName]
	internal unsafe static Point* AssignPoint(Point* h, Point* point)
	{
		*(int*)h = *(int*)point;
		*(int*)((byte*)h + 4) = *(int*)((byte*)point + 4);
		return h;
	}

	/// <summary>
	/// The color is one 32-bit ARGB word at offset 0, written here and read back by GetColorValue.
	/// </summary>
	internal unsafe static Color* InitColor(Color* h, uint argb)
	{
		*(int*)h = (int)argb;
		return h;
	}

	internal unsafe static uint GetColorValue(Color* h)
	{
		return *(uint*)h;
	}

	/// <summary>
	/// Records a failure in the status word at offset 8 and returns it; an Ok status is returned
	/// without writing, so the most recent failure stays recorded until GetLastImageStatus reads
	/// and clears it.
	/// </summary>
	internal unsafe static Status SetImageStatus(Image* h, Status status)
	{
		if (status != Status.Ok)
		{
			*(int*)((byte*)h + 8) = (int)status;
			return status;
		}
		return Status.Ok;
	}

	/// <summary>
	/// Clears h's native pointer, then lets GdipCloneStringFormat write the clone into it and
	/// stores the returned status, Ok included, at offset 4.
	/// </summary>
	[SpecialName]
	internal unsafe static StringFormat* CopyStringFormat(StringFormat* h, StringFormat* source)
	{
		*(int*)h = 0;
		*(int*)((byte*)h + 4) = (int)GdipCloneStringFormat(*(GpStringFormat**)source, (GpStringFormat**)h);
		return h;
	}

	/// <summary>
	/// Graphics paths keep the native pointer at offset 0 and the last failure at offset 4, the
	/// same layout Graphics uses.
	/// </summary>
	internal unsafe static void SetNativePath(GraphicsPath* h, GpPath* nativePath)
	{
		*(GpPath**)h = nativePath;
	}

	internal unsafe static Status SetPathStatus(GraphicsPath* h, Status status)
	{
		if (status != Status.Ok)
		{
			*(int*)((byte*)h + 4) = (int)status;
			return status;
		}
		return Status.Ok;
	}

	/// <summary>
	/// Deletes the native graphics object but leaves its pointer in h.
	/// </summary>
	internal unsafe static void DeleteGraphics(Graphics* h)
	{
		GdipDeleteGraphics(*(GpGraphics**)h);
	}

	/// <summary>
	/// Draws image into the rectangle, taking the native image from offset 4 of image or passing
	/// null to GDI+ when image is null; a failing status is stored at offset 4 of h and returned,
	/// while Ok leaves the stored status alone.
	/// </summary>
	internal unsafe static Status DrawImage(Graphics* h, Image* image, float x, float y, float width, float height)
	{
		GpImage* nativeImage = null;
		if (image != null)
		{
			nativeImage = *(GpImage**)((byte*)image + 4);
		}
		Status status = GdipDrawImageRect(*(GpGraphics**)h, nativeImage, x, y, width, height);
		if (status != Status.Ok)
		{
			*(int*)((byte*)h + 4) = (int)status;
			return status;
		}
		return Status.Ok;
	}

	/// <summary>
	/// Integer-coordinate version of the method above, calling GdipDrawImageRectI with the same
	/// null handling and status recording.
	/// </summary>
	internal unsafe static Status DrawImage(Graphics* h, Image* image, int x, int y, int width, int height)
	{
		GpImage* nativeImage = null;
		if (image != null)
		{
			nativeImage = *(GpImage**)((byte*)image + 4);
		}
		Status status = GdipDrawImageRectI(*(GpGraphics**)h, nativeImage, x, y, width, height);
		if (status != Status.Ok)
		{
			*(int*)((byte*)h + 4) = (int)status;
			return status;
		}
		return Status.Ok;
	}

	/// <summary>
	/// Graphics keeps its native pointer at offset 0; SetGraphicsStatus below follows the same
	/// store-only-failures rule as SetImageStatus.
	/// </summary>
	internal unsafe static void SetNativeGraphics(Graphics* h, GpGraphics* graphics)
	{
		*(GpGraphics**)h = graphics;
	}

	internal unsafe static Status SetGraphicsStatus(Graphics* h, Status status)
	{
		if (status != Status.Ok)
		{
			*(int*)((byte*)h + 4) = (int)status;
			return status;
		}
		return Status.Ok;
	}

	/// <summary>
	/// Saves the native image at offset 4 to filename with the given encoder CLSID and parameters;
	/// a failure is stored at offset 8 as in SetImageStatus.
	/// </summary>
	internal unsafe static Status SaveImage(Image* h, char* filename, _GUID* clsidEncoder, EncoderParameters* encoderParams)
	{
		Status status = GdipSaveImageToFile(*(GpImage**)((byte*)h + 4), filename, clsidEncoder, encoderParams);
		if (status != Status.Ok)
		{
			*(int*)((byte*)h + 8) = (int)status;
			return status;
		}
		return Status.Ok;
	}

	/// <summary>
	/// Returns the recorded status and resets the word to 0, so a second call right after reports
	/// no error.
	/// </summary>
	internal unsafe static Status GetLastImageStatus(Image* h)
	{
		int num = *(int*)((byte*)h + 8);
		*(int*)((byte*)h + 8) = 0;
		return (Status)num;
	}

	/// <summary>
	/// Images keep their native pointer at offset 4 and last status at offset 8.
	/// </summary>
	internal unsafe static void SetNativeImage(Image* h, GpImage* nativeImage)
	{
		*(GpImage**)((byte*)h + 4) = nativeImage;
	}

	/// <summary>
	/// Creates a GDI bitmap handle from the native bitmap at offset 4, using colorBackground's ARGB
	/// word as the background; the caller owns the returned handle and releases it with
	/// DeleteObject.
	/// </summary>
	internal unsafe static Status GetHBitmap(Bitmap* h, Color* colorBackground, HBITMAP__** hbmReturn)
	{
		Status status = GdipCreateHBITMAPFromBitmap(*(GpBitmap**)((byte*)h + 4), hbmReturn, *(uint*)colorBackground);
		if (status != Status.Ok)
		{
			*(int*)((byte*)h + 8) = (int)status;
			return status;
		}
		return Status.Ok;
	}

	/// <summary>
	/// GetImageEncodersSize reports the count and total byte size that GetImageEncoders then
	/// expects; a buffer of that size must be passed to the second call.
	/// </summary>
	internal unsafe static Status GetImageEncodersSize(uint* numEncoders, uint* size)
	{
		return GdipGetImageEncodersSize(numEncoders, size);
	}

	internal unsafe static Status GetImageEncoders(uint numEncoders, uint size, ImageCodecInfo* encoders)
	{
		return GdipGetImageEncoders(numEncoders, size, encoders);
	}

	/// <summary>
	/// Only reinterprets the pointer; no check is made that GDIImage refers to an Image.
	/// </summary>
	internal unsafe static Image* GDIImageCast(void* GDIImage)
	{
		return (Image*)GDIImage;
	}

	/// <summary>
	/// Decrements the GDI+ user count ajd and shuts GDI+ down with token aje once it reaches 0,
	/// then clears the token. Each call must pair with an earlier increment of ajd, since a call at
	/// 0 wraps the uint to uint.MaxValue and skips the shutdown.
	/// </summary>
	internal static void ShutdownGdiplus()
	{
		ajd -= 1u;
		if (ajd == 0)
		{
			GdiplusShutdown(aje);
			aje = 0u;
		}
	}

	/// <summary>
	/// Validity is decided by CPObject_IsValid, treating the image as a CPObject at the same
	/// address.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsImageValid(OBImage* h)
	{
		return CPObject_IsValid((CPObject*)h);
	}

	[SpecialName]
	internal unsafe static vg* AssignEmptyValue(vg* h, vg* A_0)
	{
		return h;
	}

	/// <summary>
	/// Copies the byte flag at offset 4 and seven CPStrings laid out 16 bytes apart from offset 8
	/// to offset 104; the last one ends at byte 120, the size the matching DestroyAndFree method
	/// frees.
	/// </summary>
	internal unsafe static OBShopifyOAuth2* CopyShopifyOAuth2(OBShopifyOAuth2* h, OBShopifyOAuth2* A_0)
	{
		*((byte*)h + 4) = *((byte*)A_0 + 4);
		CPString_Assign((CPString*)((byte*)h + 8), (CPString*)((byte*)A_0 + 8));
		CPString_Assign((CPString*)((byte*)h + 24), (CPString*)((byte*)A_0 + 24));
		CPString_Assign((CPString*)((byte*)h + 40), (CPString*)((byte*)A_0 + 40));
		CPString_Assign((CPString*)((byte*)h + 56), (CPString*)((byte*)A_0 + 56));
		CPString_Assign((CPString*)((byte*)h + 72), (CPString*)((byte*)A_0 + 72));
		CPString_Assign((CPString*)((byte*)h + 88), (CPString*)((byte*)A_0 + 88));
		CPString_Assign((CPString*)((byte*)h + 104), (CPString*)((byte*)A_0 + 104));
		return h;
	}

	/// <summary>
	/// Runs bit on h and frees 120 bytes when bit 0 of flags is set, returning h as
	/// DestroyAndFreeImage does.
	/// </summary>
	internal unsafe static void* DestroyAndFreeShopifyOAuth2(OBShopifyOAuth2* h, uint flags)
	{
		bit(h);
		if ((flags & 1) != 0)
		{
			delete(h, 120u);
		}
		return h;
	}

	/// <summary>
	/// The 4-byte slot at h holds the value of a GCHandle; this rebuilds the handle and casts its
	/// Target, which throws InvalidCastException if a different object type was stored.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static global::System.Net.Sockets.TcpListener GetTcpListener(vv* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (global::System.Net.Sockets.TcpListener)gCHandle.Target;
	}

	/// <summary>
	/// Replaces the handle's target in place instead of allocating a new handle, so the slot value
	/// stays the same.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static vv* SetTcpListener(vv* h, global::System.Net.Sockets.TcpListener target)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = target;
		return h;
	}

	/// <summary>
	/// Frees the GCHandle and zeroes the slot; each Init must be matched by one Free, or the handle
	/// keeps its target reachable.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeTcpListenerHandle(vv* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)h = 0;
	}

	/// <summary>
	/// Allocates a normal GCHandle with no target and stores it in the slot; SetTcpListener fills
	/// in the target later.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static vv* InitTcpListenerHandle(vv* h)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(void**)h = intPtr.ToPointer();
		return h;
	}

	/// <summary>
	/// The Thread slot uses the same GCHandle pattern: Init with no target, Set to replace it, Get
	/// to cast it back and Free to release and zero.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Thread GetThread(vw* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (Thread)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static vw* SetThread(vw* h, Thread target)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = target;
		return h;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeThreadHandle(vw* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)h = 0;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static vw* InitThreadHandle(vw* h)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(void**)h = intPtr.ToPointer();
		return h;
	}

	/// <summary>
	/// Copies the byte flag at offset 4 and nine CPStrings at 16-byte steps from offset 8 to 136,
	/// ending at byte 152, which matches the size the matching DestroyAndFree method frees.
	/// </summary>
	internal unsafe static OBUpsOAuth2* CopyUpsOAuth2(OBUpsOAuth2* h, OBUpsOAuth2* A_0)
	{
		*((byte*)h + 4) = *((byte*)A_0 + 4);
		CPString_Assign((CPString*)((byte*)h + 8), (CPString*)((byte*)A_0 + 8));
		CPString_Assign((CPString*)((byte*)h + 24), (CPString*)((byte*)A_0 + 24));
		CPString_Assign((CPString*)((byte*)h + 40), (CPString*)((byte*)A_0 + 40));
		CPString_Assign((CPString*)((byte*)h + 56), (CPString*)((byte*)A_0 + 56));
		CPString_Assign((CPString*)((byte*)h + 72), (CPString*)((byte*)A_0 + 72));
		CPString_Assign((CPString*)((byte*)h + 88), (CPString*)((byte*)A_0 + 88));
		CPString_Assign((CPString*)((byte*)h + 104), (CPString*)((byte*)A_0 + 104));
		CPString_Assign((CPString*)((byte*)h + 120), (CPString*)((byte*)A_0 + 120));
		CPString_Assign((CPString*)((byte*)h + 136), (CPString*)((byte*)A_0 + 136));
		return h;
	}

	/// <summary>
	/// Runs bjq and frees 152 bytes when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyAndFreeUpsOAuth2(OBUpsOAuth2* h, uint flags)
	{
		bjq(h);
		if ((flags & 1) != 0)
		{
			delete(h, 152u);
		}
		return h;
	}

	/// <summary>
	/// Passes the address of blf to _atexit_m.
	/// </summary>
	internal unsafe static void RegisterDialogsExit()
	{
		_atexit_m((delegate*<void>)(&blf));
	}

	/// <summary>
	/// Returns h as given; this and the other As* helpers only change the static pointer type.
	/// </summary>
	internal unsafe static IUnknown* AsUnknown(IUnknown* h)
	{
		return h;
	}

	internal unsafe static CWindow* InitWindow(CWindow* h, HWND__* hWnd)
	{
		*(HWND__**)h = hWnd;
		return h;
	}

	internal unsafe static IFileDialogEvents* AsFileDialogEvents(IFileDialogEvents* h)
	{
		return h;
	}

	internal unsafe static IFileDialogControlEvents* AsFileDialogControlEvents(IFileDialogControlEvents* h)
	{
		return h;
	}

	/// <summary>
	/// Empty setter: the flag is not stored anywhere in h.
	/// </summary>
	internal unsafe static void SetAllowsMultipleSelection(OBWDirectoryOpenDialog* h, [MarshalAs(UnmanagedType.U1)] bool AllowsMultipleSelection)
	{
	}

	/// <summary>
	/// For each smart-pointer slot type the interface pointer lives in the first word:
	/// GetComPointer reads it, GetComAddress returns the slot's address for calls that fill it, and
	/// InitComPtr clears it to 0.
	/// </summary>
	internal unsafe static wm* GetComPointer(wl* h)
	{
		return *(wm**)h;
	}

	internal unsafe static IShellItemArray** GetComAddress(wl* h)
	{
		return (IShellItemArray**)h;
	}

	internal unsafe static wk* InitComPtr(wk* h)
	{
		*(int*)h = 0;
		return h;
	}

	internal unsafe static wn* GetComPointer(no* h)
	{
		return *(wn**)h;
	}

	internal unsafe static IShellItem** GetComAddress(no* h)
	{
		return (IShellItem**)h;
	}

	internal unsafe static IShellItem* GetShellItem(no* h)
	{
		return *(IShellItem**)h;
	}

	internal unsafe static nl* InitComPtr(nl* h)
	{
		*(int*)h = 0;
		return h;
	}

	/// <summary>
	/// Casts the target of the GCHandle in h back to FolderBrowserDialog, using the same slot
	/// pattern as the TcpListener helpers.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static FolderBrowserDialog GetFolderBrowserDialog(wo* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (FolderBrowserDialog)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static wo* SetFolderBrowserDialog(wo* h, FolderBrowserDialog target)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = target;
		return h;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeFolderBrowserDialogHandle(wo* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)h = 0;
	}

	/// <summary>
	/// Unlike the TcpListener and Thread slots, this handle is created with its target already set.
	/// </summary>
	internal unsafe static wo* InitFolderBrowserDialogHandle(wo* h, FolderBrowserDialog target)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(target);
		*(void**)h = intPtr.ToPointer();
		return h;
	}

	internal unsafe static wj* InitComPtr(wj* h)
	{
		*(int*)h = 0;
		return h;
	}

	/// <summary>
	/// EventsAddRef returns 0 and EventsRelease returns 1 without changing any count, so neither
	/// call can lead to the events object being freed.
	/// </summary>
	internal unsafe static uint EventsAddRef(ke* h)
	{
		return 0u;
	}

	internal unsafe static uint EventsRelease(ke* h)
	{
		return 1u;
	}

	/// <summary>
	/// The control and selection notifications below are empty; the dialog runs as it would without
	/// them.
	/// </summary>
	internal unsafe static void OnControlActivating(ke* h, uint A_0)
	{
	}

	internal unsafe static void OnCheckButtonToggled(ke* h, uint A_0, [MarshalAs(UnmanagedType.U1)] bool A_1)
	{
	}

	internal unsafe static void OnButtonClicked(ke* h, uint A_0)
	{
	}

	internal unsafe static void OnItemSelected(ke* h, uint A_0, uint A_1)
	{
	}

	/// <summary>
	/// Returns the default response, leaving the overwrite decision to the dialog.
	/// </summary>
	internal unsafe static FDE_OVERWRITE_RESPONSE OnOverwrite(ke* h, IShellItem* A_0)
	{
		return FDE_OVERWRITE_RESPONSE.FDEOR_DEFAULT;
	}

	internal unsafe static void OnControlChanged(ke* h, uint A_0)
	{
	}

	internal unsafe static FDE_SHAREVIOLATION_RESPONSE OnShareViolation(ke* h, IShellItem* A_0)
	{
		return FDE_SHAREVIOLATION_RESPONSE.FDESVR_DEFAULT;
	}

	internal unsafe static void OnTypeChange(ke* h)
	{
	}

	internal unsafe static void OnFolderChange(ke* h, IShellItem* A_0)
	{
	}

	/// <summary>
	/// Returns true for every folder change.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool OnFolderChanging(ke* h, IShellItem* A_0)
	{
		return true;
	}

	/// <summary>
	/// Returns true, accepting the chosen file without extra checks.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool OnFileOk(ke* h)
	{
		return true;
	}

	/// <summary>
	/// The owner pointer is kept at byte offset 12 of the events object.
	/// </summary>
	internal unsafe static wp* GetEventsOwner(ke* h)
	{
		return *(wp**)((byte*)h + 12);
	}

	internal unsafe static wi* InitComPtr(wi* h)
	{
		*(int*)h = 0;
		return h;
	}

	internal unsafe static wl* InitComPtr(wl* h)
	{
		*(int*)h = 0;
		return h;
	}

	internal unsafe static no* InitComPtr(no* h)
	{
		*(int*)h = 0;
		return h;
	}

	internal unsafe static wr* GetComPointer(ps* h)
	{
		return *(wr**)h;
	}

	internal unsafe static ps* InitComPtr(ps* h)
	{
		*(int*)h = 0;
		return h;
	}

	internal unsafe static IFileDialogCustomize** GetComAddress(wq* h)
	{
		return (IFileDialogCustomize**)h;
	}

	internal unsafe static wq* InitComPtr(wq* h)
	{
		*(int*)h = 0;
		return h;
	}

	internal unsafe static ns* GetComPointer(nr* h)
	{
		return *(ns**)h;
	}

	internal unsafe static IOleWindow** GetComAddress(nr* h)
	{
		return (IOleWindow**)h;
	}

	internal unsafe static nq* InitComPtr(nq* h)
	{
		*(int*)h = 0;
		return h;
	}

	internal unsafe static nr* InitComPtr(nr* h)
	{
		*(int*)h = 0;
		return h;
	}

	/// <summary>
	/// Reinterprets an IShellItem** as void** for COM calls whose out parameter is typed void**.
	/// </summary>
	internal unsafe static void** ShellItemAddress(IShellItem** pp)
	{
		return (void**)pp;
	}

	/// <summary>
	/// Wraps IsEqualGUID as a bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GuidEquals(_GUID* guidOne, _GUID* guidOther)
	{
		return IsEqualGUID(guidOne, guidOther) != 0;
	}

	/// <summary>
	/// Compares the two 16-byte GUIDs byte by byte and returns 1 only when all 16 bytes match. The
	/// outer test rejects a first byte smaller in rguid1, the loop condition one larger, and the
	/// check after each step a later byte smaller in rguid1, so the loop continues only while bytes
	/// are equal; if byte 3 differs the result is 0 after four comparisons.
	/// </summary>
	internal unsafe static int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
	{
		bool result = false;
		uint num = 16u;
		_GUID* ptr = rguid2;
		byte b = *(byte*)rguid1;
		byte b2 = *(byte*)rguid2;
		if (b >= b2)
		{
			// num2 is the distance from rguid2 to rguid1, so ptr walks rguid2 and ptr + num2 reads
			// the matching byte of rguid1.
			int num2 = (int)((byte*)rguid1 - (byte*)rguid2);
			while (b <= b2)
			{
				// num counts the bytes left including the current one; reaching 1 means byte 15
				// matched as well.
				if (num == 1)
				{
					result = true;
					break;
				}
				num--;
				ptr = (_GUID*)((byte*)ptr + 1);
				b = *((byte*)ptr + num2);
				b2 = *(byte*)ptr;
				if (b < b2)
				{
					break;
				}
			}
		}
		return result ? 1 : 0;
	}

	internal unsafe static void SetAllowsOtherFileTypes(OBWFileOpenDialog* h, [MarshalAs(UnmanagedType.U1)] bool AllowsOtherFileTypes)
	{
	}

	/// <summary>
	/// Open file dialog slot in the same GCHandle pattern; GetOpenFileDialogConst does exactly the
	/// same as GetOpenFileDialog.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static global::System.Windows.Forms.OpenFileDialog GetOpenFileDialog(xa* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (global::System.Windows.Forms.OpenFileDialog)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static global::System.Windows.Forms.OpenFileDialog GetOpenFileDialogConst(xa* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (global::System.Windows.Forms.OpenFileDialog)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeOpenFileDialogHandle(xa* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)h = 0;
	}

	/// <summary>
	/// Copy-style init: allocates a second GCHandle to the same dialog as source, so h and source
	/// must each be freed on their own.
	/// </summary>
	[SpecialName]
	internal unsafe static xa* InitOpenFileDialogHandle(xa* h, xa* source)
	{
		IntPtr intPtr = new IntPtr(*(int*)source);
		GCHandle gCHandle = (GCHandle)intPtr;
		IntPtr intPtr2 = (IntPtr)GCHandle.Alloc(gCHandle.Target);
		*(void**)h = intPtr2.ToPointer();
		return h;
	}

	internal unsafe static xa* InitOpenFileDialogHandle(xa* h, global::System.Windows.Forms.OpenFileDialog target)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(target);
		*(void**)h = intPtr.ToPointer();
		return h;
	}

	internal unsafe static void SetShouldExtensionBeHidden(OBWFileSaveDialog* h, [MarshalAs(UnmanagedType.U1)] bool ShouldExtensionBeHidden)
	{
	}

	internal unsafe static void SetAllowsOtherFileTypes(OBWFileSaveDialog* h, [MarshalAs(UnmanagedType.U1)] bool AllowsOtherFileTypes)
	{
	}

	/// <summary>
	/// Save file dialog slot, mirroring the open dialog helpers above.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static global::System.Windows.Forms.SaveFileDialog GetSaveFileDialog(xc* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (global::System.Windows.Forms.SaveFileDialog)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static global::System.Windows.Forms.SaveFileDialog GetSaveFileDialogConst(xc* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (global::System.Windows.Forms.SaveFileDialog)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeSaveFileDialogHandle(xc* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)h = 0;
	}

	/// <summary>
	/// As for the open dialog, copying creates a new handle to the same target.
	/// </summary>
	[SpecialName]
	internal unsafe static xc* InitSaveFileDialogHandle(xc* h, xc* source)
	{
		IntPtr intPtr = new IntPtr(*(int*)source);
		GCHandle gCHandle = (GCHandle)intPtr;
		IntPtr intPtr2 = (IntPtr)GCHandle.Alloc(gCHandle.Target);
		*(void**)h = intPtr2.ToPointer();
		return h;
	}

	internal unsafe static xc* InitSaveFileDialogHandle(xc* h, global::System.Windows.Forms.SaveFileDialog target)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(target);
		*(void**)h = intPtr.ToPointer();
		return h;
	}

	internal unsafe static OBWorkspace* AssignWorkspace(OBWorkspace* h, OBWorkspace* A_0)
	{
		return h;
	}

	internal unsafe static OBWorkspace* AssignWorkspaceConst(OBWorkspace* h, OBWorkspace* A_0)
	{
		return h;
	}

	internal static uint GetConstantValue()
	{
		return 3u;
	}

	internal unsafe static void RegisterFileSupportExit()
	{
		_atexit_m((delegate*<void>)(&brg));
	}

	/// <summary>
	/// Delegates the check to brw; CheckFilePathInRoot passes both paths to brx.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CheckFilePath(CPString* FilePath)
	{
		return brw(FilePath);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CheckFilePathInRoot(CPString* FilePath, CPString* RootPath)
	{
		return brx(FilePath, RootPath);
	}

	/// <summary>
	/// Starts the program named by the string awl produces from ProcessName with a hidden window
	/// and returns whether Process.Start reported a new process; Process.Start returns null when it
	/// reuses an existing process, which counts here as false. A start failure such as a missing
	/// file throws instead of returning false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StartHiddenProcess(CPString* ProcessName)
	{
		ProcessStartInfo startInfo = new ProcessStartInfo(awl(ProcessName));
		startInfo.WindowStyle = ProcessWindowStyle.Hidden;
		return Process.Start(startInfo) != null;
	}

	/// <summary>
	/// Starts the file or program with default settings; the returned Process is not kept.
	/// </summary>
	internal unsafe static void OpenFileOrApplication(CPString* FileOrApplicationName)
	{
		Process.Start(awl(FileOrApplicationName));
	}

	/// <summary>
	/// ApplicationName becomes the program and FileName its argument string, passed as is without
	/// added quoting.
	/// </summary>
	internal unsafe static void OpenFileWithApplication(CPString* ApplicationName, CPString* FileName)
	{
		Process.Start(awl(ApplicationName), awl(FileName));
	}

	/// <summary>
	/// Copies the CPData at offset 4 and the point count at offset 20; GetPolygonPointCount reads
	/// that same count.
	/// </summary>
	internal unsafe static PDFPolygonInfo* CopyPolygonInfo(PDFPolygonInfo* h, PDFPolygonInfo* A_0)
	{
		CPData_Assign((CPData*)((byte*)h + 4), (CPData*)((byte*)A_0 + 4));
		*(int*)((byte*)h + 20) = *(int*)((byte*)A_0 + 20);
		return h;
	}

	/// <summary>
	/// Runs bsi and frees 24 bytes when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyAndFreePolygonInfo(PDFPolygonInfo* h, uint flags)
	{
		bsi(h);
		if ((flags & 1) != 0)
		{
			delete(h, 24u);
		}
		return h;
	}

	internal unsafe static ObsoleteBridge.PDFSupport.PDF* AssignPDF(ObsoleteBridge.PDFSupport.PDF* h, ObsoleteBridge.PDFSupport.PDF* A_0)
	{
		return h;
	}

	/// <summary>
	/// Allocates 200 bytes for the object built by bsq and returns it typed as PDF, with the same
	/// null and exception handling as the dialog factories.
	/// </summary>
	internal unsafe static ObsoleteBridge.PDFSupport.PDF* CreatePDF()
	{
		PDFWin* ptr = (PDFWin*)@new(200u);
		try
		{
			if (ptr != null)
			{
				return (ObsoleteBridge.PDFSupport.PDF*)bsq(ptr);
			}
			return null;
		}
		catch
		{
			delete(ptr, 200u);
			throw;
		}
	}

	internal unsafe static uint GetPolygonPointCount(PDFPolygonInfo* h)
	{
		return (uint)(*(int*)((byte*)h + 20));
	}

	/// <summary>
	/// The font name is a CPString at byte offset 168, assigned by copy.
	/// </summary>
	internal unsafe static void SetPDFFontName(PDFWin* h, CPString* FontName)
	{
		CPString_Assign((CPString*)((byte*)h + 168), FontName);
	}

	/// <summary>
	/// Stores XDashStyle.Dash for true and XDashStyle.Solid for false as the target of the existing
	/// enum GCHandle, which must already have been allocated by InitEnumHandle.
	/// </summary>
	internal unsafe static void SetDashedLine(PDFWin* h, [MarshalAs(UnmanagedType.U1)] bool DashedLine)
	{
		// The dash style handle lives at offset 20.
		SetEnum((ya*)((byte*)h + 20), DashedLine ? XDashStyle.Dash : XDashStyle.Solid);
	}

	/// <summary>
	/// SaveState, RestoreState and SetDisableScaling are empty, and IsScalingDisabled returns false
	/// on every call, so scaling is never reported as disabled.
	/// </summary>
	internal unsafe static void SaveState(PDFWin* h)
	{
	}

	internal unsafe static void RestoreState(PDFWin* h)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsScalingDisabled(PDFWin* h)
	{
		return false;
	}

	internal unsafe static void SetDisableScaling(PDFWin* h, [MarshalAs(UnmanagedType.U1)] bool DisableScaling)
	{
	}

	/// <summary>
	/// Returns the XGraphics stored in the handle at offset 12. When that handle has no target, it
	/// builds a new PdfDocument with one page and returns graphics for it; that fallback is not
	/// stored, so each call in that state gets a separate document.
	/// </summary>
	internal unsafe static XGraphics GetGraphics(PDFWin* h)
	{
		yc* graphics = (yc*)((byte*)h + 12);
		if (GetXGraphicsConst(graphics) == null)
		{
			return XGraphics.FromPdfPage(new PdfDocument().AddPage());
		}
		return GetXGraphicsConst(graphics);
	}

	/// <summary>
	/// String slot in the same GCHandle pattern; ConstructLanguageSupport and the start-up methods
	/// use it at offset 0 of the language-support object to hold the current failure message.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static string GetString(xz* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (string)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static xz* SetString(xz* h, string target)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = target;
		return h;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeStringHandle(xz* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)h = 0;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static xz* InitStringHandle(xz* h)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(void**)h = intPtr.ToPointer();
		return h;
	}

	/// <summary>
	/// Enum slot in the same pattern; the value is boxed, so GetEnum returns it as Enum and callers
	/// cast to the concrete type.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Enum GetEnum(ya* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (Enum)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ya* SetEnum(ya* h, Enum target)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = target;
		return h;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeEnumHandle(ya* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)h = 0;
	}

	internal unsafe static ya* InitEnumHandle(ya* h, Enum target)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(target);
		*(void**)h = intPtr.ToPointer();
		return h;
	}

	/// <summary>
	/// XFont slot in the same pattern; GetFontConst does exactly the same as GetFont.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static XFont GetFont(yb* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (XFont)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static XFont GetFontConst(yb* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (XFont)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static yb* SetFont(yb* h, XFont target)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = target;
		return h;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeFontHandle(yb* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)h = 0;
	}

	internal unsafe static yb* InitFontHandle(yb* h, XFont target)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(target);
		*(void**)h = intPtr.ToPointer();
		return h;
	}

	/// <summary>
	/// XGraphics slot; GetGraphics above uses the Const getter and treats a null target as missing
	/// graphics.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static XGraphics GetXGraphics(yc* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (XGraphics)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static XGraphics GetXGraphicsConst(yc* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (XGraphics)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static yc* SetXGraphics(yc* h, XGraphics target)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = target;
		return h;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeXGraphicsHandle(yc* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)h = 0;
	}

	internal unsafe static yc* InitXGraphicsHandle(yc* h, XGraphics target)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(target);
		*(void**)h = intPtr.ToPointer();
		return h;
	}

	/// <summary>
	/// PdfPage slot in the same pattern.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static PdfPage GetPdfPage(yd* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (PdfPage)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static yd* SetPdfPage(yd* h, PdfPage target)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = target;
		return h;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreePdfPageHandle(yd* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)h = 0;
	}

	internal unsafe static yd* InitPdfPageHandle(yd* h, PdfPage target)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(target);
		*(void**)h = intPtr.ToPointer();
		return h;
	}

	/// <summary>
	/// PdfDocument slot in the same pattern; each InitPdfDocumentHandle keeps its document
	/// reachable until FreePdfDocumentHandle runs.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static PdfDocument GetPdfDocument(ye* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (PdfDocument)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static PdfDocument GetPdfDocumentConst(ye* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (PdfDocument)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ye* SetPdfDocument(ye* h, PdfDocument target)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = target;
		return h;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreePdfDocumentHandle(ye* h)
	{
		IntPtr intPtr = new IntPtr(*(int*)h);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)h = 0;
	}

	internal unsafe static ye* InitPdfDocumentHandle(ye* h, PdfDocument target)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(target);
		*(void**)h = intPtr.ToPointer();
		return h;
	}

	/// <summary>
	/// Thrown when the cleanup after a failed load itself fails, carrying both the original and the
	/// cleanup exception.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		throw new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	/// <summary>
	/// Thrown by InitializeLanguageSupport with the message that was stored when loading failed.
	/// </summary>
	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new b.ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new b.ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Adds handler to the module uninitializer list; RegisterUnloadEvents uses it for
	/// DomainUnload.
	/// </summary>
	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Builds a managed Guid from the 16-byte native layout: a 4-byte first field, two 2-byte
	/// fields at offsets 4 and 6, and eight single bytes from offset 8, read in the machine's byte
	/// order.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Guid ToManagedGuid(_GUID* guid)
	{
		return new Guid(*(uint*)guid, *(ushort*)((byte*)guid + 4), *(ushort*)((byte*)guid + 6), *((byte*)guid + 8), *((byte*)guid + 9), *((byte*)guid + 10), *((byte*)guid + 11), *((byte*)guid + 12), *((byte*)guid + 13), *((byte*)guid + 14), *((byte*)guid + 15));
	}

	/// <summary>
	/// True only when __scrt_native_dllmain_reason is greater than 1.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		return __scrt_native_dllmain_reason > 1;
	}

	/// <summary>
	/// Does not read cookie: it calls GC.KeepAlive on a boxed int.MaxValue and returns 0.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int KeepAliveCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// Initialization is needed when bvf holds and auh is false, or when bvg holds, auo is false
	/// and native start-up is still uninitialized. ProcessExitCallback clears auh and auo and
	/// resets the start-up state, which can make this true again.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInitializationNeeded()
	{
		return (bvf() && !auh) || (bvg() && !auo && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);
	}

	/// <summary>
	/// Reports auf; none of the Reset methods below change it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInitialized()
	{
		return auf;
	}

	/// <summary>
	/// The seven Reset methods each restore one module flag or progress value to its starting state
	/// (0, false or Disabled) without touching the others.
	/// </summary>
	internal static void ResetDefaultDomainFlag()
	{
		DefaultDomainFlag = 0;
	}

	internal static void ResetUninitializedFlag()
	{
		UninitializedFlag = 0;
	}

	internal static void ResetInitializedFlag()
	{
		InitializedFlag = false;
	}

	internal static void ResetPerProcessInitialization()
	{
		PerProcessInitialization = b.Progress.Disabled;
	}

	internal static void ResetPerAppDomainInitialization()
	{
		PerAppDomainInitialization = b.Progress.Disabled;
	}

	internal static void ResetVtablesInitialization()
	{
		VtablesInitialization = b.Progress.Disabled;
	}

	internal static void ResetNativeInitialization()
	{
		NativeInitialization = b.Progress.Disabled;
	}

	/// <summary>
	/// Records the message for this step before bvj runs, so a failure after this point is reported
	/// with the default-domain message when the message slot is read back.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static void InitializeDefaultAppDomain(b.LanguageSupport* h)
	{
		SetString((xz*)h, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		bvj();
	}

	/// <summary>
	/// Sets the message for the unload-registration step, then registers DomainUnload with the
	/// module uninitializer.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void RegisterUnloadEvents(b.LanguageSupport* h)
	{
		SetString((xz*)h, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(DomainUnload);
	}

	[SecurityCritical]
	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs _exit_callback and clears auh. If aul is set, it also runs _cexit, marks native
	/// start-up as uninitialized and clears aul, so the C runtime exit work runs at most once until
	/// aul is set again. auo is cleared in every case and 0 is returned.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int ProcessExitCallback(void* cookie)
	{
		_exit_callback();
		auh = false;
		if (aul)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
			aul = false;
		}
		auo = false;
		return 0;
	}

	[PrePrepareMethod]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void DomainUnload(object A_0, EventArgs A_1)
	{
		// Skipped entirely unless DefaultDomainFlag is set; the exchange then lets only the first
		// caller through, even with concurrent unloads.
		if (DefaultDomainFlag != 0 && Interlocked.Exchange(ref UninitializedFlag, 1) == 0)
		{
			// aui is decremented before the callbacks run, and only the caller that brings it to 0
			// goes on to bwa.
			bool flag = Interlocked.Decrement(ref aui) == 0;
			RunAppExitCallback();
			if (flag)
			{
				bwa();
			}
		}
	}

	/// <summary>
	/// Undoes the aui increment from InitializeLanguageSupport after a failure: decrements, runs
	/// the app exit callback and calls bwa if the count reached 0. Any exception raised here is
	/// wrapped together with innerException in a nested module-load exception.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void Cleanup(b.LanguageSupport* h, Exception innerException)
	{
		try
		{
			bool flag = Interlocked.Decrement(ref aui) == 0;
			RunAppExitCallback();
			if (flag)
			{
				bwa();
			}
		}
		catch (Exception nestedException)
		{
			ThrowNestedModuleLoadException(innerException, nestedException);
		}
		catch
		{
			// Throws that are not Exception objects have nothing to pass, so null is used as the
			// nested exception.
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Allocates the message GCHandle at offset 0 with no target; DestructLanguageSupport frees it,
	/// so the two must be paired.
	/// </summary>
	[SecurityCritical]
	internal unsafe static b.LanguageSupport* ConstructLanguageSupport(b.LanguageSupport* h)
	{
		InitStringHandle((xz*)h);
		return h;
	}

	[SecurityCritical]
	internal unsafe static void DestructLanguageSupport(b.LanguageSupport* h)
	{
		FreeStringHandle((xz*)h);
	}

	/// <summary>
	/// Sets a generic failure message, increments aui, then runs bvx. If anything throws, Cleanup
	/// undoes the increment when it happened, and a ModuleLoadException is thrown with whatever
	/// message is stored at that moment, which later steps may have replaced with a more specific
	/// one.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void InitializeLanguageSupport(b.LanguageSupport* h)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetString((xz*)h, "The C++ module failed to load.\n");
			// The increment and the flag sit in the finally block of a constrained region, so they
			// happen together even if an asynchronous exception arrives; Cleanup therefore runs
			// only when aui really was incremented.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref aui);
				flag = true;
			}
			// bvx runs after the count is raised, so any failure in it goes through Cleanup.
			bvx(h);
		}
		catch (Exception innerException)
		{
			// Without this flag, a failure in SetString before the increment would make Cleanup
			// decrement a count it never raised.
			if (flag)
			{
				Cleanup(h, innerException);
			}
			ThrowModuleLoadException(GetString((xz*)h), innerException);
		}
		catch
		{
			if (flag)
			{
				Cleanup(h, null);
			}
			ThrowModuleLoadException(GetString((xz*)h), null);
		}
	}

	/// <summary>
	/// Forwards to the uint-count overload; count is reinterpreted as unsigned, so it must not be
	/// negative.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void __ehvec_dtor(void* ptr, uint size, int count, delegate*<void*, void> destructor)
	{
		__ehvec_dtor(ptr, size, (uint)count, destructor);
	}

	/// <summary>
	/// Rebuilds the lock's GCHandle from LockHandle and returns it boxed, or null when no handle is
	/// stored.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ValueType GetLockHandle()
	{
		if (LockHandle != null)
		{
			IntPtr intPtr = new IntPtr(LockHandle);
			return (ValueType)GCHandle.FromIntPtr(intPtr);
		}
		return null;
	}

	/// <summary>
	/// Clears LockHandle, then passes value to bwj.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void SetLockObject(object value)
	{
		LockHandle = null;
		bwj(value);
	}

	/// <summary>
	/// The lock counts as set up when bwk returns an object; EnterLock and ExitLock use that same
	/// object with Monitor.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockInitialized()
	{
		return bwk() != null;
	}

	/// <summary>
	/// Creates a lock object and restarts the count at 0 the first time, then counts this caller;
	/// two InitializeLock calls need two ReleaseLock calls.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void AddLockRef()
	{
		if (!IsLockInitialized())
		{
			SetLockObject(new object());
			LockRefCount = 0;
		}
		LockRefCount++;
	}

	/// <summary>
	/// When the last reference goes, bwl is called; the count is not checked before decrementing,
	/// so calls must not outnumber earlier AddLockRef calls.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void RemoveLockRef()
	{
		LockRefCount--;
		if (LockRefCount == 0)
		{
			bwl();
		}
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void EnterLock()
	{
		Monitor.Enter(bwk());
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ExitLock()
	{
		Monitor.Exit(bwk());
	}

	/// <summary>
	/// Enters the monitor only when the lock exists and reports whether it did; TryExitLock mirrors
	/// this, so a caller that got false has nothing to exit.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		bool result = false;
		if (IsLockInitialized())
		{
			EnterLock();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		bool result = false;
		if (IsLockInitialized())
		{
			ExitLock();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Adds a reference, creating the lock if needed, and reports whether a lock object now exists.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		AddLockRef();
		return IsLockInitialized();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ReleaseLock()
	{
		RemoveLockRef();
	}

	/// <summary>
	/// Appends func to an exit list described by its capacity and encoded begin and end pointers,
	/// growing the block when it is full. Returns 0 on success and -1 when func is null, the lock
	/// is not set up, or memory runs out. The list is changed only while the lock is held.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, void*** __ponexitend_e, void*** __ponexitbegin_e)
	{
		int num = -1;
		void** ptr;
		void** ptr2;
		delegate*<void> result = null;
		if (func == null)
		{
			return num;
		}
		// Without the lock the function returns -1 and leaves the list untouched.
		if (TryEnterLock())
		{
			try
			{
				try
				{
					// Both list pointers are stored encoded and are decoded here before the size
					// arithmetic.
					ptr = (void**)DecodePointer(*__ponexitbegin_e);
					ptr2 = (void**)DecodePointer(*__ponexitend_e);
					int num2 = (int)((byte*)ptr2 - (byte*)ptr);
					// Entries are 4 bytes, so num2 >> 2 is the number in use; with capacity 32 and
					// 32 in use, 31 < 32 and the block grows.
					if (*__pexit_list_size - 1 < (uint)(num2 >> 2))
					{
						// Current block size in bytes; the growth added is that size again, capped
						// at 2048 bytes.
						uint num3 = *__pexit_list_size * 4;
						try
						{
							uint num4;
							if (num3 < 2048)
							{
								num4 = num3;
							}
							else
							{
								num4 = 2048u;
							}
							// The block may move, so the end pointer is rebuilt from the new base
							// plus the saved byte offset num2. Example: 32 entries (128 bytes)
							// grow to 256 bytes and capacity 64; at 600 entries (2400 bytes) the
							// block grows by 2048 to 4448 bytes and capacity by 512 to 1112,
							// keeping bytes equal to capacity times 4.
							IntPtr block = Marshal.ReAllocHGlobal(new IntPtr(ptr), new IntPtr((int)(num3 + num4)));
							ptr2 = (void**)((byte*)block.ToPointer() + num2);
							ptr = (void**)block.ToPointer();
							uint num5 = *__pexit_list_size;
							uint num6;
							// Capacity grows in entries by the same amount: by the current
							// capacity, capped at 512.
							if (512u < num5)
							{
								num6 = 512u;
							}
							else
							{
								num6 = num5;
							}
							*(int*)__pexit_list_size = (int)(num5 + num6);
						}
						catch (OutOfMemoryException)
						{
							// If the larger growth fails, a second attempt adds only room for 4
							// more entries, so registration can still succeed when memory is low.
							IntPtr block = Marshal.ReAllocHGlobal(new IntPtr(ptr), new IntPtr(*(int*)__pexit_list_size * 4 + 16));
							// As in the normal path, the end pointer is recomputed against the
							// possibly moved block.
							ptr2 = (void**)((byte*)block.ToPointer() + ((byte*)ptr2 - (byte*)ptr));
							ptr = (void**)block.ToPointer();
							*(int*)__pexit_list_size = *(int*)__pexit_list_size + 4;
						}
					}
					*ptr2 = (void*)func;
					// The new entry is written before the end pointer is advanced and stored, so
					// the stored end covers the new slot only after it holds func.
					ptr2++;
					result = func;
					*__ponexitbegin_e = (void**)EncodePointer(ptr);
					*__ponexitend_e = (void**)EncodePointer(ptr2);
				}
				catch (OutOfMemoryException)
				{
				}
			}
			finally
			{
				// The lock is released even when growth throws something other than
				// OutOfMemoryException.
				TryExitLock();
			}
			// result is set only after the entry is written, so an OutOfMemoryException caught
			// above leads to -1.
			if (result == null)
			{
				num = -1;
			}
			else
			{
				num = 0;
			}
		}
		else
		{
			num = -1;
		}
		return num;
	}

	/// <summary>
	/// Sets up an exit list of 32 four-byte entries in a 128-byte block, storing the same encoded
	/// pointer as begin (auy) and end (avc) to mark it empty; returns 1, or 0 if the lock could not
	/// be set up.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		if (InitializeLock())
		{
			auy = (void**)EncodePointer(Marshal.AllocHGlobal(128).ToPointer());
			avc = auy;
			auz = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same setup for the per-appdomain list fields, but returns 1 even when the lock could not be
	/// set up and the list was left unallocated.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_app_domain()
	{
		if (InitializeLock())
		{
			__onexitbegin_app_domain = (void**)EncodePointer(Marshal.AllocHGlobal(128).ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// Module handle of the module that contains b.ThisModule, used by ResolveMethodPointer to
	/// resolve tokens.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(b.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the pointer's value as a metadata token in this module, resolves it to a method and
	/// returns that method's native entry point.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		return (delegate*<void*>)GetThisModuleHandle().ResolveMethodHandle((int)methodToken).GetFunctionPointer().ToPointer();
	}
}
