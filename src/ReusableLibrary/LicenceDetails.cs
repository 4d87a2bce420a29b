using System.Drawing;
using System.Windows.Forms;

namespace ReusableLibrary
{
    /// <summary>
    /// Asks for a licence key.
    /// </summary>
    public class LicenceDetails : Form
    {
        private readonly TextBox keyBox = new TextBox { Name = "keyBox", Location = new Point(12, 30), Size = new Size(356, 20) };

        public string LicenceKey { get { return keyBox.Text; } }

        public LicenceDetails()
        {
            Text = "Licence Key";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(380, 95);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(212, 60) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(293, 60) };
            Controls.AddRange(new Control[] { new Label { Text = "Enter the licence key:", Location = new Point(12, 10), AutoSize = true }, keyBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
