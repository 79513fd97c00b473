/*
 * Exercises the ATL-style helpers on Module1 by passing stack structs by address and reading or
 * setting their fields through raw byte offsets. Each fact covers one helper family: HRESULT
 * conversion, critical sections and the window-module block, BSTR and VARIANT copies, handle and
 * registry-key moves, the simple array, and GUID comparison.
 */
using System;
using System.Runtime.InteropServices;
using ATL;
using Xunit;

public unsafe class HelperTests
{
	[Fact]
	public void HresultFromWin32()
	{
		// Win32 code 5 is folded into the 0x8007xxxx form, so 0x80070000 | 5 gives 0x80070005.
		Assert.Equal(unchecked((int)0x80070005), Module1.HRESULT_FROM_WIN32(5));
		Assert.Equal(0, Module1.HRESULT_FROM_WIN32(0));
		// A value already in HRESULT form, with the high bit set, comes back unchanged rather than
		// being wrapped a second time.
		Assert.Equal(unchecked((int)0x8007000E), Module1.HRESULT_FROM_WIN32(0x8007000E));
	}

	[Fact]
	public void CriticalSectionsAndWinModule()
	{
		CComCriticalSection cs;
		// A fresh stack struct reports 0 for both init and term.
		Assert.Equal(0, Module1.InitCriticalSection(&cs));
		Assert.Equal(0, Module1.TermCriticalSection(&cs));

		// The window-module block is built by hand as 44 bytes. The leading int is its size, which
		// InitWinModule checks. Offset 28 is seeded with 7 so the test can see init reset it to 0.
		byte* module = stackalloc byte[44];
		*(int*)module = 44;
		*(int*)(module + 28) = 7;
		Assert.Equal(0, Module1.InitWinModule((_ATL_WIN_MODULE70*)module));
		Assert.Equal(0, *(int*)(module + 28));
		// Offset 4 holds the critical section that InitWinModule set up, and it is released here
		// before the block is reused.
		Module1.TermCriticalSection((CComCriticalSection*)(module + 4));
		*(int*)module = 40;
		// Changing the declared size to 40 makes init reject the block. A null block is rejected
		// with the same code.
		Assert.Equal(unchecked((int)0x80070057), Module1.InitWinModule((_ATL_WIN_MODULE70*)module));
		Assert.Equal(unchecked((int)0x80070057), Module1.InitWinModule(null));
	}

	[Fact]
	public void CopyBstrKeepsEmbeddedNulsAndFrees()
	{
		// These are three bytes with a NUL in the middle. A byte-length BSTR keeps all three, so a
		// copy that stopped at the NUL would fail the length and content checks.
		sbyte* text = stackalloc sbyte[3] { (sbyte)'a', 0, (sbyte)'b' };
		CComBSTR source;
		CComBSTR copy;
		*(char**)&source = Module1.SysAllocStringByteLen(text, 3);
		Module1.CopyBstr(&copy, &source);
		// The copy must be a separate allocation, not a shared pointer, so that both can be freed
		// below.
		Assert.True(*(char**)&copy != *(char**)&source);
		Assert.Equal(3u, Module1.SysStringByteLen(*(char**)&copy));
		Assert.Equal((byte)'b', ((byte*)*(char**)&copy)[2]);
		Module1.FreeBstr(&source);
		Module1.FreeBstr(&copy);

		*(char**)&source = null;
		// A null source gives a null BSTR rather than an empty allocated one.
		Module1.CopyBstr(&copy, &source);
		Assert.True(Module1.IsBstrNull(&copy));
	}

	[Fact]
	public void CopyVariantCopiesBstrsAndRaisesBadTypes()
	{
		CComVariant source;
		CComVariant copy;
		*(short*)&source = 8;
		*(char**)((byte*)&source + 8) = Module1.SysAllocStringByteLen(null, 4);
		Module1.CopyVariant(&copy, &source);
		Assert.Equal(8, *(short*)&copy);
		// A BSTR variant is deep-copied: the copy gets a new pointer with the same byte length of
		// 4.
		Assert.True(*(char**)((byte*)&copy + 8) != *(char**)((byte*)&source + 8));
		Assert.Equal(4u, Module1.SysStringByteLen(*(char**)((byte*)&copy + 8)));
		Module1.SysFreeString(*(char**)((byte*)&copy + 8));
		Module1.SysFreeString(*(char**)((byte*)&source + 8));

		*(short*)&source = 9;
		CComVariant* to = &copy;
		CComVariant* from = &source;
		// Type 9 is a type the copy rejects. It throws a COMException with 0x80020008 and turns
		// the destination into an error variant, type 10, with the same code in its value slot.
		COMException e = Assert.Throws<COMException>(() => Module1.CopyVariant(to, from));
		Assert.Equal(unchecked((int)0x80020008), e.HResult);
		Assert.Equal(10, *(short*)to);
		Assert.Equal(unchecked((int)0x80020008), *(int*)((byte*)to + 8));
	}

	[Fact]
	public void HandlesAndRegKeysMove()
	{
		CHandle from;
		CHandle to;
		Module1.AttachHandle(&from, (void*)0x1234);
		// The move transfers the handle and zeroes the source, so only the destination owns it.
		// Detach hands the value back and zeroes the destination too.
		Module1.MoveHandle(&to, &from);
		Assert.Equal(0, *(int*)&from);
		Assert.True(Module1.DetachHandle(&to) == (void*)0x1234);
		Assert.Equal(0, *(int*)&to);

		CRegKey key;
		CRegKey moved;
		Module1.AttachRegKey(&key, (HKEY__*)0x4321);
		*(int*)((byte*)&key + 4) = 0x20019;
		// Offset 4 of CRegKey holds an access mask, which the move carries to the destination.
		// DetachRegKey clears the mask along with the key.
		Module1.MoveRegKey(&moved, &key);
		Assert.Equal(0, *(int*)&key);
		Assert.Equal(0x20019, *(int*)((byte*)&moved + 4));
		Assert.True(Module1.DetachRegKey(&moved) == (HKEY__*)0x4321);
		Assert.Equal(0, *(int*)((byte*)&moved + 4));
	}

	[Fact]
	public void SimpleArrayElementsSizeAndRemoveAll()
	{
		nb array;
		Module1.InitArray(&array);
		ushort* data = (ushort*)Module1.malloc(6);
		// The array keeps its data pointer in a 32-bit int field, and the store below truncates
		// the pointer to 32 bits. The test therefore relies on malloc returning an address below 4
		// GB.
		Assert.True((ulong)data < 0x100000000UL);
		data[0] = 10;
		data[1] = 20;
		data[2] = 30;
		*(int*)&array = (int)(long)data;
		*(int*)((byte*)&array + 4) = 3;
		*(int*)((byte*)&array + 8) = 3;
		// The data pointer was written at offset 0, and the two count fields at offsets 4 and 8
		// were both set to 3 for the three ushorts.
		Assert.Equal(3, Module1.GetArraySize(&array));
		Assert.Equal(20, *Module1.GetArrayElement(&array, 1));
		// RemoveAll empties the array, so the data pointer and the reported size both read 0.
		Module1.RemoveAllArray(&array);
		Assert.Equal(0, *(int*)&array);
		Assert.Equal(0, Module1.GetArraySize(&array));
		Module1.DestroyArray(&array);
	}

	[Fact]
	public void GuidsCompareAndConvert()
	{
		Guid g = new Guid("b96b3caf-0728-11d3-9d7b-0000f81ef32e");
		Guid same = g;
		Guid other = new Guid("b96b3caf-0728-11d3-9d7b-0000f81ef32f");
		Assert.Equal(1, Module1.IsEqualGUID((_GUID*)&g, (_GUID*)&same));
		// This GUID differs from g only in its final byte. Both argument orders are checked so
		// that a one-sided comparison would fail.
		Assert.False(Module1.GuidEquals((_GUID*)&g, (_GUID*)&other));
		Assert.False(Module1.GuidEquals((_GUID*)&other, (_GUID*)&g));
		// ToManagedGuid must read the same 16 bytes back as a System.Guid.
		Assert.Equal(g, Module1.ToManagedGuid((_GUID*)&g));
	}
}
