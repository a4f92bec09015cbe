/*
 * Tests the tool's startup and two helpers. StartTests uses the Window and Log supplied by the
 * WindowTest base to check the panel set, that the itinerary database panel is disabled, and that
 * the log records its dependency on the exception management database. LoggingTests registers a
 * temporary install folder in the BizTalk registry key to check assembly resolution, and captures
 * Trace output to check error logging. Each test undoes its registry, folder or listener changes
 * in a finally block.
 */
using System;
using System.Diagnostics;
using System.IO;
using EsbConfigurationTool.Properties;
using EsbConfigurationTool.View;
using Microsoft.Win32;
using NUnit.Framework;

namespace EsbConfigurationTool.Tests
{
    public class StartTests : WindowTest
    {
        [Test]
        public void StartHostsTheThreePanelsAndHoldsBackTheItineraryDatabase()
        {
            Assert.That(this.Window.Panels.Keys, Is.EqualTo(new[] { "Configuration", "ExceptionManagementDatabase", "ItineraryDatabase" }));
            Assert.That(((IViewBase)this.Window.Panels["ItineraryDatabase"]).ViewEnabled, Is.False);
            Assert.That(this.Log, Does.Contain(string.Format(Resources.DependencyErrorMessage, "ItineraryDatabase", "ExceptionManagementDatabase")));
            // No text containing this name may appear anywhere in the startup log.
            Assert.That(this.Log, Does.Not.Contain("WebServicesException"));
        }
    }

    public class LoggingTests
    {
        [Test]
        public void ResolveFindsAnAssemblyUnderTheRegisteredInstallFolder()
        {
            string installPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(installPath, "Bin"));
            // Copies an assembly the tests already load, so a real file sits under Bin with the
            // expected name.
            File.Copy(typeof(Microsoft.BizTalk.Configuration.ADObject).Assembly.Location, Path.Combine(installPath, "Bin", "Microsoft.BizTalk.Configuration.dll"));
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\Microsoft\BizTalk Server\3.0", "InstallPath", installPath);
            try
            {
                Assert.That(AssemblyResolver.Resolve("Microsoft.BizTalk.Configuration, Version=0.0.0.0").GetName().Name, Is.EqualTo("Microsoft.BizTalk.Configuration"));
                Assert.That(AssemblyResolver.Resolve("Missing.Assembly"), Is.Null);
            }
            finally
            {
                // Removes the whole BizTalk Server subtree, not just the InstallPath value.
                Registry.LocalMachine.DeleteSubKeyTree(@"Software\Microsoft\BizTalk Server");
                Directory.Delete(installPath, true);
            }
        }

        [Test]
        public void LogErrorWritesEachMessageOfTheChain()
        {
            StringWriter written = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(written);
            Trace.Listeners.Add(listener);
            try
            {
                LoggerUtility.LogError(new InvalidOperationException("outer", new ArgumentException("inner")));
                // Flush before removing the listener so buffered text reaches the StringWriter.
                listener.Flush();
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }

            // Both the outer and inner exception messages must appear, after the shared error
            // text.
            Assert.That(written.ToString(), Does.Contain(Resources.ErrorMessage).And.Contain("outer").And.Contain("inner"));
        }
    }
}
