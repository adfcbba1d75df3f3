/*
 * Reads the default value of the SOFTWARE\Clients\Mail registry key and turns that text into a
 * mail client category. The current user's hive wins, and the local machine hive is read only when
 * the user value is missing or empty. Each hive reader swallows its own errors and returns an
 * empty string, so a failed read counts as no value.
 */
using Microsoft.Win32;
using System;

namespace GetDefaultMailClient
{
	public static class GetDefaultMailClient
	{
		public static EnDefaultMailClient Execute()
		{
			try
			{
				string defaultMailClient = "";
				if (!string.IsNullOrEmpty(DefaultMailClientHKCU()))
				{
					defaultMailClient = DefaultMailClientHKCU();
				}
				else
				{
					defaultMailClient = DefaultMailClientHKLM();
				}

				// Matching is exact and case-sensitive, so "microsoft outlook" maps to Unknown.
				if (defaultMailClient.Equals("Microsoft Outlook"))
				{
					return EnDefaultMailClient.Outlook;
				}
				else if (defaultMailClient.Equals("Lotus Notes") || defaultMailClient.Equals("IBM Notes") || defaultMailClient.Equals("HCL Notes"))
				{
					return EnDefaultMailClient.Notes;
				}
				else if (!string.IsNullOrEmpty(defaultMailClient))
				{
					return EnDefaultMailClient.Unknown;
				}
				else
				{
					return EnDefaultMailClient.None;
				}
			}
			catch
			{
				throw;
			}
		}

		private static string DefaultMailClientHKCU()
		{
			try
			{
				using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Clients\Mail"))
				{
					if (registryKey != null)
					{
						// The empty name reads the key's default value, and a missing value
						// becomes an empty string instead of null.
						return registryKey.GetValue("")?.ToString() ?? "";
					}
				}
			}
			catch
			{
			}

			return "";
		}

		private static string DefaultMailClientHKLM()
		{
			try
			{
				using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Clients\Mail"))
				{
					if (registryKey != null)
					{
						return registryKey.GetValue("")?.ToString() ?? "";
					}
				}
			}
			catch
			{
			}

			return "";
		}
	}
}
