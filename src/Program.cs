/*
 * Prints the detected mail client category, then waits for a key before exiting.
 */
using System;

namespace GetDefaultMailClient
{
	internal class Program
	{
		private static void Main(string[] args)
		{
			EnDefaultMailClient DMC = GetDefaultMailClient.Execute();
			Console.WriteLine(string.Format("Default Mail Client: {0}", DMC));
			Console.ReadKey();
		}
	}
}
