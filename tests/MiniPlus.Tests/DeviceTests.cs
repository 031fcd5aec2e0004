/*
 * Drives both programs' download wizards from start to finish against a serial device simulator,
 * which runs as a separate process. Each test starts a Device on its own port name, creates the
 * main form, queues a step function with Ui.Form and clicks Download. The click returns only once
 * the modal wizard has closed; meanwhile Ui's timer hands the wizard to the step function on each
 * tick. The test then checks the wizard's rows, the main form's fields and the messages Ui
 * recorded. The constructor sets static settings of both programs, and the English texts asserted
 * here depend on them.
 */
using System.Diagnostics;
using ZedGraph;
using static MiniPlus.Tests.Ui;
using DataLogger = MiniPlusC_;
using Obmeno = MiniPlusOBMENO;

namespace MiniPlus.Tests
{
    /// <summary>The device simulator of stubs/device, on a port in the test host's folder.</summary>
    internal sealed class Device : IDisposable
    {
        private readonly Process simulator;

        public Device(string port)
        {
            // The link is the port name inside the working folder, which is also the folder the
            // simulator is given with --dir.
            string link = Path.Combine(Environment.CurrentDirectory, port);
            // A link left by an earlier simulator, killed before it could remove it, may name a
            // pseudo-terminal that exists again: wait for this simulator's own.
            File.Delete(link);
            simulator = Process.Start(new ProcessStartInfo("python3",
                $"\"{Repository("stubs", "device", "simulator.py")}\" --dir \"{Environment.CurrentDirectory}\" --port {port}")
            { UseShellExecute = false });
            // Polls every 100 ms for at most 100 rounds, about ten seconds. If the link never
            // appears, the constructor still returns and the test goes on.
            for (int i = 0; i < 100 && !File.Exists(link); i++)
                Thread.Sleep(100);
        }

        public void Dispose()
        {
            // Kill gives the simulator no chance to remove its link, which is why the constructor
            // deletes any link left over. WaitForExit makes sure the process has ended before the
            // next test starts another.
            simulator.Kill();
            simulator.WaitForExit();
        }
    }

    public class DeviceTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts in English with mini
        /// units. These statics are shared by all tests, which run one at a time because of Ui's
        /// assembly attribute.
        /// </summary>
        public DeviceTests()
        {
            DataLogger.Globals.languages.CurrLanguage = DataLogger.AvailableLanguages.LANG_ID_ENGLISH;
            DataLogger.Globals.useMiniUnits = true;
            Obmeno.Globals.languages.CurrLanguage = Obmeno.AvailableLanguages.LANG_ID_ENGLISH;
            Obmeno.Globals.useMiniUnits = true;
        }

        /// <summary>
        /// Goes through the wizard as a user does: serial connection, the port, wait for the list,
        /// tick the given rows, download, and Finish on the summary.
        /// </summary>
        private static Func<T, bool> Download<T>(string port, List<string> listed, params int[] ticked) where T : Form
        {
            // step counts the wizard steps taken and lives in the closure, so each call of
            // Download starts a fresh sequence. The returned function is called once per Ui tick
            // until it returns true.
            int step = 0;
            return wizard =>
            {
                // The page is read before acting, because steps 2 and 3 must wait through ticks
                // that find the wizard on another page while the list or the summary is still
                // coming.
                var page = Field<TabControl>(wizard, "tabDlWiz").SelectedIndex;
                if (step == 0)
                    Field<RadioButton>(wizard, "rbSerial").Checked = true;
                else if (step == 1)
                    Field<ComboBox>(wizard, "cbComPort").SelectedItem = port;
                else if (step == 2 && page == 3)
                {
                    // Each row is recorded as cells 1, 2 and 4 joined by spaces, as the expected
                    // list shows. The given row indexes are then ticked in column 0.
                    var rows = Field<DataGridView>(wizard, "dgvTests").Rows;
                    listed.AddRange(rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + " " + r.Cells[2].Value + " " + r.Cells[4].Value));
                    foreach (int row in ticked)
                        rows[row].Cells[0].Value = true;
                }
                else if (!(step == 3 && page == 5))
                    return false;
                // Steps 0 and 1 reach this click at once; steps 2 and 3 reach it only on the right
                // page. Every other tick has already returned false and left the wizard waiting.
                Click(wizard, "btnNext_Click");
                // The fourth click is Finish on the summary page, so the function reports done and
                // Ui dequeues it.
                return ++step == 4;
            };
        }

        [Fact]
        public void TheDataLoggerDownloadsTheTickedTestsAndAsksToSaveThemBeforeTheNextDownload() => Run(ui =>
        {
            // Every test uses a different port name, so no test's simulator link is taken for
            // another's.
            using (new Device("COM11"))
            {
                var main = new DataLogger.frmMain();
                var listed = new List<string>();
                // Rows 0 and 2 are ticked, and the main form numbers them Test 1 and Test 2, so
                // its second test is the list's third row.
                ui.Form(Download<DataLogger.frmDownloadWizard>("COM11", listed, 0, 2));
                // Blocks while the modal wizard runs; Ui's timer ticks on this same thread in the
                // meantime.
                Click(main, "btnDownload_Click");

                Assert.Equal(new[] { "1 05/12/2026 09:15:02 AB12CDE", "2 06/12/2026 14:40:30 XY34ZZZ", "3 09/12/2026 11:05:47 AB12CDE" }, listed);
                Assert.Equal("20417", Field<TextBox>(main, "txtSerial").Text);
                Assert.Equal(new[] { "Test 1: 05/12/2026 09:15:02", "Test 2: 09/12/2026 11:05:47" }, Field<ComboBox>(main, "cbTests").Items.Cast<string>());
                Assert.Equal("SRV36", Field<TextBox>(main, "txtCalMethod").Text);
                Assert.Equal("Insufficient", Field<TextBox>(main, "txtEfficiency").Text);
                Assert.Equal(20, Field<DataGridView>(main, "dgvTable").Rows.Count);
                Assert.Equal(19, Field<ZedGraphControl>(main, "zgGraph").GraphPane.CurveList.Count);
                // Changing the selection reloads the fields and the table from the second
                // downloaded test.
                Field<ComboBox>(main, "cbTests").SelectedIndex = 1;
                Assert.Equal("Unknown Vehicle", Field<TextBox>(main, "txtVehType").Text);
                Assert.Equal(12, Field<DataGridView>(main, "dgvTable").Rows.Count);

                // The downloaded tests are unsaved: the next Download asks, and Yes saves them.
                string saved = TempFile("downloaded.MIN");
                // Answers are queued in the order the dialogs open: the save prompt gets Yes, the
                // save dialog gets the file, and the wizard that follows is cancelled.
                ui.Answer(DialogResult.Yes).File(saved).Form<DataLogger.frmDownloadWizard>(wizard =>
                {
                    Click(wizard, "btnCancel_Click");
                    return true;
                });
                Click(main, "btnDownload_Click");
                // Reopening the saved file must bring back both tests. Opening asks nothing
                // because the data was saved, so only one message is recorded in all.
                ui.File(saved);
                Click(main, "btnOpen_Click");

                Assert.Equal(new[] { "Do you want to save the data?" }, ui.Messages);
                Assert.Equal(new[] { "Test 1: 05/12/2026 09:15:02", "Test 2: 09/12/2026 11:05:47" }, Field<ComboBox>(main, "cbTests").Items.Cast<string>());
                Field<ComboBox>(main, "cbTests").SelectedIndex = 1;
                Assert.Equal(12, Field<DataGridView>(main, "dgvTable").Rows.Count);
            }
        });

        [Fact]
        public void TheObmenoInterfaceDownloadsTheTickedTests() => Run(ui =>
        {
            using (new Device("COM12"))
            {
                var main = new Obmeno.frmMain();
                var listed = new List<string>();
                // Rows 0 and 1 are ticked this time. All three listed rows are still recorded, and
                // the second test carries the second row's registration.
                ui.Form(Download<Obmeno.frmDownloadWizard>("COM12", listed, 0, 1));
                Click(main, "btnDownload_Click");

                Assert.Equal(3, listed.Count);
                Assert.Equal(new[] { "Test 1: 05/12/2026 09:15:02", "Test 2: 06/12/2026 14:40:30" }, Field<ComboBox>(main, "cbTests").Items.Cast<string>());
                Assert.Equal("AB12CDE", Field<TextBox>(main, "txtVehReg").Text);
                Assert.Equal("M1", Field<TextBox>(main, "txtModel").Text);
                Field<ComboBox>(main, "cbTests").SelectedIndex = 1;
                Assert.Equal("XY34ZZZ", Field<TextBox>(main, "txtVehReg").Text);
                Assert.Equal("Heavy Vehicle", Field<TextBox>(main, "txtVehType").Text);
                Assert.Equal(16, Field<DataGridView>(main, "dgvTable").Rows.Count);
            }
        });

        /// <summary>
        /// Runs once for each program, each with its own port, so the two simulators never share a
        /// link name.
        /// </summary>
        [Theory]
        [InlineData(typeof(DataLogger.frmMain), "COM13")]
        [InlineData(typeof(Obmeno.frmMain), "COM14")]
        public void BackDuringTheDownloadEndsItAndNextListsAndDownloadsAgain(Type program, string port) => Run(ui =>
        {
            using (new Device(port))
            {
                var main = (Form)Activator.CreateInstance(program);
                // pageAfterBack is the page Back lands on; waited counts the ticks spent on the
                // list page the second time.
                int step = 0, pageAfterBack = -1, waited = 0;
                var pages = new List<int>();
                ui.Form<Form>(wizard =>
                {
                    // Form<Form> is offered every modal form, message boxes included. Refusing
                    // them here leaves Ui to record and close them unasked.
                    if (wizard.GetType().Name != "frmDownloadWizard") return false;
                    var tabs = Field<TabControl>(wizard, "tabDlWiz");
                    var rows = Field<DataGridView>(wizard, "dgvTests").Rows;
                    if (step == 0)
                        Field<RadioButton>(wizard, "rbSerial").Checked = true;
                    else if (step == 1)
                        Field<ComboBox>(wizard, "cbComPort").SelectedItem = port;
                    else if (step == 2 && tabs.SelectedIndex == 3)
                    {
                        // Download the first test, and go back while it runs, once its request
                        // has gone out.
                        rows[0].Cells[0].Value = true;
                        Click(wizard, "btnNext_Click");
                        // The 50 ms pause comes between the Next that starts the download and the
                        // Back that interrupts it.
                        Thread.Sleep(50);
                        Click(wizard, "btnBack_Click");
                        // This tick returns without the shared Next click at the bottom, so the
                        // page Back left is still there for the next tick to read.
                        step++;
                        return false;
                    }
                    else if (step == 3)
                    {
                        pageAfterBack = tabs.SelectedIndex;
                        // From here on, every page change is recorded, so the assertion sees the
                        // whole route from the port page to the summary: 2, 3, 4, 5.
                        tabs.SelectedIndexChanged += (s, e) => pages.Add(tabs.SelectedIndex);
                    }
                    // The list comes in again, and stays a second.
                    else if (step == 4 && tabs.SelectedIndex == 3 && ++waited == 10)
                    {
                        // waited grows only on ticks that find the list page. These rows are
                        // ticked on the tenth such tick, about a second at Ui's 100 ms timer;
                        // earlier ticks fall through to the return false below.
                        rows[1].Cells[0].Value = true;
                        rows[2].Cells[0].Value = true;
                    }
                    else if (!(step == 5 && tabs.SelectedIndex == 5))
                        return false;
                    Click(wizard, "btnNext_Click");
                    // step reaches 6 with Finish on the summary: five clicks at the bottom, plus
                    // the step 2 round that returned early.
                    return ++step == 6;
                });

                Click(main, "btnDownload_Click");

                Assert.Equal(1, pageAfterBack);
                Assert.Equal(new[] { 2, 3, 4, 5 }, pages);
                // Only the rows ticked after Back were downloaded, the list's second and third,
                // now numbered Test 1 and Test 2. The interrupted first test is not among them.
                Assert.Equal(new[] { "Test 1: 06/12/2026 14:40:30", "Test 2: 09/12/2026 11:05:47" }, Field<ComboBox>(main, "cbTests").Items.Cast<string>());
            }
        });

        [Fact]
        public void APortThatCannotBeOpenedKeepsTheWizardOnThePortStep() => Run(ui =>
        {
            // No Device is started here, so no link named COM40 exists and opening the port fails.
            var main = new DataLogger.frmMain();
            int page = -1, step = 0;
            ui.Form<DataLogger.frmDownloadWizard>(wizard =>
            {
                // On the first tick the whole route to the failing Next runs inside one answer.
                // The error box it opens is not of this step's form type, so Ui records and closes
                // it while the click waits.
                if (step++ == 0)
                {
                    Field<RadioButton>(wizard, "rbSerial").Checked = true;
                    Click(wizard, "btnNext_Click");
                    Field<ComboBox>(wizard, "cbComPort").SelectedItem = "COM40";
                    Click(wizard, "btnNext_Click");
                    return false;
                }
                // On the second tick the wizard is back on top; its page is read before it is
                // cancelled.
                page = Field<TabControl>(wizard, "tabDlWiz").SelectedIndex;
                Click(wizard, "btnCancel_Click");
                return true;
            });

            Click(main, "btnDownload_Click");

            Assert.Equal(new[] { "Failed to open serial port COM40. The specified serial port is either invalid, or it is already in use by another application." }, ui.Messages);
            Assert.Equal(1, page);
        });
    }
}
