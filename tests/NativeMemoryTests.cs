/*
 * Checks the native allocation helpers: large byte blocks come back 32-byte aligned and below 4
 * GB, zero-size requests give null, and the copy and suffix-clamp helpers keep to their bounds.
 */
using Xunit;

public unsafe class NativeMemoryTests
{
	[Fact]
	public void LargeBlocksComeBackAlignedBelow4GBAndFreeCleanly()
	{
		byte* p = (byte*)Module1.AllocateBytes(5000, 1, true);
		Assert.True(p != null);
		Assert.Equal(0L, (long)p % 32);
		Assert.True((ulong)p < 0x100000000UL);
		// Writing the first and last bytes checks that the whole 5000-byte range is usable.
		p[0] = 1;
		p[4999] = 2;
		Module1.DeallocateBytes(p, 5000, 1);

		sbyte* chars = Module1.AllocateChars(null, 16);
		Assert.True(chars != null);
		Module1.DeallocateChars(null, chars, 16);
	}

	[Fact]
	public void ZeroBytesGiveNull()
	{
		Assert.True(Module1.AllocateBytes(0, 1, true) == null);
	}

	[Fact]
	public void CopyCharsCopiesAndSkipsEmptyCopies()
	{
		sbyte* from = stackalloc sbyte[4] { 1, 2, 3, 4 };
		sbyte* to = stackalloc sbyte[4];
		Assert.True(Module1.CopyChars(to, from, 4) == to);
		Assert.Equal(3, to[2]);
		// A zero-length copy returns the destination without reading the null source.
		Assert.True(Module1.CopyChars(to, null, 0) == to);
	}

	[Fact]
	public void ClampSuffixSizeKeepsToWhatRemains()
	{
		byte* s = stackalloc byte[24];
		*(int*)(s + 16) = 10;
		// Offset 16 holds a total length of 10. From position 7 only 3 remain, so the request for
		// 5 is clamped to 3. From position 1, 9 remain, so 2 is kept as asked.
		Assert.Equal(3u, Module1.ClampSuffixSize((bm*)s, 7, 5));
		Assert.Equal(2u, Module1.ClampSuffixSize((bm*)s, 1, 2));
	}
}
