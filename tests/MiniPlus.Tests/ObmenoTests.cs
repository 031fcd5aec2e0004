/*
 * Checks the brake test program's main form on test data built in memory rather than downloaded
 * from a device. The tests cover the fields and table a loaded test shows, marking tests as
 * service or parking brake, the info box lines, the checks Connect makes before it goes on, the
 * language setting, and publishing a result through a message broker. Downloaded builds data in
 * the shape LoadTestData takes, and most tests begin with Loaded and Mark. The publishing tests
 * start the back office script and read its output. The constructor sets and saves the program's
 * static settings; tests that change those settings, or the culture, put them back in finally
 * blocks.
 */
using System.Diagnostics;
using System.Globalization;
using MiniPlusOBMENO;
using static MiniPlus.Tests.Ui;

namespace MiniPlus.Tests
{
    public class ObmenoTests
    {
        public ObmenoTests()
        {
            // The settings are saved as well as set, so the settings file agrees with the statics;
            // the language test reads the file back with LoadSettings.
            Globals.useMiniUnits = true;
            Globals.accelUnit = "g";
            Globals.metric = true;
            Globals.languages.CurrLanguage = AvailableLanguages.LANG_ID_ENGLISH;
            Globals.SaveSettings();
        }

        /// <summary>
        /// Tests as the download wizard hands them over: the device's header, then per test its 27
        /// summary fields (date, time, examiner, customer, registration, decelerations in g, MFDD,
        /// speed, distances, duration, SRV36 values, method, vehicle type, limit, position, sample
        /// count) and five fields per sample.
        /// </summary>
        internal static List<List<string>> Downloaded(params (string Reg, string MaxDecel, string Method, string Type)[] tests)
        {
            // The header row comes first; its index 10 is the number of test lists that follow.
            // The decimal-comma test rewrites indexes 0 and 1.
            var list = new List<List<string>>
            {
                new List<string> { "M2", "2.1.6.37", "", "10234", "01/03/2026", "01/03/2027", "g", "Metric", "0.02", "17", tests.Length.ToString(), "0", "12/12/2026 10:00:00" }
            };
            foreach (var t in tests)
            {
                // Index 4 is the registration, 6 the maximum deceleration, 17 the value shown as
                // MFDD, 19 the method, 20 the vehicle type and 22 the model. Index 21 is "3" only
                // for method "01", and index 26 says that three samples follow.
                var test = new List<string> { "05/12/2026", "09:15:02", "E17", "Haulage", t.Reg, "0.612", t.MaxDecel, "0.010", "0.030", "0.005", "0.020",
                    "6.10", "48.2", "14.9", "-0.21", "0", "2.40", "5.2", "5.9", t.Method, t.Type, t.Method == "01" ? "3" : "0", "M1", "5.8", "0", "0", "3" };
                // Three samples of five fields each: the first field runs 0.200, 0.400, 0.600 and
                // the last runs 0, 1, 2. They are formatted in the current culture, so callers
                // switch culture only after building.
                for (int s = 1; s <= 3; s++)
                    test.AddRange(new[] { (0.2 * s).ToString("0.000"), "0.010", "0.005", "0.01", (s - 1).ToString() });
                list.Add(test);
            }
            return list;
        }

        private static frmMain Loaded(params (string, string, string, string)[] tests)
        {
            var main = new frmMain();
            // The data is loaded straight through LoadTestData, as the download wizard would hand
            // it over, with no device.
            main.LoadTestData(Downloaded(tests));
            return main;
        }

        /// <summary>
        /// Marking is three steps: select the test, check the brake's radio button, then Save. The
        /// info line the tests check appears after this.
        /// </summary>
        private static void Mark(frmMain main, int test, string brake)
        {
            Field<ComboBox>(main, "cbTests").SelectedIndex = test;
            Field<RadioButton>(main, brake).Checked = true;
            Click(main, "btnSave_Click");
        }

        private static string Text(frmMain main, string control) => Field<Control>(main, control).Text;

        [Fact]
        public void ALoadedTestShowsItsFieldsAndTable() => Run(ui =>
        {
            // The first tuple gives method 01 and type 1, shown as SRV36 and Light Vehicle; the
            // second gives 00 and 2, shown as MFDD and Heavy Vehicle.
            var main = Loaded(("AB12CDE", "0.701", "01", "1"), ("XY34ZZZ", "0.455", "00", "2"));

            Assert.Equal("AB12CDE", Text(main, "txtVehReg"));
            Assert.Equal("Light Vehicle", Text(main, "txtVehType"));
            Assert.Equal("SRV36", Text(main, "txtCalMethod"));
            Assert.Equal("5.20 m/s²", Text(main, "txtMFDD"));
            Assert.Equal("M1", Text(main, "txtModel"));
            Assert.Equal("Insufficient", Text(main, "txtEfficiency"));
            var table = Field<DataGridView>(main, "dgvTable");
            Assert.Equal(3, table.Rows.Count);
            // Row 2 is the third sample, whose first field is 0.600.
            Assert.Equal(0.6, (double)table.Rows[2].Cells[1].Value, 3);

            Field<ComboBox>(main, "cbTests").SelectedIndex = 1;

            Assert.Equal("XY34ZZZ", Text(main, "txtVehReg"));
            Assert.Equal("Heavy Vehicle", Text(main, "txtVehType"));
            Assert.Equal("MFDD", Text(main, "txtCalMethod"));
            // 0.455 is shown with two decimals as 0.46, in g as the constructor set.
            Assert.Equal("0.46 g", Text(main, "txtMaxDecel"));
        });

        [Fact]
        public void UnderACultureWithADecimalCommaATestShowsItsPositionAndIsMarked() => Run(ui =>
        {
            // Built before the culture changes, so its numbers keep the decimal points the device
            // sends.
            var tests = Downloaded(("AB12CDE", "0.701", "01", "1"));
            // A firmware ID without a digit: the position shows from version 2.014 on.
            tests[0][0] = "Ma";
            tests[0][1] = "2.014";
            // Index 24 of the first test takes the latitude that the form shows.
            tests[1][24] = "51.4817";
            var culture = Thread.CurrentThread.CurrentCulture;
            // Under fr-FR the comma is the decimal separator. The assertions check that the points
            // are still read right: 0.701 gives an efficiency of 70.1, and the latitude text is
            // kept as sent.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                var main = new frmMain();
                main.LoadTestData(tests);
                Mark(main, 0, "rbServiceTest");

                Assert.Equal("51.4817", Text(main, "txtLatitude"));
                Assert.Equal(70.1, Field<double>(main, "serviceEfficiency"));
            }
            finally
            {
                // The culture is restored whatever happens, since it belongs to the one UI thread
                // on which the later tests run too.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        });

        [Theory]
        [InlineData(typeof(MiniPlusC_.frmMain))]
        [InlineData(typeof(frmMain))]
        public void ASaveThatFailsBeforeADownloadKeepsTheTestsAndOpensNoWizard(Type program) => Run(ui =>
        {
            // The form is created by type and loaded by reflection, since the two frmMain types
            // differ.
            var main = (Form)Activator.CreateInstance(program);
            Call(main, "LoadTestData", Downloaded(("AB12CDE", "0.701", "01", "1")));
            // Only this program marks tests; the marked efficiency is checked later to survive the
            // failed save.
            if (main is frmMain obmeno)
                Mark(obmeno, 0, "rbServiceTest");
            string locked = TempFile("locked.MIN");
            // The user would confirm replacing the file: the test answers no such prompt.
            Field<SaveFileDialog>(main, "sfdSaveTest").OverwritePrompt = false;
            // The file is held open with FileShare.None, so the program's write to the same path
            // fails while this block lasts.
            using (new FileStream(locked, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                // Save, to this file in use; a wizard that opens all the same is cancelled.
                ui.Answer(DialogResult.Yes).File(locked).Form<Form>(wizard =>
                {
                    if (wizard.GetType().Name != "frmDownloadWizard") return false;
                    Click(wizard, "btnCancel_Click");
                    return true;
                });
                // The prompt to save the unsaved tests gets Yes, and the file dialog gets the
                // locked path. If no wizard opens, the third answer stays queued, and Ui closes
                // the failure box unasked.
                Click(main, "btnDownload_Click");
            }

            // Ui.Shown holds every modal form seen, so if the wizard is missing, the download
            // never started after the failed save.
            Assert.DoesNotContain(ui.Shown, form => form.GetType().Name == "frmDownloadWizard");
            // The failure is checked as the last message because the save prompt before it was
            // recorded too.
            Assert.StartsWith("Failed to write to file", ui.Messages.Last());
            if (main is frmMain marked)
                Assert.Equal(70.1, Field<double>(marked, "serviceEfficiency"));
        });

        [Fact]
        public void MarkingTheBrakeResultsWritesOneInfoLineEachAndClearForgetsThem() => Run(ui =>
        {
            // Both tests have the same registration, so the two marks can form one result.
            var main = Loaded(("AB12CDE", "0.701", "01", "1"), ("AB12CDE", "0.455", "00", "1"));

            Mark(main, 0, "rbServiceTest");
            Mark(main, 1, "rbParkingBrake");
            // One line per brake, with 70.1 and 45.5 from the maximum decelerations 0.701 and
            // 0.455.
            Assert.Equal("Service Brake Efficiency: 70.1\r\nParking Brake Efficiency: 45.5\r\n", Text(main, "txtInfoOBMENO"));

            // Marking again rewrites the brake's line in place.
            Mark(main, 0, "rbParkingBrake");
            // The first test, marked again as parking brake, puts 70.1 on the parking line, while
            // the service line keeps the first mark.
            Assert.Equal("Service Brake Efficiency: 70.1\r\nParking Brake Efficiency: 70.1\r\n", Text(main, "txtInfoOBMENO"));

            // After Clear, Connect finds no marks and only asks for them; that is the single
            // message recorded.
            Click(main, "btnClear_Click");
            Click(main, "btnConnOBMENO_Click");

            Assert.Equal("", Text(main, "txtInfoOBMENO"));
            Assert.Equal(new[] { "Please select the service and/or parking brake tests before submitting brake test results." }, ui.Messages);
        });

        [Fact]
        public void ConnectStopsBeforeTheNetworkWhenTheMarksDoNotMakeOneResult() => Run(ui =>
        {
            // Two registrations that differ.
            var main = Loaded(("AB12CDE", "0.701", "01", "1"), ("XY34ZZZ", "0.455", "00", "2"));
            // With marks from different registrations, Connect stops at the match check, and Ui
            // closes that message unasked.
            Mark(main, 0, "rbServiceTest");
            Mark(main, 1, "rbParkingBrake");
            Click(main, "btnConnOBMENO_Click");

            // One brake missing, and the user declines to go on without it.
            main = Loaded(("AB12CDE", "0.701", "01", "1"));
            // A fresh form with only the service brake marked.
            Mark(main, 0, "rbServiceTest");
            // No declines the prompt, so Connect ends before the network.
            ui.Answer(DialogResult.No);
            Click(main, "btnConnOBMENO_Click");

            Assert.Equal(new[]
            {
                "The registration numbers of the service and parking brake tests must match.",
                "You have not selected a parking brake test result. Continue to OBMENO submission?"
            }, ui.Messages);
        });

        [Fact]
        public void ALanguageChangeRewritesTheInfoBoxLines() => Run(ui =>
        {
            var main = Loaded(("AB12CDE", "0.701", "01", "1"), ("AB12CDE", "0.455", "00", "1"));
            Mark(main, 0, "rbServiceTest");
            Mark(main, 1, "rbParkingBrake");
            // Lines the rewrite rebuilds from the marked values, dropping the empty one.
            var info = Field<TextBox>(main, "txtInfoOBMENO");
            // Zero values and a blank line are put in the box, so the expected text after OK can
            // only come from the rewrite.
            info.Text = "Service Brake Efficiency: 0\r\n\r\nParking Brake Efficiency: 0\r\n";
            try
            {
                // Cancel keeps the language.
                ui.Form<frmSettings>(settings =>
                {
                    // Index 1 is picked, then cancelled; the language is checked as unchanged
                    // afterwards.
                    Field<ComboBox>(settings, "cbLanguage").SelectedIndex = 1;
                    Field<Button>(settings, "btnCancel").PerformClick();
                    return true;
                });
                Click(main, "btnSettings_Click");
                Assert.Equal(AvailableLanguages.LANG_ID_ENGLISH, Globals.languages.CurrLanguage);

                ui.Form<frmSettings>(settings =>
                {
                    // Index 2 is confirmed with OK; LoadSettings below finds it saved as Spanish.
                    Field<ComboBox>(settings, "cbLanguage").SelectedIndex = 2;
                    Field<Button>(settings, "btnOK").PerformClick();
                    return true;
                });
                Click(main, "btnSettings_Click");

                Assert.Equal("Service Brake Efficiency: 70.1\r\nParking Brake Efficiency: 45.5\r\n", info.Text);
                // The statics are reset first, so LoadSettings has to read Spanish from the saved
                // settings.
                Globals.languages.CurrLanguage = AvailableLanguages.LANG_ID_ENGLISH;
                Globals.LoadSettings();
                Assert.Equal(AvailableLanguages.LANG_ID_SPANISH, Globals.languages.CurrLanguage);
            }
            finally
            {
                // Set back to English and saved, so later tests start from the same saved
                // settings.
                Globals.languages.CurrLanguage = AvailableLanguages.LANG_ID_ENGLISH;
                Globals.SaveSettings();
            }
        });

        /// <summary>
        /// The certs folder, where the program looks for it: BaseDirectory + "certs". tests/run.sh
        /// writes it beside the test assembly; the test host's base directory, unlike a started
        /// program's, has no trailing separator.
        /// </summary>
        private static string Certs()
        {
            // With a base of /x/bin this is /x/bincerts, where the program looks, while the
            // Combine below gives /x/bin/certs, where the files were written. Each file is copied
            // across, overwriting older copies.
            string certs = AppDomain.CurrentDomain.BaseDirectory + "certs";
            Directory.CreateDirectory(certs);
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "certs")))
                File.Copy(file, Path.Combine(certs, Path.GetFileName(file)), true);
            return certs;
        }

        /// <summary>The OBMENO back office's stand-in (stubs/obmeno/backoffice.sh), on the local broker.</summary>
        private static Process BackOffice(string arguments) => Process.Start(new ProcessStartInfo(
            "bash", $"\"{Repository("stubs", "obmeno", "backoffice.sh")}\" {arguments}")
        { UseShellExecute = false, RedirectStandardOutput = true });

        [Fact]
        public void ConnectListsTheOpenWorkOrdersOfTheVehicleAndPublishesTheResult() => Run(ui =>
        {
            // Puts the certificates and properties where the program reads them before Connect.
            Certs();
            // Started first and left running; its standard output, read at the end, holds the
            // published result.
            var results = BackOffice("results -C 1 -W 30");
            var main = Loaded(("AB12CDE", "0.701", "01", "1"), ("AB12CDE", "0.455", "00", "1"));
            Mark(main, 0, "rbServiceTest");
            Mark(main, 1, "rbParkingBrake");
            var listed = new List<string>();
            bool sent = false;
            // The step runs on each tick: first it sends four work orders, then it waits until
            // they are listed.
            ui.Form<frmOBMENO>(dialog =>
            {
                var orders = Field<ComboBox>(dialog, "cbWorkOrders");
                if (!sent)
                {
                    // Each send is waited for, so the orders leave in this order. Order 102 is
                    // marked complete, and 201 belongs to the other registration.
                    foreach (string order in new[] { "AB12CDE 101", "AB12CDE 102 complete", "XY34ZZZ 201", "AB12CDE 103 Open" })
                        BackOffice("send " + order).WaitForExit();
                    sent = true;
                }
                // Orders come in the order sent: with the last one listed, all have been read.
                if (!orders.Items.Contains("103"))
                    return false;
                listed.AddRange(orders.Items.Cast<string>());
                // The first listed order, 101, is published; the expected message body carries it
                // as testNumber.
                orders.SelectedIndex = 0;
                Click(dialog, "btnPublish_Click");
                return true;
            });

            // STANDINS names the folder that holds the broker's log.
            string log = Path.Combine(Environment.GetEnvironmentVariable("STANDINS"), "mosquitto.log");
            // Counts the log lines about client 4711 closing or disconnecting, in either wording.
            int Closed() => File.ReadAllLines(log).Count(l => l.Contains(": Client 4711 closed its connection") || l.Contains(": Client 4711 disconnected"));
            // Counted before Connect, so only closings that follow the click count.
            int closedBefore = Closed();
            Click(main, "btnConnOBMENO_Click");
            // Pump handles messages, Ui's ticks included, until the results process has exited.
            Pump(() => results.HasExited);
            // The closed dialog's connection ends.
            Pump(() => Closed() > closedBefore, 10);
            // Exactly one more closing: the dialog's connection ended, and no other.
            Assert.Equal(closedBefore + 1, Closed());

            // 101 and 103 are this registration's open orders; 102, which is complete, and 201,
            // which belongs to another vehicle, are left out.
            Assert.Equal(new[] { "101", "103" }, listed);
            // 70.1 and 45.5 are the marked efficiencies; 4711 is also the client named in the
            // broker's log.
            Assert.Equal("{\"siteNumber\":\"4711\",\"testNumber\":\"101\",\"brakeTestResult\":{\"serviceBrakeTestType\":\"DECELEROMETER\","
                + "\"serviceBrakeEfficiency\":70.1,\"parkingBrakeTestType\":\"DECELEROMETER\",\"parkingBrakeEfficiency\":45.5}}",
                results.StandardOutput.ReadToEnd().Trim());
            Assert.Equal(new[] { "Test number 101 has been successfully published to the OBMENO." }, ui.Messages);
        });

        [Fact]
        public void ConnectSaysSoAndShowsNoDialogWhenTheBrokerIsDown() => Run(ui =>
        {
            // Certs returns the folder the program reads, so the edit below reaches it.
            string properties = Path.Combine(Certs(), "obmeno.properties");
            // The original lines are kept so they can be written back in finally. The first line
            // is swapped for the host below, and the rest are kept.
            var lines = File.ReadAllLines(properties);
            try
            {
                // Another address of this machine, where no broker listens.
                File.WriteAllLines(properties, new[] { "host=127.0.0.2" }.Concat(lines.Skip(1)));
                var main = Loaded(("AB12CDE", "0.701", "01", "1"), ("AB12CDE", "0.455", "00", "1"));
                Mark(main, 0, "rbServiceTest");
                Mark(main, 1, "rbParkingBrake");

                Click(main, "btnConnOBMENO_Click");
                // The failure message comes after the click has returned, so messages are pumped
                // for up to ten seconds until it shows.
                Pump(() => ui.Messages.Count > 0, 10);

                Assert.Equal(new[] { "Could not connect to the OBMENO server." }, ui.Messages);
                // No dialog is opened without a connection.
                Assert.DoesNotContain(ui.Shown, form => form is frmOBMENO);
            }
            finally
            {
                // The lines are written back so later tests reach the broker again.
                File.WriteAllLines(properties, lines);
            }
        });
    }
}
