/*
 * Runs a six-page wizard that reaches the device through a COM port, whether over a serial cable,
 * USB or Bluetooth. It fetches the list of stored tests, lets the user tick which ones to fetch,
 * downloads them and hands them to the main form. The tab headers are hidden, so only Next, Back
 * and the worker threads change tabDlWiz.SelectedIndex, and tabDlWiz_SelectedIndexChanged sets
 * each page's texts and buttons. StartSerialComm must open connectionPort before DownloadTestList
 * runs on a worker thread. DownloadSelectedTests then reuses the same open port and reads the
 * grid's checkbox column as the selection. Both workers update controls only through BeginInvoke
 * and move the wizard on themselves: forward when they succeed, back to index 1 when they fail.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Threading;
using System.Windows;
using System.Drawing.Imaging;

namespace MiniPlusC_
{
    public partial class frmDownloadWizard : Form
    {
        // Declaring variables
        Bitmap tempBMP;
        /// <summary>
        /// One port is shared by the UI thread, which configures, opens and closes it, and by
        /// whichever worker thread is reading from it; Back, Cancel and the final Next close it.
        /// </summary>
        SerialPort connectionPort = new SerialPort();
        string[] sPorts;
        /// <summary>
        /// Every command ends in a carriage return, the same delimiter ReadTo uses to split the
        /// device's replies into lines.
        /// </summary>
        const string handshake_Init = ("INIT_MINI+DATALOGGER" + "\r");
        const string handshake_Str = ("Ready>" + "\r");
        const string handshakeTestList_Str = ("TESTLIST" + "\r");
        const string handshakeDataLog_Str = ("DATALOG" + "\r");
        const string handshakeFirmwareUpdate_Str = ("FIRMWAREUPDATE" + "\r");
        /// <summary>
        /// Filled by DownloadSelectedTests. List 0 holds the reply lines before the first test plus
        /// a closing timestamp, and each later list holds one test's lines; Next on the last page
        /// passes it to the main form.
        /// </summary>
        List<List<string>> testResults = new List<List<string>>();
        string serialNo;
        int noOfTests;
        /// <summary>
        /// Receives the downloaded results when the wizard finishes.
        /// </summary>
        frmMain mainForm;
        /// <summary>
        /// The thread of the last list or download started by Next.
        /// </summary>
        Thread worker;

        // Initializing form
        public frmDownloadWizard(frmMain main)
        {
            mainForm = main;
            InitializeComponent();
            // A one-pixel fixed tab height hides the tab headers, so pages change only through
            // Next, Back and the workers setting SelectedIndex.
            tabDlWiz.Appearance = TabAppearance.FlatButtons;
            tabDlWiz.ItemSize = new Size(0, 1);
            tabDlWiz.SizeMode = TabSizeMode.Fixed;
            tabDlWiz.TabStop = false;
            btnNext.Enabled = true;
            MakeNextGreen();
            btnBack.Enabled = false;
            MakeBackGray();
            // Making cancel button transparent
            tempBMP = MiniPlusC_.Properties.Resources.CancelButton.Clone(new Rectangle(0, 0, 24, 24), PixelFormat.DontCare);
            // Takes the 24x24 tile at the resource's top-left and turns white pixels transparent.
            // tempBMP is reused by the Make* methods afterward, but this bitmap stays on
            // btnCancel.
            tempBMP.MakeTransparent(System.Drawing.Color.White);
            btnCancel.Image = tempBMP;

            // Populating COM ports combo box
            for (int i = 1; i <= 40; i++)
            {
                // Names COM1 through COM40 are offered, leaving out any name equal to an entry of
                // sPorts; while sPorts is null that check is skipped and all forty are listed, so
                // index 0 is COM1.
                string port = "COM" + i;
                bool connected = false;
                if (sPorts != null) // if any ports found
                {
                    for (int j = 0; j < sPorts.Length; j++)
                    {
                        if (port == sPorts[j])
                        {
                            connected = true;
                            break;
                        }
                    }
                }
                if (!connected)
                {
                    cbComPort.Items.Add(port);
                }
            }
            // Starts at the first listed name; entering index 1 later replaces it with the port
            // remembered for the chosen method.
            cbComPort.SelectedIndex = 0;

            // Restores the method used last time. For any other value all three buttons are
            // cleared, and index 1 will not continue until one is picked.
            switch (Globals.lastConnection)
            {
                case Globals.CommOptions.COMM_RS232:
                    rbSerial.Checked = true;
                    break;
                case Globals.CommOptions.COMM_USB:
                    rbUSB.Checked = true;
                    break;
                case Globals.CommOptions.COMM_BT:
                    rbBluetooth.Checked = true;
                    break;
                default:
                    rbSerial.Checked = false;
                    rbUSB.Checked = false;
                    rbBluetooth.Checked = false;
                    break;
            }
            // Runs after InitializeComponent so the translated strings replace the designer texts.
            TranslateForm();
        }

        // Translating form
        void TranslateForm()
        {
            Text = Globals.languages.Translate(Phrases.LSTR_DOWNLOAD_WIZARD);
            btnNext.Text = Globals.languages.Translate(Phrases.LSTR_NEXT);
            btnBack.Text = Globals.languages.Translate(Phrases.LSTR_BACK);
            btnCancel.Text = Globals.languages.Translate(Phrases.LSTR_CANCEL);
            // Headers are addressed by position in the grid's column list, where 0 is the checkbox
            // column, so they depend on the designer's column order.
            dgvTests.Columns[1].HeaderText = Globals.languages.Translate(Phrases.LSTR_TEST_HASH);
            dgvTests.Columns[2].HeaderText = Globals.languages.Translate(Phrases.LSTR_TEST_DATE);
            dgvTests.Columns[3].HeaderText = Globals.languages.Translate(Phrases.LSTR_EXAMINER_ID);
            dgvTests.Columns[4].HeaderText = Globals.languages.Translate(Phrases.LSTR_VEHICLE_REG);
            lblDLWizardStep1.Text = Globals.languages.Translate(Phrases.LSTR_MSG_SELECT_COMM_METHOD);
            rbSerial.Text = Globals.languages.Translate(Phrases.LSTR_SERIAL_CONNECTION);
            lblSerial.Text = Globals.languages.Translate(Phrases.LSTR_MSG_REQ_SERIALCABLE_PORT);
            rbUSB.Text = Globals.languages.Translate(Phrases.LSTR_USB_CONNECTION);
            lblUSB.Text = Globals.languages.Translate(Phrases.LSTR_MSG_REQ_USBCABLE);
            lblBluetooth.Text = Globals.languages.Translate(Phrases.LSTR_MSG_REQ_BLUETOOTH_INT);
        }

        // Back button colour is gray
        void MakeBackGray()
        {
            // Making Back button gray
            tempBMP = MiniPlusC_.Properties.Resources.BackButton.Clone(new Rectangle(24, 0, 24, 24), PixelFormat.DontCare);
            // The gray and green arrows are the two 24x24 tiles of BackButton: the tile at x=24
            // here, the one at x=0 in MakeBackGreen.
            tempBMP.MakeTransparent(System.Drawing.Color.White);
            // The bitmap set by the previous call is disposed before it is replaced, so repeated
            // colour switches do not keep old bitmaps alive.
            btnBack.Image?.Dispose();
            btnBack.Image = tempBMP;
        }

        // Back button colour is green
        void MakeBackGreen()
        {
            // Making Back button green
            tempBMP = MiniPlusC_.Properties.Resources.BackButton.Clone(new Rectangle(0, 0, 24, 24), PixelFormat.DontCare);
            tempBMP.MakeTransparent(System.Drawing.Color.White);
            btnBack.Image?.Dispose();
            btnBack.Image = tempBMP;
        }

        // Next button colour is gray
        void MakeNextGray()
        {
            // Making Next button gray
            tempBMP = MiniPlusC_.Properties.Resources.BackButton.Clone(new Rectangle(24, 0, 24, 24), PixelFormat.DontCare);
            tempBMP.MakeTransparent(System.Drawing.Color.White);
            // Next reuses the Back arrow tiles turned 180 degrees so the arrow points forward; the
            // gray tile is at x=24, as in MakeBackGray.
            tempBMP.RotateFlip(RotateFlipType.Rotate180FlipNone);
            btnNext.Image?.Dispose();
            btnNext.Image = tempBMP;
        }

        // Next button colour is green
        void MakeNextGreen()
        {
            // Making Next button green
            tempBMP = MiniPlusC_.Properties.Resources.BackButton.Clone(new Rectangle(0, 0, 24, 24), PixelFormat.DontCare);
            // This is the same tile as MakeBackGreen, at x=0, rotated to point forward.
            tempBMP.MakeTransparent(System.Drawing.Color.White);
            tempBMP.RotateFlip(RotateFlipType.Rotate180FlipNone);
            btnNext.Image?.Dispose();
            btnNext.Image = tempBMP;
        }

        // Starting serial communication
        bool StartSerialComm()
        {
            // An open port is closed first so the settings below can be applied and it is reopened
            // with the current choices.
            if (connectionPort.IsOpen)
            {
                connectionPort.Close();
            }

            // Serial, USB and Bluetooth all reach the device through a COM port name, so they
            // share one path and differ only in the flow control set below.
            if (rbSerial.Checked || rbUSB.Checked || rbBluetooth.Checked)
            {
                // if no items selected in comboBox
                if (cbComPort.SelectedIndex == -1)
                {
                    MessageBox.Show(Globals.languages.Translate(Phrases.LSTR_MSG_SELECT_SERIAL_PORT));
                    cbComPort.Focus();
                    return false;
                }

                if (!connectionPort.IsOpen)
                {
                    if (rbUSB.Checked)
                    {
                        // USB raises RTS and DTR and uses RTS/CTS hardware flow control; a serial
                        // cable or Bluetooth uses none.
                        connectionPort.RtsEnable = true;
                        connectionPort.DtrEnable = true;
                        connectionPort.Handshake = Handshake.RequestToSend;
                    }
                    else
                    {
                        connectionPort.RtsEnable = false;
                        connectionPort.DtrEnable = false;
                        connectionPort.Handshake = Handshake.None;
                    }

                    // Every link runs at 9600 baud with no parity and one stop bit; data bits keep
                    // the SerialPort default.
                    connectionPort.Parity = Parity.None;
                    connectionPort.StopBits = StopBits.One;
                    // With a drop-down-list combo, Text is the selected entry, such as COM3.
                    connectionPort.PortName = cbComPort.Text;
                    connectionPort.BaudRate = 9600;
                }
            }
            else
            {
                if (!connectionPort.IsOpen)
                {
                    // With no method chosen, no port is opened: the user is asked for a method,
                    // and the wizard stays on the port step.
                    connectionPort.BaudRate = 1;
                }
                MessageBox.Show(Globals.languages.Translate(Phrases.LSTR_SELECT_COMM_METHOD));
                return false;
            }

            // The port is stored per method along with the method itself. This happens before the
            // open below, but Next saves the settings only when this method returns true.
            if (rbSerial.Checked)
            {
                Globals.portSerial = cbComPort.Text;
                Globals.lastConnection = Globals.CommOptions.COMM_RS232;
            }
            else if (rbUSB.Checked)
            {
                Globals.portUSB = cbComPort.Text;
                Globals.lastConnection = Globals.CommOptions.COMM_USB;
            }
            else if (rbBluetooth.Checked)
            {
                Globals.portBT = cbComPort.Text;
                Globals.lastConnection = Globals.CommOptions.COMM_BT;
            }

            // Only the configured path reaches this check, since the no-method branch returned;
            // BaudRate was set to 9600 there.
            if (connectionPort.BaudRate == 9600)
            {
                if (!connectionPort.IsOpen)
                {
                    try
                    {
                        // Open can fail when the name does not exist or the port is busy. Any
                        // exception is reported with the port name, and Next keeps the wizard on
                        // index 1.
                        connectionPort.Open();
                    }
                    catch
                    {
                        MessageBox.Show(Globals.languages.Translate(Phrases.LSTR_MSG_FAILED_OPEN_SERIAL_PORT) + " " + cbComPort.Text + ". " +
                                        Globals.languages.Translate(Phrases.LSTR_MSG_INVALID_SERIAL_PORT));
                        return false;
                    }
                }
            }
            // Returning true lets Next save the settings and start DownloadTestList on the
            // now-open port.
            return true;
        }

        // Downloading the list of tests
        bool DownloadTestList()
        {
            // Runs on the worker that Next starts on index 1. retryConnect decides whether INIT is
            // sent and survives across attempts of the outer loop, while the counters below are
            // reset on each attempt.
            bool retryConnect = true;
            byte[] dataBytes;
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            // Index 0 collects the reply lines that come before the first test; each later index
            // holds one test's kept fields.
            List<List<string>> testinfo = new List<List<string>>();
            // Each pass is one attempt; a read timeout or a silent device sends control back here.
            while (true)
            {
                testinfo.Clear();
                testinfo.Add(new List<string>());
                // The empty placeholder makes the header list start with one entry, so a Count
                // below 2 later means no line arrived at all.
                testinfo[0].Add("");
                string resp;
                int currTestNo = 0;
                int responseNo = 0;
                int waitCounter = 0;
                bool cancelDownload = false;
                bool connected = false;
                bool restart = false;
                try
                {
                    if (connectionPort.IsOpen)
                    {
                        connectionPort.DiscardInBuffer();
                        // After the buffer is emptied, Bluetooth waits 1000 ms and USB 1250 ms
                        // before the first command; a serial cable starts at once.
                        if (rbBluetooth.Checked)
                        {
                            Thread.Sleep(1000);
                        }
                        else if (rbUSB.Checked) 
                        {
                            Thread.Sleep(1250);
                        }
                        do
                        {
                            // INIT goes out at the start and again after an attempt with no
                            // replies, but not after a restart caused by a read timeout.
                            if (retryConnect)
                            {
                                // Only the command's own UTF-8 text goes out, as with DATALOG:
                                // no length prefix, and no buffer bytes past what was written.
                                writer.Write(Encoding.UTF8.GetBytes(handshake_Init));
                                dataBytes = ms.ToArray();
                                connectionPort.Write(dataBytes, 0, dataBytes.Length);
                                retryConnect = false;
                                ms.SetLength(0);
                                // A 99 ms pause gives the device time to start answering before
                                // polling begins.
                                Thread.Sleep(99);
                            }
                            Thread.Sleep(1);
                            // The loop polls about once a millisecond, and any available data
                            // resets the idle counter.
                            if (connectionPort.BytesToRead > 0)
                            {
                                waitCounter = 0;
                                // One line gets 500 ms to arrive, and -1 restores the unlimited
                                // timeout afterward. On a timeout the buffer is emptied and both
                                // loops are left, so the attempt starts over without sending INIT.
                                connectionPort.ReadTimeout = 500;
                                try
                                {
                                    resp = connectionPort.ReadTo("\r");
                                }
                                catch
                                {
                                    connectionPort.DiscardInBuffer();
                                    restart = true;
                                    break;
                                }
                                connectionPort.ReadTimeout = -1;
                                // The first Ready> prompt answers INIT and triggers TESTLIST.
                                // Later prompts match neither branch and are ignored.
                                if (resp.Contains("Ready>") && !connected)
                                {
                                    connected = true;
                                    Thread.Sleep(1);
                                    writer.Write(Encoding.UTF8.GetBytes(handshakeTestList_Str));
                                    dataBytes = ms.ToArray();
                                    connectionPort.Write(dataBytes, 0, dataBytes.Length);
                                    ms.SetLength(0);
                                    
                                }
                                else if (!resp.Contains("Ready>"))
                                {
                                    if (currTestNo == 0 || !(responseNo == 4 || responseNo == 6 || responseNo == 7))
                                    {
                                        testinfo[currTestNo].Add(resp);
                                    }
                                    if (currTestNo == 0)
                                    {
                                        // The header ends on its twelfth line, when responseNo is
                                        // 11. A new list opens and the increment below makes
                                        // responseNo 1 for the first test line.
                                        if (responseNo == 11)
                                        {
                                            testinfo.Add(new List<string>());
                                            currTestNo++;
                                            responseNo = 0;
                                        }
                                    }
                                    else
                                    {
                                        // A test ends on its seventh line, so the list opened here
                                        // stays empty unless another test follows.
                                        if (responseNo == 7)
                                        {
                                            testinfo.Add(new List<string>());
                                            currTestNo++;
                                            responseNo = 0;
                                        }
                                    }
                                    responseNo++;
                                }
                            }
                            else
                            {
                                // More than 80 empty polls in a row end the listing; a pause that
                                // long is taken as the end of the device's reply.
                                if (waitCounter > 80)
                                {
                                    cancelDownload = true;
                                }
                                else
                                {
                                    waitCounter++;
                                }
                            }
                        } while (!cancelDownload);
                        // After a read timeout the attempt starts over with fresh counters and an
                        // empty list.
                        if (restart)
                        {
                            continue;
                        }
                        // If nothing arrived beyond the placeholder, the device never answered, so
                        // INIT is sent again. This repeats while the device stays silent, keeping
                        // the wizard on the waiting page.
                        if (testinfo[0].Count < 2)
                        {
                            retryConnect = true;
                            continue;
                        }
                        string date = "";
                        // The grid belongs to the UI thread, so it is filled through BeginInvoke,
                        // reading testinfo after this attempt has finished adding to it.
                        if (tabDlWiz.InvokeRequired)
                        {
                            dgvTests.BeginInvoke((Action)(() =>
                            {
                                dgvTests.Rows.Clear();
                                for (int j = 1; j < testinfo.Count; j++)
                                {
                                    dgvTests.Rows.Add();
                                    for (int i = 0; i < testinfo[j].Count; i++)
                                    {
                                        // For row j-1, the checkbox starts unticked and column 1
                                        // holds j. Field 0 is kept in date and joined with field 1
                                        // in column 2, and fields 2 and 3 go to columns 3 and 4.
                                        // For example, fields A, B, C, D give false, j, "A B", C,
                                        // D.
                                        if (i == 0)
                                        {
                                            date = testinfo[j][i];
                                            dgvTests.Rows[j - 1].Cells[i].Value = false;
                                            dgvTests.Rows[j - 1].Cells[i + 1].Value = j;
                                        }
                                        else if (i == 1)
                                        {
                                            dgvTests.Rows[j - 1].Cells[i + 1].Value = date + " " + testinfo[j][i];
                                        }
                                        else
                                        {
                                            dgvTests.Rows[j - 1].Cells[i + 1].Value = testinfo[j][i];
                                        }
                                    }
                                }
                                // Delete the last empty row
                                if (dgvTests.Rows.Count >= 1)
                                {
                                    // The list opened after the last test's seventh line has no
                                    // fields, so its row is blank; the guard stops an empty grid
                                    // from throwing.
                                    dgvTests.Rows.RemoveAt(dgvTests.Rows.Count - 1);
                                }
                            }));
                        }
                    }
                }
                catch
                {
                    // Any failure, such as the port being closed while writing or reading, sends
                    // the wizard back to index 1.
                    if (tabDlWiz.InvokeRequired)
                    {
                        tabDlWiz.BeginInvoke((Action)(() =>
                        {
                            tabDlWiz.SelectedIndex = 1;
                        }));
                    }
                    return false;
                }
                break;
            }

            // After a full listing the wizard moves to the selection page at index 3.
            if (tabDlWiz.InvokeRequired)
            {
                tabDlWiz.BeginInvoke((Action)(() =>
                {
                    tabDlWiz.SelectedIndex = 3;
                }));
            }
            return true;
        }

        // Downloading selected tests
        bool DownloadSelectedTests()
        {
            // Runs on the worker that Next starts on index 3, using the port DownloadTestList left
            // open. testcount counts ticked rows and is the number of tests expected back.
            int testcount = 0;
            bool endLine;
            DateTime dtResult;
            int i;
            int responseNo;
            int waitCounter;
            try
            {
                // Clear receiving buffer
                connectionPort.DiscardInBuffer();
                // Send string command to device to download tests
                connectionPort.BaseStream.Write(Encoding.UTF8.GetBytes(handshakeDataLog_Str), 0, handshakeDataLog_Str.Length);
                // Results from any earlier download are dropped before new lines arrive.
                testResults.Clear();
                responseNo = 0;
                waitCounter = 0;
                // Construct the mask of tests
                for (i = 0; i < dgvTests.Rows.Count; i++)
                {
                    // The request is DATALOG, then one character per grid row in row order, '1'
                    // for ticked and '0' otherwise, then a carriage return. With three rows where
                    // the first and third are ticked, the device receives DATALOG\r101\r. The cast
                    // works because DownloadTestList set every checkbox to a bool.
                    if ((bool)dgvTests.Rows[i].Cells[0].Value == true)
                    {
                        connectionPort.BaseStream.Write(Encoding.UTF8.GetBytes("1"), 0, 1);
                        testcount++;
                    }
                    else
                    {
                        connectionPort.BaseStream.Write(Encoding.UTF8.GetBytes("0"), 0, 1);
                    }
                }
                connectionPort.BaseStream.Write(Encoding.UTF8.GetBytes("\r"), 0, 1);

                // Show total number of tests being downloaded
                if (tabDlWiz.InvokeRequired)
                {
                    // The expected count appears on the final page, and that page parses this text
                    // to decide whether anything was downloaded.
                    txtTestNo.BeginInvoke((Action)(() =>
                    {
                        txtTestNo.Text = testcount.ToString();
                    }));
                }

                endLine = false;
                int currTestNo = 0;
                if (testcount > 0)
                {
                    if (pbDownloading.InvokeRequired)
                    {
                        pbDownloading.BeginInvoke((Action)(() =>
                        {
                            // When tests are expected, the marquee speed is set to 0 here and set
                            // to 20 when the first test begins below.
                            pbDownloading.MarqueeAnimationSpeed = 0;
                        }));
                    }
                }

                // List 0 receives every line that comes before the first test's start line.
                testResults.Add(new List<string>());
                // A 100 ms pause lets the first reply begin before polling starts.
                Thread.Sleep(100);
                while (true)
                {
                    if (connectionPort.BytesToRead > 0)
                    {
                        string resp = "";
                        if (rbBluetooth.Checked == true)
                        {
                            // Bluetooth gets 1500 ms to deliver a line and other links 500 ms. A
                            // timeout empties the buffer and resumes polling without counting as
                            // an idle poll.
                            connectionPort.ReadTimeout = 1500;
                        }
                        else
                        {
                            connectionPort.ReadTimeout = 500;
                        }
                        try
                        {
                            resp = connectionPort.ReadTo("\r");
                        }
                        catch
                        {
                            connectionPort.DiscardInBuffer();
                            continue;
                        }
                        connectionPort.ReadTimeout = -1;
                        // save test serial no here
                        if (responseNo == 3)
                        {
                            // The fourth line, responseNo 3, is shown as the serial number. Next
                            // on index 4 reads the same line from testResults[0][3] when this text
                            // is still empty.
                            if (tabDlWiz.InvokeRequired)
                            {
                                txtSerial.BeginInvoke((Action)(() =>
                                {
                                    txtSerial.Text = resp;
                                }));
                            }
                            // With nothing ticked the final page is shown as soon as the serial
                            // number arrives, while this loop keeps reading until the device goes
                            // quiet.
                            if (testcount < 1)
                            {
                                if (tabDlWiz.InvokeRequired)
                                {
                                    tabDlWiz.BeginInvoke((Action)(() =>
                                    {
                                        tabDlWiz.SelectedIndex = 5;
                                    }));
                                }
                            }
                        }
                        // A test starts at a line that contains a slash but no N and no VP, once
                        // at least 11 lines have arrived, so the early header lines never count as
                        // a test start.
                        if (resp.Contains("/") && !resp.Contains("N") && !resp.Contains("VP") && responseNo > 10)
                        {
                            currTestNo++;
                            testResults.Add(new List<string>());
                            string temp = resp;
                            // Leading characters are removed one at a time until the rest parses
                            // as a date in the current culture, so any prefix before the date is
                            // dropped. If no suffix parses, the original line is kept.
                            while (!(DateTime.TryParse(resp, out dtResult)))
                            {
                                resp = resp.Substring(1);
                                if (resp.Length == 0)
                                {
                                    resp = temp;
                                    break;
                                }
                            }
                            if (lblDownloadStatus.InvokeRequired)
						    {
							    lblDownloadStatus.BeginInvoke((Action)(() =>
							    {
							        // Progress reads as the translated form of "Test 2 of 5",
							        // using the running count and the ticked total.
							        lblDownloadStatus.Text = Globals.languages.Translate(Phrases.LSTR_TEST) + " " + currTestNo + " " + Globals.languages.Translate(Phrases.LSTR_OF) + " " + testcount;
							    }));
						    }

                            if (pbDownloading.InvokeRequired)
                            {
                                pbDownloading.BeginInvoke((Action)(() =>
                                {
                                    pbDownloading.MarqueeAnimationSpeed = 20;
                                }));
                            }
                        }
                        if (currTestNo >= 0)
                        {
                            // Every line, including the trimmed start line, is appended to the
                            // current test's list.
                            testResults[currTestNo].Add(resp);
                        }
                        responseNo++;
                        // Any received line resets the idle count used by the end and failure
                        // checks below.
                        waitCounter = 0;
                        continue;
                    }
                    else
                    {
                        // Once as many tests have started as were requested, more than 100 empty
                        // polls in a row (200 for Bluetooth) mark the end. With nothing requested
                        // this holds from the start, so the loop ends when the device goes quiet.
                        if (currTestNo == testcount && !rbBluetooth.Checked)
                        {
                            if (waitCounter > 100)
                            {
                                // Show download status
                                if (lblDownloadStatus.InvokeRequired)
                                {
                                    lblDownloadStatus.BeginInvoke((Action)(() =>
                                    {
                                        lblDownloadStatus.Text = "Finished";
                                    }));
                                }
                                endLine = true;
                            }
                        }
                        else if (currTestNo == testcount && rbBluetooth.Checked)
                        {
                            if (waitCounter > 200)
                            {
                                // Show download status
                                if (lblDownloadStatus.InvokeRequired)
                                {
                                    lblDownloadStatus.BeginInvoke((Action)(() =>
                                    {
                                        lblDownloadStatus.Text = "Finished";
                                    }));
                                }
                                endLine = true;
                            }
                        }
                        else
                        {
                            // If fewer tests have started than requested and more than 500 empty
                            // polls pass, the download is abandoned and the wizard returns to
                            // index 1.
                            if (waitCounter > 500)
                            {
                                endLine = true;

                                // Back to Step (2): Establish a Connection with the device.
                                if (tabDlWiz.InvokeRequired)
                                {
                                    tabDlWiz.BeginInvoke((Action)(() =>
                                    {
                                        tabDlWiz.SelectedIndex = 1;
                                    }));
                                }
                                return false;
                            }
                        }
                        Thread.Sleep(1);
                        waitCounter++;
                    }
                    if (endLine == true) break;
                }
            }
            catch
            {
                // Any exception, such as the port being closed by Back, also returns the wizard to
                // index 1.
                if (tabDlWiz.InvokeRequired)
                {
                    tabDlWiz.BeginInvoke((Action)(() =>
                    {
                        tabDlWiz.SelectedIndex = 1;
                    }));
                }
                return false;
            }
            // A download timestamp is appended as the last entry of list 0 before the results are
            // handed on.
            testResults[0].Add(DateTime.Now.ToString());

            // The worker moves the wizard to the final page itself.
            if (tabDlWiz.InvokeRequired)
            {
                tabDlWiz.BeginInvoke((Action)(() =>
                {
                    tabDlWiz.SelectedIndex = 5;
                }));
            }
            return true;
        }

        // Event Handlers

        // Clicking on the Next button
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Next advances by page index. Indexes 1 and 3 also start the worker threads that talk
            // to the device, and those workers move the wizard on when they finish.
            if (tabDlWiz.SelectedIndex == 0)
            {
                tabDlWiz.SelectedIndex = 1;
            }
            else if (tabDlWiz.SelectedIndex == 1)
            {
                // Settings are saved only after the port opens. The waiting page shows right after
                // the thread starts, and the worker then switches to index 3 or back to index 1.
                if (StartSerialComm() == true)
                {
                    Globals.SaveSettings();
                    worker = new Thread(() =>
                    {
                        DownloadTestList();
                    });

                    worker.Start();
                    tabDlWiz.SelectedIndex = 2;
                }
                else
                {
                    tabDlWiz.SelectedIndex = 1;
                    cbComPort.Focus();
                }
            }
            else if (tabDlWiz.SelectedIndex == 2)
            {
                tabDlWiz.SelectedIndex = 3;
            }
            else if (tabDlWiz.SelectedIndex == 3)
            {
                // The page switches before the worker starts, so the download page is showing
                // while the ticks are sent.
                tabDlWiz.SelectedIndex = 4;
                worker = new Thread(() =>
                {
                    DownloadSelectedTests();
                });
                worker.Start();
            }
            else if (tabDlWiz.SelectedIndex == 4)
            {
                if (txtSerial.Text == "") //if Serial No. was not saved, we do it here.
                {
                    // This falls back to the fourth header line, the same line
                    // DownloadSelectedTests shows as the serial number.
                    txtSerial.Text = testResults[0][3];
                }
                tabDlWiz.SelectedIndex = 5;
            }
            else if (tabDlWiz.SelectedIndex == 5)
            {
                // The main form gets the whole results list, header first, and the port is closed
                // before the wizard closes.
                mainForm.LoadTestData(testResults);
                if (connectionPort.IsOpen)
                    connectionPort.Close();
                Close();
            }
        }

        // Clicking on the Back button
        private void btnBack_Click(object sender, EventArgs e)
        {
            // A list or download still running ends first: closing the port stops it, so the
            // connection that Next starts again has the port to itself.
            if (worker != null && worker.IsAlive)
            {
                connectionPort.Close();
                worker.Join();
            }
            // Indexes 4 and 5 go back to index 1 so a new connection and listing are made; the
            // other pages go back one step.
            if (tabDlWiz.SelectedIndex == 4 || tabDlWiz.SelectedIndex == 5)
            {
                tabDlWiz.SelectedIndex = 1;
            }
            else if (tabDlWiz.SelectedIndex == 3)
            {
                tabDlWiz.SelectedIndex = 2;
            }
            else if (tabDlWiz.SelectedIndex == 2)
            {
                tabDlWiz.SelectedIndex = 1;
            }
            else if (tabDlWiz.SelectedIndex == 1)
            {
                tabDlWiz.SelectedIndex = 0;
            }
        }

        // Clicking on the Cancel button
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The port is released before the form closes.
            if (connectionPort.IsOpen)
            {
                Console.WriteLine(connectionPort.BaseStream.CanRead);
                connectionPort.Close();
            }
            Close();
        }

        // Select all button is checked
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Ticks or clears the checkbox column of every row. The selection page unticks this
            // box on entry, which clears all rows if it was ticked.
            if (chkSelectAll.Checked)
            {
                for (int i = 0; i < dgvTests.Rows.Count; i++)
                {
                    dgvTests.Rows[i].Cells[0].Value = true;
                }
            }
            else
            {
                for (int i = 0; i < dgvTests.Rows.Count; i++)
                {
                    dgvTests.Rows[i].Cells[0].Value = false;
                }
            }
        }

        // Selection of tabs is changed
        private void tabDlWiz_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every page change, whether from the buttons or the workers, passes through here. It
            // sets the page texts and the enabled state and arrow colour of Back and Next.
            switch (tabDlWiz.SelectedIndex)
            {
                case 0:                                             // Step (1)
                    lblDLWizardStep1.Text = Globals.languages.Translate(Phrases.LSTR_MSG_SELECT_COMM_METHOD);
                    rbSerial.Text = Globals.languages.Translate(Phrases.LSTR_SERIAL_CONNECTION);
                    lblSerial.Text = Globals.languages.Translate(Phrases.LSTR_MSG_REQ_SERIALCABLE_PORT);
                    rbUSB.Text = Globals.languages.Translate(Phrases.LSTR_USB_CONNECTION);
                    lblUSB.Text = Globals.languages.Translate(Phrases.LSTR_MSG_REQ_USBCABLE);
                    lblBluetooth.Text = Globals.languages.Translate(Phrases.LSTR_MSG_REQ_BLUETOOTH_INT);
                    btnBack.Enabled = false;
                    MakeBackGray();
                    btnNext.Enabled = true;
                    MakeNextGreen();
                    break;
                case 1:                                             // Step (2)
                    txtEnterSerial.Visible = false;
                    lblEnterSerial.Visible = false;
                    if (rbSerial.Checked)
                    {
                        // FindString matches by prefix and returns the first hit, so a saved COM3
                        // selects COM3 before COM30. A saved name that is not listed gives -1, and
                        // StartSerialComm then asks for a port.
                        cbComPort.SelectedIndex = cbComPort.FindString(Globals.portSerial);
                        lblDLWizardStep2.Text = Globals.languages.Translate(Phrases.LSTR_MSG_CONNECT_SERIAL_CABLE);
                        lblDLWizardStep3.Text = Globals.languages.Translate(Phrases.LSTR_MSG_SPECIFY_SERIAL_PORT);
                    }
                    else if (rbUSB.Checked)
                    {
                        cbComPort.SelectedIndex = cbComPort.FindString(Globals.portUSB);
                        lblDLWizardStep2.Text = Globals.languages.Translate(Phrases.LSTR_MSG_USB_STEP2);
                        lblDLWizardStep3.Text = Globals.languages.Translate(Phrases.LSTR_MSG_USB_STEP3);
                    }
                    else if (rbBluetooth.Checked)
                    {
                        cbComPort.SelectedIndex = cbComPort.FindString(Globals.portBT);
                        lblDLWizardStep2.Text = Globals.languages.Translate(Phrases.LSTR_MSG_BLUETOOTH_STEP2);
                        lblDLWizardStep3.Text = Globals.languages.Translate(Phrases.LSTR_MSG_BLUETOOTH_STEP3);
                    }
                    else
                    {
                        // With no method chosen the message shows, and the handler returns before
                        // the buttons are updated, so they keep their previous state.
                        MessageBox.Show(Globals.languages.Translate(Phrases.LSTR_SELECT_COMM_METHOD), "", MessageBoxButtons.OK);
                        return;
                    }
                    btnBack.Enabled = true;
                    MakeBackGreen();
                    btnNext.Enabled = true;
                    MakeNextGreen();
                    break;
                case 2:                                             // Step (3)
                    lblDLWizardStepLastNumber.Text = Globals.languages.Translate(Phrases.LSTR_STEP) + " (4):";
                    lblDLWizardStepLastText.Text = Globals.languages.Translate(Phrases.LSTR_MSG_SERIAL_TROUBLESHOOT);
                    lblDlWizStatus.Text = Globals.languages.Translate(Phrases.LSTR_STATUS_WAITING_CONNECTION);
                    btnBack.Enabled = true;
                    MakeBackGreen();
                    // Next stays off while waiting, because DownloadTestList advances the page
                    // when the list arrives.
                    btnNext.Enabled = false;
                    MakeNextGray();
                    break;
                case 3:                                             // Step (4)
                    // Unticking Select All clears every row if the box was ticked; Back is off on
                    // the selection page.
                    chkSelectAll.Checked = false;
                    btnBack.Enabled = false;
                    MakeBackGray();
                    btnNext.Enabled = true;
                    MakeNextGreen();
                    break;
                case 4:                                             // Step (5)
                    lblDLWizardDownloading.Text = Globals.languages.Translate(Phrases.LSTR_STATUS_DOWNLOADING);
                    btnBack.Enabled = true;
                    MakeBackGreen();
                    // Next stays off during the download, because the worker moves to the final
                    // page. Back stays available and stops the worker by closing the port.
                    btnNext.Enabled = false;
                    MakeNextGray();
                    break;
                case 5:                                             // Step (6)
                    btnBack.Enabled = false;
                    MakeBackGray();
                    // The count shown by DownloadSelectedTests decides the final page. With 0 the
                    // no-data label shows and Next, which would load the results, is disabled.
                    if (Int32.Parse(txtTestNo.Text) < 1)
                    {
                        lblNoData.Visible = true;
                        btnNext.Enabled = false;
                        MakeNextGray();
                    }
                    else
                    {
                        lblNoData.Visible = false;
                        btnNext.Enabled = true;
                        MakeNextGreen();
                    }
                    break;
            }
        }
    }
}
