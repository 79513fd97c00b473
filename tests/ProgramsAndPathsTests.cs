/*
 * Checks the program-launch helpers and the file-path checks, passing every path in as a CPString
 * that is destroyed after the call. Each launch is verified by a marker file, created by a shell
 * script or the touch command, which WaitForFile polls for. InRoot and PathIsUsable wrap the two
 * path checks so that each case fits on one line.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;

public unsafe class ProgramsAndPathsTests
{
	static bool WaitForFile(string path)
	{
		// Polls at most 100 times, 50 ms apart, giving a launched program about five seconds to
		// create the file.
		for (int i = 0; i < 100 && !File.Exists(path); i++)
		{
			Thread.Sleep(50);
		}
		return File.Exists(path);
	}

	static string Script(string dir, string touched)
	{
		string script = Path.Combine(dir, "run.sh");
		// The script only touches the marker file, so the file appearing shows that the program
		// ran. The script has to be made executable before it can be started.
		File.WriteAllText(script, "#!/bin/sh\ntouch '" + touched + "'\n");
		System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
		return script;
	}

	[Fact]
	public void StartsOtherPrograms()
	{
		string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		CPString name;
		CPString file;

		FoundationTests.MakeString(&name, Script(dir, Path.Combine(dir, "hidden")));
		// The hidden start reports true, and the marker file confirms that the script actually
		// ran.
		Assert.True(Module1.StartHiddenProcess(&name));
		Assert.True(WaitForFile(Path.Combine(dir, "hidden")));
		Module1.CPString_Destroy(&name);

		FoundationTests.MakeString(&name, Script(dir, Path.Combine(dir, "opened")));
		// Opening the script by its path must run it.
		Module1.OpenFileOrApplication(&name);
		Assert.True(WaitForFile(Path.Combine(dir, "opened")));
		Module1.CPString_Destroy(&name);

		FoundationTests.MakeString(&name, "touch");
		FoundationTests.MakeString(&file, Path.Combine(dir, "with-app"));
		// touch is passed as the application and the path as its file, so the marker appears only
		// if the file argument reaches the program.
		Module1.OpenFileWithApplication(&name, &file);
		Assert.True(WaitForFile(Path.Combine(dir, "with-app")));
		Module1.CPString_Destroy(&name);
		Module1.CPString_Destroy(&file);
		Directory.Delete(dir, true);
	}

	static bool InRoot(string path, string root)
	{
		CPString p;
		CPString r;
		FoundationTests.MakeString(&p, path);
		FoundationTests.MakeString(&r, root);
		bool result = Module1.CheckFilePathInRoot(&p, &r);
		Module1.CPString_Destroy(&p);
		Module1.CPString_Destroy(&r);
		return result;
	}

	static bool PathIsUsable(string path)
	{
		CPString p;
		FoundationTests.MakeString(&p, path);
		bool result = Module1.CheckFilePath(&p);
		Module1.CPString_Destroy(&p);
		return result;
	}

	[Fact]
	public void FilePathChecks()
	{
		Assert.True(PathIsUsable("/tmp/r/a.txt"));
		// An empty path and a whitespace-only path are both rejected.
		Assert.False(PathIsUsable(""));
		Assert.False(PathIsUsable("   "));
	}

	[Fact]
	public void FilePathsMustStayInsideTheRoot()
	{
		Assert.True(InRoot("/tmp/r/a/b.txt", "/tmp/r"));
		// The root is accepted with or without a trailing slash.
		Assert.True(InRoot("/tmp/r/a/b.txt", "/tmp/r/"));
		// A ".." segment that climbs out of the root is rejected.
		Assert.False(InRoot("/tmp/r/../x.txt", "/tmp/r"));
		// /tmp/rx shares the text prefix /tmp/r but is not inside it, so a match must end at a
		// separator.
		Assert.False(InRoot("/tmp/rx/y", "/tmp/r"));
		Assert.False(InRoot("", "/tmp/r"));
	}
}
