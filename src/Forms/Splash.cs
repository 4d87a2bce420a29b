using System.Drawing;
using System.Windows.Forms;

namespace SPIOSpy.Forms
{
    /// <summary>
    /// Shown by Main_Load while the saved galaxy loads.
    /// </summary>
    public class Splash : Form
    {
        public Splash()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 80);
            Text = Application.ProductName;
            Controls.Add(new Label { Text = "Loading the saved galaxy...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }
    }
}
