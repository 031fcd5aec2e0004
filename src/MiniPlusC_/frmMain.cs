/*
 * Loads vehicle deceleration tests from a download wizard or from a tab-separated .MIN text file
 * into one shared list of string lists. It shows the chosen test as text fields, a sample table
 * and a ZedGraph curve, and can write the list back to a file, print one page per test, and check
 * a web service for a newer software version when the form loads. Row 0 of testList holds device
 * header fields, and each later row holds one test: fixed field positions followed by samples in
 * groups of five from index 27. Reading, display, saving and printing all depend on those same
 * positions. LoadTestData takes in new data and selects the first dropdown entry, which makes
 * cbTests_SelectedIndexChanged convert and draw that test. The dataUnsaved flag decides whether
 * Download and Open offer to save first, and btnPrint_Click must set currPage and maxLabelWidth
 * before pd_PrintPage runs for each page.
 */
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Net.Http;
using System.Text;
using ZedGraph;

namespace MiniPlusC_
{
    public partial class frmMain : Form
    {
        // Variables
        private bool dataUnsaved;
        /// <summary>
        /// Row 0 is the header: 0 firmware ID, 1 firmware version, 2 version suffix, 3 serial, 4
        /// calibration date, 5 due date, 6 acceleration unit, 7 "Metric" or other, 8 noise
        /// threshold, 9 tests since calibration, 10 record count, 11 empty, 12 download date. Each
        /// later row is one test: 0 date, 1 time, 2 examiner, 3 customer, 4 registration, 5 to 10
        /// average and maximum forward, lateral and vertical values, 11 MFDD, 12 speed in km/h, 13
        /// stopping distance in m, 14 side shift in m, 15 empty, 16 duration, 17 and 18 the French
        /// fields, 19 language, 20 vehicle type, 21 limit index, 22 category, 23 limit, 24
        /// latitude, 25 longitude, 26 sample count, then samples.
        /// </summary>
        private List<List<string>> testList = new();
        /// <summary>
        /// Index into testList of the test being printed, not a printed page number. btnPrint_Click
        /// sets it to the dialog's FromPage, and pd_PrintPage advances it by one after each page.
        /// </summary>
        private int currPage = 1;
        /// <summary>
        /// Pixel offset from the left margin to the printed value column. btnPrint_Click computes
        /// it once per print job from the translated labels, so long translations push the value
        /// column to the right.
        /// </summary>
        private int maxLabelWidth;

        /// <summary>
        /// The three file buttons start disabled with gray icons, because the form has no tests
        /// yet. LoadTestData and a successful Open turn them green and enable them. Settings are
        /// loaded before TranslatePage, so the first translated texts use whatever
        /// Globals.languages holds after loading.
        /// </summary>
        public frmMain()
        {
            // Must come first, because every line below sets properties on controls that
            // InitializeComponent creates.
            InitializeComponent();

            // Add button images
            Bitmap myBitmap = Properties.Resources.DownloadButton.Clone(new Rectangle(0, 0, 24, 24), System.Drawing.Imaging.PixelFormat.DontCare);
            // Each button icon is the top-left 24 by 24 pixels of its resource image, with white
            // pixels made transparent so the button face shows through.
            myBitmap.MakeTransparent(Color.White);
            btnDownload.Image = myBitmap;

            myBitmap = Properties.Resources.OpenButton.Clone(new Rectangle(0, 0, 24, 24), System.Drawing.Imaging.PixelFormat.DontCare);
            myBitmap.MakeTransparent(Color.White);
            btnOpen.Image = myBitmap;

            // Unlike Download and Open, these three buttons use two-state sprites. The Make*Gray
            // helpers take the right-hand half, at x 24, and the Make*Green helpers take the
            // left-hand half, at x 0.
            MakeSaveGray();
            btnSave.Enabled = false;
            MakeExportGray();
            btnExport.Enabled = false;
            MakePrintGray();
            btnPrint.Enabled = false;

            myBitmap = Properties.Resources.SetupButton.Clone(new Rectangle(0, 0, 24, 24), System.Drawing.Imaging.PixelFormat.DontCare);
            myBitmap.MakeTransparent(Color.White);
            btnSettings.Image = myBitmap;

            myBitmap = Properties.Resources.AboutButton.Clone(new Rectangle(0, 0, 24, 24), System.Drawing.Imaging.PixelFormat.DontCare);
            // The About image is keyed on black instead of white, so its black background is what
            // becomes transparent.
            myBitmap.MakeTransparent(Color.Black);
            btnAbout.Image = myBitmap;
            
            // Set graph gridlines
            zgGraph.GraphPane.XAxis.MinorGrid.IsVisible = true;
            zgGraph.GraphPane.XAxis.MajorGrid.IsVisible = true;
            zgGraph.GraphPane.YAxis.MinorGrid.IsVisible = true;
            zgGraph.GraphPane.YAxis.MajorGrid.IsVisible = true;
            // A zero gap length draws the major and minor gridlines as solid lines instead of
            // dashes. pd_PrintPage repeats these eight settings on its temporary graph so the
            // printed chart looks the same.
            zgGraph.GraphPane.XAxis.MinorGrid.DashOff = 0;
            zgGraph.GraphPane.XAxis.MajorGrid.DashOff = 0;
            zgGraph.GraphPane.YAxis.MinorGrid.DashOff = 0;
            zgGraph.GraphPane.YAxis.MajorGrid.DashOff = 0;

            // Load settings
            Globals.LoadSettings();

            // Check any values I might have missed in designer
            TranslatePage();
        }

        /// <summary>
        /// If tests are still unsaved, the user chooses Yes to save first, No to discard, or
        /// Cancel. The wizard dialog opens only after a successful save or a No, while Cancel or a
        /// cancelled save dialog does nothing.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            // The wizard receives this form, so it can reach the public LoadTestData and
            // SettingsChanged members.
            frmDownloadWizard f = new frmDownloadWizard(this);

            // dataUnsaved is true after LoadTestData and false after a successful WriteToFile or
            // Open. A fresh download therefore counts as unsaved until it is written to a file.
            if (dataUnsaved)
            {
                switch (MessageBox.Show(Globals.languages.Translate(Phrases.LSTR_DO_YOU_WANT_TO_SAVE_DATA), "AutoStop Mini+ Data Logger", MessageBoxButtons.YesNoCancel))
                {
                    case DialogResult.Yes:
                        // Same filter and empty file name as btnSave_Click, so a save made from
                        // this prompt produces the same .MIN format.
                        sfdSaveTest.Filter = "Mini+ Data File| *.MIN";
                        sfdSaveTest.FileName = "";
                        if (sfdSaveTest.ShowDialog() == DialogResult.OK)
                        {
                            // WriteToFile reports its own errors and clears dataUnsaved only when
                            // every line was written, so the flag checked next shows whether the
                            // save worked.
                            WriteToFile(sfdSaveTest.FileName);
                            // A failed save leaves the data unsaved, and no download replaces it.
                            if (!dataUnsaved) f.ShowDialog();
                            return;
                        }
                        // Reached when the save dialog is cancelled, so neither the save nor the
                        // download happens.
                        break;
                    // Discards the loaded tests in favour of a new download without writing them
                    // anywhere.
                    case DialogResult.No:
                        f.ShowDialog();
                        return;
                }
            }
            else f.ShowDialog();
        }

        /// <summary>
        /// The caller must pass at least one test row after the header. Setting SelectedIndex to 0
        /// on an empty dropdown throws ArgumentOutOfRangeException. Header row 0 needs at least 13
        /// entries, because index 12 is read.
        /// </summary>
        public void LoadTestData(List<List<string>> testData)
        {
            // The list is kept by reference, so later changes made by the caller also appear in
            // what this form shows and saves.
            testList = testData;

            // Load static (non-test) data
            txtFirmware.Text = testList[0][0] + " " + testList[0][1];
            // Index 2, the firmware version suffix, is skipped in every field shown here. It is
            // only kept so WriteToFile can write it back.
            txtSerial.Text = testList[0][3];
            txtLastCal.Text = testList[0][4];
            txtCalDue.Text = testList[0][5];
            txtDownloadDate.Text = testList[0][12];

            // Populate tests dropdown
            cbTests.Items.Clear();

            // Dropdown index i-1 matches testList row i, which is why the selection handler always
            // adds 1 to SelectedIndex. For example, entry "Test 2: ..." at index 1 reads row 2.
            for (int i = 1; i < testList.Count; i++)
            {
                // Builds each entry from the test's date and time fields, for example "Test 1: "
                // followed by fields 0 and 1 of row 1.
                cbTests.Items.Add("Test " + i + ": " + testList[i][0] + " " + testList[i][1]);
            }

            // Enable UI elements
            txtFirmware.Visible = true;
            // Latitude, longitude, model and efficiency are left out here, because
            // cbTests_SelectedIndexChanged shows them only for tests that carry those values.
            txtSerial.Visible = true;
            lblSerial.Visible = true;
            txtLastCal.Visible = true;
            lblLastCal.Visible = true;
            txtCalDue.Visible = true;
            lblCalDue.Visible = true;

            txtDownloadDate.Visible = true;
            lblDownloadDate.Visible = true;
            cbTests.Visible = true;

            txtTestDate.Visible = true;
            lblTestDate.Visible = true;
            txtTestTime.Visible = true;
            lblTestTime.Visible = true;
            txtExaminerID.Visible = true;
            lblExaminerID.Visible = true;
            txtCustomer.Visible = true;
            lblCustomer.Visible = true;
            txtVehReg.Visible = true;
            lblVehReg.Visible = true;
            txtVehType.Visible = true;
            lblVehType.Visible = true;

            txtAvgDecel.Visible = true;
            lblAvgDecel.Visible = true;
            txtMaxDecel.Visible = true;
            lblMaxDecel.Visible = true;
            txtMFDD.Visible = true;
            lblMFDD.Visible = true;
            txtCalMethod.Visible = true;
            lblCalMethod.Visible = true;
            txtSpeed.Visible = true;
            lblSpeed.Visible = true;
            txtStopDist.Visible = true;
            lblStopDist.Visible = true;
            txtSideShift.Visible = true;
            lblSideShift.Visible = true;
            txtDuration.Visible = true;
            lblDuration.Visible = true;
            txtLatFwdRatio.Visible = true;
            lblLatFwdRatio.Visible = true;

            // The Items.Clear above resets SelectedIndex to -1, so selecting entry 0 afterwards is
            // always a change and always raises cbTests_SelectedIndexChanged, which fills every
            // per-test field, table row and graph curve.
            zgGraph.Visible = true;
            dgvTable.Visible = true;

            // Load values for first test
            cbTests.SelectedIndex = 0;

            // Set flag
            dataUnsaved = true;
        }

        /// <summary>
        /// Refreshes every per-test field, the sample table and the graph from row SelectedIndex+1.
        /// SettingsChanged also calls it directly after a unit or language change, which is why it
        /// reads the unit settings each time instead of caching them. Fields from a file are parsed
        /// with the invariant culture, so "0.61" parses the same under any regional setting.
        /// </summary>
        private void cbTests_SelectedIndexChanged(object sender, EventArgs e)
        {
            // General tab
            txtTestDate.Text = testList[cbTests.SelectedIndex + 1][0];
            // The stored time must match "HH:mm:ss" exactly, or ParseExact throws FormatException.
            // It is shown in the current culture's long time pattern, so "14:05:09" appears as
            // "2:05:09 PM" under US settings.
            txtTestTime.Text = DateTime.ParseExact(testList[cbTests.SelectedIndex + 1][1], "HH:mm:ss", null).ToString("T");
            txtExaminerID.Text = testList[cbTests.SelectedIndex + 1][2];
            txtCustomer.Text = testList[cbTests.SelectedIndex + 1][3];
            txtVehReg.Text = testList[cbTests.SelectedIndex + 1][4];

            // Hide these as default. We'll unhide if needed
            lblModel.Visible = false;
            // Model and efficiency are hidden first, so a test without a vehicle limit never keeps
            // the values of the test shown before it.
            txtModel.Visible = false;
            lblEfficiency.Visible = false;
            txtEfficiency.Visible = false;

            // Next we take the accel values relevant for our cal method (SRV36 or MFDD) and convert for display
            // SRV36
            if (testList[cbTests.SelectedIndex + 1][19] == "01")
            {
                // The SRV36 branch runs only when field 19 is exactly "01". In that case the
                // average forward deceleration row is hidden, and the MFDD box is relabelled to
                // show field 17, in m/s².
                lblAvgDecel.Visible = false;
                txtAvgDecel.Visible = false;
                lblMFDD.Text = Globals.languages.Translate(Phrases.LSTR_AVG_CRUISING_DECEL_SRV36);
                // Fixed at two decimals with the m/s² unit, whatever unit setting is active. For
                // example, "5.2" shows as "5.20 m/s²".
                txtMFDD.Text = float.Parse(testList[cbTests.SelectedIndex + 1][17], System.Globalization.CultureInfo.InvariantCulture).ToString("F") + " m/s²";
                txtCalMethod.Text = "SRV36";
                // Field 21 must be an integer, or int.Parse throws. Zero means no limit applies,
                // so model and efficiency stay hidden.
                if (int.Parse(testList[cbTests.SelectedIndex + 1][21]) != 0) // Vehicle has a legal limit for this category
                {
                    // Efficiency compares field 17 with the limit in field 23. For example, 5.20
                    // against 5.80 shows the insufficient text, while 5.80 against 5.80 shows OK,
                    // because only a strictly lower value fails.
                    txtModel.Text = testList[cbTests.SelectedIndex + 1][22];
                    if (float.Parse(testList[cbTests.SelectedIndex + 1][17], System.Globalization.CultureInfo.InvariantCulture) < float.Parse(testList[cbTests.SelectedIndex + 1][23], System.Globalization.CultureInfo.InvariantCulture))
                        txtEfficiency.Text = Globals.languages.Translate(Phrases.LSTR_INSUFFICIENT);
                    else txtEfficiency.Text = Globals.languages.Translate(Phrases.LSTR_OK);
                    // Shown only inside this branch, so an MFDD test never displays model or
                    // efficiency.
                    lblModel.Visible = true;
                    txtModel.Visible = true;
                    lblEfficiency.Visible = true;
                    txtEfficiency.Visible = true;
                }
            }
            else // MFDD
            {
                // The MFDD branch shows field 11 with the plain MFDD label. It also brings back
                // the average deceleration row that an earlier SRV36 test may have hidden.
                lblAvgDecel.Visible = true;
                txtAvgDecel.Visible = true;
                lblMFDD.Text = Globals.languages.Translate(Phrases.LSTR_MFDD);
                txtMFDD.Text = float.Parse(testList[cbTests.SelectedIndex + 1][11], System.Globalization.CultureInfo.InvariantCulture).ToString("F") + " m/s²";
                txtCalMethod.Text = "MFDD";
            }

            // Values that don't need converting, and don't care about MFDD vs. SRV36
            switch (testList[cbTests.SelectedIndex + 1][20])
            {
                // Type "0" is unknown and "2" is heavy. Every other value, including "1" and
                // anything unexpected, is shown as a light vehicle. The same rule is repeated in
                // pd_PrintPage.
                case "0":
                    txtVehType.Text = Globals.languages.Translate(Phrases.LSTR_UNKNOWN_VEHICLE);
                    break;
                case "2":
                    txtVehType.Text = Globals.languages.Translate(Phrases.LSTR_HEAVY_VEHICLE);
                    break;
                default:
                    txtVehType.Text = Globals.languages.Translate(Phrases.LSTR_LIGHT_VEHICLE);
                    break;
            }

            // Acceleration unit of the device or of the settings
            string accelUnit;
            // With useMiniUnits, the unit text comes from the device header, field 6, instead of
            // the settings. The choice also sets the graph and table headers below.
            if (Globals.useMiniUnits)
            {
                accelUnit = testList[0][6];
            }
            else
            {
                accelUnit = Globals.accelUnit;
            }

            // Add support for non-standard units - Mini+ M2 units from version 2.1.6.37 will be %, m/s² (*9.81) or g. Mini+ Ma units will be g only.
            switch (accelUnit)
            {
                // Stored values are in g. A unit containing "m/s" multiplies by 9.81, so 0.6 g
                // shows as "5.89". "%" multiplies by 100, so 0.6 shows as "60.00". Any other unit
                // text shows the raw value.
                case string unit when unit.Contains("m/s"):
                    txtAvgDecel.Text = (float.Parse(testList[cbTests.SelectedIndex + 1][5], System.Globalization.CultureInfo.InvariantCulture) * 9.81).ToString("F") + " " + accelUnit;
                    txtMaxDecel.Text = (float.Parse(testList[cbTests.SelectedIndex + 1][6], System.Globalization.CultureInfo.InvariantCulture) * 9.81).ToString("F") + " " + accelUnit;
                    break;
                case "%":
                    txtAvgDecel.Text = (float.Parse(testList[cbTests.SelectedIndex + 1][5], System.Globalization.CultureInfo.InvariantCulture) * 100).ToString("F") + " " + accelUnit;
                    txtMaxDecel.Text = (float.Parse(testList[cbTests.SelectedIndex + 1][6], System.Globalization.CultureInfo.InvariantCulture) * 100).ToString("F") + " " + accelUnit;
                    break;
                default:
                    txtAvgDecel.Text = float.Parse(testList[cbTests.SelectedIndex + 1][5], System.Globalization.CultureInfo.InvariantCulture).ToString("F") + " " + accelUnit;
                    txtMaxDecel.Text = float.Parse(testList[cbTests.SelectedIndex + 1][6], System.Globalization.CultureInfo.InvariantCulture).ToString("F") + " " + accelUnit;
                    break;
            }
            // Speed is stored in km/h. The imperial case divides by 1.609344, so 50 becomes "31.07
            // mph". With useMiniUnits, only the exact header text "Metric" counts as metric.
            switch (Globals.useMiniUnits) {
                case true:
                    if (testList[0][7] == "Metric") txtSpeed.Text = float.Parse(testList[cbTests.SelectedIndex + 1][12], System.Globalization.CultureInfo.InvariantCulture).ToString("F") + " km/h";
                    else txtSpeed.Text = (float.Parse(testList[cbTests.SelectedIndex + 1][12], System.Globalization.CultureInfo.InvariantCulture) / 1.609344).ToString("F") + " mph";
                    break;
                // Without useMiniUnits, the settings flag Globals.metric picks km/h or mph instead
                // of the device header.
                case false:
                    if (Globals.metric) txtSpeed.Text = float.Parse(testList[cbTests.SelectedIndex + 1][12], System.Globalization.CultureInfo.InvariantCulture).ToString("F") + " km/h";
                    else txtSpeed.Text = (float.Parse(testList[cbTests.SelectedIndex + 1][12], System.Globalization.CultureInfo.InvariantCulture) / 1.609344).ToString("F") + " mph";
                    break;
            }
            switch (Globals.useMiniUnits)
            {
                case true:
                    // Distances are stored in metres. Feet divide by 0.3048, so a 10 m stop shows
                    // as "32.81 ft".
                    if (testList[0][7] == "Metric")
                    {
                        txtStopDist.Text = float.Parse(testList[cbTests.SelectedIndex + 1][13], System.Globalization.CultureInfo.InvariantCulture).ToString("F") + " m";
                        // A negative side shift is shown as its magnitude with the right text, and
                        // zero or positive as left. For example, -0.25 becomes "0.25 m" right.
                        if (float.Parse(testList[cbTests.SelectedIndex + 1][14], System.Globalization.CultureInfo.InvariantCulture) < 0) txtSideShift.Text = (-float.Parse(testList[cbTests.SelectedIndex + 1][14], System.Globalization.CultureInfo.InvariantCulture)).ToString("F") + " m " + Globals.languages.Translate(Phrases.LSTR_RIGHT);
                        else txtSideShift.Text = float.Parse(testList[cbTests.SelectedIndex + 1][14], System.Globalization.CultureInfo.InvariantCulture).ToString("F") + " m " + Globals.languages.Translate(Phrases.LSTR_LEFT);
                    }
                    else
                    {
                        txtStopDist.Text = (float.Parse(testList[cbTests.SelectedIndex + 1][13], System.Globalization.CultureInfo.InvariantCulture) / 0.3048).ToString("F") + " ft";
                        // Math.Sign returning -1 is the same test as "< 0" in the metric case. For
                        // example, -0.25 m becomes "0.82 ft" right after the sign is flipped.
                        if (Math.Sign(float.Parse(testList[cbTests.SelectedIndex + 1][14], System.Globalization.CultureInfo.InvariantCulture)) == -1) txtSideShift.Text = (-(float.Parse(testList[cbTests.SelectedIndex + 1][14], System.Globalization.CultureInfo.InvariantCulture) / 0.3048)).ToString("F") + " ft " + Globals.languages.Translate(Phrases.LSTR_RIGHT);
                        else txtSideShift.Text = (float.Parse(testList[cbTests.SelectedIndex + 1][14], System.Globalization.CultureInfo.InvariantCulture) / 0.3048).ToString("F") + " ft " + Globals.languages.Translate(Phrases.LSTR_LEFT);
                    }
                    break;
                case false:
                    if (Globals.metric)
                    {
                        txtStopDist.Text = float.Parse(testList[cbTests.SelectedIndex + 1][13], System.Globalization.CultureInfo.InvariantCulture).ToString("F") + " m";
                        if (float.Parse(testList[cbTests.SelectedIndex + 1][14], System.Globalization.CultureInfo.InvariantCulture) < 0) txtSideShift.Text = (-float.Parse(testList[cbTests.SelectedIndex + 1][14], System.Globalization.CultureInfo.InvariantCulture)).ToString("F") + " m " + Globals.languages.Translate(Phrases.LSTR_RIGHT);
                        else txtSideShift.Text = float.Parse(testList[cbTests.SelectedIndex + 1][14], System.Globalization.CultureInfo.InvariantCulture).ToString("F") + " m " + Globals.languages.Translate(Phrases.LSTR_LEFT);
                    }
                    else
                    {
                        txtStopDist.Text = (float.Parse(testList[cbTests.SelectedIndex + 1][13], System.Globalization.CultureInfo.InvariantCulture) / 0.3048).ToString("F") + " ft";
                        if (Math.Sign(float.Parse(testList[cbTests.SelectedIndex + 1][14], System.Globalization.CultureInfo.InvariantCulture)) == -1) txtSideShift.Text = (-float.Parse(testList[cbTests.SelectedIndex + 1][14], System.Globalization.CultureInfo.InvariantCulture) / 0.3048).ToString("F") + " ft " + Globals.languages.Translate(Phrases.LSTR_RIGHT);
                        else txtSideShift.Text = (float.Parse(testList[cbTests.SelectedIndex + 1][14], System.Globalization.CultureInfo.InvariantCulture) / 0.3048).ToString("F") + " ft " + Globals.languages.Translate(Phrases.LSTR_LEFT);
                    }
                    break;
            }
            // Duration is always shown in seconds, whatever unit setting is active.
            txtDuration.Text = float.Parse(testList[cbTests.SelectedIndex + 1][16], System.Globalization.CultureInfo.InvariantCulture).ToString("F") + " s";
            // The ratio is |side shift| divided by stopping distance, times 100. For example, 0.3
            // m over 15 m gives "2.00 %". A zero stopping distance gives a non-finite float
            // instead of an exception.
            txtLatFwdRatio.Text = (Math.Abs(float.Parse(testList[cbTests.SelectedIndex + 1][14], System.Globalization.CultureInfo.InvariantCulture)) / float.Parse(testList[cbTests.SelectedIndex + 1][13], System.Globalization.CultureInfo.InvariantCulture) * 100).ToString("F") + " %";

            // Load time increment between samples
            string fwVer = testList[0][1];
            // Drops characters from the end until the rest parses as a float. For example,
            // "2.014b" becomes "2.014". A string with no parsable prefix shrinks to empty, and
            // then Substring(0, -1) throws ArgumentOutOfRangeException.
            while (!float.TryParse(fwVer, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out _))
            {
                fwVer = fwVer.Substring(0, fwVer.Length - 1);
            }

            // Check GPS support
            if (((testList[0][0].Any(char.IsDigit) || float.Parse(fwVer, System.Globalization.CultureInfo.InvariantCulture) >= 2.014f) && float.Parse(testList[cbTests.SelectedIndex + 1][24], System.Globalization.CultureInfo.InvariantCulture) != 0) || float.Parse(testList[cbTests.SelectedIndex + 1][25], System.Globalization.CultureInfo.InvariantCulture) != 0)
            {
                // Coordinates are shown when the firmware qualifies, meaning its ID contains a
                // digit or its trimmed version is at least 2.014, and the latitude is non-zero.
                // They are also shown whenever the longitude is non-zero, whatever the firmware.
                txtLatitude.Text = testList[cbTests.SelectedIndex + 1][24];
                txtLongitude.Text = testList[cbTests.SelectedIndex + 1][25];
                lblLatitude.Visible = true;
                txtLatitude.Visible = true;
                lblLongitude.Visible = true;
                txtLongitude.Visible = true;
            } else
            {
                // Hidden again in this branch, so coordinates from a previously shown test never
                // stay on screen.
                lblLongitude.Visible = false;
                txtLongitude.Visible = false;

                lblLatitude.Visible = false;
                txtLatitude.Visible = false;
            }

            // Graph
            zgGraph.GraphPane.Title.Text = testList[0][0] + " " + testList[0][1] + ", SN: " + testList[0][3] + "\n" + Globals.languages.Translate(Phrases.LSTR_TEST_TIME) + ": " + testList[cbTests.SelectedIndex + 1][0] + " " + testList[cbTests.SelectedIndex + 1][1];
            // The table columns and the graph axis take their unit suffix from the same accelUnit
            // chosen above, so the headers match the converted numbers.
            zgGraph.GraphPane.XAxis.Title.Text = Globals.languages.Translate(Phrases.LSTR_TIME_S);
            zgGraph.GraphPane.YAxis.Title.Text = Globals.languages.Translate(Phrases.LSTR_FORWARD_DECELERATION) + " (" + accelUnit + ")";
            // Earlier curves are removed before drawing, because each sample pair adds its own
            // curve and switching tests would otherwise stack curves on top of each other.
            zgGraph.GraphPane.CurveList.Clear();

            // Table
            dgvTable.Rows.Clear();
            // j counts samples and sets both the table row index and the time value, so row j
            // shows time delta * j.
            int j = 0;

            dgvTable.Columns[0].HeaderText = Globals.languages.Translate(Phrases.LSTR_TIME_S);
            dgvTable.Columns[1].HeaderText = Globals.languages.Translate(Phrases.LSTR_FWD_DECEL) + " (" + accelUnit + ")";
            dgvTable.Columns[2].HeaderText = Globals.languages.Translate(Phrases.LSTR_LAT_ACCEL) + " (" + accelUnit + ")";
            dgvTable.Columns[3].HeaderText = Globals.languages.Translate(Phrases.LSTR_VERT_ACCEL) + " (" + accelUnit + ")";
            // Lateral and vertical columns are shown only for vehicle type "1". Other types show
            // time and forward deceleration only.
            if (testList[cbTests.SelectedIndex + 1][20] == "1")
            {
                dgvTable.Columns[2].Visible = true;
                dgvTable.Columns[3].Visible = true;
            }
            else
            {
                dgvTable.Columns[2].Visible = false;
                dgvTable.Columns[3].Visible = false;
            }

            float delta = 0;
            // The sample interval depends on the firmware. An ID containing any digit, or a
            // trimmed version above 1.999, uses 0.00625 s per sample. Otherwise the interval is
            // 0.01 s. WriteToFile and pd_PrintPage repeat this rule, so saved and printed times
            // match the screen.
            if (testList[0][0].Any(char.IsDigit) || float.Parse(fwVer, System.Globalization.CultureInfo.InvariantCulture) > 1.999)
            {
                delta = 0.00625F;
            }
            else
            {
                delta = 0.01F;
            }

            // Samples start at field 27 and take five fields each: forward, lateral, vertical, a
            // fourth value and the stored timestamp. With three samples the row has 42 fields, and
            // k takes 27, 32 and 37, giving three table rows.
            for (int k = 27; k < testList[cbTests.SelectedIndex + 1].Count - 1; k += 5)
            {
                // The row is added before its cells are filled, so a parse failure below leaves a
                // blank or partial row instead of stopping the loop.
                dgvTable.Rows.Add();
                try
                {
                    // Times are rebuilt from delta instead of using the stored timestamp. For
                    // example, j = 4 at 0.00625 s shows "0.0250".
                    dgvTable.Rows[j].Cells[0].Value = String.Format("{0:N4}", delta * j);
                    switch (accelUnit)
                    {
                        case string unit when unit.Contains("m/s"):
                            dgvTable.Rows[j].Cells[1].Value = Math.Round(float.Parse(testList[cbTests.SelectedIndex + 1][k], System.Globalization.CultureInfo.InvariantCulture) * 9.81, 3);
                            dgvTable.Rows[j].Cells[2].Value = Math.Round(float.Parse(testList[cbTests.SelectedIndex + 1][k + 1], System.Globalization.CultureInfo.InvariantCulture) * 9.81, 3);
                            dgvTable.Rows[j].Cells[3].Value = Math.Round(float.Parse(testList[cbTests.SelectedIndex + 1][k + 2], System.Globalization.CultureInfo.InvariantCulture) * 9.81, 3);
                            break;
                        case "%":
                            dgvTable.Rows[j].Cells[1].Value = Math.Round(float.Parse(testList[cbTests.SelectedIndex + 1][k], System.Globalization.CultureInfo.InvariantCulture) * 100, 3);
                            dgvTable.Rows[j].Cells[2].Value = Math.Round(float.Parse(testList[cbTests.SelectedIndex + 1][k + 1], System.Globalization.CultureInfo.InvariantCulture) * 100, 3);
                            dgvTable.Rows[j].Cells[3].Value = Math.Round(float.Parse(testList[cbTests.SelectedIndex + 1][k + 2], System.Globalization.CultureInfo.InvariantCulture) * 100, 3);
                            break;
                        default:
                            dgvTable.Rows[j].Cells[1].Value = Math.Round(float.Parse(testList[cbTests.SelectedIndex + 1][k], System.Globalization.CultureInfo.InvariantCulture), 3);
                            dgvTable.Rows[j].Cells[2].Value = Math.Round(float.Parse(testList[cbTests.SelectedIndex + 1][k + 1], System.Globalization.CultureInfo.InvariantCulture), 3);
                            dgvTable.Rows[j].Cells[3].Value = Math.Round(float.Parse(testList[cbTests.SelectedIndex + 1][k + 2], System.Globalization.CultureInfo.InvariantCulture), 3);
                            break;
                    }
                }
                catch
                {

                }
                try
                {
                    // Each curve joins sample k to sample k+5, so the last sample has no curve of
                    // its own. With 42 fields, k < 35 allows 27 and 32, giving two segments for
                    // three samples.
                    if (k < testList[cbTests.SelectedIndex + 1].Count - 7)
                    {
                        LineItem lineA;
                        switch (accelUnit)
                        {
                            case string unit when unit.Contains("m/s"):
                                // Uses the same 9.81 and 100 multipliers as the table, so curve
                                // heights match the table values for the same unit.
                                lineA = zgGraph.GraphPane.AddCurve("", new double[] { delta * j, delta * (j + 1) }, new double[] { double.Parse(testList[cbTests.SelectedIndex + 1][k], System.Globalization.CultureInfo.InvariantCulture) * 9.81, double.Parse(testList[cbTests.SelectedIndex + 1][k + 5], System.Globalization.CultureInfo.InvariantCulture) * 9.81 }, System.Drawing.Color.DarkBlue);
                                break;
                            case "%":
                                lineA = zgGraph.GraphPane.AddCurve("", new double[] { delta * j, delta * (j + 1) }, new double[] { double.Parse(testList[cbTests.SelectedIndex + 1][k], System.Globalization.CultureInfo.InvariantCulture) * 100, double.Parse(testList[cbTests.SelectedIndex + 1][k + 5], System.Globalization.CultureInfo.InvariantCulture) * 100 }, System.Drawing.Color.DarkBlue);
                                break;
                            default:
                                lineA = zgGraph.GraphPane.AddCurve("", new double[] { delta * j, delta * (j + 1) }, new double[] { double.Parse(testList[cbTests.SelectedIndex + 1][k], System.Globalization.CultureInfo.InvariantCulture), double.Parse(testList[cbTests.SelectedIndex + 1][k + 5], System.Globalization.CultureInfo.InvariantCulture) }, System.Drawing.Color.DarkBlue);
                                break;
                        }
                        // Every two-point curve gets the same width with no point markers, so the
                        // segments read as one continuous line.
                        lineA.Line.Width = 3;
                        lineA.Symbol.IsVisible = false;
                    }
                }
                catch
                {

                }
                // Incremented outside both try blocks, so a bad sample still moves the following
                // rows and segments forward by one interval.
                j++;
            }
            // The temporary Graphics is used only to measure text for the axis auto-scale, and the
            // using block disposes it before the control is redrawn.
            using (Graphics graphics = CreateGraphics())
            {
                zgGraph.GraphPane.XAxis.ResetAutoScale(zgGraph.GraphPane, graphics);
                zgGraph.GraphPane.YAxis.ResetAutoScale(zgGraph.GraphPane, graphics);
            }
            zgGraph.Refresh();

            // Unlock Save As, Export, and Print buttons
            btnSave.Enabled = true;
            // Save, Export and Print stay enabled from here on. No path in this form disables them
            // again.
            MakeSaveGreen();
            btnExport.Enabled = true;
            MakeExportGreen();
            btnPrint.Enabled = true;
            MakePrintGreen();
        }

        /// <summary>
        /// Follows the same save prompt as Download, then reads a chosen .MIN file into a new list.
        /// On a read failure, the tests shown before are put back and a message appears.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            // This wizard instance is created but never shown here.
            frmDownloadWizard f = new frmDownloadWizard(this);

            if (dataUnsaved)
            {
                switch (MessageBox.Show(Globals.languages.Translate(Phrases.LSTR_DO_YOU_WANT_TO_SAVE_DATA), "AutoStop Mini+ Data Logger", MessageBoxButtons.YesNoCancel))
                {
                    case DialogResult.Yes:
                        sfdSaveTest.Filter = "Mini+ Data File| *.MIN";
                        sfdSaveTest.FileName = "";
                        // A successful save clears dataUnsaved. A failed or cancelled save leaves
                        // it set, so the check below stops the open.
                        if (sfdSaveTest.ShowDialog() == DialogResult.OK)
                        {
                            WriteToFile(sfdSaveTest.FileName);
                        }
                        // Unless the data has been saved, no file is opened over it.
                        if (dataUnsaved) return;
                        break;
                    // Cancel leaves everything as it is. A No falls out of the switch and goes on
                    // to the open dialog, which means the unsaved tests are discarded.
                    case DialogResult.Cancel:
                        return;
                }
            }

            ofdOpenTest.Filter = "Mini+ Data File|*.MIN|All Files|*.*";
            ofdOpenTest.FileName = "";

            if (ofdOpenTest.ShowDialog() == DialogResult.OK)
            {
                // Only file names containing ".MIN" in any case are read. Any other file chosen
                // under "All Files" gets the invalid signature message without being opened.
                if (ofdOpenTest.FileName.ToUpperInvariant().Contains(".MIN"))
                {
                    // This outer catch covers opening the file and reading its first line, and
                    // reports a read or permission problem. Format errors met after the signature
                    // check are handled by the inner catch.
                    try
                    {
                        using (StreamReader reader = new StreamReader(ofdOpenTest.FileName))
                        {
                            // An empty file skips all parsing, and the button unlock below still
                            // runs.
                            if (!reader.EndOfStream)
                            {
                                // <MIN file format version>  Check to see if valid MIN file
                                if (!reader.ReadLine().StartsWith("MIN file format version\t"))
                                {
                                    // Only the text before the tab is checked, so any format
                                    // version number after it is accepted.
                                    MessageBox.Show(Globals.languages.Translate(Phrases.LSTR_THE_FILE) + " \"" + ofdOpenTest.FileName + "\" " + Globals.languages.Translate(Phrases.LSTR_MSG_DOES_NOT_HAVE_VALID_MINI_SIGNATURE_CORRUPTED));
                                    return;
                                }

                                // The tests shown before stay until this file has been read.
                                List<List<string>> shownList = testList;
                                // Kept with the old list, so the catch below can show the same
                                // test again if this file turns out to be corrupt.
                                int shownTest = cbTests.SelectedIndex;
                                // Any exception in this block, such as a missing line giving a
                                // null, or a sample line with fewer than five tab-separated parts,
                                // falls into the catch that restores the earlier tests.
                                try
                                {
                                    // New list
                                    testList = new List<List<string>>();

                                    string line;
                                    int j = 0;
                                    // Starts as an empty array, so the first Array.Clear on it
                                    // does nothing.
                                    string[] lineItems = new string[0];

                                    // Add List
                                    testList.Add(new List<string>());

                                    // The software version line is read and dropped. WriteToFile
                                    // writes the running version in its place when the file is
                                    // saved.
                                    reader.ReadLine();                                  // <Software version>
                                    line = reader.ReadLine();                           // <Firmware ID>
                                    // Each header value is the text after the last tab, so a label
                                    // that itself contains a tab still yields only the final
                                    // column.
                                    testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                    line = reader.ReadLine();                           // <Firmware version>
                                    testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                    line = reader.ReadLine();                           // <Firmware version suffix>
                                    testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));

                                    // <Serial number>
                                    // <Calibration date>
                                    // <Calibration due date>
                                    // <Acceleration units>
                                    // <Imperial or metric>
                                    // <Acceleration noise threshold>
                                    // <Tests performed since last calibration>
                                    for (int a = 0; a < 7; a++)
                                    {
                                        // These seven lines become header fields 3 to 9 in file
                                        // order. Their order must match the lines WriteToFile
                                        // writes.
                                        line = reader.ReadLine();
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                    }

                                    // Two placeholders fill fields 10 and 11, so the download date
                                    // lands at field 12. Field 10 is overwritten just below.
                                    testList[0].Add("");

                                    testList[0].Add("");

                                    line = reader.ReadLine();                           // <Date and time of data download>
                                    testList[0].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                    line = reader.ReadLine();                           // <Number of records in file>
                                    // In the file, the record count comes after the download date,
                                    // but it is stored at field 10. That keeps the field positions
                                    // that WriteToFile and LoadTestData use.
                                    testList[j][10] = (line.Substring(line.LastIndexOf("\t") + 1));
                                    // Skips the dash separator that WriteToFile writes before the
                                    // first test.
                                    reader.ReadLine();

                                    // From here j counts test rows, starting at 1 so that each row
                                    // lines up with its dropdown entry.
                                    j++;

                                    // Each pass reads one test block. It starts just after a dash
                                    // line, because the sample loop of the block before consumed
                                    // it as its terminator.
                                    while (!reader.EndOfStream)
                                    {
                                        // New list
                                        testList.Add(new List<string>());

                                        // The stored test number is dropped, because tests are
                                        // numbered by their row position when saved or shown.
                                        reader.ReadLine();                              // <Test number>
                                        line = reader.ReadLine();                       // <Test date>
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                        line = reader.ReadLine();                       // <Test time>
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                        line = reader.ReadLine();                       // <Examiner ID>
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                        line = reader.ReadLine();                       // <Customer name>
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                        line = reader.ReadLine();                       // <Vehicle registration>
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                        // These six values land at fields 5 to 10 in this order:
                                        // forward, lateral and vertical, each as average then
                                        // maximum.
                                        line = reader.ReadLine();                       // <Average forward deceleration (g)>
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                        line = reader.ReadLine();                       // <Maximum forward deceleration (g)>
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                        line = reader.ReadLine();// <Average lateral acceleration (g)>
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                        line = reader.ReadLine();// <Maximum lateral acceleration (g)>
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                        line = reader.ReadLine();// <Average vertical acceleration (g)>
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                        line = reader.ReadLine();// <Maximum Vertical acceleration (g)>
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                        // The ratio line is not stored. WriteToFile recomputes it
                                        // from fields 13 and 14, and the display does the same.
                                        reader.ReadLine();                              // <Average lateral/forward ratio (%)>
                                        line = reader.ReadLine();                       // <MFDD (m/s²)>
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                        line = reader.ReadLine();                       // <Speed (km/h)>
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                        line = reader.ReadLine();                       // <Stopping distance (m)>
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                        line = reader.ReadLine();                       // <Side shift distance (m)>
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                        // Placeholder for field 15, so the duration lands at field
                                        // 16.
                                        testList[j].Add("");
                                        // Fields 17 and 18 come next. They come from the file only
                                        // when French lines are present, and are otherwise left
                                        // empty.
                                        line = reader.ReadLine();                       // <Test duration (s)>
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));

                                        // format updates depending on optional fields present
                                        line = reader.ReadLine();

                                        // <FrenchSRV36>
                                        // <FrenchMaxDecelSRV36>
                                        if (line.Contains("French"))
                                        {
                                            // Any line containing "French" is taken as the first
                                            // of the two optional lines, and the line after it as
                                            // the second. A third read moves on to the language
                                            // line.
                                            testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                            line = reader.ReadLine();
                                            testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                            line = reader.ReadLine();
                                        } else
                                        {
                                            // Without the optional lines, the line already read is
                                            // the language line. The two blanks keep it at field
                                            // 19.
                                            testList[j].Add("");
                                            testList[j].Add("");
                                        }

                                        // <Language Used>
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                        // <Vehicle Type>
                                        line = reader.ReadLine();
                                        // Fields 20 to 26 follow in fixed order: vehicle type,
                                        // limit index, category, limit, latitude, longitude and
                                        // sample count.
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                        // <Vehicle Limit Index>
                                        line = reader.ReadLine();
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                        // <Vehicle Category>
                                        line = reader.ReadLine();
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                        // <Vehicle Limit>
                                        line = reader.ReadLine();
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                        
                                        // Latitude
                                        line = reader.ReadLine();
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                        // Longitude 
                                        line = reader.ReadLine();
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                        // Number of samples
                                        line = reader.ReadLine();
                                        testList[j].Add(line.Substring(line.LastIndexOf("\t") + 1));
                                        // ...and finally data!
                                        line = reader.ReadLine();                       // <Timestamp       Forward Deceleration (g)    Lateral Acceleration (g)    Vertical Acceleration (g)>

                                        // The column header line read just before is discarded.
                                        // Samples begin with this line.
                                        line = reader.ReadLine();
                                        // Samples run up to the next 64-dash separator. The
                                        // separator is consumed here, so the next pass starts at
                                        // the test number line.
                                        while (line != "----------------------------------------------------------------")
                                        {
                                            // A null line means end of file. Setting it to the
                                            // separator ends this block in the same way as a real
                                            // separator does.
                                            if (line != null)
                                            {
                                                Array.Clear(lineItems, 0, lineItems.Length);
                                                lineItems = line.Split("\t");
                                                // Columns 1 to 4 are stored first and the timestamp,
                                                // column 0, last. That gives the five-field order
                                                // forward, lateral, vertical, fourth value,
                                                // timestamp that display and saving expect.
                                                testList[j].Add(lineItems[1]);
                                                testList[j].Add(lineItems[2]);
                                                testList[j].Add(lineItems[3]);
                                                testList[j].Add(lineItems[4]);
                                                testList[j].Add(lineItems[0]);

                                                line = reader.ReadLine();               // Read next line
                                            }
                                            else line = "----------------------------------------------------------------";
                                        }
                                        // The stored sample count in field 26 is not compared with
                                        // the number of samples actually read.
                                        j++;
                                    }

                                    // LoadTestData sets dataUnsaved to true, so it is cleared
                                    // right after, because the tests now match the file on disk.
                                    LoadTestData(testList);
                                    dataUnsaved = false;
                                }
                                catch
                                {
                                    // A corrupt file leaves the tests of before, shown again where
                                    // LoadTestData had begun to show the file.
                                    testList = shownList;
                                    // The old tests are shown again only when the old list had at
                                    // least one test. The same call also restores the screen that
                                    // LoadTestData had started to change for the corrupt file.
                                    if (testList.Count > 1)
                                    {
                                        // LoadTestData always sets dataUnsaved to true, so the
                                        // earlier value is kept here and put back afterwards.
                                        // Tests that were saved before stay marked as saved.
                                        bool unsaved = dataUnsaved;
                                        LoadTestData(testList);
                                        cbTests.SelectedIndex = shownTest;
                                        // Selecting the earlier test after the reload shows the
                                        // screen as it was before the failed open.
                                        dataUnsaved = unsaved;
                                    }
                                    MessageBox.Show(Globals.languages.Translate(Phrases.LSTR_THE_FILE) + " \"" + ofdOpenTest.FileName + "\" " + Globals.languages.Translate(Phrases.LSTR_MSG_MIN_FILE_HAS_INVALID_DATA_CORRUPTED));
                                    return;
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Opening the file or reading its first line failed, so nothing has been
                        // replaced yet.
                        MessageBox.Show(Globals.languages.Translate(Phrases.LSTR_FAILED_TO_READ_FROM_FILE) + " \"" + ofdOpenTest.FileName + "\" " + Globals.languages.Translate(Phrases.LSTR_MSG_CHECK_NOT_IN_USE_READ_PERMISSION_FILE));
                        return;
                    }

                    // Unlock Save As, Export, and Print buttons
                    btnSave.Enabled = true;
                    MakeSaveGreen();
                    btnExport.Enabled = true;
                    MakeExportGreen();
                    btnPrint.Enabled = true;
                    MakePrintGreen();
                }
                else MessageBox.Show(Globals.languages.Translate(Phrases.LSTR_THE_FILE) + " \"" + ofdOpenTest.FileName + "\" " + Globals.languages.Translate(Phrases.LSTR_MSG_DOES_NOT_HAVE_VALID_MINI_SIGNATURE_CORRUPTED));
            }
        }

        /// <summary>
        /// Writes testList in the line order that btnOpen_Click reads back. The output path comes
        /// from the caller. On any exception, the catch shows a message and leaves dataUnsaved as
        /// it was.
        /// </summary>
        private void WriteToFile(string fileName)
        {
            // Sample counter for the time column. It is reset to 0 after each test, so every
            // test's times start at zero.
            int j = 0;

            try
            {
                // StreamWriter creates or overwrites the file, so an existing file at this path is
                // replaced.
                using (StreamWriter writer = new StreamWriter(fileName))
                {
                    // first ID things, then TOC
                    writer.WriteLine("MIN file format version\t1.60");
                    writer.WriteLine("Software version\t" + Globals.softwareVersion);
                    // The header lines must keep this order, because the reader takes them by
                    // position and ignores the labels.
                    writer.WriteLine("Firmware ID\t" + testList[0][0]);
                    writer.WriteLine("Firmware version\t" + testList[0][1]);
                    writer.WriteLine("Firmware version suffix\t" + testList[0][2]);
                    writer.WriteLine("Serial number\t" + testList[0][3]);
                    writer.WriteLine("Calibration date\t" + testList[0][4]);
                    writer.WriteLine("Calibration due date\t" + testList[0][5]);
                    writer.WriteLine("Acceleration units\t" + testList[0][6]);
                    writer.WriteLine("Imperial or metric\t" + testList[0][7]);
                    writer.WriteLine("Acceleration noise threshold (" + testList[0][6] + ")\t" + testList[0][8]);
                    writer.WriteLine("Tests performed since last calibration\t" + testList[0][9]);
                    // The download date comes from field 12 and the record count from field 10.
                    // This order matches where btnOpen_Click stores them.
                    writer.WriteLine("Date and time of data download\t" + testList[0][12]);
                    writer.WriteLine("Number of records in file\t" + testList[0][10]);

                    // Tests are numbered from 1 by row position, so a file re-saved after opening
                    // gets fresh, contiguous test numbers.
                    for (int i = 1; i < testList.Count; i++)
                    {
                        // A dash separator comes before every test, including the first. The
                        // reader skips the first one and uses the others to end each sample block.
                        writer.WriteLine("----------------------------------------------------------------");
                        writer.WriteLine("Test number\t" + i);
                        writer.WriteLine("Test date\t" + testList[i][0]);
                        writer.WriteLine("Test time\t" + testList[i][1]);
                        writer.WriteLine("Examiner ID\t" + testList[i][2]);
                        writer.WriteLine("Customer name\t" + testList[i][3]);
                        writer.WriteLine("Vehicle registration\t" + testList[i][4]);
                        writer.WriteLine("Average forward deceleration (g)\t" + testList[i][5]);
                        writer.WriteLine("Maximum forward deceleration (g)\t" + testList[i][6]);
                        writer.WriteLine("Average lateral acceleration (g)\t" + testList[i][7]);
                        writer.WriteLine("Maximum lateral acceleration (g)\t" + testList[i][8]);
                        writer.WriteLine("Average vertical acceleration (g)\t" + testList[i][9]);
                        writer.WriteLine("Maximum vertical acceleration (g)\t" + testList[i][10]);
                        // The ratio is recomputed and not stored. For example, side shift -0.3 m
                        // over stopping distance 15 m writes "2.00000". The reader skips this
                        // line.
                        writer.WriteLine("Average lateral forward ratio (%)\t" + (Math.Abs(float.Parse(testList[i][14], System.Globalization.CultureInfo.InvariantCulture)) / float.Parse(testList[i][13], System.Globalization.CultureInfo.InvariantCulture) * 100).ToString("0.00000"));
                        writer.WriteLine("MFDD (m/s²)\t" + testList[i][11]);
                        writer.WriteLine("Speed (km/h)\t" + testList[i][12]);
                        writer.WriteLine("Stopping distance (m)\t" + testList[i][13]);
                        writer.WriteLine("Side shift distance (m)\t" + testList[i][14]);
                        // Field 15 is not written. The reader supplies an empty placeholder for
                        // it.
                        writer.WriteLine("Test duration (s)\t" + testList[i][16]);

                        // The French lines are written only when French is the current language,
                        // so the same data saved under another language loses fields 17 and 18.
                        if (Globals.languages.CurrLanguage == AvailableLanguages.LANG_ID_FRENCH)
                        {
                            writer.WriteLine("FrenchSRV36\t" + testList[i][17]);
                            writer.WriteLine("FrenchMaxDecelSRV36\t" + testList[i][18]);
                        }

                        // The language line holds the translated name of the current language, not
                        // field 19 of the test. The reader stores this line as field 19.
                        switch (Globals.languages.CurrLanguage)
                        {
                            case AvailableLanguages.LANG_ID_FRENCH:
                                writer.WriteLine("Language Used\t" + Globals.languages.Translate(Phrases.LSTR_FRENCH));
                                break;
                            case AvailableLanguages.LANG_ID_SPANISH:
                                writer.WriteLine("Language Used\t" + Globals.languages.Translate(Phrases.LSTR_SPANISH));
                                break;
                            default:
                                writer.WriteLine("Language Used\t" + Globals.languages.Translate(Phrases.LSTR_ENGLISH));
                                break;
                        }

                        // These six lines give fields 20 to 25 in the order the reader expects
                        // them.
                        writer.WriteLine("Vehicle Type\t" + testList[i][20]);
                        writer.WriteLine("Vehicle Limit Index\t" + testList[i][21]);
                        writer.WriteLine("Vehicle Category\t" + testList[i][22]);
                        writer.WriteLine("Vehicle Limit\t" + testList[i][23]);

                        writer.WriteLine("Latitude\t" + testList[i][24]);
                        writer.WriteLine("Longitude\t" + testList[i][25]);

                        writer.WriteLine("Number of samples\t" + testList[i][26]);
                        // The column header is written for readers of the file. btnOpen_Click
                        // reads and discards it.
                        writer.WriteLine("Timestamp\tForward Deceleration (g)\tLateral Acceleration (g)\tVertical Acceleration (g)\tLaterial Displacement (m)");

                        // Samples
                        float delta = 0;
                        string fwVer = "";
                        // A version that already parses is used as it is. Otherwise the text is
                        // cut at the last dot until the rest parses. A version with no dot gives
                        // LastIndexOf -1, and Substring then throws, which the catch reports.
                        if (float.TryParse(testList[0][1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out _))
                        {
                            fwVer = testList[0][1];
                        }
                        else
                        {
                            // Parts are cut at the last dot until the rest parses: 2.1.6.37 gives 2.1.
                            fwVer = testList[0][1].Substring(0, testList[0][1].LastIndexOf("."));
                            while (!float.TryParse(fwVer, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out _))
                                fwVer = fwVer.Substring(0, fwVer.LastIndexOf("."));
                        }
                        // Same interval rule as the display: 0.00625 s or 0.01 s per sample.
                        if (testList[0][0].Any(char.IsDigit) || float.Parse(fwVer, System.Globalization.CultureInfo.InvariantCulture) > 1.999)
                        {
                            delta = 0.00625F;
                        }
                        else
                        {
                            delta = 0.01F;
                        }
                        // Goes through every sample, including the last one, the same way the
                        // table does.
                        for (int k = 27; k < testList[i].Count - 1; k += 5)
                        {
                            // The first four stored values are written, while the stored timestamp
                            // at k+4 is replaced by delta * j. With a 0.00625 s interval, the
                            // third sample is written as "0.0125".
                            writer.WriteLine((delta * j).ToString("0.0000") + "\t" + testList[i][k] + "\t" + testList[i][k + 1] + "\t" + testList[i][k + 2] + "\t" + testList[i][k + 3]);
                            j++;
                        }
                        j = 0;
                    }

                    // Cleared inside the using block, after the last line has been queued.
                    dataUnsaved = false;
                }
            }
            catch (Exception)
            {
                // The message names sfdSaveTest.FileName, not the fileName argument. Both are the
                // same for every caller in this form.
                MessageBox.Show(Globals.languages.Translate(Phrases.LSTR_MSG_FAILED_TO_WRITE_TO_FILE) + " \"" + sfdSaveTest.FileName + "\" " + Globals.languages.Translate(Phrases.LSTR_MSG_CHECK_ALREADY_IN_USE_WRITE_PERMISSION_FILE) + ".");
                return;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            sfdSaveTest.Filter = "Mini+ Data File| *.MIN";
            sfdSaveTest.FileName = "";
            if (sfdSaveTest.ShowDialog() == DialogResult.OK)
            {
                WriteToFile(sfdSaveTest.FileName);
            }
        }

        /// <summary>
        /// Uses the same WriteToFile as Save As, so the exported file has the .MIN line layout
        /// under an .XLS name. A successful export also clears dataUnsaved.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            sfdSaveTest.Filter = "Tab-separated File| *.XLS";
            sfdSaveTest.FileName = "";
            if (sfdSaveTest.ShowDialog() == DialogResult.OK)
            {
                WriteToFile(sfdSaveTest.FileName);
            }
        }

        /// <summary>
        /// Sets up a print job with one page per test, measures the label column, and prints from
        /// the dialog's FromPage up to its ToPage.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            PrintDocument pd = new PrintDocument();
            pd.PrintPage += pd_PrintPage;
            // Margins takes left, right, top and bottom in hundredths of an inch, so this gives
            // 0.4 in left and 0.3 in top.
            pd.DefaultPageSettings.Margins = new Margins(40, 50, 30, 50);
            pdPrint.Document = pd;
            pdPrint.PrinterSettings.FromPage = 1;
            // The page range is offered as 1 to the number of tests. With three tests, the dialog
            // offers pages 1 to 3.
            pdPrint.PrinterSettings.ToPage = (testList.Count - 1);

            // Get max label width
            maxLabelWidth = 0;
            int currWidth = 0;

            // Each label is measured in the same 11 pt Arial used to print it, and the widest one
            // sets the value column.
            currWidth = TextRenderer.MeasureText(Globals.languages.Translate(Phrases.LSTR_SERIAL_NO), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular)).Width;
            if (currWidth > maxLabelWidth) maxLabelWidth = currWidth;
            currWidth = TextRenderer.MeasureText(Globals.languages.Translate(Phrases.LSTR_DOWNLOAD), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular)).Width;
            if (currWidth > maxLabelWidth) maxLabelWidth = currWidth;
            currWidth = TextRenderer.MeasureText(Globals.languages.Translate(Phrases.LSTR_FIRMWARE), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular)).Width;
            if (currWidth > maxLabelWidth) maxLabelWidth = currWidth;
            currWidth = TextRenderer.MeasureText(Globals.languages.Translate(Phrases.LSTR_CALIBRATION_DATE), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular)).Width;
            if (currWidth > maxLabelWidth) maxLabelWidth = currWidth;
            currWidth = TextRenderer.MeasureText(Globals.languages.Translate(Phrases.LSTR_TEST_DATE_TIME), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular)).Width;
            if (currWidth > maxLabelWidth) maxLabelWidth = currWidth;
            currWidth = TextRenderer.MeasureText(Globals.languages.Translate(Phrases.LSTR_EXAMINER_ID), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular)).Width;
            if (currWidth > maxLabelWidth) maxLabelWidth = currWidth;
            currWidth = TextRenderer.MeasureText(Globals.languages.Translate(Phrases.LSTR_CUSTOMER_NAME), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular)).Width;
            if (currWidth > maxLabelWidth) maxLabelWidth = currWidth;
            currWidth = TextRenderer.MeasureText(Globals.languages.Translate(Phrases.LSTR_VEHICLE_REGISTRATION), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular)).Width;
            if (currWidth > maxLabelWidth) maxLabelWidth = currWidth;
            currWidth = TextRenderer.MeasureText(Globals.languages.Translate(Phrases.LSTR_VEHICLE_TYPE), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular)).Width;
            if (currWidth > maxLabelWidth) maxLabelWidth = currWidth;
            currWidth = TextRenderer.MeasureText(Globals.languages.Translate(Phrases.LSTR_AVERAGE_FORWARD_DECL), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular)).Width;
            if (currWidth > maxLabelWidth) maxLabelWidth = currWidth;
            currWidth = TextRenderer.MeasureText(Globals.languages.Translate(Phrases.LSTR_MAXIMUM_FORWARD_DECL), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular)).Width;
            if (currWidth > maxLabelWidth) maxLabelWidth = currWidth;
            currWidth = TextRenderer.MeasureText(Globals.languages.Translate(Phrases.LSTR_MFDD), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular)).Width;
            if (currWidth > maxLabelWidth) maxLabelWidth = currWidth;
            currWidth = TextRenderer.MeasureText(Globals.languages.Translate(Phrases.LSTR_SPEED), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular)).Width;
            if (currWidth > maxLabelWidth) maxLabelWidth = currWidth;
            currWidth = TextRenderer.MeasureText(Globals.languages.Translate(Phrases.LSTR_STOPPING_DISTANCE), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular)).Width;
            if (currWidth > maxLabelWidth) maxLabelWidth = currWidth;
            currWidth = TextRenderer.MeasureText(Globals.languages.Translate(Phrases.LSTR_SIDE_SHIFT_DISTANCE), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular)).Width;
            if (currWidth > maxLabelWidth) maxLabelWidth = currWidth;
            currWidth = TextRenderer.MeasureText(Globals.languages.Translate(Phrases.LSTR_TEST_DURATION), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular)).Width;
            if (currWidth > maxLabelWidth) maxLabelWidth = currWidth;
            currWidth = TextRenderer.MeasureText(Globals.languages.Translate(Phrases.LSTR_LATITUDE), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular)).Width;
            if (currWidth > maxLabelWidth) maxLabelWidth = currWidth;
            currWidth = TextRenderer.MeasureText(Globals.languages.Translate(Phrases.LSTR_LONGITUDE), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular)).Width;
            if (currWidth > maxLabelWidth) maxLabelWidth = currWidth;

            // The extra 25 pixels keep a gap between the widest label and its value.
            maxLabelWidth = maxLabelWidth + 25;

            // Start page counter
            currPage = 1;

            if (pdPrint.ShowDialog() == DialogResult.OK)
            {
                // The first printed test is the chosen FromPage, so printing pages 2 to 3 starts
                // at testList row 2.
                currPage = pdPrint.PrinterSettings.FromPage;
                pd.Print();
            }
        }

        /// <summary>
        /// Prints test currPage on one page: title and logo, header fields, test fields in rows of
        /// fixed height, a page number and a graph. It then asks for another page while the chosen
        /// range has more tests.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {
            float vertPos = 0F;

            float leftMargin = ev.MarginBounds.Left;
            float topMargin = ev.MarginBounds.Top;
            vertPos = topMargin;

            // The logo is scaled to one sixth of its size on a new bitmap, using high-quality
            // interpolation so the smaller image stays smooth.
            Bitmap logo = new Bitmap(Properties.Resources.Melvezo_Logo.Width / 6, Properties.Resources.Melvezo_Logo.Height / 6);
            logo.SetResolution(Properties.Resources.Melvezo_Logo.HorizontalResolution, Properties.Resources.Melvezo_Logo.VerticalResolution);
            Graphics graph = Graphics.FromImage(logo);
            graph.SmoothingMode = SmoothingMode.HighQuality;
            graph.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graph.DrawImage(Properties.Resources.Melvezo_Logo, new Rectangle(0, 0, Properties.Resources.Melvezo_Logo.Width / 6, Properties.Resources.Melvezo_Logo.Height / 6));

            // Right-aligned by placing it at the paper width minus the left margin minus the
            // scaled logo width.
            ev.Graphics.DrawImage(logo, new Point(Convert.ToInt32(ev.PageSettings.PaperSize.Width - leftMargin - Properties.Resources.Melvezo_Logo.Width / 6), Convert.ToInt32(vertPos)));
            ev.Graphics.DrawString("AutoStop Mini+ Data Logger", new System.Drawing.Font("Arial", 14, System.Drawing.FontStyle.Bold), Brushes.Black, leftMargin, vertPos, new StringFormat());

            // Past the last test, only the title and logo are printed on the page.
            if (currPage > testList.Count)
                return;
            // Row n is printed at topMargin + n * (form font height + 5). Rows 0 and 1 are left
            // for the title, and rows 4 and 7 are left as spaces.
            vertPos = topMargin + (2 * (Font.GetHeight(ev.Graphics) + 5));
            ev.Graphics.DrawString(Globals.languages.Translate(Phrases.LSTR_SERIAL_NO) + ":", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin, vertPos, new StringFormat());
            // Value column at leftMargin + maxLabelWidth, so every value lines up to the right of
            // the widest label.
            ev.Graphics.DrawString(testList[0][3], new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());

            vertPos = topMargin + (3 * (Font.GetHeight(ev.Graphics) + 5));
            ev.Graphics.DrawString(Globals.languages.Translate(Phrases.LSTR_DOWNLOAD_DATE) + ":", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin, vertPos, new StringFormat());
            ev.Graphics.DrawString(testList[0][12], new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());

            vertPos = topMargin + (5 * (Font.GetHeight(ev.Graphics) + 5));
            ev.Graphics.DrawString(Globals.languages.Translate(Phrases.LSTR_FIRMWARE) + ":", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin, vertPos, new StringFormat());
            ev.Graphics.DrawString(testList[0][0] + " " + testList[0][1], new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());

            vertPos = topMargin + (6 * (Font.GetHeight(ev.Graphics) + 5));
            ev.Graphics.DrawString(Globals.languages.Translate(Phrases.LSTR_CALIBRATION_DATE) + ":", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin, vertPos, new StringFormat());
            ev.Graphics.DrawString(testList[0][4], new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());

            vertPos = topMargin + (7 * (Font.GetHeight(ev.Graphics) + 5));
            // Row 7 is a line across the whole paper width, from x 0, separating the device header
            // from the test fields. It is drawn 8 pixels below the row position.
            ev.Graphics.DrawLine(new Pen(Color.Black), new Point(0, Convert.ToInt32(vertPos) + 8), new Point(ev.PageSettings.PaperSize.Width, Convert.ToInt32(vertPos) + 8));

            vertPos = topMargin + (8 * (Font.GetHeight(ev.Graphics) + 5));
            ev.Graphics.DrawString(Globals.languages.Translate(Phrases.LSTR_TEST_DATE_TIME) + ":", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin, vertPos, new StringFormat());
            // Test fields come from row currPage, so the page range maps directly to test rows.
            ev.Graphics.DrawString(testList[currPage][0] + " " + testList[currPage][1], new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());

            vertPos = topMargin + (9 * (Font.GetHeight(ev.Graphics) + 5));
            ev.Graphics.DrawString(Globals.languages.Translate(Phrases.LSTR_EXAMINER_ID) + ":", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin, vertPos, new StringFormat());
            ev.Graphics.DrawString(testList[currPage][2], new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());

            vertPos = topMargin + (10 * (Font.GetHeight(ev.Graphics) + 5));
            ev.Graphics.DrawString(Globals.languages.Translate(Phrases.LSTR_CUSTOMER_NAME) + ":", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin, vertPos, new StringFormat());
            ev.Graphics.DrawString(testList[currPage][3], new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());

            vertPos = topMargin + (11 * (Font.GetHeight(ev.Graphics) + 5));
            ev.Graphics.DrawString(Globals.languages.Translate(Phrases.LSTR_VEHICLE_REGISTRATION) + ":", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin, vertPos, new StringFormat());
            ev.Graphics.DrawString(testList[currPage][4], new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());

            vertPos = topMargin + (12 * (Font.GetHeight(ev.Graphics) + 5));
            ev.Graphics.DrawString(Globals.languages.Translate(Phrases.LSTR_VEHICLE_TYPE) + ":", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin, vertPos, new StringFormat());
            // Same mapping as the screen: "0" unknown, "2" heavy, anything else light.
            if (testList[currPage][20] == "0")
            {
                ev.Graphics.DrawString(Globals.languages.Translate(Phrases.LSTR_UNKNOWN_VEHICLE), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());
            }
            else if (testList[currPage][20] == "2")
            {
                ev.Graphics.DrawString(Globals.languages.Translate(Phrases.LSTR_HEAVY_VEHICLE), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());
            }
            else
            {
                ev.Graphics.DrawString(Globals.languages.Translate(Phrases.LSTR_LIGHT_VEHICLE), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());
            }

            vertPos = topMargin + (13 * (Font.GetHeight(ev.Graphics) + 5));
            ev.Graphics.DrawString(Globals.languages.Translate(Phrases.LSTR_AVERAGE_FORWARD_DECL) + ":", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin, vertPos, new StringFormat());
            // Add support for non-standard units - Mini+ M2 units from version 2.1.6.37 will be %, m/s² (*9.81) or g. Mini+ Ma units will be g only.
            switch (Globals.accelUnit)
            {
                // Printing always uses Globals.accelUnit, not the device header unit, with the
                // same multipliers as the screen: 9.81 for "m/s" and 100 for "%".
                case string unit when unit.Contains("m/s"):
                    ev.Graphics.DrawString(((float.Parse(testList[currPage][5], System.Globalization.CultureInfo.InvariantCulture)) * 9.81).ToString("F") + " " + Globals.accelUnit, new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());
                    break;
                case "%":
                    ev.Graphics.DrawString(((float.Parse(testList[currPage][5], System.Globalization.CultureInfo.InvariantCulture)) * 100).ToString("F") + " " + Globals.accelUnit, new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());
                    break;
                default:
                    ev.Graphics.DrawString(((float.Parse(testList[currPage][5], System.Globalization.CultureInfo.InvariantCulture))).ToString("F") + " " + Globals.accelUnit, new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());
                    break;
            }

            vertPos = topMargin + (14 * (Font.GetHeight(ev.Graphics) + 5));
            ev.Graphics.DrawString(Globals.languages.Translate(Phrases.LSTR_MAXIMUM_FORWARD_DECL) + ":", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin, vertPos, new StringFormat());
            switch (Globals.accelUnit)
            {
                case string unit when unit.Contains("m/s"):
                    ev.Graphics.DrawString(((float.Parse(testList[currPage][6], System.Globalization.CultureInfo.InvariantCulture)) * 9.81).ToString("F") + " " + Globals.accelUnit, new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());
                    break;
                case "%":
                    ev.Graphics.DrawString(((float.Parse(testList[currPage][6], System.Globalization.CultureInfo.InvariantCulture)) * 100).ToString("F") + " " + Globals.accelUnit, new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());
                    break;
                default:
                    ev.Graphics.DrawString(((float.Parse(testList[currPage][6], System.Globalization.CultureInfo.InvariantCulture))).ToString("F") + " " + Globals.accelUnit, new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());
                    break;
            }

            vertPos = topMargin + (15 * (Font.GetHeight(ev.Graphics) + 5));
            ev.Graphics.DrawString(Globals.languages.Translate(Phrases.LSTR_MFDD) + ":", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin, vertPos, new StringFormat());
            // Both branches print the same m/s² text. MFDD is printed without unit conversion.
            if (Globals.metric) ev.Graphics.DrawString((float.Parse(testList[currPage][11], System.Globalization.CultureInfo.InvariantCulture)).ToString("F") + " m/s²", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());
            else ev.Graphics.DrawString((float.Parse(testList[currPage][11], System.Globalization.CultureInfo.InvariantCulture)).ToString("F") + " m/s²", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());

            vertPos = topMargin + (16 * (Font.GetHeight(ev.Graphics) + 5));
            ev.Graphics.DrawString(Globals.languages.Translate(Phrases.LSTR_SPEED) + ":", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin, vertPos, new StringFormat());
            // Speed and distance follow Globals.metric only. The device header is never used for
            // units here.
            if (Globals.metric) ev.Graphics.DrawString((float.Parse(testList[currPage][12], System.Globalization.CultureInfo.InvariantCulture)).ToString("F") + " km/h", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());
            else ev.Graphics.DrawString(((float.Parse(testList[currPage][12], System.Globalization.CultureInfo.InvariantCulture)) / 1.609344).ToString("F") + " mph", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());

            vertPos = topMargin + (17 * (Font.GetHeight(ev.Graphics) + 5));
            ev.Graphics.DrawString(Globals.languages.Translate(Phrases.LSTR_STOPPING_DISTANCE) + ":", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin, vertPos, new StringFormat());
            if (Globals.metric) ev.Graphics.DrawString((float.Parse(testList[currPage][13], System.Globalization.CultureInfo.InvariantCulture)).ToString("F") + " m", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());
            else ev.Graphics.DrawString(((float.Parse(testList[currPage][13], System.Globalization.CultureInfo.InvariantCulture)) / 0.3048).ToString("F") + " ft", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());

            vertPos = topMargin + (18 * (Font.GetHeight(ev.Graphics) + 5));
            ev.Graphics.DrawString(Globals.languages.Translate(Phrases.LSTR_SIDE_SHIFT) + ":", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin, vertPos, new StringFormat());
            if (Globals.metric)
            {
                // The side shift is printed with its sign and the right or left text. For example,
                // -0.25 prints "-0.25 m" right.
                if (float.Parse(testList[currPage][14], System.Globalization.CultureInfo.InvariantCulture) < 0) ev.Graphics.DrawString((float.Parse(testList[currPage][14], System.Globalization.CultureInfo.InvariantCulture)).ToString("F") + " m " + Globals.languages.Translate(Phrases.LSTR_RIGHT), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());
                else ev.Graphics.DrawString((float.Parse(testList[currPage][14], System.Globalization.CultureInfo.InvariantCulture)).ToString("F") + " m " + Globals.languages.Translate(Phrases.LSTR_LEFT), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());
            } else
            {
                if (float.Parse(testList[currPage][14], System.Globalization.CultureInfo.InvariantCulture) < 0) ev.Graphics.DrawString(((float.Parse(testList[currPage][14], System.Globalization.CultureInfo.InvariantCulture)) / 0.3048).ToString("F") + " ft " + Globals.languages.Translate(Phrases.LSTR_RIGHT), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());
                else ev.Graphics.DrawString(((float.Parse(testList[currPage][14], System.Globalization.CultureInfo.InvariantCulture)) / 0.3048).ToString("F") + " ft " + Globals.languages.Translate(Phrases.LSTR_LEFT), new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());
            }

            vertPos = topMargin + (19 * (Font.GetHeight(ev.Graphics) + 5));
            ev.Graphics.DrawString(Globals.languages.Translate(Phrases.LSTR_TEST_DURATION) + ":", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin, vertPos, new StringFormat());
            ev.Graphics.DrawString((float.Parse(testList[currPage][16], System.Globalization.CultureInfo.InvariantCulture)).ToString("F") + " s", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());

            vertPos = topMargin + (20 * (Font.GetHeight(ev.Graphics) + 5));
            ev.Graphics.DrawString(Globals.languages.Translate(Phrases.LSTR_LATITUDE) + ":", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin, vertPos, new StringFormat());
            ev.Graphics.DrawString("", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());

            vertPos = topMargin + (21 * (Font.GetHeight(ev.Graphics) + 5));
            ev.Graphics.DrawString(Globals.languages.Translate(Phrases.LSTR_LONGITUDE) + ":", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin, vertPos, new StringFormat());
            ev.Graphics.DrawString("", new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Regular), Brushes.Black, leftMargin + maxLabelWidth, vertPos, new StringFormat());

            vertPos = ev.PageSettings.PaperSize.Height - 20;
            // The page number counts from the first page printed, not from the test index. With
            // FromPage 3, test 4 prints as page 2.
            ev.Graphics.DrawString(Globals.languages.Translate(Phrases.LSTR_PAGE) + " " + (currPage - pdPrint.PrinterSettings.FromPage + 1), new System.Drawing.Font("Arial", 7, System.Drawing.FontStyle.Regular), Brushes.Black, ev.PageSettings.PaperSize.Width - 60, vertPos, new StringFormat());

            // Row 22 is where the graph starts, below the last text row.
            vertPos = topMargin + (22 * (Font.GetHeight(ev.Graphics) + 5));

            // create temp graph
            ZedGraphControl temp = new ZedGraphControl();
            // Sized to the paper minus three left margins across, and minus the text block and two
            // top margins down, so it fits under the text.
            temp.Size = new Size(Convert.ToInt32(ev.PageSettings.PaperSize.Width - leftMargin * 3), Convert.ToInt32(ev.PageSettings.PaperSize.Height - vertPos - topMargin * 2));
            temp.GraphPane.XAxis.MinorGrid.IsVisible = true;
            temp.GraphPane.XAxis.MajorGrid.IsVisible = true;
            temp.GraphPane.YAxis.MinorGrid.IsVisible = true;
            temp.GraphPane.YAxis.MajorGrid.IsVisible = true;
            temp.GraphPane.XAxis.MinorGrid.DashOff = 0;
            temp.GraphPane.XAxis.MajorGrid.DashOff = 0;
            temp.GraphPane.YAxis.MinorGrid.DashOff = 0;
            temp.GraphPane.YAxis.MajorGrid.DashOff = 0;
            temp.GraphPane.Title.Text = "";
            temp.GraphPane.XAxis.Title.Text = Globals.languages.Translate(Phrases.LSTR_TIME_S);
            temp.GraphPane.YAxis.Title.Text = Globals.languages.Translate(Phrases.LSTR_FORWARD_DECELERATION) + " (" + Globals.accelUnit + ")";

            // Same interval rule and version trimming as WriteToFile, repeated here because each
            // page works it out on its own.
            float delta = 0;
            string fwVer = "";
            if (float.TryParse(testList[0][1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out _))
            {
                fwVer = testList[0][1];
            }
            else
            {
                // Parts are cut at the last dot until the rest parses: 2.1.6.37 gives 2.1.
                fwVer = testList[0][1].Substring(0, testList[0][1].LastIndexOf("."));
                while (!float.TryParse(fwVer, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out _))
                    fwVer = fwVer.Substring(0, fwVer.LastIndexOf("."));
            }
            if (testList[0][0].Any(char.IsDigit) || float.Parse(fwVer, System.Globalization.CultureInfo.InvariantCulture) > 1.999)
            {
                delta = 0.00625F;
            }
            else
            {
                delta = 0.01F;
            }
            int j = 0;
            // Same k < Count - 7 limit as the screen graph, so each segment joins sample k to
            // sample k+5.
            for (int k = 27; k < testList[currPage].Count - 7; k += 5)
            {
                LineItem lineA;

                switch (Globals.accelUnit)
                {
                    case string unit when unit.Contains("m/s"):
                        lineA = temp.GraphPane.AddCurve("", new double[] { delta * j, delta * (j + 1) }, new double[] { double.Parse(testList[currPage][k], System.Globalization.CultureInfo.InvariantCulture) * 9.81, double.Parse(testList[currPage][k + 5], System.Globalization.CultureInfo.InvariantCulture) * 9.81 }, System.Drawing.Color.DarkBlue);
                        break;
                    case "%":
                        lineA = temp.GraphPane.AddCurve("", new double[] { delta * j, delta * (j + 1) }, new double[] { double.Parse(testList[currPage][k], System.Globalization.CultureInfo.InvariantCulture) * 100, double.Parse(testList[currPage][k + 5], System.Globalization.CultureInfo.InvariantCulture) * 100 }, System.Drawing.Color.DarkBlue);
                        break;
                    default:
                        lineA = temp.GraphPane.AddCurve("", new double[] { delta * j, delta * (j + 1) }, new double[] { double.Parse(testList[currPage][k], System.Globalization.CultureInfo.InvariantCulture), double.Parse(testList[currPage][k + 5], System.Globalization.CultureInfo.InvariantCulture) }, System.Drawing.Color.DarkBlue);
                        break;
                }

                lineA.Line.Width = 3;
                lineA.Symbol.IsVisible = false;
                j++;
            }
            // Axes are auto-scaled to the curves before the image is taken, otherwise the default
            // axis range would be printed.
            temp.GraphPane.XAxis.ResetAutoScale(temp.GraphPane, CreateGraphics());
            temp.GraphPane.YAxis.ResetAutoScale(temp.GraphPane, CreateGraphics());
            temp.Refresh();

            // deceleration graph
            ev.Graphics.DrawImage(temp.MasterPane.GetImage(), new Point(Convert.ToInt32(leftMargin), Convert.ToInt32(vertPos) + 8));

            // more pages please
            if (currPage < testList.Count - 1 && (currPage < pdPrint.PrinterSettings.ToPage))
            {
                // Continues while another test row exists and the chosen ToPage has not been
                // reached. Printing 1 to 3 of five tests stops after row 3.
                currPage++;
                ev.HasMorePages = true;
                return;
            } else {
                ev.HasMorePages = false;
                return;
            }
        }

        /// <summary>
        /// The settings form receives this form and can call SettingsChanged after the user changes
        /// a setting.
        /// </summary>
        private void btnSettings_Click(object sender, EventArgs e)
        {
            var f = new frmSettings(this);
            f.ShowDialog();
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            var f = new frmAbout(this);
            f.ShowDialog();
        }

        /// <summary>
        /// The gray half of the sprite is taken from x 24 and mirrored horizontally before use. The
        /// green version does the same with x 0.
        /// </summary>
        private void MakeSaveGray()
        {
            Bitmap myBitmap = Properties.Resources.SaveButton.Clone(new Rectangle(24, 0, 24, 24), System.Drawing.Imaging.PixelFormat.DontCare);
            myBitmap.MakeTransparent(Color.White);
            myBitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
            btnSave.Image = myBitmap;
        }

        private void MakeSaveGreen()
        {
            Bitmap myBitmap = Properties.Resources.SaveButton.Clone(new Rectangle(0, 0, 24, 24), System.Drawing.Imaging.PixelFormat.DontCare);
            myBitmap.MakeTransparent(Color.White);
            myBitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
            btnSave.Image = myBitmap;
        }

        private void MakeExportGray()
        {
            Bitmap myBitmap = Properties.Resources.ExportButton.Clone(new Rectangle(24, 0, 24, 24), System.Drawing.Imaging.PixelFormat.DontCare);
            myBitmap.MakeTransparent(Color.White);
            myBitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
            btnExport.Image = myBitmap;
        }

        private void MakeExportGreen()
        {
            Bitmap myBitmap = Properties.Resources.ExportButton.Clone(new Rectangle(0, 0, 24, 24), System.Drawing.Imaging.PixelFormat.DontCare);
            myBitmap.MakeTransparent(Color.White);
            myBitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
            btnExport.Image = myBitmap;
        }

        private void MakePrintGray()
        {
            Bitmap myBitmap = Properties.Resources.PrintButton.Clone(new Rectangle(24, 0, 24, 24), System.Drawing.Imaging.PixelFormat.DontCare);
            myBitmap.MakeTransparent(Color.White);
            myBitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
            btnPrint.Image = myBitmap;
        }

        private void MakePrintGreen()
        {
            Bitmap myBitmap = Properties.Resources.PrintButton.Clone(new Rectangle(0, 0, 24, 24), System.Drawing.Imaging.PixelFormat.DontCare);
            myBitmap.MakeTransparent(Color.White);
            myBitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
            btnPrint.Image = myBitmap;
        }

        /// <summary>
        /// Applies new settings to the screen, then saves them. It is public so the settings form
        /// passed this form can call it.
        /// </summary>
        public void SettingsChanged()
        {
            // Call translate
            TranslatePage();

            // Test if the results pane is visible
            if (testList.Count > 1)
            {
                // Runs only when at least one test is loaded. It redraws the selected test, so new
                // units and language apply straight away.
                cbTests_SelectedIndexChanged(cbTests, EventArgs.Empty);
            }

            // Settings are saved after the redraw, so a failure while redrawing leaves them
            // unsaved.
            Globals.SaveSettings();
        }

        /// <summary>
        /// Sets only fixed label and button texts. Labels that depend on the test, such as the
        /// SRV36 MFDD label, are set again by cbTests_SelectedIndexChanged.
        /// </summary>
        private void TranslatePage()
        {
            // The window title carries the running software version, the same value the update
            // check compares against.
            Text = "AutoStop Mini+ Data Logger v" + Globals.softwareVersion;

            // Left panel
            lblSerial.Text = Globals.languages.Translate(Phrases.LSTR_SERIAL_NO) + ":";
            lblLastCal.Text = Globals.languages.Translate(Phrases.LSTR_CAL_DATE) + ":";
            lblCalDue.Text = Globals.languages.Translate(Phrases.LSTR_CAL_DUE) + ":";
            lblDownloadDate.Text = Globals.languages.Translate(Phrases.LSTR_DOWNLOAD_DATE) + ":";
            lblTestDate.Text = Globals.languages.Translate(Phrases.LSTR_TEST_DATE) + ":";
            lblTestTime.Text = Globals.languages.Translate(Phrases.LSTR_TEST_TIME) + ":";
            lblExaminerID.Text = Globals.languages.Translate(Phrases.LSTR_EXAMINER_ID) + ":";
            lblCustomer.Text = Globals.languages.Translate(Phrases.LSTR_CUSTOMER_NAME) + ":";
            lblVehReg.Text = Globals.languages.Translate(Phrases.LSTR_VEHICLE_REGISTRATION) + ":";
            lblVehType.Text = Globals.languages.Translate(Phrases.LSTR_VEHICLE_TYPE) + ":";
            lblAvgDecel.Text = Globals.languages.Translate(Phrases.LSTR_AVE_FWD_DECEL) + ":";
            lblMaxDecel.Text = Globals.languages.Translate(Phrases.LSTR_MAX_FWD_DECEL) + ":";
            lblMFDD.Text = Globals.languages.Translate(Phrases.LSTR_MFDD) + ":";
            lblCalMethod.Text = Globals.languages.Translate(Phrases.LSTR_ACCEL_CALC_METHOD) + ":";
            lblSpeed.Text = Globals.languages.Translate(Phrases.LSTR_SPEED) + ":";
            lblStopDist.Text = Globals.languages.Translate(Phrases.LSTR_STOP_DISTANCE) + ":";
            lblSideShift.Text = Globals.languages.Translate(Phrases.LSTR_SIDE_SHIFT) + ":";
            lblDuration.Text = Globals.languages.Translate(Phrases.LSTR_TEST_DURATION) + ":";
            lblLatFwdRatio.Text = Globals.languages.Translate(Phrases.LSTR_AVE_LAT_FWD_RATIO) + ":";
            lblModel.Text = Globals.languages.Translate(Phrases.LSTR_MODEL_TYPE) + ":";
            lblEfficiency.Text = Globals.languages.Translate(Phrases.LSTR_EFFICIENCY) + ":";
            lblLatitude.Text = Globals.languages.Translate(Phrases.LSTR_LATITUDE) + ":";
            lblLongitude.Text = Globals.languages.Translate(Phrases.LSTR_LONGITUDE) + ":";

            // Buttons
            btnDownload.Text = Globals.languages.Translate(Phrases.LSTR_DOWNLOAD);
            btnOpen.Text = Globals.languages.Translate(Phrases.LSTR_OPEN);
            btnSave.Text = Globals.languages.Translate(Phrases.LSTR_SAVEAS);
            btnExport.Text = Globals.languages.Translate(Phrases.LSTR_EXPORT);
            btnPrint.Text = Globals.languages.Translate(Phrases.LSTR_PRINT);
            btnSettings.Text = Globals.languages.Translate(Phrases.LSTR_SETTINGS);
            btnAbout.Text = Globals.languages.Translate(Phrases.LSTR_ABOUT);

        }



        // Check for software updates from the server with the latest software version listed
        // Web service returns an encoded value of the latest software version
        private async void frmMain_Load(object sender, EventArgs e)
        {
            // Up to three attempts in total. A failed attempt tries again at once, and after the
            // third failure the check stops without a message.
            int retries = 0;
            while (true)
            {
                try
                {
                    // Sets up the payload for the web service
                    FormUrlEncodedContent PostBody = new FormUrlEncodedContent(new Dictionary<string, string>
                    {
                        { EncodeString("Query"), EncodeString("SELECT Software_Version FROM Products WHERE Products.[Product ID] = 919574;") }
                    });
                    // A new HttpClient is made for each attempt and is never disposed here.
                    HttpClient SoftwareVersionRequest = new HttpClient();
                    var webResponse = await SoftwareVersionRequest.PostAsync(new Uri("https://api.vendor.example/Payment/sqlQuery"), PostBody);
                    string responseString = await webResponse.Content.ReadAsStringAsync();

                    // Result is decoded and compared with the current software version
                    if (DecodeString(responseString) != Globals.softwareVersion)
                    {
                        // Any decoded answer that differs from Globals.softwareVersion counts as a
                        // newer version, including an older one or an empty answer. The prompt
                        // text is not translated.
                        if (MessageBox.Show("This version of the Mini Plus Datalogger software is outdated.\nOpen a link to the latest version of the software?", "New Version Found", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // Passing the address to explorer.exe opens it in the default browser.
                            Process.Start("explorer.exe", "https://downloads.vendor.example/CustDownloads/AutoStop/Mini%20Plus%202/Datalogger/");
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception, including one from DecodeString on an empty response, counts
                    // as a failed attempt.
                    retries++;
                    if (retries < 3)
                        continue;
                }
                // Reached after a successful check or after the third failure. Both end the loop.
                break;
            }
        }


        /// <summary>
        /// Each call gives a different string for the same input, because the offset and the
        /// separator letters are random.
        /// </summary>
        private string EncodeString(string content)
        {
            // Uses a random offset and base-26 letters per character to create the encoded string
            Random rnd = new();
            // The offset ranges from 0 to 51 and is added to every character code before encoding.
            char rand = (char)rnd.Next(52);
            // The "k" only reserves position 0. It is replaced with the offset letter after the
            // loop.
            StringBuilder sb = new StringBuilder("k");
            for (int i = 0; i < content.Length; i++)
            {
                // Digits are written least significant first as 'a' to 'z'. For 'Q' (81) with
                // offset 5, 86 gives 'i' (8), then 3 gives 'd', which makes "id". A code plus
                // offset of 0 writes no digits at all.
                for (int cp = content[i] + rand; cp > 0; cp = (cp - cp % 26) / 26)
                {
                    sb.Append((char)(97 + cp % 26));
                }
                // A random capital letter ends each character. DecodeString depends on capitals
                // only appearing as these separators.
                sb.Append((char)(65 + rnd.Next(26)));
            }
            // First character holds the offset used in the loop above
            if (rand > 25)
            {
                // Offsets 26 to 51 map to 'a' to 'z', since 26 + 'G' is 97. Offsets 0 to 25 map to
                // 'A' to 'Z', so the case of the first letter tells which half the offset is in.
                rand = (char)(rand + 'G');
            }
            else
            {
                rand = (char)(rand + 'A');
            }
            sb[0] = rand;

            return sb.ToString();
        }
        /// <summary>
        /// Reverses EncodeString. It reads the offset from the first letter, then builds each
        /// character from the lowercase digits before the next capital. An empty input throws at
        /// content[0].
        /// </summary>
        private string DecodeString(string content)
        {
            // The decoding logic uses the first character to determine the offset.
            char rand;
            StringBuilder sb = new StringBuilder();
            // Lowercase means an offset of 26 to 51. For example, 'c' gives 28 and 'F' gives 5.
            if (content[0] >= 'a')
            {
                rand = (char)((content[0] - 'a') + 26);
            }
            else
            {
                rand = (char)(content[0] - 'A');
            }

            // Holds the value of the character being read until its capital separator arrives.
            int cds = 0;
            // The index moves forward inside the branches, so each pass takes one separator, or
            // one or two digits.
            for (int i = 1; i < content.Length;)
            {
                if (content[i] >= 'A' && content[i] <= 'Z')
                {
                    sb.Append('a');
                    // A placeholder is appended and then overwritten with the value minus the
                    // offset. For example, "Fid" then a capital gives 86 - 5 = 81, which is 'Q'.
                    sb[sb.Length - 1] = (char)(cds - rand);
                    cds = 0;
                    i++;
                }
                else
                {
                    // The first digit is the low one. Its value replaces, not adds to, what cds
                    // held before.
                    cds = content[i] - 'a';
                    i++;
                    // A trailing digit with no separator after it is dropped, because only a
                    // capital appends a character.
                    if (content.Length - 1 < i)
                    {
                        break;
                    }

                    // At most two digits per character are read, so only values up to 675 come
                    // back intact. An 'i' then a 'd' gives 8 + 3 * 26 = 86.
                    if (content[i] >= 'a' && content[i] <= 'z')
                    {
                        cds = cds + ((content[i] - 97) * 26);
                        i++;
                    }
                }
            }

            // Characters are returned in the same order they were encoded.
            return sb.ToString();
        }
    }
}
