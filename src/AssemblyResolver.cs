/*
 * Loads assemblies in two ways: Load uses normal binding and reports success, while Resolve
 * searches the BizTalk install folder read from the registry. Both log failures through
 * LoggerUtility and return false or null rather than throwing.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using EsbConfigurationTool.Properties;
using Microsoft.Win32;

namespace EsbConfigurationTool
{
	internal static class AssemblyResolver
	{
		public static Assembly Resolve(string assemblyName)
		{
			if (string.IsNullOrEmpty(assemblyName)) return null;

			try
			{
				var assembly = CreateAssemblyName(assemblyName);
				return CheckInBiztalkFolders(assembly);
			}
			catch (Exception exception)
			{
				LoggerUtility.LogError(exception);
			}

			return null;
		}

		public static bool Load(string assemblyName)
		{
			try
			{
				Assembly.Load(CreateAssemblyName(assemblyName));
				LoggerUtility.LogVerbose(Resources.AssemblyFoundInGac, assemblyName);
				return true;
			}
			catch (Exception e)
			{
				LoggerUtility.LogError(new InvalidOperationException(
					String.Format(CultureInfo.CurrentCulture, Resources.AssemblyNotFoundInGac, assemblyName), e));
			}
			return false;
		}

		private static AssemblyName CreateAssemblyName(string assemblyName)
		{
			// The path to an existing file is read for its assembly identity; otherwise the string
			// is parsed as an assembly display name.
			return File.Exists(assemblyName) ? AssemblyName.GetAssemblyName(assemblyName) : new AssemblyName(assemblyName);
		}

		private static Assembly CheckInBiztalkFolders(AssemblyName assemblyName)
		{
			string installPath = GetBiztalkInstallFolder();

			if (!string.IsNullOrEmpty(installPath))
			{
				// Only the simple name is matched, so version and public key are ignored. The
				// recursive search tries .dll before .exe, and the first hit is loaded.
				string[] fileMatches = Directory.GetFiles(installPath, assemblyName.Name + ".dll", SearchOption.AllDirectories);

				if (fileMatches.Length > 0)
				{
					return Assembly.LoadFrom(fileMatches[0]);
				}

				fileMatches = Directory.GetFiles(installPath, assemblyName.Name + ".exe", SearchOption.AllDirectories);

				if (fileMatches.Length > 0)
				{
					return Assembly.LoadFrom(fileMatches[0]);
				}
			}

			return null;
		}

		private static string GetBiztalkInstallFolder()
		{
			using (RegistryKey productRegistry = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\BizTalk Server\3.0"))
			{
				if (productRegistry != null)
				{
					// Returns null when InstallPath is absent. A non-string value makes the cast
					// throw, which Resolve catches and logs.
					return (string)productRegistry.GetValue("InstallPath", null);
				}
			}
			return null;
		}
	}
}
