/*
 * Main window that displays brake tests downloaded from a device, saves them as a tab-separated
 * .MIN text file, and passes a marked service and parking brake result to frmOBMENO. Test data
 * arrives through LoadTestData as a list of string lists: row 0 holds device fields, and each
 * later row holds one test, read by fixed indexes. cbTests_SelectedIndexChanged shows the chosen
 * test in units taken either from the device row or from Globals, and SettingsChanged re-runs it
 * after TranslatePage. btnSave_Click stores one efficiency and registration per brake kind in
 * shared fields, which btnConnOBMENO_Click checks before its connectivity and certificate steps.
 * dataUnsaved is set on load and cleared by a successful WriteToFile, and btnDownload_Click uses
 * it to decide whether to offer a save first.
 */
using MiniPlusOBMENO.Properties;
using MQTTnet;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace MiniPlusOBMENO
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// True from LoadTestData until WriteToFile finishes without an exception.
        /// btnDownload_Click reads it both to decide whether to ask about saving and to tell
        /// whether the save just attempted succeeded.
        /// </summary>
        private bool dataUnsaved;

        /// <summary>
        /// Row 0 holds device fields: 0 firmware ID, 1 firmware version, 3 serial, 4 and 5
        /// calibration dates, 6 acceleration unit, 7 "Metric" or not, 10 record count and 12
        /// download date. Each later row is one test: 4 registration, 5 and 6 average and max
        /// forward decel in g, 12 to 14 speed, stop distance and side shift, and samples from index
        /// 27 in groups of five. Combo index k maps to row k + 1.
        /// </summary>
        private List<List<string>> testList = new List<List<string>>();

        /// <summary>
        /// -1 means no test has been marked as the service brake result. Otherwise it holds field 6
        /// of the marked test times 100, rounded to two places.
        /// </summary>
        private double serviceEfficiency = -1;
        /// <summary>
        /// Registration (field 4) of the test marked as service brake. It is compared with
        /// parkingRego before submitting, and it is preferred as the registration passed to
        /// frmOBMENO.
        /// </summary>
        private string serviceRego = string.Empty;
        /// <summary>
        /// Same sentinel rule as serviceEfficiency, for the test marked as parking brake.
        /// </summary>
        private double parkingEfficiency = -1;
        /// <summary>
        /// Registration of the parking brake test. It is used for submission only when serviceRego
        /// is empty.
        /// </summary>
        private string parkingRego = string.Empty;

        /// <summary>
        /// The timer is never given a handler here. Only its Enabled state is used, as the
        /// one-second guard in btnConnOBMENO_Click.
        /// </summary>
        private System.Timers.Timer connTimer = new System.Timers.Timer(1000);

        //=========================================================================
        //
        //=========================================================================
        public frmMain()
        {
            InitializeComponent();

            // Takes the top-left 24×24 region of the resource bitmap as the button icon and makes
            // white pixels transparent. The About icon below keys out black instead.
            Bitmap DownloadBtnBitmap = Resources.DownloadButton.Clone(new Rectangle(0, 0, 24, 24), PixelFormat.DontCare);
            DownloadBtnBitmap.MakeTransparent(Color.White);
            btnDownload.Image = DownloadBtnBitmap;

            Bitmap SettingsBtnBmp = Resources.SetupButton.Clone(new Rectangle(0, 0, 24, 24), PixelFormat.DontCare);
            SettingsBtnBmp.MakeTransparent(Color.White);
            btnSettings.Image = SettingsBtnBmp;

            Bitmap AboutBtnBitmap = Resources.AboutButton.Clone(new Rectangle(0, 0, 24, 24), PixelFormat.DontCare);
            AboutBtnBitmap.MakeTransparent(Color.Black);
            btnAbout.Image = AboutBtnBitmap;

            // Settings are loaded before TranslatePage, so the first labels and the window title
            // are built after Globals has been filled from them.
            Globals.LoadSettings();

            TranslatePage();
        }
        //=========================================================================
        //
        //=========================================================================
        private void btnDownload_Click( object sender, EventArgs e )
        {
            // The wizard is created with this form as its owner before any prompt. It is shown
            // only on the paths that clear the four OBMENO fields; Cancel, or closing the save
            // dialog, drops it unshown.
            frmDownloadWizard wiz = new frmDownloadWizard( this );

            if
                ( dataUnsaved )
            {
                // Unsaved data offers three choices. Yes saves first, No discards, and Cancel (or
                // any other result) falls through the switch and leaves everything as it was.
                switch
                    ( MessageBox.Show( Globals.languages.Translate( Phrases.LSTR_DO_YOU_WANT_TO_SAVE_DATA ), "AutoStop Mini+ OBMENO Interface", MessageBoxButtons.YesNoCancel ) )
                {
                    case DialogResult.Yes:
                        // The empty FileName stops a path left over from an earlier save from
                        // being suggested again.
                        sfdSaveTest.Filter = "Mini+ Data File| *.MIN";
                        sfdSaveTest.FileName = "";
                        if
                            ( sfdSaveTest.ShowDialog( ) == DialogResult.OK )
                        {
                            WriteToFile( sfdSaveTest.FileName );
                            // A failed write leaves the data unsaved: its tests and marks stay.
                            if ( dataUnsaved )
                            {
                                break;
                            }

                            // The marks are cleared only after a successful save, so a failed
                            // write keeps both the tests and the chosen service/parking results.
                            serviceRego = string.Empty;
                            serviceEfficiency = -1;
                            parkingRego = string.Empty;
                            parkingEfficiency = -1;

                            wiz.ShowDialog( );
                        }
                        break;
                    case DialogResult.No:
                        // Discarding skips the file step but still resets the marks, so results
                        // from the old download cannot be submitted with the next one.
                        serviceRego = string.Empty;
                        serviceEfficiency = -1;
                        parkingRego = string.Empty;
                        parkingEfficiency = -1;

                        wiz.ShowDialog( );
                        break;
                }
            }
            else
            {
                // Nothing is unsaved, so the marks are reset and the wizard opens with no prompt.
                serviceRego = string.Empty;
                serviceEfficiency = -1;
                parkingRego = string.Empty;
                parkingEfficiency = -1;

                wiz.ShowDialog( );
            }
        }

        //=========================================================================
        //
        //=========================================================================
        public void LoadTestData( List<List<string>> testData )
        {
            // Keeps the passed list itself rather than a copy. Every later display, save and mark
            // reads from this reference.
            testList = testData;

            // Row 0 must have at least 13 fields, since index 12 is read below.
            txtFirmware.Text = testList[ 0 ][ 0 ] + " " + testList[ 0 ][ 1 ];
            txtSerial.Text = testList[ 0 ][ 3 ];
            txtLastCal.Text = testList[ 0 ][ 4 ];
            txtCalDue.Text = testList[ 0 ][ 5 ];
            txtDownloadDate.Text = testList[ 0 ][ 12 ];

            // One combo entry per test row, numbered from 1. For example, row 3 with date
            // "12/04/21" and time "10:15:00" becomes "Test 3: 12/04/21 10:15:00". Combo index k
            // therefore always refers to testList[k + 1].
            cbTests.Items.Clear( );
            for
                ( int i = 1 ; i < testList.Count ; i++ )
            {
                cbTests.Items.Add( "Test " + i + ": " + testList[ i ][ 0 ] + " " + testList[ i ][ 1 ] );
            }

            txtFirmware.Visible = true;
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
            dgvTable.Visible = true;
            gbSave.Visible = true;
            // Any marks shown from a previous download are wiped here. The backing fields are
            // reset by btnDownload_Click or btnClear_Click, not here.
            txtInfoOBMENO.Text = string.Empty;
            btnConnOBMENO.Visible = true;
            // Items.Clear above resets the selection to -1, so setting 0 raises
            // SelectedIndexChanged and fills the test fields. At least one test row is expected
            // for index 0 to exist.
            cbTests.SelectedIndex = 0;
            // A fresh download counts as unsaved until WriteToFile succeeds.
            dataUnsaved = true;
        }

        //=========================================================================
        //
        //=========================================================================
        private void cbTests_SelectedIndexChanged( object sender , EventArgs e )
        {
            // The selected test is row SelectedIndex + 1, because row 0 holds device data.
            txtTestDate.Text = testList[ cbTests.SelectedIndex + 1 ][ 0 ];
            // The stored time must match "HH:mm:ss" exactly. It is then shown in the current
            // culture's long time pattern.
            txtTestTime.Text = DateTime.ParseExact( testList[ cbTests.SelectedIndex + 1 ][ 1 ] , "HH:mm:ss" , null ).ToString( "T" );
            txtExaminerID.Text = testList[ cbTests.SelectedIndex + 1 ][ 2 ];
            txtCustomer.Text = testList[ cbTests.SelectedIndex + 1 ][ 3 ];
            txtVehReg.Text = testList[ cbTests.SelectedIndex + 1 ][ 4 ];

            // Model and efficiency are hidden first and shown again only when the SRV36 branch
            // finds a non-zero limit index. This stops them lingering from a previously selected
            // test.
            lblModel.Visible = false;
            txtModel.Visible = false;
            lblEfficiency.Visible = false;
            txtEfficiency.Visible = false;

            // Field 19 equal to "01" selects the SRV36 layout. Average decel is hidden, and the
            // MFDD box instead shows field 17 in m/s² under the cruising-decel label.
            if
                ( testList[ cbTests.SelectedIndex + 1 ][ 19 ] == "01" )
            {
                lblAvgDecel.Visible = false;
                txtAvgDecel.Visible = false;
                lblMFDD.Text = Globals.languages.Translate( Phrases.LSTR_AVG_CRUISING_DECEL );
                txtMFDD.Text = float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 17 ] , CultureInfo.InvariantCulture ).ToString( "F" ) + " m/s²";
                txtCalMethod.Text = "SRV36";
                // A non-zero limit index in field 21 means a limit exists. The result is judged by
                // comparing field 17 with the limit in field 23. For example, 5.20 against a limit
                // of 5.80 gives insufficient, while 5.80 or more gives OK.
                if
                    ( int.Parse( testList[ cbTests.SelectedIndex + 1 ][ 21 ] ) != 0 )
                {
                    txtModel.Text = testList[ cbTests.SelectedIndex + 1 ][ 22 ];
                    if
                        ( float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 17 ] , CultureInfo.InvariantCulture ) < float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 23 ] , CultureInfo.InvariantCulture ) )
                    {
                        txtEfficiency.Text = Globals.languages.Translate( Phrases.LSTR_INSUFFICIENT );
                    }
                    else
                    {
                        txtEfficiency.Text = Globals.languages.Translate( Phrases.LSTR_OK );
                    }
                    lblModel.Visible = true;
                    txtModel.Visible = true;
                    lblEfficiency.Visible = true;
                    txtEfficiency.Visible = true;
                }
            }
            else
            {
                // In any other case, average decel is shown and the MFDD box takes field 11. The
                // label is reset here because the SRV36 branch may have changed it.
                lblAvgDecel.Visible = true;
                txtAvgDecel.Visible = true;
                lblMFDD.Text = Globals.languages.Translate( Phrases.LSTR_MFDD );
                txtMFDD.Text = float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 11 ] , CultureInfo.InvariantCulture ).ToString( "F" ) + " m/s²";
                txtCalMethod.Text = "MFDD";
            }

            // Field 20 is compared as text: "0" is unknown, "2" is heavy, and anything else,
            // including "1", is shown as light.
            switch
                ( testList[ cbTests.SelectedIndex + 1 ][ 20 ] )
            {
                case "0":
                    txtVehType.Text = Globals.languages.Translate( Phrases.LSTR_UNKNOWN_VEHICLE );
                    break;
                case "2":
                    txtVehType.Text = Globals.languages.Translate( Phrases.LSTR_HEAVY_VEHICLE );
                    break;
                default:
                    txtVehType.Text = Globals.languages.Translate( Phrases.LSTR_LIGHT_VEHICLE );
                    break;
            }

            string forceUnit;
            // With useMiniUnits, the device's own unit from row 0 field 6 is used. Otherwise the
            // unit chosen in settings applies. The same unit labels the table columns below.
            if
                ( Globals.useMiniUnits )
            {
                forceUnit = testList[ 0 ][ 6 ]; 
            }
            else
            {
                forceUnit = Globals.accelUnit;
            }
            // Stored decel is in g. "%" multiplies by 100, so 0.65 becomes "65.00 %". Any unit
            // containing "m/s" multiplies by 9.81, so 0.65 becomes "6.38". Any other unit shows
            // the raw g value. "F" gives two decimals in the current culture.
            switch
                ( forceUnit )
            {
                case "%":
                    txtAvgDecel.Text = ( float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 5 ] , CultureInfo.InvariantCulture ) * 100 ).ToString( "F" ) + " " + forceUnit;
                    txtMaxDecel.Text = ( float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 6 ] , CultureInfo.InvariantCulture ) * 100 ).ToString( "F" ) + " " + forceUnit;
                    break;
                case string fUnit when fUnit.Contains( "m/s" ):
                    txtAvgDecel.Text = ( float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 5 ] , CultureInfo.InvariantCulture ) * 9.81 ).ToString( "F" ) + " " + forceUnit;
                    txtMaxDecel.Text = ( float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 6 ] , CultureInfo.InvariantCulture ) * 9.81 ).ToString( "F" ) + " " + forceUnit;
                    break;
                default:
                    txtAvgDecel.Text = float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 5 ] , CultureInfo.InvariantCulture ).ToString( "F" ) + " " + forceUnit;
                    txtMaxDecel.Text = float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 6 ] , CultureInfo.InvariantCulture ).ToString( "F" ) + " " + forceUnit;
                    break;
            }
            bool metricUnits;
            if
                ( Globals.useMiniUnits )
            {
                // Only the exact text "Metric" in row 0 field 7 counts as metric. Anything else
                // shows imperial units.
                switch
                    ( testList[ 0 ][ 7 ] )
                {
                    case "Metric":
                        metricUnits = true;
                        break;
                    default:
                        metricUnits = false;
                        break;
                }
            }
            else
            {
                metricUnits = Globals.metric;
            }
            if
                ( metricUnits )
            {
                txtSpeed.Text = float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 12 ] , CultureInfo.InvariantCulture ).ToString( "F" ) + " km/h";
                txtStopDist.Text = float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 13 ] , CultureInfo.InvariantCulture ).ToString( "F" ) + " m";
                // The sign of field 14 gives the direction: negative is shown as a positive
                // distance to the right, and zero or positive as left. For example, -0.30 becomes
                // "0.30 m" plus the right label.
                if
                    ( float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 14 ] , CultureInfo.InvariantCulture ) < 0 )
                {
                    txtSideShift.Text = ( float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 14 ] , CultureInfo.InvariantCulture ) * -1 ).ToString( "F" ) + " m " + Globals.languages.Translate( Phrases.LSTR_RIGHT );
                }
                else
                {
                    txtSideShift.Text = float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 14 ] , CultureInfo.InvariantCulture ).ToString( "F" ) + " m " + Globals.languages.Translate( Phrases.LSTR_LEFT );
                }
            }
            else
            {
                // Stored values are metric. For example, 50 km/h ÷ 1.609344 = 31.07 mph, and a 20
                // m stop ÷ 0.3048 = 65.62 ft.
                txtSpeed.Text = ( float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 12 ] , CultureInfo.InvariantCulture ) / 1.609344 ).ToString( "F" ) + " mph";
                txtStopDist.Text = ( float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 13 ] , CultureInfo.InvariantCulture ) / 0.3048 ).ToString( "F" ) + " ft";
                if
                    ( ( Math.Sign( float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 14 ] , CultureInfo.InvariantCulture ) ) ) == -1 )
                {
                    txtSideShift.Text = ( ( float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 14 ] , CultureInfo.InvariantCulture ) * -1 ) / 0.3048 ).ToString( "F" ) + " ft " + Globals.languages.Translate( Phrases.LSTR_RIGHT );
                }
                else
                {
                    txtSideShift.Text = ( float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 14 ] , CultureInfo.InvariantCulture ) / 0.3048 ).ToString( "F" ) + " ft " + Globals.languages.Translate( Phrases.LSTR_LEFT );
                }
            }
            txtDuration.Text = float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 16 ] , CultureInfo.InvariantCulture ).ToString( "F" ) + " s";
            // The ratio is |side shift| ÷ stop distance × 100, so 0.5 m over 20 m gives "2.50 %".
            // A zero stop distance gives Infinity or NaN from float division rather than an
            // exception.
            txtLatFwdRatio.Text = ( Math.Abs( float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 14 ] , CultureInfo.InvariantCulture ) ) / float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 13 ] , CultureInfo.InvariantCulture ) * 100 ).ToString( "F" ) + " %";

            // The version field may carry trailing characters. Characters are dropped from the end
            // until the rest parses in the invariant culture, as the check below, so "2.014b" becomes
            // "2.014".
            string firmware = testList[ 0 ][ 1 ];
            while (!float.TryParse(firmware, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
            {
                firmware = firmware.Substring(0, firmware.Length - 1);
            }
            // Coordinates are shown when the firmware ID contains a digit or the version is at
            // least 2.014, and latitude is non-zero. They are also shown whenever longitude is
            // non-zero, whatever the firmware. For example, version 2.010 with longitude 0 hides
            // them, while longitude -0.12 shows them.
            if
                ( ( ( testList[ 0 ][ 0 ].Any( char.IsDigit ) || float.Parse( firmware , CultureInfo.InvariantCulture ) >= 2.014f ) && float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 24 ] , CultureInfo.InvariantCulture ) != 0 ) || float.Parse( testList[ cbTests.SelectedIndex + 1 ][ 25 ] , CultureInfo.InvariantCulture ) != 0 )
            {
                txtLatitude.Text = testList[ cbTests.SelectedIndex + 1 ][ 24 ];
                txtLongitude.Text = testList[ cbTests.SelectedIndex + 1 ][ 25 ];
                lblLatitude.Visible = true;
                txtLatitude.Visible = true;
                lblLongitude.Visible = true;
                txtLongitude.Visible = true;
            }
            else
            {
                lblLongitude.Visible = false;
                txtLongitude.Visible = false;
                lblLatitude.Visible = false;
                txtLatitude.Visible = false;
            }

            // The grid is rebuilt for each selection. Headers are retranslated and carry the same
            // unit as the summary boxes.
            dgvTable.Rows.Clear();
            int j = 0;
            dgvTable.Columns[ 0 ].HeaderText = Globals.languages.Translate( Phrases.LSTR_TIME_S );
            dgvTable.Columns[ 1 ].HeaderText = Globals.languages.Translate( Phrases.LSTR_FWD_DECEL ) + " (" + forceUnit + ")";
            dgvTable.Columns[ 2 ].HeaderText = Globals.languages.Translate( Phrases.LSTR_LAT_ACCEL ) + " (" + forceUnit + ")";
            dgvTable.Columns[ 3 ].HeaderText = Globals.languages.Translate( Phrases.LSTR_VERT_ACCEL ) + " (" + forceUnit + ")";

            // Lateral and vertical columns are shown only when field 20 is exactly "1"; for any
            // other vehicle type, only time and forward decel are visible.
            if
                ( testList[ cbTests.SelectedIndex + 1 ][ 20 ] == "1" )
            {
                dgvTable.Columns[ 2 ].Visible = true;
                dgvTable.Columns[ 3 ].Visible = true;
            }
            else
            {
                dgvTable.Columns[ 2 ].Visible = false;
                dgvTable.Columns[ 3 ].Visible = false;
            }

            float timeStep = 0;
            // Samples are spaced 0.00625 s apart (160 per second) when the firmware ID contains a
            // digit or the trimmed version exceeds 1.999, and 0.01 s apart otherwise. WriteToFile
            // applies the same rule to its timestamps.
            if
                ( ( testList[ 0 ][ 0 ].Any( char.IsDigit ) ) || ( float.Parse( firmware , CultureInfo.InvariantCulture ) > 1.999 ) )
            {
                timeStep = 0.00625f;
            }
            else
            {
                timeStep = 0.01f;
            }
            // Samples start at index 27, five values each. The loop's i++ plus the i += 4 below
            // steps by five, and only the first three values of each group reach the grid.
            // Stopping before Count - 1 excludes the last element. For example, Count 38 gives
            // rows at i = 27 and 32.
            for
                ( int i = 27 ; i < testList[ cbTests.SelectedIndex + 1 ].Count - 1 ; i++ )
            {
                // The row is added before its cells are filled. A value that fails to parse is
                // swallowed by the empty catch, leaving that row with only the cells set before
                // the failure.
                dgvTable.Rows.Add( );
                try
                {
                    // The time is the row number times the step, to four decimals. For example,
                    // row 2 at 0.00625 s shows 0.0125.
                    dgvTable.Rows[ j ].Cells[ 0 ].Value = string.Format( "{0:N4}" , timeStep * j );
                    switch
                        ( forceUnit )
                    {
                        case "%":
                            dgvTable.Rows[ j ].Cells[ 1 ].Value = Math.Round( float.Parse( testList[ cbTests.SelectedIndex + 1 ][ i ] , CultureInfo.InvariantCulture ) * 100 , 3 );
                            dgvTable.Rows[ j ].Cells[ 2 ].Value = Math.Round( float.Parse( testList[ cbTests.SelectedIndex + 1 ][ i + 1 ] , CultureInfo.InvariantCulture ) * 100 , 3 );
                            dgvTable.Rows[ j ].Cells[ 3 ].Value = Math.Round( float.Parse( testList[ cbTests.SelectedIndex + 1 ][ i + 2 ] , CultureInfo.InvariantCulture ) * 100 , 3 );
                            break;
                        case string fUnit when fUnit.Contains( "m/s" ):
                            dgvTable.Rows[ j ].Cells[ 1 ].Value = Math.Round( float.Parse( testList[ cbTests.SelectedIndex + 1 ][ i ] , CultureInfo.InvariantCulture ) * 9.81 , 3 );
                            dgvTable.Rows[ j ].Cells[ 2 ].Value = Math.Round( float.Parse( testList[ cbTests.SelectedIndex + 1 ][ i + 1 ] , CultureInfo.InvariantCulture ) * 9.81 , 3 );
                            dgvTable.Rows[ j ].Cells[ 3 ].Value = Math.Round( float.Parse( testList[ cbTests.SelectedIndex + 1 ][ i + 2 ] , CultureInfo.InvariantCulture ) * 9.81 , 3 );
                            break;
                        default:
                            dgvTable.Rows[ j ].Cells[ 1 ].Value = Math.Round( float.Parse( testList[ cbTests.SelectedIndex + 1 ][ i ] , CultureInfo.InvariantCulture ) , 3 );
                            dgvTable.Rows[ j ].Cells[ 2 ].Value = Math.Round( float.Parse( testList[ cbTests.SelectedIndex + 1 ][ i + 1 ] , CultureInfo.InvariantCulture ) , 3 );
                            dgvTable.Rows[ j ].Cells[ 3 ].Value = Math.Round( float.Parse( testList[ cbTests.SelectedIndex + 1 ][ i + 2 ] , CultureInfo.InvariantCulture ) , 3 );
                            break;
                    }
                }
                catch { }

                i += 4;
                j++;
            }
        }

        //=========================================================================
        //
        //=========================================================================
        private void WriteToFile( string fileName )
        {
            // Counts sample lines within one test. It is reset after each test, so every test's
            // timestamps start from zero.
            int totalRecords = 0;

            try
            {
                using
                    ( StreamWriter writer = new StreamWriter( fileName ) )
                {
                    // The file is a series of "label<TAB>value" lines. The device header comes
                    // first, then one block per test, each opened by a dashed line. Values are
                    // written exactly as the device gave them, apart from the recomputed ratio.
                    writer.WriteLine( "MIN file format version\t" + "1.60" );
                    writer.WriteLine( "Software version\t" + Globals.softwareVersion );
                    writer.WriteLine( "Firmware ID\t" + testList[ 0 ][ 0 ] );
                    writer.WriteLine( "Firmware version\t" + testList[ 0 ][ 1 ] );
                    writer.WriteLine( "Firmware version suffix\t" + testList[ 0 ][ 2 ] );
                    writer.WriteLine( "Serial number\t" + testList[ 0 ][ 3 ] );
                    writer.WriteLine( "Calibration date\t" + testList[ 0 ][ 4 ] );
                    writer.WriteLine( "Calibration due date\t" + testList[ 0 ][ 5 ] );
                    writer.WriteLine( "Acceleration units\t" + testList[ 0 ][ 6 ] );
                    writer.WriteLine( "Imperial or metric\t" + testList[ 0 ][ 7 ] );
                    writer.WriteLine( "Acceleration noise threshold (" + testList[ 0 ][ 6 ] + ")\t" + testList[ 0 ][ 8 ] );
                    writer.WriteLine( "Tests performed since last calibration\t" + testList[ 0 ][ 9 ] );
                    writer.WriteLine( "Date and time of data download\t" + testList[ 0 ][ 12 ] );
                    // The record count is written as stored in row 0 field 10, not counted from
                    // testList.
                    writer.WriteLine( "Number of records in file\t" + testList[ 0 ][ 10 ] );

                    for
                        ( int i = 1 ; i < testList.Count ; i ++ )
                    {
                        writer.WriteLine( "----------------------------------------------------------------" );
                        writer.WriteLine( "Test number\t" + i );
                        writer.WriteLine( "Test date\t" + testList[ i ][ 0 ] );
                        writer.WriteLine( "Test time\t" + testList[ i ][ 1 ] );
                        writer.WriteLine( "Examiner ID\t" + testList[ i ][ 2 ] );
                        writer.WriteLine( "Customer name\t" + testList[ i ][ 3 ] );
                        writer.WriteLine( "Vehicle registration\t" + testList[ i ][ 4 ] );
                        writer.WriteLine( "Average forward deceleration (g)\t" + testList[ i ][ 5 ] );
                        writer.WriteLine( "Maximum forward deceleration (g)\t" + testList[ i ][ 6 ] );
                        writer.WriteLine( "Average lateral acceleration (g)\t" + testList[ i ][ 7 ] );
                        writer.WriteLine( "Maximum lateral acceleration (g)\t" + testList[ i ][ 8 ] );
                        writer.WriteLine( "Average vertical acceleration (g)\t" + testList[ i ][ 9 ] );
                        writer.WriteLine( "Maximum vertical acceleration (g)\t" + testList[ i ][ 10 ] );
                        // The ratio is recomputed from fields 14 and 13 as on screen, but with
                        // five decimals in the current culture. For example, 0.5 over 20 writes
                        // 2.50000.
                        writer.WriteLine( "Average lateral forward ratio (%)\t" + (Math.Abs(float.Parse(testList[i][14], CultureInfo.InvariantCulture)) / float.Parse(testList[i][13], CultureInfo.InvariantCulture) * 100 ).ToString("0.00000") );
                        writer.WriteLine( "MFDD (m/s²)\t" + testList[ i ][ 11 ] );
                        writer.WriteLine( "Speed (km/h)\t" + testList[ i ][ 12 ] );
                        writer.WriteLine( "Stopping distance (m)\t" + testList[ i ][ 13 ] );
                        writer.WriteLine( "Side shift distance (m)\t" + testList[ i ][ 14 ] );
                        writer.WriteLine( "Test duration (s)\t" + testList[ i ][ 16 ] );
                        // The two SRV36 fields are written only while the interface language is
                        // French, so the file layout depends on the language setting at save time.
                        if
                            ( Globals.languages.CurrLanguage == AvailableLanguages.LANG_ID_FRENCH )
                        {
                            writer.WriteLine( "FrenchSRV36\t" + testList[ i ][ 17 ] );
                            writer.WriteLine( "FrenchMaxDecelSRV36\t" + testList[ i ][ 18 ] );
                        }
                        switch
                            ( Globals.languages.CurrLanguage )
                        {
                            case AvailableLanguages.LANG_ID_FRENCH:
                                writer.WriteLine( "Language Used\t" + Globals.languages.Translate( Phrases.LSTR_FRENCH ) );
                                break;
                            case AvailableLanguages.LANG_ID_SPANISH:
                                writer.WriteLine( "Language Used\t" + Globals.languages.Translate( Phrases.LSTR_SPANISH ) );
                                break;
                            default:
                                writer.WriteLine( "Language Used\t" + Globals.languages.Translate( Phrases.LSTR_ENGLISH ) );
                                break;
                        }
                        // The raw field 20 code is written here, not the translated vehicle type
                        // shown on screen.
                        writer.WriteLine( "Vehicle Type\t" + testList[ i ][ 20 ] );
                        writer.WriteLine( "Vehicle Limit Index\t" + testList[ i ][ 21 ] );
                        writer.WriteLine( "Vehicle Category\t" + testList[ i ][ 22 ] );
                        writer.WriteLine( "Vehicle Limit\t" + testList[ i ][ 23 ] );
                        writer.WriteLine( "Latitude\t" + testList[ i ][ 24 ] );
                        writer.WriteLine( "Longitude\t" + testList[ i ][ 25 ] );
                        writer.WriteLine( "Number of samples\t" + testList[ i ][ 26 ] );
                        writer.WriteLine( "Timestamp\tForward Deceleration (g)\tLateral Acceleration (g)\tVertical Acceleration (g)\tLaterial Displacement (m)" );

                        // This cuts the version at its last '.' until it parses, so "2.014.3"
                        // becomes "2.014" and "2.1.6.37" becomes "2.1". The display path trims one
                        // character at a time instead.
                        float timeStep = 0;
                        string firmware = "";
                        // If the whole version string parses, it is used as is. Otherwise the part
                        // after the last '.' is removed repeatedly until the rest parses.
                        if (float.TryParse(testList[0][1], NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                        {
                            firmware = testList[0][1];
                        }
                        else
                        {
                            firmware = testList[0][1].Substring(0, testList[0][1].LastIndexOf("."));
                            while (!float.TryParse(firmware, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                                firmware = firmware.Substring(0, firmware.LastIndexOf("."));
                        }
                        if ((testList[ 0 ][ 0 ].Any( char.IsDigit ) ) || ( float.Parse( firmware , CultureInfo.InvariantCulture ) > 1.999 ) )
                        {
                            timeStep = 0.00625f;
                        }
                        else
                        {
                            timeStep = 0.01f;
                        }
                        // Steps five fields per sample, writing the time and four of the five
                        // values. The fifth value of each group is not saved.
                        for
                            ( int j = 27 ; j < testList[ i ].Count - 1 ; j += 5 )
                        {
                            writer.WriteLine( ( timeStep * totalRecords ).ToString( "0.0000" ) + "\t" + testList[ i ][ j ] + "\t" + testList[ i ][ j + 1 ] + "\t" + testList[ i ][ j + 2 ] + "\t" + testList[ i ][ j + 3 ] );
                            totalRecords++;
                        }
                        totalRecords = 0;
                    }

                    // Reached only after every line has been written without an exception. This is
                    // what btnDownload_Click checks to know the save worked.
                    dataUnsaved = false;
                }
            }
            catch
                ( Exception )
            {
                // Any exception opening or writing the file ends up here. The user sees a message,
                // and dataUnsaved keeps its value.
                MessageBox.Show( Globals.languages.Translate( Phrases.LSTR_MSG_FAILED_TO_WRITE_TO_FILE ) + " \"" + sfdSaveTest.FileName + "\" " + Globals.languages.Translate( Phrases.LSTR_MSG_CHECK_ALREADY_IN_USE_WRITE_PERMISSION_FILE ) + "." );
            }
        }

        //=========================================================================
        //
        //=========================================================================
        private void btnSettings_Click( object sender , EventArgs e )
        {
            // Modal, with this form passed to the settings form. SettingsChanged is the public
            // entry that retranslates the page, redraws the current test and saves settings.
            frmSettings settings = new frmSettings( this );
            settings.ShowDialog( );
        }

        //=========================================================================
        //
        //=========================================================================
        private void btnAbout_Click( object sender , EventArgs e )
        {
            frmAbout about = new frmAbout( this );
            about.ShowDialog( );
        }

        //=========================================================================
        //
        //=========================================================================
        private void btnSave_Click( object sender , EventArgs e )
        {
            // Does nothing unless tests are loaded and one brake kind is chosen. The two radio
            // buttons share gbSave, so at most one is checked.
            if ( cbTests.Items.Count > 0 && ( rbServiceTest.Checked || rbParkingBrake.Checked ) )
            {
                // The test is marked only when field 17 parses as a number, in the invariant
                // culture as the device writes it. The value recorded still comes from field 6.
                if (float.TryParse(testList[cbTests.SelectedIndex + 1][17], NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                {
                    if (rbServiceTest.Checked)
                    {
                        // The stored efficiency is the maximum forward decel (field 6, in g) times
                        // 100, rounded to two places with midpoints away from zero. For example,
                        // 0.58347 becomes 58.35, whatever unit the screen is showing.
                        serviceEfficiency = Math.Round(double.Parse(testList[cbTests.SelectedIndex + 1][6], CultureInfo.InvariantCulture) * 100, 2, MidpointRounding.AwayFromZero);
                        serviceRego = testList[cbTests.SelectedIndex + 1][4];
                        // The first mark appends a "label: value" line. Later marks rebuild the
                        // text, replacing the line that contains the label and dropping the empty
                        // pieces that Split produces from the trailing line break.
                        if (!txtInfoOBMENO.Text.Contains(Globals.languages.Translate(Phrases.LSTR_SERVICE_EFFICIENCY)))
                        {
                            txtInfoOBMENO.Text += Globals.languages.Translate(Phrases.LSTR_SERVICE_EFFICIENCY) + ": " + serviceEfficiency.ToString() + "\r\n";
                        }
                        else
                        {
                            var txtInfoOBMENOLines = txtInfoOBMENO.Text.Split("\r\n");

                            txtInfoOBMENO.Text = string.Empty;
                            for (int i = 0; i < txtInfoOBMENOLines.Length; i++)
                            {
                                if (txtInfoOBMENOLines[i].Contains(Globals.languages.Translate(Phrases.LSTR_SERVICE_EFFICIENCY)))
                                {
                                    txtInfoOBMENOLines[i] = Globals.languages.Translate(Phrases.LSTR_SERVICE_EFFICIENCY) + ": " + serviceEfficiency.ToString();
                                }

                                if (txtInfoOBMENOLines[i].Length > 0)
                                {
                                    txtInfoOBMENO.Text += txtInfoOBMENOLines[i] + "\r\n";
                                }
                            }
                        }
                        // Returns so a single click records only one brake kind.
                        return;
                    }
                    if (rbParkingBrake.Checked)
                    {
                        // Same rounding and source field as the service mark, for example 0.3
                        // becomes 30, stored with the test's registration.
                        parkingEfficiency = Math.Round(double.Parse(testList[cbTests.SelectedIndex + 1][6], CultureInfo.InvariantCulture) * 100, 2, MidpointRounding.AwayFromZero);
                        parkingRego = testList[cbTests.SelectedIndex + 1][4];
                        if (!txtInfoOBMENO.Text.Contains(Globals.languages.Translate(Phrases.LSTR_PARKING_EFFICIENCY)))
                        {
                            txtInfoOBMENO.Text += Globals.languages.Translate(Phrases.LSTR_PARKING_EFFICIENCY) + ": " + parkingEfficiency.ToString() + "\r\n";
                        }
                        else
                        {
                            var txtInfoOBMENOLines = txtInfoOBMENO.Text.Split("\r\n");

                            txtInfoOBMENO.Text = string.Empty;
                            for (int i = 0; i < txtInfoOBMENOLines.Length; i++)
                            {
                                if (txtInfoOBMENOLines[i].Contains(Globals.languages.Translate(Phrases.LSTR_PARKING_EFFICIENCY)))
                                {
                                    txtInfoOBMENOLines[i] = Globals.languages.Translate(Phrases.LSTR_PARKING_EFFICIENCY) + ": " + parkingEfficiency.ToString();
                                }

                                if (txtInfoOBMENOLines[i].Length > 0)
                                {
                                    txtInfoOBMENO.Text += txtInfoOBMENOLines[i] + "\r\n";
                                }
                            }
                        }
                        return;
                    }
                }
            }
        }

        private void btnConnOBMENO_Click( object sender , EventArgs e )
        {
            // -1 is the unmarked sentinel. With neither test marked, there is nothing to submit.
            if ( serviceEfficiency == -1 && parkingEfficiency == -1 )
            {
                MessageBox.Show( Globals.languages.Translate( Phrases.LSTR_SELECT_TESTS_BEFORE_SUBMIT ) , "AutoStop Mini+ OBMENO Interface" , MessageBoxButtons.OK , MessageBoxIcon.Warning );
                return;
            }
            
            // If only one kind is marked, the user must confirm sending without the other. Any
            // answer but Yes stops here.
            if ( serviceEfficiency == -1 )
            {
                if
                    ( MessageBox.Show( Globals.languages.Translate( Phrases.LSTR_NO_SERVICE_TEST_CONFIRM ) , "AutoStop Mini+ OBMENO Interface" , MessageBoxButtons.YesNo , MessageBoxIcon.Warning ) != DialogResult.Yes )
                {
                    return;
                }
            }
            else if (parkingEfficiency == -1)
            {
                if
                    ( MessageBox.Show( Globals.languages.Translate( Phrases.LSTR_NO_PARKING_TEST_CONFIRM ) , "AutoStop Mini+ OBMENO Interface" , MessageBoxButtons.YesNo , MessageBoxIcon.Warning ) != DialogResult.Yes )
                {
                    return;
                }
            }

            // When both are marked, they must come from the same registration, compared as exact
            // strings.
            if ( ( serviceEfficiency != -1 && parkingEfficiency != -1 ) && ( serviceRego != parkingRego ) )
            {
                MessageBox.Show( Globals.languages.Translate(Phrases.LSTR_REGO_NO_MATCH), "AutoStop Mini+ OBMENO Interface", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // A one-shot, one-second timer acts as a click guard. A second click within a second
            // of passing the checks above returns silently. AutoReset is false, so the timer
            // disables itself after it elapses.
            if ( connTimer.Enabled )
            {
                return;
            }
            connTimer.AutoReset = false;
            connTimer.Start();

            bool haveInternet = false;

            try
            {
                using Ping pinger = new Ping();
                // Connectivity is tested with a single ping with a 3000 ms timeout. Any status
                // other than Success, or any exception, counts as offline.
                PingReply ping = pinger.Send( "google.com" , 3000 );
                if ( ping.Status == IPStatus.Success )
                {
                    haveInternet = true;
                }
            }
            catch 
            {
                //intentionally empty
            }
            if ( !haveInternet )
            {
                MessageBox.Show( Globals.languages.Translate( Phrases.LSTR_NO_INTERNET ) );
                return;
            }

            List<string> lines = new List<string>();
            // Connection settings are read from a "certs" folder next to the executable. Only the
            // first *.properties file returned by GetFiles is read, and blank lines are skipped.
            if (Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "certs"))
            {
                var file = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory + "certs", "*.properties", SearchOption.TopDirectoryOnly);
                if (file.Length > 0)
                {
                    StreamReader reader = new StreamReader(file[0]);
                    string line = string.Empty;
                    while (!reader.EndOfStream)
                    {
                        line = reader.ReadLine();
                        if ((line != null) && (line.Length > 0))
                        {
                            lines.Add(line);
                        }
                    }
                    reader.Close();
                }
                else
                {
                    MessageBox.Show(Globals.languages.Translate(Phrases.LSTR_ERROR_CERT_PROPERTIES), Globals.languages.Translate(Phrases.LSTR_CERT_ERROR), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                MessageBox.Show(Globals.languages.Translate(Phrases.LSTR_ERROR_CERT_DIR) + " " + AppDomain.CurrentDomain.BaseDirectory + "certs", Globals.languages.Translate(Phrases.LSTR_CERT_ERROR), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            X509Certificate2 pem = null;
            // Exactly seven non-blank lines are required. Each keeps only the text after its first
            // '=', and a line without '=' is kept whole because IndexOf gives -1.
            if (lines.Count == 7)
            {
                lines[0] = lines[0].Substring(lines[0].IndexOf("=") + 1);
                lines[1] = lines[1].Substring(lines[1].IndexOf("=") + 1);
                lines[2] = lines[2].Substring(lines[2].IndexOf("=") + 1);
                lines[3] = lines[3].Substring(lines[3].IndexOf("=") + 1);
                lines[4] = lines[4].Substring(lines[4].IndexOf("=") + 1);
                lines[5] = lines[5].Substring(lines[5].IndexOf("=") + 1);
                lines[6] = lines[6].Substring(lines[6].IndexOf("=") + 1);

                if ( ( File.Exists( AppDomain.CurrentDomain.BaseDirectory + "certs\\" + lines[ 2 ] ) ) && ( File.Exists( AppDomain.CurrentDomain.BaseDirectory + "certs\\" + lines[ 3 ] ) ) )
                {
                    // Builds the client certificate from the PEM certificate file plus its
                    // separate PEM key file.
                    pem = X509Certificate2.CreateFromPemFile(AppDomain.CurrentDomain.BaseDirectory + "certs\\" + lines[2], AppDomain.CurrentDomain.BaseDirectory + "certs\\" + lines[3]);

                    string rego;
                    // The service registration wins when set. The two are already known to match
                    // whenever both are marked.
                    if ( serviceRego != string.Empty )
                    {
                        rego = serviceRego;
                    }
                    else
                    {
                        rego = parkingRego;
                    }
                    // Receives the registration, all seven settings values, the certificate and
                    // both efficiencies, with -1 for an unmarked kind. The form is created but not
                    // kept or shown by this method.
                    new frmOBMENO(rego, lines, pem, serviceEfficiency, parkingEfficiency);
                }
            }
            else
            {
                MessageBox.Show(Globals.languages.Translate(Phrases.LSTR_ERROR_CERT_FORMAT), Globals.languages.Translate(Phrases.LSTR_CERT_ERROR), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        //=========================================================================
        //
        //=========================================================================
        public void SettingsChanged( )
        {
            // Labels are retranslated first, so the redrawn test fields pick up the new language
            // and units.
            TranslatePage( );
            // Count above 1 means at least one test row is loaded. The handler is then called
            // directly to redraw the current selection in the new units and language.
            if
                ( testList.Count > 1 )
            {
                cbTests_SelectedIndexChanged( cbTests , EventArgs.Empty );
            }

            Globals.SaveSettings( );
        }

        //=========================================================================
        //
        //=========================================================================
        private void TranslatePage( )
        {
            // The window title always carries the software version.
            Text = "AutoStop Mini+ OBMENO Interface v" + Globals.softwareVersion;
            lblSerial.Text = Globals.languages.Translate( Phrases.LSTR_SERIAL_NO ) + ":";
            lblLastCal.Text = Globals.languages.Translate( Phrases.LSTR_CAL_DATE ) + ":";
            lblCalDue.Text = Globals.languages.Translate( Phrases.LSTR_CAL_DUE ) + ":";
            lblDownloadDate.Text = Globals.languages.Translate( Phrases.LSTR_DOWNLOAD_DATE ) + ":";
            lblTestDate.Text = Globals.languages.Translate( Phrases.LSTR_TEST_DATE ) + ":";
            lblTestTime.Text = Globals.languages.Translate( Phrases.LSTR_TEST_TIME ) + ":";
            lblExaminerID.Text = Globals.languages.Translate( Phrases.LSTR_EXAMINER_ID ) + ":";
            lblCustomer.Text = Globals.languages.Translate( Phrases.LSTR_CUSTOMER_NAME ) + ":";
            lblVehReg.Text = Globals.languages.Translate( Phrases.LSTR_VEHICLE_REGISTRATION ) + ":";
            lblVehType.Text = Globals.languages.Translate( Phrases.LSTR_VEHICLE_TYPE ) + ":";
            lblAvgDecel.Text = Globals.languages.Translate( Phrases.LSTR_AVE_FWD_DECEL ) + ":";
            lblMaxDecel.Text = Globals.languages.Translate( Phrases.LSTR_MAX_FWD_DECEL ) + ":";
            lblMFDD.Text = Globals.languages.Translate( Phrases.LSTR_MFDD ) + ":";
            lblCalMethod.Text = Globals.languages.Translate( Phrases.LSTR_ACCEL_CALC_METHOD ) + ":";
            lblSpeed.Text = Globals.languages.Translate( Phrases.LSTR_SPEED ) + ":";
            lblStopDist.Text = Globals.languages.Translate( Phrases.LSTR_STOP_DISTANCE ) + ":";
            lblSideShift.Text = Globals.languages.Translate( Phrases.LSTR_SIDE_SHIFT ) + ":";
            lblDuration.Text = Globals.languages.Translate( Phrases.LSTR_TEST_DURATION ) + ":";
            lblLatFwdRatio.Text = Globals.languages.Translate( Phrases.LSTR_AVE_LAT_FWD_RATIO ) + ":";
            lblModel.Text = Globals.languages.Translate( Phrases.LSTR_MODEL_TYPE ) + ":";
            lblEfficiency.Text = Globals.languages.Translate( Phrases.LSTR_EFFICIENCY ) + ":";
            lblLatitude.Text = Globals.languages.Translate( Phrases.LSTR_LATITUDE ) + ":";
            lblLongitude.Text = Globals.languages.Translate( Phrases.LSTR_LONGITUDE ) + ":";
            btnDownload.Text = Globals.languages.Translate( Phrases.LSTR_DOWNLOAD );
            btnSettings.Text = Globals.languages.Translate( Phrases.LSTR_SETTINGS );
            btnAbout.Text = Globals.languages.Translate( Phrases.LSTR_ABOUT );
            rbServiceTest.Text = Globals.languages.Translate( Phrases.LSTR_SERVICE_BRAKE );
            rbParkingBrake.Text = Globals.languages.Translate( Phrases.LSTR_PARKING_BRAKE );
            btnSave.Text = Globals.languages.Translate( Phrases.LSTR_SAVE );
            btnConnOBMENO.Text = Globals.languages.Translate(Phrases.LSTR_CONNECT_OBMENO);

            // The designer leaves MaxLength at its default, which is above zero, so the info lines
            // are rebuilt on every call.
            if (txtInfoOBMENO.MaxLength > 0)
            {
                var txtInfoOBMENOLines = txtInfoOBMENO.Text.Split("\r\n");

                txtInfoOBMENO.Text = string.Empty;
                for (int i = 0; i < txtInfoOBMENOLines.Length; i++)
                {
                    // An efficiency line is recognised by its label in English, French or Spanish.
                    // It is rewritten with the current language's label and the stored value, so a
                    // French line becomes English after switching. Empty pieces from Split are
                    // dropped.
                    if ((txtInfoOBMENOLines[i].Contains(Globals.languages.TranslateSpecificLanguage(Phrases.LSTR_SERVICE_EFFICIENCY, AvailableLanguages.LANG_ID_ENGLISH)))
                        || (txtInfoOBMENOLines[i].Contains(Globals.languages.TranslateSpecificLanguage(Phrases.LSTR_SERVICE_EFFICIENCY, AvailableLanguages.LANG_ID_FRENCH)))
                        || (txtInfoOBMENOLines[i].Contains(Globals.languages.TranslateSpecificLanguage(Phrases.LSTR_SERVICE_EFFICIENCY, AvailableLanguages.LANG_ID_SPANISH))))
                    {
                        txtInfoOBMENOLines[i] = Globals.languages.Translate(Phrases.LSTR_SERVICE_EFFICIENCY) + ": " + serviceEfficiency.ToString();
                    }
                    if ((txtInfoOBMENOLines[i].Contains(Globals.languages.TranslateSpecificLanguage(Phrases.LSTR_PARKING_EFFICIENCY, AvailableLanguages.LANG_ID_ENGLISH)))
                        || (txtInfoOBMENOLines[i].Contains(Globals.languages.TranslateSpecificLanguage(Phrases.LSTR_PARKING_EFFICIENCY, AvailableLanguages.LANG_ID_FRENCH)))
                        || (txtInfoOBMENOLines[i].Contains(Globals.languages.TranslateSpecificLanguage(Phrases.LSTR_PARKING_EFFICIENCY, AvailableLanguages.LANG_ID_SPANISH))))
                    {
                        txtInfoOBMENOLines[i] = Globals.languages.Translate(Phrases.LSTR_PARKING_EFFICIENCY) + ": " + parkingEfficiency.ToString();
                    }

                    if (txtInfoOBMENOLines[i].Length > 0)
                    {
                        txtInfoOBMENO.Text += txtInfoOBMENOLines[i] + "\r\n";
                    }
                }
            }
        }

        //=========================================================================
        //
        //=========================================================================
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Resets both marks to the -1 sentinel and clears the info text. btnConnOBMENO_Click
            // then refuses to submit until a test is marked again.
            serviceEfficiency = -1;
            serviceRego = string.Empty;
            parkingEfficiency = -1;
            parkingRego = string.Empty;
            txtInfoOBMENO.Text = "";
        }
    }
}
