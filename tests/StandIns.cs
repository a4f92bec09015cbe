using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;

namespace EsbConfigurationTool.Tests
{
    /// <summary>
    /// Points the stand-ins and Mono's registry at a folder of the run's own, and before each test
    /// lays what the installed bus leaves: a fresh esb.config and the registry values naming it and
    /// the SSO server.
    /// </summary>
    [SetUpFixture]
    public class StandIns
    {
        private static string root;

        public static string Data
        {
            get { return Path.Combine(root, "data"); }
        }

        [OneTimeSetUp]
        public void CreateFolders()
        {
            root = Path.Combine(Path.GetTempPath(), "esb-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("STUBS_DATA", Data);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(root, "registry"));
        }

        [OneTimeTearDown]
        public void DeleteFolders()
        {
            Directory.Delete(root, true);
        }

        public static void Reset()
        {
            if (Directory.Exists(Data))
            {
                Directory.Delete(Data, true);
            }

            Directory.CreateDirectory(Path.Combine(Data, "esb"));
            File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "esb.config"), EsbConfig);
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\ESB", "InstallPath", Path.Combine(Data, "esb"));
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\ENTSSO\SQL", "Server", "ssohost");
        }

        public static string EsbConfig
        {
            get { return Path.Combine(Data, "esb", "esb.config"); }
        }

        /// <summary>
        /// The lines the SMO stand-in keeps for a server; none when it keeps nothing.
        /// </summary>
        public static string[] SqlServer(string server)
        {
            string file = Path.Combine(Data, "sqlserver", server + ".txt");
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }
    }

    /// <summary>
    /// Starts the program as its Main does and shows the main window.
    /// </summary>
    public abstract class WindowTest
    {
        protected EsbConfiguration Window { get; set; }

        protected string Log
        {
            get { return StandIns.Find<TextBox>(this.Window, "txtLog").Text; }
        }

        [SetUp]
        public void StartWindow()
        {
            StandIns.Reset();
            this.Window = Program.Start();
            this.Window.Show();
        }

        [TearDown]
        public void CloseWindow()
        {
            this.Window.Dispose();
        }
    }
}
