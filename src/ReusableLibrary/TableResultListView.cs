using System.Drawing;
using System.Windows.Forms;

namespace ReusableLibrary
{
    /// <summary>
    /// Shows rows read-only in a grid bound to the data source, sortable by header, with their
    /// count under the name given for them.
    /// </summary>
    public class TableResultListView : Form
    {
        public TableResultListView(object dataSource, string rowsName)
        {
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(700, 400);
            var grid = new DataGridView
            {
                Name = "ResultGrid",
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                DataSource = dataSource
            };
            var status = new StatusStrip();
            var count = new ToolStripStatusLabel();
            status.Items.Add(count);
            grid.DataBindingComplete += (s, e) => count.Text = string.Format("{0} {1}", grid.RowCount, rowsName);
            Controls.Add(grid);
            Controls.Add(status);
        }
    }
}
