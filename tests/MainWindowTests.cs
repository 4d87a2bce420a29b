using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SPIOSpy.Tests.Ui;

namespace SPIOSpy.Tests
{
    /// <summary>
    /// One test for each thing a user does from the program's main window, against the SQL
    /// Server stand-in and its sample galaxies.
    /// </summary>
    public class MainWindowTests : IClassFixture<StandIn>
    {
        private readonly StandIn sql;

        public MainWindowTests(StandIn sql)
        {
            this.sql = sql;
        }

        private static string[] Row(Form main, string instance, string attribute)
        {
            return Rows(main).Single(r => r[1] == instance && r[2] == attribute).Take(9).ToArray();
        }

        private static void SelectRow(Form main, string instance, string attribute)
        {
            var grid = Get<DataGridView>(main, "IOListingGrid");
            int row = Rows(main).FindIndex(r => r[1] == instance && r[2] == attribute);
            Call(main, "IOListingGrid_CellMouseDown", grid, new DataGridViewCellMouseEventArgs(3, row, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
        }

        [Fact]
        public void StartShowsMenusFilterBarGridAndDemoNotice() => Run(() =>
        {
            using (var main = Start())
            {
                Assert.Equal(new[] { "File", "License", "Help" }, Get<MenuStrip>(main, "MainMenu").Items.Cast<ToolStripItem>().Where(i => i.Visible).Select(i => i.Text));
                Assert.True(Get<GroupBox>(main, "groupBox1").Visible && Get<DataGridView>(main, "IOListingGrid").Visible);
                Assert.Equal("No Entries", Status(main));
                Assert.Contains(Seen, s => s.StartsWith("Demonstration Only: You are running this utility in demonstration mode. In this mode, you can only view a maximum of 20 IO points."));
            }
        });

        [Fact]
        public void SelectSqlServerLoadsTheChosenGalaxy() => Run(() =>
        {
            using (var main = Start())
            {
                Connect(main, sql.Server, "RiversidePlant");
                Assert.Equal("ArchestrA System Platform I/O Spy - RiversidePlant on " + sql.Server, main.Text);
                Assert.Equal(20, Rows(main).Count);
                Assert.Equal("20 Entries", Status(main));
                Assert.Equal(new[] { "Boiler", "TT101", "PV", "PLC_Boiler.Fast.N7:0", "$TempSensor", "Yes", "Yes", "500", "Boiler temperature high" }, Row(main, "TT101", "PV"));
            }
        });

        [Fact]
        public void SelectGalaxySwitchesAndCancelKeepsTheRows() => Run(() =>
        {
            using (var main = Start())
            {
                Connect(main, sql.Server, "RiversidePlant");
                Expect(f => Choose(f, "HillsideLab"));
                Click(main, "SelectGalaxyToolStripMenuItem_Click");
                Assert.EndsWith(" - HillsideLab on " + sql.Server, main.Text);
                Assert.Equal(new[] { "TT1", "TT1", "TT2" }, Rows(main).Select(r => r[1]));

                Expect(f => f.DialogResult = DialogResult.Cancel);
                Click(main, "SelectGalaxyToolStripMenuItem_Click");
                Assert.Equal(3, Rows(main).Count);
                Assert.Empty(Seen);
            }
        });

        [Fact]
        public void ClosingRemembersTheConnectionForTheNextStart() => Run(() =>
        {
            using (var main = Start())
            {
                Connect(main, sql.Server, "HillsideLab");
                main.Close();
            }
            Assert.DoesNotContain(StandIn.Password, (string)Settings["EncryptedConnection"]);
            using (var next = Start(forgetConnection: false))
            {
                Assert.EndsWith(" - HillsideLab on " + sql.Server, next.Text);
                Assert.Equal(3, Rows(next).Count);
            }
        });

        [Fact]
        public void FilterCombosNarrowTogetherAndResetBringsBackAllRows() => Run(() =>
        {
            using (var main = Start())
            {
                var areas = Get<ComboBox>(main, "AreasCombo");
                var instances = Get<ComboBox>(main, "InstanceCombo");
                Get<TextBox>(main, "FilterBox").Text = "pv";
                Call(main, "FilterBox_KeyDown", main, new KeyEventArgs(Keys.Return));
                Click(main, "ResetFiltersButton_Click");
                areas.SelectedItem = "Current";
                Assert.Equal("No Entries", Status(main));

                Connect(main, sql.Server, "RiversidePlant");
                areas.SelectedItem = "Packing";
                Assert.Equal(new[] { "All", "FV201", "LT201", "P201" }, instances.Items.Cast<string>());
                Assert.Equal(6, Rows(main).Count);
                instances.SelectedItem = "LT201";
                Assert.Equal(new[] { "PV", "Status" }, Rows(main).Select(r => r[2]));

                Click(main, "ResetFiltersButton_Click");
                instances.SelectedItem = "TT900";
                Assert.Equal("Unassigned", areas.Text);
                Assert.Equal(2, Rows(main).Count);

                Click(main, "ResetFiltersButton_Click");
                Get<ComboBox>(main, "AlarmCombo").SelectedItem = "Yes";
                Assert.Equal(new[] { "P101", "TT101", "TT102", "FV201", "LT201" }, Rows(main).Select(r => r[1]));
                Get<ComboBox>(main, "HistoryCombo").SelectedItem = "Yes";
                Assert.Equal(new[] { "TT101", "TT102", "LT201" }, Rows(main).Select(r => r[1]));

                Click(main, "ResetFiltersButton_Click");
                Assert.Equal("20 Entries", Status(main));
            }
        });

        [Fact]
        public void ReloadReadsTheGalaxyAgain() => Run(() =>
        {
            using (var main = Start())
            {
                Connect(main, sql.Server, "RiversidePlant");
                Get<ComboBox>(main, "AreasCombo").SelectedItem = "Warehouse";
                Assert.Equal(3, Rows(main).Count);
                Click(main, "ReloadDBButton_Click");
                Assert.Equal("All", Get<ComboBox>(main, "AreasCombo").Text);
                Assert.Equal(20, Rows(main).Count);
                Assert.Empty(Seen);
            }
        });

        [Fact]
        public void DuplicatesListsAddressesSharedInAnyCase() => Run(() =>
        {
            using (var main = Start())
            {
                Connect(main, sql.Server, "RiversidePlant");
                string caption = null;
                string[] instances = null;
                Expect(f =>
                {
                    var grid = Get<DataGridView>(f, "ResultGrid");
                    caption = f.Text;
                    grid.Sort(grid.Columns["InstanceName"], ListSortDirection.Descending);
                    instances = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["InstanceName"].Value + " " + r.Cells["IOAddress"].Value).ToArray();
                    f.DialogResult = DialogResult.OK;
                });
                Click(main, "CheckForIODuplicatesToolStripMenuItem_Click");
                Assert.Equal("Duplicate Addesses", caption);
                Assert.Equal(new[] { "TT900 plc_boiler.fast.n7:10", "FV101 PLC_Boiler.Fast.N7:10" }, instances);

                Expect(f => Choose(f, "HillsideLab"));
                Click(main, "SelectGalaxyToolStripMenuItem_Click");
                Click(main, "CheckForIODuplicatesToolStripMenuItem_Click");
                Assert.Equal(new[] { "I/O Duplicates: There are no duplicate I/O addresses" }, Seen);
            }
        });

        [Fact]
        public void ShowReferencesListsInternalReferencesAndSymbols() => Run(() =>
        {
            using (var main = Start())
            {
                Connect(main, sql.Server, "RiversidePlant");
                string caption = null;
                string[] references = null;
                Expect(f =>
                {
                    caption = f.Text;
                    references = Rows(f, "ResultGrid").Select(r => string.Join(" ", r)).OrderBy(r => r).ToArray();
                    f.DialogResult = DialogResult.OK;
                });
                SelectRow(main, "TT101", "PV");
                Click(main, "ShowReferencesToolStripMenuItem_Click");
                Assert.Equal("References for Tag: TT101.PV", caption);
                Assert.Equal(new[] { "Graphic Toolbox BoilerOverview", "TT102 Calc.Input1" }, references);

                SelectRow(main, "TT101", "Status");
                Click(main, "ShowReferencesToolStripMenuItem_Click");
                Assert.Equal(new[] { "Tag References: No references found" }, Seen);
            }
        });

        [Fact]
        public void CopyPutsCaptionHeadersAndRowsOrTheCellOnTheClipboard() => Run(() =>
        {
            using (var main = Start())
            {
                Connect(main, sql.Server, "HillsideLab");
                Click(main, "CopyToolStripMenuItem_Click");
                Assert.Equal(main.Text + Environment.NewLine +
                    "Area\tInstance Name\tAttribute\tIO Address\tDerived From\tAlarm\tHistory\tAlarm Priority\tAlarm Message\r\n" +
                    "Lab\tTT1\tPV\tPLC_Lab.Fast.N7:0\t$TempSensor\tYes\tNo\t300\tLab sample hot\t\r\n" +
                    "Lab\tTT1\tStatus\tPLC_Lab.Fast.N7:1\t$TempSensor\tNo\tNo\t\t\t\r\n" +
                    "Lab\tTT2\tPV\tPLC_Lab.Fast.N7:2\t$TempSensor\tNo\tNo\t\t\t\r\n", Clipboard.GetText());

                SelectRow(main, "TT2", "PV");
                Click(main, "CopySelectedCellToolStripMenuItem_Click");
                Assert.Equal("PLC_Lab.Fast.N7:2", Clipboard.GetText());
            }
        });

        [Fact]
        public void LicenceKeysAreRefusedAndDemoModeStays() => Run(() =>
        {
            string licenceFile = null;
            try
            {
                using (var main = Start())
                {
                    Expect(f =>
                    {
                        Get<TextBox>(f, "keyBox").Text = "ABCD-1234-EFGH";
                        ((Button)f.AcceptButton).PerformClick();
                    });
                    Seen.Clear();
                    Click(main, "AddToolStripMenuItem_Click");
                    Assert.Equal(new[] { "Licence Error: The licence key is invalid." }, Seen);
                    Assert.True(Get<ToolStripMenuItem>(main, "LicenseToolStripMenuItem").Visible);
                    licenceFile = (string)Call(main, "GetLicFilePathAndName");
                }
                Directory.CreateDirectory(Path.GetDirectoryName(licenceFile));
                File.WriteAllText(licenceFile, "ABCD-1234-EFGH\n");
                using (var main = Start())
                {
                    Assert.Contains(Seen, s => s.StartsWith("Demonstration Only:"));
                    Connect(main, sql.Server, "RiversidePlant");
                    Assert.Equal(20, Rows(main).Count);
                }
            }
            finally
            {
                if (licenceFile != null) File.Delete(licenceFile);
            }
        });

        [Fact]
        public void AboutNamesTheProgramAndItsVersion() => Run(() =>
        {
            using (var main = Start())
            {
                string text = null;
                Expect(f =>
                {
                    text = f.Text + " " + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text));
                    f.DialogResult = DialogResult.OK;
                });
                Click(main, "AboutToolStripMenuItem_Click");
                Assert.Contains("About SPIOSpy", text);
                Assert.Contains("SPIOSpy\nVersion 1.0.0 ", text + " ");
            }
        });

        [Fact]
        public void ExitClosesTheWindow() => Run(() =>
        {
            var main = Start();
            Click(main, "ExitToolStripMenuItem_Click");
            Assert.True(main.IsDisposed);
        });
    }
}
