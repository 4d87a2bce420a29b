/*
 * Checks the main window's filtering, alarm decoding, error reporting and column widths by driving
 * its controls and handlers by name. Each test starts the window inside Run and connects it to the
 * StandIn fixture's server. It then sets control values and reads back the grid rows, the status
 * text or the messages collected in Seen. The Filter helper is how most filter checks reach the
 * grid.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static SPIOSpy.Tests.Ui;

namespace SPIOSpy.Tests
{
    /// <summary>
    /// The rules that the main window rests on: text filter, alarm data decoding, column widths
    /// and the error paths.
    /// </summary>
    public class RuleTests : IClassFixture<StandIn>
    {
        /// <summary>
        /// xUnit builds one StandIn for the whole class, and every test shares it.
        /// </summary>
        private readonly StandIn sql;

        public RuleTests(StandIn sql)
        {
            this.sql = sql;
        }

        /// <summary>
        /// Sets the filter text and sends Return to the key handler, so the grid reloads without
        /// the typing pause. It returns each row as column 1 and column 2 joined by a dot, e.g.
        /// "P101.Cmd".
        /// </summary>
        private static string[] Filter(Form main, string text)
        {
            var box = Get<TextBox>(main, "FilterBox");
            box.Text = text;
            Call(main, "FilterBox_KeyDown", box, new KeyEventArgs(Keys.Return));
            return Rows(main).Select(r => r[1] + "." + r[2]).ToArray();
        }

        [Fact]
        public void TextFilterNeedsEveryTermIgnoresCaseAndCaretMeansEndsWith() => Run(() =>
        {
            using (var main = Start())
            {
                Connect(main, sql.Server, "RiversidePlant");
                // Expected arrays are in the grid's row order, not sorted.
                Assert.Equal(new[] { "P101.Cmd", "TT101.PV", "TT900.PV", "P301.Cmd" }, Filter(main, "FAST*:0^"));
                Assert.Equal(new[] { "TT101.PV", "TT102.PV" }, Filter(main, "High^"));
                Assert.Equal(new[] { "FV101.Position", "FV201.Position" }, Filter(main, "position"));
                Assert.Empty(Filter(main, "position*^pos"));
                // Whitespace alone filters nothing, so all 20 rows come back, the same count seen
                // before the pause below.
                Assert.Equal(20, Filter(main, "  ").Length);

                // Typing reloads the grid once it has paused for 500 ms.
                Get<TextBox>(main, "FilterBox").Text = "auto";
                // Right after the text is set, the grid still holds the earlier unfiltered 20
                // rows.
                Assert.Equal(20, Rows(main).Count);
                // 15 rounds of 50 ms give 750 ms of message pumping, past the 500 ms pause, so the
                // delayed reload runs.
                for (int i = 0; i < 15; i++) { Thread.Sleep(50); Application.DoEvents(); }
                Assert.Empty(Rows(main));
                Get<TextBox>(main, "FilterBox").Text = "p201.running";
                for (int i = 0; i < 15; i++) { Thread.Sleep(50); Application.DoEvents(); }
                Assert.Equal(new[] { "P201.Running" }, Rows(main).Select(r => r[1] + "." + r[2]));
            }
        });

        [Fact]
        public void AlarmPriorityAndMessageComeFromTheAlarmDataOrTheTemplate() => Run(() =>
        {
            using (var main = Start())
            {
                Connect(main, sql.Server, "RiversidePlant");
                // Keys each row by tag and attribute, with columns 3, 7 and 8 joined by "|". A
                // missing priority or message therefore shows as adjacent bars, as in
                // "…N7:0|100|".
                var decoded = Rows(main).ToDictionary(r => r[1] + "." + r[2], r => r[3] + "|" + r[7] + "|" + r[8]);
                // Own priority, one string as the message.
                Assert.Equal("PLC_Boiler.Fast.N7:2|250|Steam temperature high", decoded["TT102.PV"]);
                // Own priority, no strings.
                Assert.Equal("PLC_Packing.Slow.N7:0|100|", decoded["LT201.PV"]);
                // No priority in the own data: the template's value.
                Assert.Equal("PLC_Boiler.Fast.B3:1|1000|Pump fault", decoded["P101.Fault"]);
                // Neither: "Undermined"; several strings without "alarmextension" give no message.
                Assert.Equal("PLC_Packing.Slow.N7:3|Undermined|", decoded["FV201.Position"]);
                // Not alarmed; the address comes through the device link.
                Assert.Equal("PLC_Packing.Fast.P201.Running||", decoded["P201.Running"]);
            }
        });

        [Fact]
        public void WrongCredentialsAreNotAValidConnection() => Run(() =>
        {
            using (var main = Start())
            {
                // A null database name and a wrong password must yield exactly one message and an
                // empty grid.
                Connect(main, sql.Server, null, "wrong");
                Assert.Equal(new[] { "Error Connection Database: This is not a valid connection. Have you entered correct credentials?" }, Seen);
                Assert.Empty(Rows(main));
            }
        });

        [Fact]
        public void DatabaseErrorsShowTheMessageFromDBAccess() => Run(() =>
        {
            using (var main = Start())
            {
                using (var own = new StandIn())
                {
                    // The window keeps a connection to a server whose own StandIn is already
                    // disposed, so the two actions below both report errors.
                    Connect(main, own.Server, "RiversidePlant");
                }
                Get<DataGridView>(main, "IOListingGrid").CurrentCell = Get<DataGridView>(main, "IOListingGrid").Rows[0].Cells[0];
                Click(main, "ShowReferencesToolStripMenuItem_Click");
                Click(main, "ReloadDBButton_Click");
                Assert.Equal(2, Seen.Count);
                Assert.StartsWith("Tag References Error: ", Seen[0]);
                Assert.StartsWith("Error Loading Galaxy: ", Seen[1]);
                // Each message needs at least three characters after its first colon, so the text
                // from the database layer is not empty.
                Assert.True(Seen.All(s => s.Length > s.IndexOf(':') + 3));
                Assert.Equal("0 Entries", Status(main));
            }
        });

        [Fact]
        public void FilterChangeRestoresTheHistoryColumnsOwnWidth() => Run(() =>
        {
            using (var main = Start())
            {
                Connect(main, sql.Server, "RiversidePlant");
                var grid = Get<DataGridView>(main, "IOListingGrid");
                // The width is 120 px more than the Alarm column, so the test can tell a restored
                // width from an evenly spread one.
                int widened = grid.Columns["Alarm"].Width + 120;
                grid.Columns["History"].Width = widened;
                // Under Mono the fill layout spreads the columns evenly again after the reload, so
                // the widths that the reload itself sets are watched.
                var restored = new System.Collections.Generic.List<int>();
                // Records every width the History column takes during the reload, not just the
                // final one.
                grid.ColumnWidthChanged += (s, e) => { if (e.Column.Name == "History") restored.Add(e.Column.Width); };
                // Changing the alarm choice reloads the grid, which is where the column width must
                // be restored.
                Get<ComboBox>(main, "AlarmCombo").SelectedItem = "Yes";
                Assert.Contains(widened, restored);
            }
        });
    }
}
