/*
 * Checks that credential copies own their strings, and that TcpListener and Thread objects can be
 * parked in native slots and fetched back. MakeCredentials lays a record out by hand as a flag
 * byte at offset 4 followed by 16-byte CPString fields from offset 8. CopyOwnsItsStrings copies
 * one record into another, frees the source, then reads the copy's strings.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

public unsafe class OAuth2Tests
{
	static byte* MakeCredentials(uint size, int strings, string prefix)
	{
		// The record size must cover 8 + strings*16 bytes, which is 120 for the 7 Shopify strings
		// and 152 for the 9 UPS strings.
		byte* h = (byte*)Module1.@new(size);
		*(h + 4) = prefix == null ? (byte)0 : (byte)1;
		for (int i = 0; i < strings; i++)
		{
			FoundationTests.MakeString((CPString*)(h + 8 + i * 16), prefix == null ? "" : prefix + i);
		}
		return h;
	}

	static void CopyOwnsItsStrings(uint size, int strings, string prefix, Action<IntPtr, IntPtr> copyInto, Action<IntPtr> destroyAndFree)
	{
		byte* source = MakeCredentials(size, strings, prefix);
		byte* copy = MakeCredentials(size, strings, null);
		copyInto((IntPtr)copy, (IntPtr)source);
		// Freeing the source before reading the copy shows that the copy holds its own strings
		// rather than pointers into the source.
		destroyAndFree((IntPtr)source);
		Assert.Equal(1, *(copy + 4));
		for (int i = 0; i < strings; i++)
		{
			Assert.Equal(prefix + i, Module1.awl((CPString*)(copy + 8 + i * 16)));
		}
		destroyAndFree((IntPtr)copy);
	}

	[Fact]
	public void CredentialCopiesOwnTheirStrings()
	{
		CopyOwnsItsStrings(120, 7, "shop", (h, from) => Module1.CopyShopifyOAuth2((OBShopifyOAuth2*)h, (OBShopifyOAuth2*)from), h => Module1.DestroyAndFreeShopifyOAuth2((OBShopifyOAuth2*)h, 1));
		CopyOwnsItsStrings(152, 9, "ups", (h, from) => Module1.CopyUpsOAuth2((OBUpsOAuth2*)h, (OBUpsOAuth2*)from), h => Module1.DestroyAndFreeUpsOAuth2((OBUpsOAuth2*)h, 1));
	}

	[Fact]
	public void ListenerAndThreadHeldInTheirSlots()
	{
		vv listenerSlot;
		Module1.InitTcpListenerHandle(&listenerSlot);
		// The listener binds port 0, so the system picks a free port, which is read back from
		// LocalEndpoint after Start.
		Module1.SetTcpListener(&listenerSlot, new TcpListener(IPAddress.Loopback, 0));
		TcpListener listener = Module1.GetTcpListener(&listenerSlot);
		listener.Start();
		using (TcpClient client = new TcpClient())
		{
			client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
			// Fetching from the slot again must return the same started listener for the accept to
			// succeed.
			using (TcpClient accepted = Module1.GetTcpListener(&listenerSlot).AcceptTcpClient())
			{
				Assert.True(accepted.Connected);
			}
		}
		listener.Stop();
		Module1.FreeTcpListenerHandle(&listenerSlot);
		// Freeing the handle clears the slot's first word to 0.
		Assert.Equal(0, *(int*)&listenerSlot);

		vw threadSlot;
		int ran = 0;
		Module1.InitThreadHandle(&threadSlot);
		Module1.SetThread(&threadSlot, new Thread(() => ran = 1));
		Module1.GetThread(&threadSlot).Start();
		// The join comes before the check, so the thread's write to ran has happened by the time
		// it is read.
		Module1.GetThread(&threadSlot).Join();
		Assert.Equal(1, ran);
		Module1.FreeThreadHandle(&threadSlot);
	}
}
