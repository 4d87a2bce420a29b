/*
 * Loads the I/O attribute references of one Galaxy repository database into a cached DataTable,
 * decodes each row's alarm priority and alarm message from a hex dump of its primitive attributes,
 * and shows the rows in a filterable grid. LoadGalaxyData runs the query into galaxyData. It then
 * fills the Priority and AlmMsg columns, rebuilds the filter combos through LoadCombos and draws
 * the grid through LoadGrid, in that order, because each step reads what the one before it wrote.
 * Every later filter change, including a debounced text filter, only re-filters galaxyData in
 * LoadGrid without querying again. Menu handlers pick the server and database, look up duplicate
 * addresses and tag references, copy rows and store a licence key. Without a licence the query
 * returns only the first few rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Configuration;
using System.IO;
using ReusableLibrary;

namespace SPIOSpy
{
    public partial class SPIOSpyMain : Form
    {
        #region Inner Classes

        /// <summary>
        /// Pairs an instance name with the area that owns it. LoadCombos builds one per distinct
        /// area/instance pair, and the two combo handlers use the list to narrow the instance combo
        /// to one area or to select the area of a chosen instance.
        /// </summary>
        private class InstanceMap
        {
            public string Area { get; private set; }
            public string InstanceName { get; private set; }

            public InstanceMap(string area, string instanceName)
            {
                Area = area;
                InstanceName = instanceName;
            }
        }

        /// <summary>
        /// One row of the duplicate I/O address report: the instance's area and name plus the
        /// address and attribute. A list of these is wrapped in SortableBindingList and handed to
        /// TableResultListView.
        /// </summary>
        private class Duplicate : InstanceMap
        {
            public string IOAddress { get; private set; }
            public string Attribute { get; private set; }

            public Duplicate(string area, string instanceName, string address, string attribute) : base(area, instanceName)
            {
                IOAddress = address;
                Attribute = attribute;
            }
        }

        /// <summary>
        /// Type codes read from the first hex byte of each encoded element by IsString. Only
        /// MxString is decoded to text; some other codes only decide how many hex characters to
        /// skip.
        /// </summary>
        private enum MxDataType
        {
            MxDataTypeUnknown = -1,
            MxNoData = 0,
            MxBoolean = 1,
            MxInteger = 2,
            MxFloat = 3,
            MxDouble = 4,
            MxString = 5,
            MxTime = 6,
            MxElapsedTime = 7,
            MxReferenceType = 8,
            MxStatusType = 9,
            MxDataTypeEnum = 10,
            MxSecurityClassificationEnum = 11,
            MxDataQualityType = 12,
            MxQualifiedEnum = 13,
            MxQualifiedStruct = 14,
            MxInternationalizedString = 15,
            MxBigString = 16,
            MxDataTypeEND = 17,
        }
        #endregion

        #region Private Constants

        /// <summary>
        /// Base window title. The galaxy name and server name are appended to it after each
        /// successful load.
        /// </summary>
        private const string CAPTION_BASE = "ArchestrA System Platform I/O Spy";
        /// <summary>
        /// Row limit used without a licence. It feeds both the "top N" clause of the galaxy query
        /// and the demonstration message.
        /// </summary>
        private const int DEMO_ITEM_COUT = 20;

        #endregion

        #region Private Data

        /// <summary>
        /// Server connection string without a catalog. DBConnection appends the galaxy database to
        /// it, and it is stored encrypted in the user settings on close.
        /// </summary>
        private string dbConnection;
        /// <summary>
        /// Name of the Galaxy repository database, used as the Initial Catalog and shown in the
        /// window title.
        /// </summary>
        private string galaxyDB;
        /// <summary>
        /// Cached query result shared by every filter, combo and report. It is replaced only by
        /// LoadGalaxyData, and null means nothing has loaded yet.
        /// </summary>
        private DataTable galaxyData;
        /// <summary>
        /// Distinct area/instance pairs from the current galaxyData. It is rebuilt by LoadCombos
        /// and read by the area and instance combo handlers.
        /// </summary>
        private List<InstanceMap> instanceMapList = new List<InstanceMap>();

        /// <summary>
        /// Updating Combo Flag
        /// </summary>
        /// <remarks>
        /// Used to prevent combo box selection changed events occuring
        /// </remarks>
        private bool updatingAreaCombo;
        private bool updatingInstanceCombo;
        private bool updatingAlarmCombo;
        private bool updatingHistoryCombo;

        /// <summary>
        /// False until the first LoadGrid. After that, StoreGridColWidths reads the user's current
        /// column widths instead of computing default percentages.
        /// </summary>
        private bool colDefaultsSet;
        private int colAreaWidth;
        private int colInstanceWidth;
        private int colAttributeWidth;
        private int colIOAddrWidth;
        private int colIODerivedFromWidth;
        private int colAlarmWidth;
        private int colHistoryWidth;
        private int colAlarmPriorityWidth;
        private int colAlarmMessageWidth;

        /// <summary>
        /// Decides whether LoadGalaxyData limits the query to DEMO_ITEM_COUT rows. It is set in
        /// Main_Load and after a valid key is added.
        /// </summary>
        private bool isLicensed;
        #endregion

        #region Properties

        /// <summary>
        /// Full connection string for the galaxy. For example, "Data Source=SRV;Integrated
        /// Security=True" with galaxy "G1" becomes "Data Source=SRV;Integrated
        /// Security=True;Initial Catalog=G1".
        /// </summary>
        private string DBConnection
        {
            get { return dbConnection + ";Initial Catalog=" + galaxyDB; }
        }

        #endregion

        #region Main form code
        /// <summary>
        /// DoubleBuffered is a protected property of DataGridView, so the constructor sets it by
        /// reflection with a NonPublic instance binding.
        /// </summary>
        public SPIOSpyMain()
        {
            InitializeComponent();
            colDefaultsSet = false;
            //to speed up the row loading, activate the DoubleBuffered property of type bool:
            IOListingGrid.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(IOListingGrid, true, null);

        }
        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// RowCount is the number of rows now in the grid, so this shows the filtered count, not
        /// the size of galaxyData.
        /// </summary>
        private void UpdateStatusBarForCount()
        {
            StatusBar.Items["CurrentStatus"].Text = String.Format("{0} Entries", IOListingGrid.RowCount);
            StatusBar.Refresh();
        }
        #region Alarm Data Decoding
        /// <summary>
        /// Returns the alarm priority decoded from the instance's own hex attribute dump, or from
        /// the template's value when the marker is absent, or -1 when neither can be read. Any
        /// parse or substring failure is swallowed and leaves -1.
        /// </summary>
        private int GetAlarmPriority(string primAttrib, string parentPrimAttrib)
        {
            /* Priority is stored in 2-byte little endian format. 
             * 2 bytes for priority follows the 6-byte octet string: 680002*/
            string priorityHex;
            int alarmPriority = -1;
            // Only the first occurrence of the marker is used. The four hex characters after it
            // are read as two bytes, low byte first.
            if (primAttrib.Contains("680002"))
            {
                try
                {
                    priorityHex = primAttrib.Substring(primAttrib.IndexOf("680002") + "680002".Length, 4);
                    // Little-endian combine. Hex "0A03" gives 0x0A | 0x03 << 8 = 10 + 768 = 778;
                    // hex "F401" gives 244 + 256 = 500.
                    alarmPriority = Convert.ToInt32(priorityHex.Substring(0, 2), 16) | Convert.ToInt32(priorityHex.Substring(2, 2), 16) << 8;
                }
                catch { }
            }
            else if (!String.IsNullOrEmpty(parentPrimAttrib))
            {
                try
                {
                    // The template value is read at a fixed position: four hex characters starting
                    // at index 4, combined the same low-byte-first way.
                    priorityHex = parentPrimAttrib.Substring(4, 4);
                    alarmPriority = Convert.ToInt32(priorityHex.Substring(0, 2), 16) | Convert.ToInt32(priorityHex.Substring(2, 2), 16) << 8;
                }
                catch { }
            }
            return alarmPriority;
        }

        #region Attribute String Decoding

        /// <summary>
        /// Are these bytes a prefix for a string.
        /// </summary>
        /// <param name="prim"></param>
        /// <returns>True if the data starts with a string type prefix</returns>
        private bool IsString(string prim, out int offset, out int strLength)
        {
            // Reads one element at the start of prim. It reports whether the element is a string
            // and, in every case, how many hex characters to move past it. A string's length comes
            // back in bytes.
            bool isString = false;
            offset = 2; /* Just incase we can't find the type prefix, pass back
                          * an offset to move past the prefix element. */
            strLength = 0;

            try
            {
                // The first two hex characters are the type code. A string too short to parse
                // throws, is caught, and returns false with offset 2.
                int type = Convert.ToInt32(prim.Substring(0, 2), 16);
                if (type == (int)MxDataType.MxString)
                {
                    // The length field is eight hex characters, and only its first three bytes are
                    // used, low byte first. "0C000000" gives 12 - 4 = 8 bytes of text.
                    string length = prim.Substring(2, 8);
                    strLength = (Convert.ToInt32(length.Substring(0, 2), 16) | Convert.ToInt32(length.Substring(2, 2), 16) << 8 |
                                    Convert.ToInt32(length.Substring(4, 2), 16) << 16) - 4;
                    //Length is the actually the start of the encoded ASCII
                    offset = 18;
                    isString = true;
                }
                else
                {

                    // Offsets are in hex characters and include the two for the type byte. A
                    // boolean skips 4 (type plus one byte), integer and float skip 10 (type plus
                    // four bytes), and time skips 30. Codes not listed keep the default of 2,
                    // which skips only the type byte.
                    switch ((MxDataType)type)
                    {
                        case MxDataType.MxNoData:
                            break;
                        case MxDataType.MxBoolean:
                            {
                                offset = 4;
                            }
                            break;
                        case MxDataType.MxInteger:
                            {
                                offset = 10;
                            }
                            break;
                        case MxDataType.MxFloat:
                            {
                                offset = 10;
                            }
                            break;
                        case MxDataType.MxDouble:
                            {
                                offset = 18;
                            }
                            break;
                        case MxDataType.MxTime:
                            {
                                offset = 30;
                            }
                            break;
                        case MxDataType.MxElapsedTime:
                            {
                                offset = 18;
                            }
                            break;
                        case MxDataType.MxStatusType:
                            {
                                offset = 18;
                            }
                            break;
                        /* The rest, we don't care super much about..MxDataTypeEnum, MxSecurityClassificationEnum */
                    }

                }


            }
            catch { }

            // The caller advances by offset even when false is returned, so a wrong offset here
            // shifts the scan for every later element.
            return isString;
        }

        /// <summary>
        /// Scans a hex dump element by element and returns the printable text of each string
        /// element found, in order. Strings that decode to nothing are dropped. An empty or short
        /// input returns an empty list.
        /// </summary>
        private List<string> DecodeAttributeStrings(string encodedASCIIIn)
        {
            StringBuilder decodedString = new StringBuilder();
            char[] encodedHexChars;
            int n, hexChar;
            List<string> s = new List<string>();
            int offset, str_length;

            /* Lead-In - fixed number of characters can look backwards to ID a real prefix */
            int i = 2 * 8;
            // i is a position in hex characters. Scanning starts at 16, which skips the first
            // eight bytes.
            while (i < encodedASCIIIn.Length)
            {
                // IsString is handed the rest of the dump from i, so its offsets are relative to
                // the current element.
                if (IsString(encodedASCIIIn.Substring(i), out offset, out str_length))
                {
                    try
                    {
                        // Converts the byte length to hex characters, two per byte, so the
                        // substring below takes the whole string body.
                        str_length = str_length * 2;
                        // If the dump ends before the declared length, Substring throws, and the
                        // outer catch moves on by only 2 characters.
                        encodedHexChars = encodedASCIIIn.Substring(i + offset, str_length).ToArray();
                        n = 0;

                        decodedString.Clear();
                        try
                        {
                            // Zero hex digits are skipped one at a time before each pair is read.
                            // Text such as "41004200" decodes as 'A' (41), then the two zeros are
                            // skipped, then 'B' (42), giving "AB".
                            while (n < encodedHexChars.Length)
                            {
                                while (encodedHexChars[n] == '0' && n < encodedHexChars.Length - 1)
                                {
                                    n++;
                                }
                                // Stops when fewer than two characters are left, so a trailing
                                // single digit or run of zeros ends the string without throwing.
                                if (n >= encodedHexChars.Length - 1) break;

                                // Joins two hex digits into one value. '4','1' gives 0x41, which
                                // is 65.
                                hexChar = Convert.ToInt32(encodedHexChars[n].ToString(), 16) << 4 |
                                          Convert.ToInt32(encodedHexChars[n + 1].ToString(), 16);
                                n += 2;  /* 2 bytes per test */
                                // Values below 0x20 are control characters and are dropped rather
                                // than appended.
                                if (hexChar >= ' ')
                                {
                                    decodedString.Append(Convert.ToChar(hexChar));
                                }
                            }
                        }
                        catch { }

                        // A string made only of zeros or control characters yields nothing and is
                        // not added, so list positions count only non-empty strings.
                        if (decodedString.Length > 0) s.Add(decodedString.ToString());
                        // Jumps past the header, the string body and a further four hex characters
                        // to reach the next element.
                        i = i + offset + str_length + 4;   /* Look for next encoded data */
                    }
                    catch { i += 2; }
                }
                else i += offset;
            }


            return s;
        }
        #endregion

        /// <summary>
        /// Fills the Priority column of every cached row that has an alarm dump. A failed decode
        /// (-1) becomes a fixed text, and rows with no dump keep the empty string from the query.
        /// </summary>
        private void LoadPriorities()
        {
            string gibberish;
            string derivedGibberish;
            int alarmPriority;
            foreach (DataRow r in galaxyData.Rows)
            {
                gibberish = r["Gibberish"].ToString();
                derivedGibberish = r["DerivedGibberish"].ToString();
                if (!String.IsNullOrEmpty(gibberish))
                {
                    alarmPriority = GetAlarmPriority(gibberish, derivedGibberish);
                    // The grid and its filters read Priority as a string column, so the number is
                    // stored as text.
                    r["Priority"] = alarmPriority < 0 ? "Undermined" : alarmPriority.ToString();
                }
            }
        }

        /// <summary>
        /// Fills AlmMsg for each row with an alarm dump. Rows where no message can be found keep
        /// the query's empty string.
        /// </summary>
        private void LoadAlarmMessages()
        {
            string gibberish, decodedString;

            foreach (DataRow r in galaxyData.Rows)
            {
                gibberish = r["Gibberish"].ToString();
                if (!String.IsNullOrEmpty(gibberish))
                {

                    decodedString = DecodeAlarmMessage(gibberish);

                    // An empty result leaves the column untouched rather than overwriting it.
                    if (decodedString != "")
                    {
                        r["AlmMsg"] = decodedString;
                    }
                }
            }
        }

        /// <summary>
        /// Picks the alarm message from the decoded strings. If there is only one, it is the
        /// message. If there are several, it is the one right after the first string containing
        /// "alarmextension" in any case. For example, ["Tank1.Level", "AlarmExtension", "Level
        /// high"] gives "Level high".
        /// </summary>
        private string DecodeAlarmMessage(string gibberish)
        {
            var decodedAttributesStrings = DecodeAttributeStrings(gibberish);
            string alarmMessage = "";

            // With several strings but no "alarmextension" entry, or with that entry last, the
            // result stays empty.
            if (decodedAttributesStrings.Count == 1)
            {
                alarmMessage = decodedAttributesStrings[0];
            }
            else if (decodedAttributesStrings.Count > 1)
            {
                // The match is a case-insensitive substring test, so a longer name that contains
                // the word also counts.
                int pos = decodedAttributesStrings.FindIndex(str => str.ToLower().Contains("alarmextension"));
                if (pos >= 0)
                {
                    if (pos + 1 < decodedAttributesStrings.Count)
                    {
                        alarmMessage = decodedAttributesStrings[pos + 1];
                    }
                    else
                    {
                        alarmMessage = "";
                    }
                }
            }

            return alarmMessage;
        }
        #endregion
        #region Grid Handling
        /// <summary>
        /// Saves column widths before the grid is cleared so that RestoreGridColWidths can put them
        /// back after the reload.
        /// </summary>
        private void StoreGridColWidths()
        {
            if (!colDefaultsSet)
            {
                colDefaultsSet = true;
                // The first call uses percentages of the grid width that add up to 100. A
                // 1200-pixel grid gives 120 for Area, 180 for Attribute, 240 for IO Address and 60
                // for Alarm. Integer division drops any fraction.
                colAreaWidth = 10 * IOListingGrid.Width / 100;
                colInstanceWidth = 10 * IOListingGrid.Width / 100;
                colAttributeWidth = 15 * IOListingGrid.Width / 100;
                colIOAddrWidth = 20 * IOListingGrid.Width / 100;
                colIODerivedFromWidth = 10 * IOListingGrid.Width / 100;
                colAlarmWidth = 5 * IOListingGrid.Width / 100;
                colHistoryWidth = 5 * IOListingGrid.Width / 100;
                colAlarmPriorityWidth = 5 * IOListingGrid.Width / 100;
                colAlarmMessageWidth = 20 * IOListingGrid.Width / 100;

            }
            else
            {
                // Later calls keep whatever widths the user has dragged the columns to.
                colAreaWidth = IOListingGrid.Columns["Area"].Width;
                colInstanceWidth = IOListingGrid.Columns["InstanceName"].Width;
                colAttributeWidth = IOListingGrid.Columns["Attribute"].Width;
                colIOAddrWidth = IOListingGrid.Columns["IOAddress"].Width;
                colIODerivedFromWidth = IOListingGrid.Columns["DerivedFrom"].Width;
                colAlarmWidth = IOListingGrid.Columns["Alarm"].Width;
                colHistoryWidth = IOListingGrid.Columns["History"].Width;
                colAlarmPriorityWidth = IOListingGrid.Columns["AlarmPriority"].Width;
                colAlarmMessageWidth = IOListingGrid.Columns["AlarmMessage"].Width;
            }
        }

        /// <summary>
        /// Writes the saved widths back after the rows have been added. The hidden AttributeStrings
        /// column is not saved or restored.
        /// </summary>
        private void RestoreGridColWidths()
        {
            IOListingGrid.Columns["Area"].Width = colAreaWidth;
            IOListingGrid.Columns["InstanceName"].Width = colInstanceWidth;
            IOListingGrid.Columns["Attribute"].Width = colAttributeWidth;
            IOListingGrid.Columns["IOAddress"].Width = colIOAddrWidth;
            IOListingGrid.Columns["DerivedFrom"].Width = colIODerivedFromWidth;
            IOListingGrid.Columns["Alarm"].Width = colAlarmWidth;
            IOListingGrid.Columns["History"].Width = colHistoryWidth;
            IOListingGrid.Columns["AlarmPriority"].Width = colAlarmPriorityWidth;
            IOListingGrid.Columns["AlarmMessage"].Width = colAlarmMessageWidth;
        }

        /// <summary>
        /// Rebuilds the grid from galaxyData using the current text of all four combos and the find
        /// box. It returns at once when nothing has loaded yet.
        /// </summary>
        private void LoadGrid()
        {
            if (galaxyData == null) return;
            Cursor = Cursors.WaitCursor;
            StatusBar.Items["CurrentStatus"].Text = "Loading Entries...";
            // Must run before Rows.Clear, while the columns still have the user's widths.
            StoreGridColWidths();
            IOListingGrid.Rows.Clear();
            Refresh();

            // Filters compare against combo text, so the "All" entry in each combo means no filter
            // on that column.
            string selectedArea = AreasCombo.Text;
            string selectedInstance = InstanceCombo.Text;
            string selectedAlarm = AlarmCombo.Text;
            string selectedHistory = HistoryCombo.Text;
            // '*' splits the find text into terms, and every term must match (AND). A term ending
            // in '^' is a case-insensitive "ends with" test and any other term a "contains" test,
            // each checked against Attribute, AlmMsg or IOAddress. "pump*_pv^" keeps rows where
            // some field contains "pump" and some field ends with "_pv".
            string[] filterSplits = string.IsNullOrWhiteSpace(FilterBox.Text) ? null : FilterBox.Text.Split('*');

            // Alarm and history filters compare against the query's literal "Yes" and "No"
            // strings, which is why those combos hold exactly those items.
            var filteredData = (from i in galaxyData.AsEnumerable()
                                select new
                                {
                                    Area = i.Field<string>("Area"),
                                    Instance = i.Field<string>("InstanceName"),
                                    Attribute = i.Field<string>("Attribute"),
                                    IOAddress = i.Field<string>("IOAddress"),
                                    IsAlarmed = i.Field<string>("IsAlarmed"),
                                    IsHistorised = i.Field<string>("IsHistorised"),
                                    Priority = i.Field<string>("Priority"),
                                    Derived = i.Field<string>("DerivedFrom"),
                                    AlmMsg = i.Field<string>("AlmMsg")
                                }).Where(item => ((selectedArea == "All" || item.Area == selectedArea) &&
                                                (selectedInstance == "All" || item.Instance == selectedInstance) &&
                                                (selectedAlarm == "All" || item.IsAlarmed == selectedAlarm) &&
                                                (selectedHistory == "All" || item.IsHistorised == selectedHistory) &&
                                                (filterSplits == null || filterSplits.All(filterTerm => (filterTerm.EndsWith("^")) ? item.Attribute.ToLower().EndsWith(filterTerm.Substring(0, filterTerm.Length - 1).ToLower()) || item.AlmMsg.ToLower().EndsWith(filterTerm.Substring(0, filterTerm.Length - 1).ToLower()) || item.IOAddress.ToLower().EndsWith(filterTerm.Substring(0, filterTerm.Length - 1).ToLower())
                                                                                                   : item.Attribute.ToLower().Contains(filterTerm.ToLower()) || item.AlmMsg.ToLower().Contains(filterTerm.ToLower()) || item.IOAddress.ToLower().Contains(filterTerm.ToLower()))))
                                ).ToList();


            // Stops the grid from repainting while rows are added one by one. It is switched back
            // on below, so every early exit added between these two calls must also switch it back
            // on.
            NativeMethods.SendMessage(IOListingGrid.Handle, NativeMethods.WM_SETREDRAW, false, 0);

            foreach (var item in filteredData)
            {

                IOListingGrid.Rows.Add(new object[] { item.Area, item.Instance, item.Attribute,
                                                            item.IOAddress, item.Derived, item.IsAlarmed, item.IsHistorised,
                                                            item.Priority, item.AlmMsg });

            }

            // Restoring the widths while redraw is still off avoids painting the fill-mode widths
            // first.
            RestoreGridColWidths();
            NativeMethods.SendMessage(IOListingGrid.Handle, NativeMethods.WM_SETREDRAW, true, 0);
            IOListingGrid.Refresh();
            UpdateStatusBarForCount();
            Cursor = Cursors.Default;
        }
        #endregion

        #region User Interface
        /// <summary>
        /// Resets every filter combo to "All". The alarm and history combos are always refilled,
        /// but area and instance are rebuilt only when galaxyData exists. The updating flags stay
        /// set while items and selections change, so the change handlers return early and LoadGrid
        /// does not run once per change.
        /// </summary>
        private void LoadCombos()
        {
            #region Alarm Combo
            // The flag must be set before SelectedIndex is assigned, because the assignment raises
            // SelectedIndexChanged at once.
            updatingAlarmCombo = true;
            AlarmCombo.Items.Clear();
            AlarmCombo.Items.Add("All");
            AlarmCombo.Items.Add("Yes");
            AlarmCombo.Items.Add("No");
            AlarmCombo.SelectedIndex = 0;
            updatingAlarmCombo = false;
            #endregion

            #region History Combo 
            updatingHistoryCombo = true;
            HistoryCombo.Items.Clear();
            HistoryCombo.Items.Add("All");
            HistoryCombo.Items.Add("Yes");
            HistoryCombo.Items.Add("No");
            HistoryCombo.SelectedIndex = 0;
            updatingHistoryCombo = false;
            #endregion

            // With no data loaded, the area and instance combos keep their old items.
            if (galaxyData == null) return;

            updatingAreaCombo = true;
            updatingInstanceCombo = true;
            // Distinct works on area/instance pairs, so an instance listed under two areas is
            // added twice. The list follows the query's area, instance, attribute order.
            instanceMapList = new List<InstanceMap>();

            /* Load combo with the Area / Instace Relationship */
            var instanceOwner = (from s in galaxyData.AsEnumerable()
                                 select new { Area = s.Field<string>("Area"), Instance = s.Field<string>("InstanceName") })
                                .Distinct().ToList();

            InstanceCombo.Items.Clear();
            InstanceCombo.Items.Add("All");
            foreach (var item in instanceOwner)
            {
                InstanceCombo.Items.Add(item.Instance);
                instanceMapList.Add(new InstanceMap(item.Area, item.Instance));
            }

            InstanceCombo.SelectedIndex = 0;

            // Area names are added in first-seen order, which is sorted because the query orders
            // by Area.
            var areaLocation = (from s in galaxyData.AsEnumerable()
                                select new { Area = s.Field<string>("Area") })
                                .Distinct().ToList();

            AreasCombo.Items.Clear();
            AreasCombo.Items.Add("All");
            foreach (var item in areaLocation)
            {
                AreasCombo.Items.Add(item.Area);
            }

            AreasCombo.SelectedIndex = 0;

            // Both flags are cleared only after both combos are settled, because selecting the
            // area must not rebuild the instance list just filled.
            updatingAreaCombo = false;
            updatingInstanceCombo = false;
        }
        #endregion

        #region I/O Tables

        /// <summary>
        /// Queries the galaxy, replaces galaxyData, then fills priorities and messages and rebuilds
        /// the combos and grid, in that order. On a query failure it returns false with the
        /// DBAccess error, and galaxyData is left as whatever GetData returned.
        /// </summary>
        private bool LoadGalaxyData(out string errMsg)
        {
            string query;
            // Without a licence the SELECT becomes "select top 20 ...". With one, qLimit is empty
            // and every row is returned.
            string qLimit = isLicensed ? "" : String.Format("top {0}", DEMO_ITEM_COUT);
            Cursor = Cursors.WaitCursor;
            StatusBar.Items["CurrentStatus"].Text = "Loading Galaxy...";
            Refresh();
            // One row per attribute reference that either uses "---Auto---" or resolves to an
            // object of one of the listed template categories. Auto references get an IOAddress
            // built from the linked object's tag name, the linked primitive's name, the context
            // string and the attribute name. Gibberish is the newest alarm extension's
            // primitive_attributes as a hex string (CONVERT style 2, no 0x prefix). Priority and
            // AlmMsg start empty and are filled in afterwards.
            query = "select " + qLimit + @"
	isnull(gob2.tag_name, 'Unassigned') Area
	,ar.context_string as InstanceName
	,pi.primitive_name as [Attribute]
	,concat(ar.context_string, '.', pi.primitive_name) TagName
	,isnull(case when ar.reference_string='---Auto---' then gob4.tag_name + '.' + pi2.primitive_name + '.' + ar.context_string + '.' + pi.primitive_name
   else ar.reference_string end, '') IOAddress
	,case (select count(*) from primitive_instance where extension_type  = 'alarmextension' and gobject_id = ar.gobject_id and primitive_name = pi.primitive_name)
		when 0 then 
			'No'
		else
			'Yes'
	end IsAlarmed
	,case (select count(*) from primitive_instance where extension_type  = 'historyextension' and gobject_id = ar.gobject_id and primitive_name = pi.primitive_name)
		when 0 then 
			'No'
		else
			'Yes'
	end IsHistorised
  ,'' AlarmMessage
	,convert(varchar(max),cast((select top 1 primitive_attributes from primitive_instance where extension_type = 'alarmextension' and gobject_id = ar.gobject_id and primitive_name = pi.primitive_name order by checked_out_primitive_version desc) as varbinary(max)),2) Gibberish
  ,'' Priority
  ,'' AlmMsg
  ,gob3.tag_name DerivedFrom
  ,gob3.gobject_id DerivedGob
  ,pi3.mx_primitive_id DerivedMxID
  ,ta.mx_value DerivedGibberish
from
    attribute_reference ar  
		left outer join
    primitive_instance as pi on ar.gobject_id = pi.gobject_id and ar.referring_mx_primitive_id = pi.mx_primitive_id and ar.package_id = pi.package_id
		left outer join 
    gobject gob1 on ar.gobject_id = gob1.gobject_id 
		left outer join 
    gobject gob2 on gob1.area_gobject_id = gob2.gobject_id 
      left outer join
    gobject gob3 on gob1.derived_from_gobject_id = gob3.gobject_id 
      left outer join
    object_device_linkage ol on ol.gobject_id = ar.gobject_id 
      left outer join
    gobject gob4 on ol.dio_id = gob4.gobject_id 
      left outer join
    primitive_instance pi2 on pi2.gobject_id = ol.dio_id and pi2.mx_primitive_id = ol.sg_mx_primitive_id 
		left outer join
	primitive_instance pi3 on pi3.gobject_id = gob3.gobject_id and pi3.extension_type = 'alarmextension' and gob3.checked_in_package_id = pi3.package_id and pi3.primitive_name = pi.primitive_name
		left outer join
    template_attribute ta on ta.gobject_id = gob3.gobject_id and ta.mx_attribute_id = 104 and ta.mx_data_type = 2 and pi3.mx_primitive_id = ta.mx_primitive_id and ta.package_id = gob3.checked_in_package_id
where 
    (ar.reference_string='---Auto---'
     or
     ar.resolved_gobject_id in 
     (
		select 
			gobject_id 
		from 
			gobject 
		where 
			template_definition_id in 
			(
			select 
				template_definition_id 
			from 
				template_definition 
			where 
				category_id = 12 or category_id = 11 or category_id = 24
		    )
     ) 
    ) 
    and ar.resolved_mx_primitive_id=0 
    and ar.resolved_mx_attribute_id=0
	and ar.package_id = gob1.checked_in_package_id
   --and pi.primitive_name = 'C11_FDR_OFF'
order by 
	Area, 
	InstanceName, 
	Attribute";

            // Connection and catalog come from dbConnection and galaxyDB, so both must be set
            // before this is called.
            DBAccess db = new DBAccess(DBConnection);
            /* Clear Old Data */
            if (galaxyData != null) galaxyData.Dispose();

            // The previous table was disposed above, so galaxyData always points at the new
            // result, even when that result is null.
            galaxyData = db.GetData(query, null);

            // On failure the combos and grid are not rebuilt. The status bar shows the grid's
            // current row count.
            if (galaxyData == null)
            {
                errMsg = db.GetLastError();
                UpdateStatusBarForCount();
                Cursor = Cursors.Default;
                return false;
            }
            // Both decoders write columns that LoadGrid displays and filters on, so they must run
            // before LoadCombos and LoadGrid.
            LoadPriorities();
            LoadAlarmMessages();
            LoadCombos();
            LoadGrid();

            errMsg = "";
            // GetServerName reads dbConnection, which the caller has already updated.
            Text = CAPTION_BASE + " - " + galaxyDB + " on " + GetServerName();
            Cursor = Cursors.Default;
            return true;
        }

        #endregion

        #region Galaxy / Server Handling
        /// <summary>
        /// Runs two dialogs in turn, first the SQL server connection and then the galaxy database
        /// on that server. It returns both values, or false with a message if either dialog is
        /// cancelled or the connection string is null. Nothing on the form is changed here.
        /// </summary>
        private bool GetGRNode(out string connectionString, out string grDB, out string errMsg)
        {
            connectionString = "";
            grDB = "";
            errMsg = "";
            Cursor = Cursors.WaitCursor;

            using (DatabaseConnection frmDataSvrs = new DatabaseConnection())
            {
                frmDataSvrs.Text = "Select Galaxy Repository SQL Server";

                // DoEvents and Refresh let the main form repaint where the first dialog covered it
                // before the second one opens.
                if (frmDataSvrs.ShowDialog() == DialogResult.OK)
                {
                    Application.DoEvents();
                    Refresh();
                    connectionString = frmDataSvrs.ServerConnectionString;
                    // A null connection string is treated as a failed login rather than a cancel.
                    if (connectionString == null)
                    {
                        errMsg = "This is not a valid connection. Have you entered correct credentials?";
                        Cursor = Cursors.Default;
                        return false;
                    }

                    // The database list is read with the connection string just returned.
                    using (GRDBs frmDBs = new GRDBs(connectionString))
                    {
                        /* Galaxy Selection Dialog */
                        frmDBs.Text = "Select Galaxy Repository Database";
                        if (frmDBs.ShowDialog() == DialogResult.OK)
                        {
                            grDB = frmDBs.DBName;
                        }
                        else
                        {
                            errMsg = "No database selected";
                            Cursor = Cursors.Default;
                            return false;
                        }
                    }
                }
                else
                {
                    errMsg = "No database selected";
                    Cursor = Cursors.Default;
                    return false;
                }
            }
            Cursor = Cursors.Default;
            return true;
        }

        /// <summary>
        /// Fields are updated only after both dialogs succeed, so cancelling keeps the previous
        /// server and galaxy.
        /// </summary>
        private void SelectSQLServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string err;
            string dbConn;
            string galDB;

            if (!GetGRNode(out dbConn, out galDB, out err))
            {
                MessageBox.Show(err, "Error Connection Database", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The new values are kept even if the load below fails, and are saved on close.
            dbConnection = dbConn;
            galaxyDB = galDB;

            Cursor = Cursors.WaitCursor;
            if (!LoadGalaxyData(out err))
            {
                MessageBox.Show(err, "Error Loading Galaxy", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Cursor = Cursors.Default;
                return;
            }
            Cursor = Cursors.Default;

        }

        /// <summary>
        /// Checks the licence, restores the last server and galaxy from the user settings, and
        /// loads them behind a splash form if both are present. In demonstration mode it ends with
        /// a notice. A licence check that throws is reported and leaves the program unlicensed.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            // The licence must be known before any load, because it decides whether the query is
            // limited.
            isLicensed = false;
            try
            {
                if (CheckLicence())
                {
                    isLicensed = true;
                }
            }
            catch (Exception licEx)
            {
                MessageBox.Show(licEx.Message, "Licence", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


            /* Load previously used Galaxy / SQL server */
            string encCon = Properties.Settings.Default.EncryptedConnection;
            // The connection string is stored encrypted, with the product name passed as the key
            // argument, matching Main_FormClosing.
            dbConnection = Encryption.Cypher.Decrypt(encCon, Application.ProductName);
            galaxyDB = Properties.Settings.Default.GalaxyDB;
            StatusBar.Items["CurrentStatus"].Text = "No Entries";

            // Loading needs both parts. With either one empty the grid stays empty and the status
            // bar shows "No Entries".
            if (!String.IsNullOrEmpty(dbConnection) && !String.IsNullOrEmpty(galaxyDB))
            {

                var splash = new Forms.Splash();
                splash.Show();
                splash.Refresh();

                // encCon is reused here to receive the error message.
                if (!LoadGalaxyData(out encCon))
                {
                    splash.Close();
                    MessageBox.Show(encCon, "Error Loading Galaxy From Stored Connection", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    splash.Close();
                    Text = CAPTION_BASE + " - " + galaxyDB + " on " + GetServerName();
                }
            }

            // The License menu is shown only while unlicensed, and AddToolStripMenuItem_Click
            // hides it again after a valid key.
            LicenseToolStripMenuItem.Visible = !isLicensed;

            if (!isLicensed)
            {
                string licMessageText = String.Format("You are running this utility in demonstration mode. In this mode, you can only view a maximum of {0} IO points.\n\n", DEMO_ITEM_COUT) +
                    "To view all IO, this product must to be licensed.";
                MessageBox.Show(licMessageText, "Demonstration Only", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


        }

        /// <summary>
        /// Saves the connection encrypted, with the galaxy name, so that Main_Load can reload it
        /// next time. Nothing is saved when no server was ever chosen.
        /// </summary>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!String.IsNullOrEmpty(dbConnection))
            {
                // If encryption returns null, the settings are left as they were.
                string encCon = Encryption.Cypher.Encrypt(dbConnection, Application.ProductName);
                if (encCon != null)
                {
                    Properties.Settings.Default.EncryptedConnection = encCon;
                    Properties.Settings.Default.GalaxyDB = galaxyDB;
                    Properties.Settings.Default.Save();
                }
            }
        }

        /// <summary>
        /// Used only for the window title. "A Server" is kept when there is no data source or
        /// parsing fails.
        /// </summary>
        private string GetServerName()
        {
            /* Just extracts the server name part of the connection string */
            string servName = "A Server";

            if (dbConnection.ToLower().Contains("data source"))
            {
                try
                {
                    // Takes the text between the first '=' and the next ';'. "Data
                    // Source=SRV1;Integrated Security=True" gives "SRV1". This is the server only
                    // when the data source comes first in the string.
                    servName = dbConnection.Substring(dbConnection.IndexOf("=") + 1);
                    servName = servName.Substring(0, servName.IndexOf(";"));
                    servName = servName.Trim();
                }
                catch { }
            }
            return servName;
        }

        #endregion

        #region Combo Control Events
        /// <summary>
        /// Rebuilds the instance combo for the chosen area (or all instances for "All"), selects
        /// its "All" entry without firing its handler, then reloads the grid once.
        /// </summary>
        private void AreasCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updatingAreaCombo) return;

            InstanceCombo.Items.Clear();

            // Index 0 is always the "All" entry added by LoadCombos.
            if (AreasCombo.SelectedIndex == 0)
            {
                InstanceCombo.Items.Add("All");
                foreach (var m in instanceMapList)
                {
                    InstanceCombo.Items.Add(m.InstanceName);
                }
            }
            else
            {
                var area = AreasCombo.Text;

                // The match is exact and case-sensitive on the area name taken from the combo
                // text.
                List<InstanceMap> areaInstances = instanceMapList.FindAll((InstanceMap i) => i.Area == area);
                InstanceCombo.Items.Add("All");

                foreach (var m in areaInstances)
                {
                    InstanceCombo.Items.Add(m.InstanceName);
                }
            }

            // Without the flag, setting the index would run InstanceCombo_SelectedIndexChanged and
            // LoadGrid a second time.
            updatingInstanceCombo = true;
            InstanceCombo.SelectedIndex = 0;
            updatingInstanceCombo = false;
            LoadGrid();
        }

        /// <summary>
        /// Picking a specific instance also switches the area combo to that instance's area.
        /// Picking "All" leaves the area as it is. Both cases then reload the grid.
        /// </summary>
        private void InstanceCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updatingInstanceCombo) return;

            // Find returns the first pair with that name, so an instance under two areas always
            // selects the first area.
            if (InstanceCombo.SelectedIndex > 0)
            {
                InstanceMap selectedMap = instanceMapList.Find((InstanceMap i) => i.InstanceName == InstanceCombo.Text);
                // The flag stops the area handler from rebuilding the instance list and resetting
                // it to "All".
                updatingAreaCombo = true;
                AreasCombo.Text = selectedMap.Area;
                updatingAreaCombo = false;
            }
            LoadGrid();
        }

        /// <summary>
        /// Menu items are enabled each time the menu opens. The duplicate check needs at least one
        /// row, and changing galaxy needs a loaded table so that a server connection is already
        /// known.
        /// </summary>
        private void MainMenu_MenuActivate(object sender, EventArgs e)
        {
            CheckForIODuplicatesToolStripMenuItem.Enabled = galaxyData != null && galaxyData.Rows.Count > 0;
            SelectGalaxyToolStripMenuItem.Enabled = galaxyData != null;
        }

        /// <summary>
        /// Finds I/O addresses that occur more than once, ignoring case, and lists every row that
        /// uses one of them. Rows with an empty address also count as the same address.
        /// </summary>
        private void CheckForIODuplicatesToolStripMenuItem_Click(object sender, EventArgs e)
        {

            List<string> iODups = new List<string>();
            List<string> duplicates = new List<string>();
            string ioAddress;

            Cursor = Cursors.WaitCursor;

            foreach (DataRow row in galaxyData.Rows)
            {
                ioAddress = row["IOAddress"].ToString();
                string lowerIO = ioAddress.ToLower();
                // The first sighting goes into iODups. The second adds the address once to
                // duplicates, and later sightings are ignored.
                if (!iODups.Contains(lowerIO))
                    iODups.Add(lowerIO);
                else if (!duplicates.Contains(lowerIO))
                    duplicates.Add(lowerIO);
            }

            if (duplicates.Count > 0)
            {
                // Duplicates found, show dialog to inform user
                List<Duplicate> duplicatedList = new List<Duplicate>();

                foreach (var dupAddr in duplicates)
                {
                    // Each duplicate address scans the whole table again and keeps the original
                    // casing of every matching row.
                    var foundDuplicates = (from i in galaxyData.AsEnumerable()
                                           select new { IOAddress = i.Field<string>("IOAddress"), Area = i.Field<string>("Area"), Instance = i.Field<string>("InstanceName"), Attribute = i.Field<string>("Attribute") })
                                .Where(i => i.IOAddress.ToLower() == dupAddr).ToList();

                    foreach (var f in foundDuplicates)
                    {
                        duplicatedList.Add(new Duplicate(f.Area, f.Instance, f.IOAddress, f.Attribute));
                    }
                }

                // The list is wrapped in SortableBindingList and shown in a modal dialog with
                // "Addresses" as its second argument.
                using (TableResultListView viewData = new TableResultListView(new SortableBindingList<Duplicate>(duplicatedList), "Addresses"))
                {
                    viewData.Text = "Duplicate Addesses";
                    viewData.ShowDialog(this);
                }
            }
            else
            {
                MessageBox.Show("There are no duplicate I/O addresses", "I/O Duplicates", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clears the find box, cancels the timer that clearing just started, and sets every combo
        /// back to "All". It does not reload the grid; callers that need the grid redrawn call
        /// LoadGrid themselves.
        /// </summary>
        private void ResetFilters()
        {
            FilterBox.Clear();
            // Clearing the text raises TextChanged, which restarts FilterTimer. Stopping it after
            // the clear prevents an extra delayed LoadGrid.
            StopFilterTimer();
            LoadCombos();
        }

        private void ResetFiltersButton_Click(object sender, EventArgs e)
        {
            ResetFilters();
            LoadGrid();
        }

        /// <summary>
        /// Turning the timer off and on restarts its 500 ms countdown, so the grid reloads only
        /// after typing pauses. Three keys 200 ms apart give one reload 500 ms after the last key.
        /// </summary>
        private void ResetFilterTimer()
        {
            FilterTimer.Enabled = false;
            FilterTimer.Enabled = true;
        }

        private void StopFilterTimer()
        {
            FilterTimer.Enabled = false;
        }

        /// <summary>
        /// Return applies the filter at once and cancels any pending timed reload.
        /// </summary>
        private void FilterBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                StopFilterTimer();
                LoadGrid();
            }
        }

        private void FilterBox_TextChanged(object sender, EventArgs e)
        {
            ResetFilterTimer();
        }

        /// <summary>
        /// The timer is stopped first so that it fires once per pause in typing.
        /// </summary>
        private void FilterTimer_Tick(object sender, EventArgs e)
        {
            StopFilterTimer();
            LoadGrid();
        }

        /// <summary>
        /// Lets the user choose another galaxy on the same server. If the dialog is cancelled, the
        /// filters are reset and the grid is redrawn from the galaxy already loaded.
        /// </summary>
        private void SelectGalaxyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            ClearGrid();

            ResetFilters();
            // Reuses dbConnection, which MainMenu_MenuActivate allows only after data has loaded.
            using (GRDBs frmDBs = new GRDBs(dbConnection))
            {
                /* Galaxy Selection Dialog */
                frmDBs.Text = "Select Galaxy Repository Database";
                if (frmDBs.ShowDialog() == DialogResult.OK)
                {
                    galaxyDB = frmDBs.DBName;
                }
                else
                {
                    // galaxyDB is unchanged here, so LoadGrid shows the cached rows again with the
                    // reset filters.
                    Cursor = Cursors.Default;
                    ResetFilters();
                    LoadGrid();
                    return;
                }
            }

            // On failure the error is shown and the grid stays as the failed load left it.
            if (!LoadGalaxyData(out string errMsg))
            {
                MessageBox.Show(errMsg, "Error Loading Galaxy", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            Cursor = Cursors.Default;
        }

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (About showAbout = new About())
            {
                showAbout.ShowDialog(this);
            }
        }
        /// <summary>
        /// Copies every row now in the grid as tab-separated text. The first line is the window
        /// title, then a header line of the visible column names, then one line per row. The
        /// designer binds this item to Ctrl+C.
        /// </summary>
        private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            /* Forces a redraw on grid being sorted - for what ever reason this 
               method does not properly update otherwise */
            Refresh();

            /* Copy rows as tabbed text */
            StringBuilder retStr = new StringBuilder();

            /* Setup headers */

            retStr.AppendLine(Text);
            foreach (DataGridViewColumn item in IOListingGrid.Columns)
            {
                if (item.Visible)
                {
                    retStr.Append(item.HeaderText + "\t");
                }
            }
            // Removes the tab left after the last header name.
            retStr.Remove(retStr.Length - 1, 1);
            retStr.Append("\r\n");

            foreach (DataGridViewRow row in IOListingGrid.Rows)
            {
                for (int i = 0; i < row.Cells.Count; i++)
                {
                    if (row.Cells[i].Visible)
                    {
                        // A tab follows each visible cell except the one in the last column
                        // position, whether or not that column is visible.
                        retStr.Append(row.Cells[i].Value.ToString() + ((row.Cells.Count - i) > 1 ? "\t" : ""));
                    }
                }
                retStr.Append("\r\n");
            }
            Clipboard.SetText(retStr.ToString());
        }

        /// <summary>
        /// Empties the grid and sets the status bar to 0 entries before a reload, so stale rows are
        /// not shown while the query runs.
        /// </summary>
        private void ClearGrid()
        {
            IOListingGrid.Rows.Clear();
            UpdateStatusBarForCount();
            Refresh();
        }
        /// <summary>
        /// Runs the same query again for the current server and galaxy and keeps the combo
        /// selections only as far as LoadCombos resets them. AddToolStripMenuItem_Click also calls
        /// this with null arguments to reload without the demo limit.
        /// </summary>
        private void ReloadDBButton_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            ClearGrid();
            if (!LoadGalaxyData(out string errMsg))
            {
                MessageBox.Show(errMsg, "Error Loading Galaxy", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The flag is set only while LoadCombos fills this combo, so a user change always reloads
        /// the grid.
        /// </summary>
        private void AlarmCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updatingAlarmCombo) return;
            LoadGrid();
        }

        private void HistoryCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updatingHistoryCombo) return;

            LoadGrid();
        }

        /// <summary>
        /// Looks up where the selected row's tag is used: referring attributes from the internal
        /// reference view, plus the names of symbol objects whose attribute references name the
        /// tag. Results or a message are shown in a dialog.
        /// </summary>
        private void ShowReferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (IOListingGrid.CurrentCell != null && IOListingGrid.CurrentCell.RowIndex >= 0)
            {
                DataTable referencesTable = null;
                // The extra Connect Timeout is appended after the catalog, which gives 60 seconds
                // to open the connection for this lookup.
                DBAccess db = new DBAccess(DBConnection + "; Connect Timeout=60");

                Dictionary<string, object> dbParams = new Dictionary<string, object>();

                // UNION joins the two lookups, and the outer DISTINCT removes repeated
                // location/reference pairs. @Tag is passed as a parameter rather than spliced into
                // the text.
                string query =

                    /* 
             * Concatenates internal and external reference into one select using union */

@"select distinct
	m.Location,
	m.Reference
from
(
	select 
		referringPrimitiveName Reference,
		referring_TagName Location
	from 
		internal_reference_primitive_attribute 
	where 
		referredAttribute_full_name = @Tag
		and len(referringPrimitiveName) > 0


	union

	select  
		gob.tag_name,
	    'Graphic Toolbox'
	from 
		gobject gob
			inner join
		owned_visual_element ove on ove.gobject_id = gob.gobject_id
			inner join
		template_definition td on gob.template_definition_id = td.template_definition_id
	where 
		gob.gobject_id in (select gobject_id from attribute_reference where reference_string = @Tag) and
		td.original_template_tagname = '$Symbol'
)m";

                int selRow = IOListingGrid.CurrentCell.RowIndex;
                // The tag is "instance.attribute" from the selected row. "Pump1" and "PV" give
                // "Pump1.PV", the same shape as the query's TagName column.
                string matchTag = string.Format("{0}.{1}", IOListingGrid.Rows[selRow].Cells["InstanceName"].Value,
                                                        IOListingGrid.Rows[selRow].Cells["Attribute"].Value);
                dbParams.Add("@Tag", matchTag);

                Cursor = Cursors.WaitCursor;
                Refresh();

                if ((referencesTable = db.GetData(query, dbParams)) != null)
                {
                    if (referencesTable.Rows.Count > 0)
                    {
                        using (TableResultListView viewData = new TableResultListView(referencesTable, "References"))
                        {
                            viewData.Text = "References for Tag: " + matchTag;
                            viewData.ShowDialog(this);
                        }
                    }
                    else
                    {
                        MessageBox.Show("No references found", "Tag References", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(db.GetLastError(), "Tag References Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Puts the licence file "product.lic" in the folder one level above the folder that holds
        /// the per-user config file.
        /// </summary>
        private string GetLicFilePathAndName()
        {
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            // GetParent of the file path gives the config folder, and the second GetParent gives
            // the folder above it.
            string licDir = Directory.GetParent(Directory.GetParent(config.FilePath).FullName).FullName;

            return Path.Combine(licDir, "product.lic");
        }

        /// <summary>
        /// Reads only the first line of the licence file and passes it to Licensing.LicenceIsValid.
        /// A missing file, a blank line or any read error gives false.
        /// </summary>
        private bool CheckLicence()
        {
            var licFilePath = GetLicFilePathAndName();
            var encryptedlicence = "";

            if (!File.Exists(licFilePath))
            {
                return false;
            }
            else
            {
                try
                {
                    using (var stream = new StreamReader(licFilePath))
                    {
                        // ReadLine returns null for an empty file, and IsNullOrWhiteSpace below
                        // treats that as unlicensed.
                        encryptedlicence = stream.ReadLine();
                    }

                    if (!string.IsNullOrWhiteSpace(encryptedlicence) && Licensing.LicenceIsValid(encryptedlicence))
                    {
                        return true;
                    }
                }
                catch
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the key to the licence file and saves the galaxy name to the settings. A write
        /// failure is shown to the user and not thrown.
        /// </summary>
        private void StoreLicence(string licCode)
        {
            string licFilePath = GetLicFilePathAndName();
            var licILicenceDir = Directory.GetParent(licFilePath).FullName;

            if (!System.IO.File.Exists(licILicenceDir)) // Remember connection if licence going to be written, or already exists.
            {
                Properties.Settings.Default.GalaxyDB = galaxyDB;
                Properties.Settings.Default.Save();
            }

            try
            {
                // The false argument overwrites any existing licence file rather than appending to
                // it.
                using (var stream = new StreamWriter(licFilePath, false))
                {
                    stream.WriteLine(licCode);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Error Storing Licence File", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Asks for a key and stores it only if Licensing accepts it. It then marks the program
        /// licensed, hides the License menu, and reloads the current galaxy so that the row limit
        /// is dropped.
        /// </summary>
        private void AddToolStripMenuItem_Click(object sender, EventArgs e)
        {
            /* Prompt for licence key and validate it */
            using (LicenceDetails dlg = new LicenceDetails())
            {
                dlg.StartPosition = FormStartPosition.CenterScreen;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    if (Licensing.LicenceIsValid(dlg.LicenceKey))
                    {
                        StoreLicence(dlg.LicenceKey);
                        MessageBox.Show("Licence accepted", "Licence", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        isLicensed = true;
                        LicenseToolStripMenuItem.Visible = false;
                        if (!String.IsNullOrEmpty(dbConnection) && !String.IsNullOrEmpty(galaxyDB))
                        {
                            // Reloads only when a server and galaxy are already known. Otherwise
                            // the next load will be unlimited anyway.
                            ReloadDBButton_Click(this, null);
                        }
                    }
                    else
                    {
                        MessageBox.Show("The licence key is invalid.", "Licence Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the current cell's text. Null or empty values leave the clipboard unchanged.
        /// </summary>
        private void CopySelectedCellToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IOListingGrid.CurrentCell != null && IOListingGrid.CurrentCell.RowIndex >= 0)
            {
                string cellText = Convert.ToString(IOListingGrid.CurrentCell.Value);
                if (!String.IsNullOrEmpty(cellText))
                {
                    Clipboard.SetText(cellText);
                }
            }
        }

        /// <summary>
        /// A right-click moves the current cell to the clicked cell, so the popup's copy and
        /// reference items act on the clicked row. Header clicks (row -1) are ignored.
        /// </summary>
        private void IOListingGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            /* Select the cell under the mouse before the popup menu is shown */
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                IOListingGrid.CurrentCell = IOListingGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            }
        }

        #endregion
        #endregion
    }
}
