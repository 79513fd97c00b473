/*
 * Checks module start-up and the two exit-function lists: the process list, whose begin and end
 * are kept as encoded pointers, and the app-domain list. First and Second append to a shared order
 * string and call count, so the facts can see which entries ran, in what order and how often.
 * Facts that run a list set it up again at the end, because running it tears it down.
 */
using System;
using Xunit;


public unsafe class StartupTests
{
	static int calls;
	static string order = "";

	static void First() { order += "1"; calls++; }
	static void Second() { order += "2"; calls++; }

	static int ListLength()
	{
		// The length is the byte distance between the decoded end and begin pointers, divided by
		// the pointer size.
		return (int)((byte*)Module1.DecodePointer(Module1.avc) - (byte*)Module1.DecodePointer(Module1.auy)) / sizeof(void*);
	}

	[Fact]
	public void FirstUseStartsTheModule()
	{
		Assert.True(Module1.IsInitialized());
		Assert.Equal(b.Progress.Finished, Module1.PerAppDomainInitialization);
		Assert.Equal(1, Module1.DefaultDomainFlag);
	}

	[Fact]
	public void RegisterExitFunctionsAndRunTheProcessListLastFirstOnce()
	{
		int before = ListLength();
		Module1.RegisterClassFactoriesExit();
		Module1.RegisterDialogsExit();
		Module1.RegisterFileSupportExit();
		var end = (void**)Module1.DecodePointer(Module1.avc);
		Assert.Equal(before + 3, ListLength());
		// The three registrations append in call order, so the newest sits at end[-1].
		Assert.True(end[-3] == (void*)(delegate*<void>)&Module1.bcf);
		Assert.True(end[-2] == (void*)(delegate*<void>)&Module1.blf);
		Assert.True(end[-1] == (void*)(delegate*<void>)&Module1.brg);

		// 40 more registrations grow the list past its first 32 entries.
		for (int i = 0; i < 20; i++)
		{
			Assert.Equal(0, Module1._atexit_m(&First));
			Assert.Equal(0, Module1._atexit_m(&Second));
		}
		Assert.Equal(before + 43, ListLength());
		// auz now exceeds 32.
		Assert.True(Module1.auz > 32);

		calls = 0;
		order = "";
		Module1.ProcessExitCallback(null);
		// Only First and Second count calls, and all 40 ran. The list runs last-registered first,
		// so the run opens with Second, giving "2121".
		Assert.Equal(40, calls);
		Assert.StartsWith("2121", order);
		// A second run finds nothing left and adds no calls.
		Module1.ProcessExitCallback(null);
		Assert.Equal(40, calls);
		// Sets the process list up again so that later facts can register.
		Module1._initatexit_m();
	}

	[Fact]
	public void DomainUnloadRunsTheAppDomainListOnce()
	{
		fixed (void*** end = &Module1.__onexitend_app_domain, begin = &Module1.__onexitbegin_app_domain)
		fixed (uint* size = &Module1.__exit_list_size_app_domain)
		{
			// One entry goes onto the app-domain list through the shared helper, given that list's
			// end, begin and size.
			Assert.Equal(0, Module1._atexit_helper(&First, size, end, begin));
		}
		calls = 0;
		Module1.DomainUnload(null, EventArgs.Empty);
		Module1.DomainUnload(null, EventArgs.Empty);
		// Two unload events run the entry only once.
		Assert.Equal(1, calls);

		// Unloading tore down both lists: set the module up again for the other tests.
		Module1.ResetUninitializedFlag();
		System.Threading.Interlocked.Increment(ref Module1.aui);
		Module1._initatexit_m();
		Module1._initatexit_app_domain();
	}

	[Fact]
	public void AtexitHelperRefusesNull()
	{
		uint size = 32;
		void** list = null;
		// A null function is refused with -1, even with null list pointers.
		Assert.Equal(-1, Module1._atexit_helper(null, &size, &list, &list));
	}
}
