using System.Drawing;
using System.Windows.Forms;
using EsbConfigurationTool.Properties;

namespace EsbConfigurationTool
{
    /// <summary>
    /// Shown while the program checks its prerequisites and builds the main window.
    /// </summary>
    public class Splash : Form
    {
        public Splash()
        {
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(360, 100);
            this.Text = Resources.ApplicationName;
            this.Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = Resources.ApplicationName });
        }
    }
}
