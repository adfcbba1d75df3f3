/*
 * Tests the mail-client lookup against the default value under SOFTWARE\Clients\Mail in the
 * current-user and local-machine registry hives. Each test writes both hives through Set, then
 * either calls GetDefaultMailClient.Execute or runs the built assembly under mono and reads its
 * console output. xUnit disposes each test's instance afterward, so Dispose clears both values and
 * no test sees another's data.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using Xunit;

namespace GetDefaultMailClient
{
	public class GetDefaultMailClientTests : IDisposable
	{
		private static void SetDefaultValue(RegistryKey hive, string value)
		{
			using (RegistryKey registryKey = hive.CreateSubKey(@"SOFTWARE\Clients\Mail"))
			{
				if (value == null)
				{
					// Passing false means clearing an absent value does not throw; null removes
					// the value, unlike "", which stores an empty string.
					registryKey.DeleteValue("", false);
				}
				else
				{
					registryKey.SetValue("", value);
				}
			}
		}

		private static void Set(string user, string machine)
		{
			SetDefaultValue(Registry.CurrentUser, user);
			SetDefaultValue(Registry.LocalMachine, machine);
		}

		public void Dispose()
		{
			Set(null, null);
		}

		[Fact]
		public void ProgramPrintsClientAndWaitsForKey()
		{
			Set("Microsoft Outlook", null);
			ProcessStartInfo startInfo = new ProcessStartInfo("mono", typeof(EnDefaultMailClient).Assembly.Location) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
			using (Process process = Process.Start(startInfo))
			{
				// The empty line is the keypress the program waits for before it exits.
				process.StandardInput.WriteLine();
				Assert.Equal("Default Mail Client: Outlook", process.StandardOutput.ReadLine());
				// Bounded at 30000 ms so a stuck program fails the test instead of hanging it.
				Assert.True(process.WaitForExit(30000));
			}
		}

		/// <summary>
		/// The "" row shows an empty user value falls through to the machine value.
		/// </summary>
		[Theory]
		[InlineData("IBM Notes", "Microsoft Outlook", EnDefaultMailClient.Notes)]
		[InlineData("", "Microsoft Outlook", EnDefaultMailClient.Outlook)]
		[InlineData(null, "Lotus Notes", EnDefaultMailClient.Notes)]
		public void UserValueWinsUnlessEmpty(string user, string machine, EnDefaultMailClient expected)
		{
			Set(user, machine);
			Assert.Equal(expected, GetDefaultMailClient.Execute());
		}

		/// <summary>
		/// Matching is case-sensitive: unmatched text gives Unknown, while no value gives None.
		/// </summary>
		[Theory]
		[InlineData("Microsoft Outlook", EnDefaultMailClient.Outlook)]
		[InlineData("Lotus Notes", EnDefaultMailClient.Notes)]
		[InlineData("IBM Notes", EnDefaultMailClient.Notes)]
		[InlineData("HCL Notes", EnDefaultMailClient.Notes)]
		[InlineData("microsoft outlook", EnDefaultMailClient.Unknown)]
		[InlineData(null, EnDefaultMailClient.None)]
		public void NamesMatchExactly(string user, EnDefaultMailClient expected)
		{
			Set(user, null);
			Assert.Equal(expected, GetDefaultMailClient.Execute());
		}
	}
}
