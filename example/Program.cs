using System;

// Uses the module the way its callers do: its first use starts it.
internal static unsafe class Program
{
	private static void Main(string[] args)
	{
		Console.WriteLine("module initialized: " + Module1.IsInitialized());
	}
}
