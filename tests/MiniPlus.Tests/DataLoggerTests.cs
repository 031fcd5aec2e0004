/*
 * Drives the data logger's main form through its event handlers inside Run, checking what it
 * shows, the messages it raises in ui.Messages, and the files and settings it writes. Before a
 * click, a test hands ui what that click will need (a file path, a dialog handler, a message-box
 * answer or a print), then reads the form's controls and fields by name. Settings live in static
 * Globals and are saved to disk, so every test starts from saved English, g, metric and mini
 * units, and the settings test puts them back in a finally. The update and print tests go outside
 * the process, through files in the STANDINS and PRINTED directories and the pdfinfo and pdftotext
 * tools.
 */
using System.Diagnostics;
using System.Globalization;
using MiniPlusC_;
using ZedGraph;
using static MiniPlus.Tests.Ui;

namespace MiniPlus.Tests
{
    public class DataLoggerTests
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so this runs before every test.
        /// It resets Globals both in memory and in the saved settings, so no test sees units or a
        /// language left behind by another.
        /// </summary>
        public DataLoggerTests()
        {
            Globals.useMiniUnits = true;
            Globals.accelUnit = "g";
            Globals.metric = true;
            Globals.languages.CurrLanguage = AvailableLanguages.LANG_ID_ENGLISH;
            Globals.SaveSettings();
        }

        /// <summary>
        /// Opens path on a new form and returns that form with whatever the open handler did. Any
        /// message the handler raised stays in ui.Messages for the caller to assert on.
        /// </summary>
        private static frmMain Open(Ui ui, string path)
        {
            var main = new frmMain();
            ui.File(path);
            Click(main, "btnOpen_Click");
            return main;
        }

        private static string Text(frmMain main, string control) => Field<Control>(main, control).Text;

        [Fact]
        public void OpenShowsTheTestsOfAMinFile() => Run(ui =>
        {
            var main = Open(ui, Data("two-tests.MIN"));

            // No message means the open succeeded. The form shows the file's first test, with five
            // table rows, while the combo lists both tests, numbered from 1.
            Assert.Empty(ui.Messages);
            Assert.Equal("10234", Text(main, "txtSerial"));
            Assert.Equal(new[] { "Test 1: 05/12/2026 09:15:02", "Test 2: 06/12/2026 14:40:30" }, Field<ComboBox>(main, "cbTests").Items.Cast<string>());
            Assert.Equal("AB12CDE", Text(main, "txtVehReg"));
            Assert.Equal("Light Vehicle", Text(main, "txtVehType"));
            Assert.Equal("0.70 g", Text(main, "txtMaxDecel"));
            Assert.Equal("48.20 km/h", Text(main, "txtSpeed"));
            Assert.Equal("0.21 m right", Text(main, "txtSideShift"));
            Assert.Equal(5, Field<DataGridView>(main, "dgvTable").Rows.Count);
            Assert.True(Field<Button>(main, "btnSave").Enabled);
        });

        /// <summary>
        /// Each case writes content to a temp file under name and opens it. Assert.Single requires
        /// exactly one message, which must contain the given text, and Save must stay disabled. The
        /// .txt case has a valid format line and still gets the signature message.
        /// </summary>
        [Theory]
        [InlineData("bad.MIN", "Not a MIN file\n", "does not contain a valid Mini+ data file signature")]
        [InlineData("cut.MIN", "MIN file format version\t1.60\nSoftware version\t3.05\n", "contains invalid data")]
        [InlineData("tests.txt", "MIN file format version\t1.60\n", "does not contain a valid Mini+ data file signature")]
        public void OpenRejectsWhatIsNotAMinFile(string name, string content, string message) => Run(ui =>
        {
            string path = TempFile(name);
            System.IO.File.WriteAllText(path, content);

            var main = Open(ui, path);

            Assert.Contains(message, Assert.Single(ui.Messages));
            Assert.False(Field<Button>(main, "btnSave").Enabled);
        });

        [Fact]
        public void OpenTakesALowerCaseExtensionAndACorruptFileLeavesTheShownTests() => Run(ui =>
        {
            string lower = TempFile("two-tests.min");
            File.Copy(Data("two-tests.MIN"), lower);
            var main = Open(ui, lower);
            // Deep copy of testList taken now, so the comparisons below are against the loaded
            // values and not against lists that a later open could change in place.
            var loaded = Field<List<List<string>>>(main, "testList").Select(l => l.ToList()).ToList();
            var lines = File.ReadAllLines(lower);
            // A file cut in its second test, and one whose first test has no valid time.
            string cut = TempFile("cut.MIN"), badTime = TempFile("bad-time.MIN");
            File.WriteAllLines(cut, lines.Take(60));
            File.WriteAllLines(badTime, lines.Select(l => l == "Test time\t09:15:02" ? "Test time\t9.15" : l));

            // Both corrupt files are opened on the same form. After each, the tests, the combo and
            // the shown registration must still be those of the good file, so a failed open leaves
            // the earlier data in place.
            foreach (string corrupt in new[] { cut, badTime })
            {
                ui.File(corrupt);
                Click(main, "btnOpen_Click");
                Assert.Equal(loaded, Field<List<List<string>>>(main, "testList"));
                Assert.Equal(new[] { "Test 1: 05/12/2026 09:15:02", "Test 2: 06/12/2026 14:40:30" }, Field<ComboBox>(main, "cbTests").Items.Cast<string>());
                Assert.Equal("AB12CDE", Text(main, "txtVehReg"));
            }
            // Exactly two messages, both about invalid data: the lower-case .min open raised none,
            // and each corrupt file raised one.
            Assert.Equal(2, ui.Messages.Count(m => m.Contains("contains invalid data")));
            Assert.Equal(2, ui.Messages.Count);
        });

        [Fact]
        public void TheComboShowsTheSecondTestWithAllItsSamples() => Run(ui =>
        {
            var main = Open(ui, Data("two-tests.MIN"));

            // In WinForms, setting SelectedIndex raises SelectedIndexChanged. The assertions show
            // the form then displays the second test.
            Field<ComboBox>(main, "cbTests").SelectedIndex = 1;

            Assert.Equal("XY34ZZZ", Text(main, "txtVehReg"));
            Assert.Equal("Heavy Vehicle", Text(main, "txtVehType"));
            Assert.Equal("MFDD", Text(main, "txtCalMethod"));
            Assert.Contains("06/12/2026 14:40:30", Field<ZedGraphControl>(main, "zgGraph").GraphPane.Title.Text);
            // The file holds six samples for this last test: six rows, and five line segments.
            var table = Field<DataGridView>(main, "dgvTable");
            Assert.Equal(6, table.Rows.Count);
            // Row index 5 is the sixth and last sample. Its second cell must equal 1.2 once both
            // values are rounded to 3 decimal places.
            Assert.Equal(1.2, (double)table.Rows[5].Cells[1].Value, 3);
            Assert.Equal(5, Field<ZedGraphControl>(main, "zgGraph").GraphPane.CurveList.Count);
        });

        [Fact]
        public void SaveAsAndExportWriteWhatWasLoaded() => Run(ui =>
        {
            var main = Open(ui, Data("two-tests.MIN"));
            var loaded = Field<List<List<string>>>(main, "testList").Select(l => l.ToList()).ToList();
            string saved = TempFile("saved.MIN"), exported = TempFile("exported.XLS");

            ui.File(saved);
            Click(main, "btnSave_Click");
            ui.File(exported);
            Click(main, "btnExport_Click");
            var reopened = Open(ui, saved);

            // Save and Export must write the same text, so the .XLS export is the MIN content
            // itself. Reopening the saved file on a fresh form must give back the loaded tests
            // unchanged.
            Assert.Equal(System.IO.File.ReadAllText(saved), System.IO.File.ReadAllText(exported));
            Assert.Equal(loaded, Field<List<List<string>>>(reopened, "testList"));
            Assert.Empty(ui.Messages);
        });

        [Fact]
        public void SettingsChangeUnitsAndLanguageAndAreSaved() => Run(ui =>
        {
            var main = Open(ui, Data("two-tests.MIN"));
            try
            {
                // Cancel goes first, then OK, with the same choices each time. Item 1 of each
                // combo is what the assertions below show as m/s², imperial units and French.
                foreach (string button in new[] { "btnCancel", "btnOK" })
                {
                    // This handler is registered before the click, so it acts on the settings
                    // dialog that the click opens, making the choices and closing it with the
                    // given button.
                    ui.Form<frmSettings>(settings =>
                    {
                        Field<RadioButton>(settings, "rbCustomUnits").Checked = true;
                        Field<ComboBox>(settings, "cbAccelUnit").SelectedIndex = 1;
                        Field<ComboBox>(settings, "cbImperialMetric").SelectedIndex = 1;
                        Field<ComboBox>(settings, "cbLanguage").SelectedIndex = 1;
                        Field<Button>(settings, button).PerformClick();
                        return true;
                    });
                    Click(main, "btnSettings_Click");
                    // Cancel leaves the settings as they were.
                    if (button == "btnCancel")
                        Assert.Equal((true, "g", true, AvailableLanguages.LANG_ID_ENGLISH), (Globals.useMiniUnits, Globals.accelUnit, Globals.metric, Globals.languages.CurrLanguage));
                }

                // After OK the open form is redrawn at once: French captions, m/s², and mph. The
                // speed is 48.20 km/h / 1.609344 = 29.95 mph.
                Assert.Equal("Ouvrir", Text(main, "btnOpen"));
                Assert.Equal("6.88 m/s²", Text(main, "txtMaxDecel"));
                Assert.Equal("29.95 mph", Text(main, "txtSpeed"));

                // Globals are put back to the defaults in memory before LoadSettings, so the
                // values asserted next can only come from what OK saved.
                Globals.useMiniUnits = true;
                Globals.accelUnit = "g";
                Globals.metric = true;
                Globals.languages.CurrLanguage = AvailableLanguages.LANG_ID_ENGLISH;
                Globals.LoadSettings();

                Assert.False(Globals.useMiniUnits);
                Assert.Equal("m/s²", Globals.accelUnit);
                Assert.False(Globals.metric);
                Assert.Equal(AvailableLanguages.LANG_ID_FRENCH, Globals.languages.CurrLanguage);
            }
            finally
            {
                // Restores and saves the defaults even when an assertion failed, so later tests
                // find English, g and metric saved again.
                Globals.useMiniUnits = true;
                Globals.accelUnit = "g";
                Globals.metric = true;
                Globals.languages.CurrLanguage = AvailableLanguages.LANG_ID_ENGLISH;
                Globals.SaveSettings();
            }
        });

        [Fact]
        public void AboutShowsTheVersion() => Run(ui =>
        {
            var main = new frmMain();
            string version = null;
            // The handler copies the label's text before clicking OK, so the version can be
            // checked after the dialog has closed.
            ui.Form<frmAbout>(about =>
            {
                version = Field<System.Windows.Forms.Label>(about, "lblVersion").Text;
                Field<Button>(about, "btnOK").PerformClick();
                return true;
            });

            Click(main, "btnAbout_Click");

            Assert.Equal("v3.05", version);
        });

        [Fact]
        public void TheUpdateCheckAsksOnlyWhenTheServiceAnswersAnotherVersion() => Run(ui =>
        {
            // As this test uses the files in STANDINS: a JSON table written here that the version
            // service answers from, a log with one line per answer, and explorer.log, which
            // receives the opened link.
            string standins = Environment.GetEnvironmentVariable("STANDINS");
            string table = Path.Combine(standins, "test-versions.json"), opened = Path.Combine(standins, "explorer.log");
            string answered = Path.Combine(standins, "version-service.log");
            // Counts the service's answers so far; a missing log counts as zero.
            int Answers() => File.Exists(answered) ? File.ReadAllLines(answered).Length : 0;
            // explorer.log is deleted first, so its appearance below can only come from this run.
            File.Delete(opened);

            File.WriteAllText(table, "{\"919574\": \"3.05\"}");
            int before = Answers();
            Click(new frmMain(), "frmMain_Load");
            // Waits until the service has answered once more. It then pumps again with a condition
            // that never holds, which gives any prompt following the answer time to appear before
            // asserting that none did.
            Pump(() => Answers() > before);
            Pump(() => false, 1);
            Assert.Empty(ui.Messages);

            File.WriteAllText(table, "{\"919574\": \"3.06\"}");
            // The table now answers 3.06 against the form's 3.05. Yes is queued for the prompt,
            // and the test waits until a link has been opened.
            ui.Answer(DialogResult.Yes);
            Click(new frmMain(), "frmMain_Load");
            Pump(() => File.Exists(opened));

            // Exactly one message is expected, the outdated-version question, and explorer.log
            // must hold the download link that answering Yes opened.
            Assert.Equal(new[] { "This version of the Mini Plus Datalogger software is outdated.\nOpen a link to the latest version of the software?" }, ui.Messages);
            Assert.Equal("https://downloads.vendor.example/CustDownloads/AutoStop/Mini%20Plus%202/Datalogger/", File.ReadAllText(opened).Trim());
        });

        /// <summary>
        /// Reads all of standard output before WaitForExit, because waiting first could hang once
        /// the tool fills the redirected pipe.
        /// </summary>
        private static string Poppler(string tool, string arguments)
        {
            var process = Process.Start(new ProcessStartInfo(tool, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }

        [Fact]
        public void PrintMakesOnePagePerTestWithOneVehicleTypeEach() => Run(ui =>
        {
            // Files already in PRINTED are recorded, so the new PDF is the first file not among
            // them.
            string printed = Environment.GetEnvironmentVariable("PRINTED");
            Directory.CreateDirectory(printed);
            var before = Directory.GetFiles(printed);
            var main = new frmMain();
            var tests = ObmenoTests.Downloaded(("AB12CDE", "0.701", "00", "0"), ("XY34ZZZ", "0.455", "00", "2"));
            // A firmware ID without a digit, whose version 2.1.6.37 counts as 2.1, and a culture
            // with a decimal comma: the device's numbers are still read as it writes them.
            tests[0][0] = "Ma";
            tests[1][24] = "51.4817";
            // The thread's culture is put back in finally, so later tests keep their own culture.
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            string pdf = null;
            try
            {
                main.LoadTestData(tests);
                // Under fr-FR the latitude must still show with a decimal point, as the device
                // wrote it.
                Assert.Equal("51.4817", Text(main, "txtLatitude"));

                ui.Print();
                Click(main, "btnPrint_Click");
                // Waits until a new file has appeared and pdfinfo can already report its page
                // count, so the PDF is only read once it opens.
                Pump(() => (pdf = Directory.GetFiles(printed).Except(before).FirstOrDefault()) != null
                           && Poppler("pdfinfo", $"\"{pdf}\"").Contains("Pages:"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            Assert.NotNull(pdf);
            // Exactly two pages are expected: the newline after 2 stops a count such as 20 from
            // matching.
            Assert.Matches(@"Pages:\s+2\n", Poppler("pdfinfo", $"\"{pdf}\""));
            // -f and -l pick a single page, and - sends that page's text to standard output.
            string first = Poppler("pdftotext", $"-f 1 -l 1 \"{pdf}\" -"), second = Poppler("pdftotext", $"-f 2 -l 2 \"{pdf}\" -");
            Assert.Contains("AB12CDE", first);
            // Each page shows only its own test's vehicle type. Light Vehicle, shown for the first
            // test of two-tests.MIN, must appear on neither page.
            Assert.Contains("Unknown Vehicle", first);
            Assert.DoesNotContain("Light Vehicle", first);
            Assert.Contains("XY34ZZZ", second);
            Assert.Contains("Heavy Vehicle", second);
            Assert.DoesNotContain("Light Vehicle", second);
        });
    }
}
