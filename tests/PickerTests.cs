using System.IO;
using System.Linq;
using System.Windows.Forms;
using EsbConfigurationTool.View;
using NUnit.Framework;

namespace EsbConfigurationTool.Tests
{
    public class PickerTests : WindowTest
    {
        /// <summary>
        /// Clicks the button and answers the picker it opens: selects the group and presses the button.
        /// </summary>
        private static void Pick(Button groupButton, string group, string answer)
        {
            // The picker is modal, so PerformClick blocks until it closes. A Windows Forms timer
            // ticks on the same thread inside the modal loop, which lets it answer the picker.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // The picker is recognised as the open form holding lstObjects. Until that form
                // appears, the timer keeps ticking.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Controls.Find("lstObjects", true).Length == 1);
                if (dialog != null)
                {
                    // The timer is stopped first, so no later tick acts on the closing dialog.
                    timer.Stop();
                    StandIns.Find<ListBox>(dialog, "lstObjects").SelectedItem = group;
                    StandIns.Find<Button>(dialog, answer).PerformClick();
                }
            };
            timer.Start();
            groupButton.PerformClick();
            timer.Dispose();
        }

        [Test]
        public void OkFillsTheBoxWithTheGroupAndCancelLeavesIt()
        {
            Control panel = this.Window.Panels["Configuration"];
            ((IConfigurationView)panel).ConfigurationSource = ConfigurationSourcesEnum.SSO;
            TextBox adminGroup = StandIns.Find<TextBox>(panel, "txtAdminGroupName");
            // After SSO is chosen, the file box stays disabled until a group has been picked.
            Assert.That(StandIns.Find<TextBox>(panel, "txtConfigurationFile").Enabled, Is.False);

            Pick(StandIns.Find<Button>(panel, "btnAdminGroup"), "root", "btnOK");

            Assert.That(adminGroup.Text, Is.EqualTo(Path.Combine(System.Environment.MachineName, "root")));
            Assert.That(StandIns.Find<TextBox>(panel, "txtConfigurationFile").Enabled, Is.True);

            Pick(StandIns.Find<Button>(panel, "btnAdminGroup"), "daemon", "btnCancel");

            // Cancel must leave the earlier pick untouched.
            Assert.That(adminGroup.Text, Is.EqualTo(Path.Combine(System.Environment.MachineName, "root")));
        }
    }
}
