/*
 * Keeps the application's settings in static fields and stores them as integers under one per-user
 * registry key. LoadSettings fills the fields from that key and falls back to defaults for some
 * missing values. SaveSettings writes the same fields back using the reverse encodings. Both
 * methods swallow any exception, so a registry failure leaves the remaining fields or values as
 * they were.
 */
using System;

namespace MiniPlusC_
{
    public static class Globals
    {
        /// <summary>
        /// Members are stored by number under CommMethod (0, 1, 2 and 0x40), so reordering or
        /// renumbering them changes how saved settings are read back.
        /// </summary>
        public enum CommOptions { COMM_RS232, COMM_USB, COMM_BT, COMM_UNKNOWN = 0x40 };

        public static string softwareVersion = "3.05";

        public static void SaveSettings()
        {
            string keyPath = @"HKEY_CURRENT_USER\SOFTWARE\MelveZo\AutoStop Mini+ Data Logger";

            // All writes share one try block, so the first exception skips every later write and
            // is silently swallowed; Registry.SetValue creates the key if it is missing.
            try
            {

                // Persist options to the registry
                Microsoft.Win32.Registry.SetValue(keyPath, "UseDeviceUnits", (useMiniUnits ? 1 : 0));

                // The encoding is 1 for m/s², 2 for %, and 0 for any other text; LoadSettings
                // decodes the same numbers.
                if (accelUnit == "m/s²")
                {
                    Microsoft.Win32.Registry.SetValue(keyPath, "OverrideAccelUnit", 1);
                }
                else if (accelUnit == "%")
                {
                    Microsoft.Win32.Registry.SetValue(keyPath, "OverrideAccelUnit", 2);
                }
                else // g
                {
                    Microsoft.Win32.Registry.SetValue(keyPath, "OverrideAccelUnit", 0);
                }

                Microsoft.Win32.Registry.SetValue(keyPath, "OverrideImperialMetricUnit", (metric ? 1 : 0));
                Microsoft.Win32.Registry.SetValue(keyPath, "SelLanguage", (int)languages.CurrLanguage);
                // Only the number after "COM" is stored. For example, "COM12" gives IndexOf 0 and
                // Substring(3) "12", so 12 is stored, and LoadSettings rebuilds "COM12". A parse
                // exception ends the try, so CommMethod is not written.
                Microsoft.Win32.Registry.SetValue(keyPath, "SerialPort", int.Parse(portSerial.Substring(portSerial.IndexOf("COM") + 3)));
                Microsoft.Win32.Registry.SetValue(keyPath, "USBPort", int.Parse(portUSB.Substring(portUSB.IndexOf("COM") + 3)));
                Microsoft.Win32.Registry.SetValue(keyPath, "BluetoothPort", int.Parse(portBT.Substring(portBT.IndexOf("COM") + 3)));
                Microsoft.Win32.Registry.SetValue(keyPath, "CommMethod", (int)lastConnection);
            }
            catch { }
        }

        public static Languages languages = new Languages();

        public static bool useMiniUnits = true;
        public static string accelUnit = "g";
        public static bool metric = true;
        public static string portSerial = "COM1";
        public static string portUSB = "COM1";
        public static string portBT = "COM1";
        /// <summary>
        /// Stays COMM_UNKNOWN until LoadSettings finds a stored CommMethod or other code assigns
        /// it.
        /// </summary>
        public static CommOptions lastConnection = CommOptions.COMM_UNKNOWN;

        public static void LoadSettings()
        {
            int? value;
            string keyPath = @"HKEY_CURRENT_USER\SOFTWARE\MelveZo\AutoStop Mini+ Data Logger";

            // The using statement covers only the if statement below it; a missing key is created
            // and disposed at once, and nothing is read through it.
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\MelveZo\AutoStop Mini+ Data Logger"))
            if (key == null)
            {
                // Key path does not exists, create it
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\MelveZo\AutoStop Mini+ Data Logger").Dispose();
            }

            try
            {
                // The cast to Int32? throws if the value is stored as another type, such as a
                // string; the catch then leaves this and every later setting at its current value.
                value = (Int32?)Microsoft.Win32.Registry.GetValue(keyPath, "UseDeviceUnits", null);
                if (value != null)
                {
                    if (value == 1)
                        useMiniUnits = true;
                    else
                        useMiniUnits = false;
                }
                else
                {
                    useMiniUnits = true;
                }

                value = (Int32?)Microsoft.Win32.Registry.GetValue(keyPath, "OverrideAccelUnit", null);
                if (value != null)
                {
                    if (value == 1)
                        accelUnit = "m/s²";
                    else if (value == 2)
                        accelUnit = "%";
                    else
                        accelUnit = "g";
                }
                else
                {
                    accelUnit = "g";
                }

                value = (Int32?)Microsoft.Win32.Registry.GetValue(keyPath, "OverrideImperialMetricUnit", null);
                if (value != null)
                {
                    if (value == 1)
                        metric = true;
                    else
                        metric = false;
                }
                else
                {
                    metric = true;
                }

                value = (Int32?)Microsoft.Win32.Registry.GetValue(keyPath, "SelLanguage", null);
                if (value != null)
                {
                    AvailableLanguages lang = AvailableLanguages.LANG_ID_ENGLISH;

                    // A numeric string parses to any integer, even one that no enum member
                    // defines; on failure the out value becomes 0, so the initial assignment has
                    // no effect.
                    System.Enum.TryParse(value.ToString(), out lang);
                    languages.CurrLanguage = lang;
                }

                // If a port value is absent, the field keeps its current value, which is "COM1"
                // unless something has changed it.
                value = (Int32?)Microsoft.Win32.Registry.GetValue(keyPath, "SerialPort", null);
                if (value != null)
                    portSerial = "COM" + value;

                value = (Int32?)Microsoft.Win32.Registry.GetValue(keyPath, "USBPort", null);
                if (value != null)
                    portUSB = "COM" + value;

                value = (Int32?)Microsoft.Win32.Registry.GetValue(keyPath, "BluetoothPort", null);
                if (value != null)
                    portBT = "COM" + value;

                value = (Int32?)Microsoft.Win32.Registry.GetValue(keyPath, "CommMethod", null);
                if (value != null)
                {
                    CommOptions comm = CommOptions.COMM_RS232;

                    System.Enum.TryParse(value.ToString(), out comm);
                    lastConnection = comm;
                }
            }
            catch { }
        }
    }
}
