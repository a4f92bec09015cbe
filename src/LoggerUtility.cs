/*
 * Writes errors and verbose notes to System.Diagnostics tracing, and shows error dialogs. A single
 * shared TraceSwitch decides which levels are written.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using EsbConfigurationTool.Properties;

namespace EsbConfigurationTool
{
	public static class LoggerUtility
	{
		private static readonly TraceSwitch generalSwitch = new TraceSwitch("ESBConfigTool", "ESBConfigTool Applicaiton Switch");

		public static void LogVerbose(string format, params object[] args)
		{
			if (generalSwitch.TraceVerbose)
			{
				if (!string.IsNullOrEmpty(format))
				{
					Trace.TraceInformation(format, args);
				}
			}
		}

		public static void LogError(Exception exception)
		{
			if (generalSwitch.TraceError)
			{
				if (exception != null)
				{
					var logMessage = new StringBuilder();
					logMessage.AppendLine(Resources.ErrorMessage);

					// Appends every message in the inner-exception chain, outermost first. The
					// stack trace comes only from the outer exception and is added only at verbose
					// level.
					for (Exception current = exception; current != null; current = current.InnerException)
					{
						logMessage.AppendLine(current.Message);
					}

					if (generalSwitch.TraceVerbose && !string.IsNullOrEmpty(exception.StackTrace))
					{
						logMessage.AppendLine(Resources.StackTrace);
						logMessage.AppendLine(exception.StackTrace);
					}

					Trace.TraceError(logMessage.ToString());
				}
			}
		}

		public static void ShowErrorMessage(string message)
		{
			ShowErrorMessage(null, message);
		}

		public static void ShowErrorMessage(IWin32Window owner, string message)
		{
			// A Splash owner is replaced by null, so the message box is not parented to that
			// window.
			MessageBox.Show(owner is Splash ? null : owner,
				message,
				Resources.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Error);
		}
	}
}
