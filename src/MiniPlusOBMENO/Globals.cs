/*
 * Holds the program's user settings as static fields and persists them under the current user's
 * registry key: SaveSettings writes each field as an integer value, and LoadSettings reads them
 * back into the same fields. Both methods use one encoding: booleans as 1 or 0, the acceleration
 * unit as 0, 1 or 2, port names as the number after "COM", and the language and connection kind as
 * their enum numbers. Any exception inside either method is swallowed, and values handled before
 * it keep their new state.
 */
using Microsoft.Win32;
using System;

namespace MiniPlusOBMENO
{
    public static class Globals
    {
        /// <summary>
        /// These numbers are what SaveSettings stores under CommMethod and what LoadSettings turns
        /// back into a member.
        /// </summary>
        public enum CommOptions
        {
            COMM_RS232 = 0,
            COMM_USB = 1,
            COMM_BT = 2,
            COMM_UNKNOWN = 64
        }
        public static string softwareVersion = "2.0.5"; //This should match the Patch Notes in frmMain.
        public static Languages languages = new Languages();
        
        //User-Facing Options
        public static bool useMiniUnits = true; //Send Units to the Mini+.
        public static string accelUnit = "g"; //Or m/s² or %
        public static bool metric = true;
        public static string portSerial = "COM1";
        public static string portUSB = "COM1";
        public static string portBT = "COM1";
        /// <summary>
        /// Stays COMM_UNKNOWN until it is set elsewhere or loaded from a stored CommMethod value.
        /// </summary>
        public static CommOptions lastConnection = CommOptions.COMM_UNKNOWN;

        /// <summary>
        /// Writes the settings one by one, so an exception at any step ends the save there and the
        /// values after it are not written.
        /// </summary>
        public static void SaveSettings()
        {
            string keyName = "HKEY_CURRENT_USER\\SOFTWARE\\MelveZo\\AutoStop Mini+ OBMENO Interface";
            try
            {
                Registry.SetValue(keyName, "UseDeviceUnits", useMiniUnits ? 1 : 0);
                // Encodes the unit as 1 for m/s², 2 for %, and 0 for any other string, which
                // LoadSettings reads back as g.
                if (accelUnit == "m/s²")
                {
                    Registry.SetValue(keyName, "OverrideAccelUnit", 1);
                }
                else if (accelUnit == "%")
                {
                    Registry.SetValue(keyName, "OverrideAccelUnit", 2);
                }
                else
                {
                    Registry.SetValue(keyName, "OverrideAccelUnit", 0);
                }

                Registry.SetValue(keyName, "OverrideImperialMetricUnit", metric ? 1 : 0);
                Registry.SetValue(keyName, "SelLanguage", (int)languages.CurrLanguage);
                // Stores only the digits after "COM", so "COM7" gives 7. A name with no number
                // there, or no "COM" at all, makes the parse throw, and the catch then skips the
                // remaining values.
                Registry.SetValue(keyName, "SerialPort", int.Parse(portSerial.Substring(portSerial.IndexOf("COM") + 3)));
                Registry.SetValue(keyName, "USBPort", int.Parse(portUSB.Substring(portUSB.IndexOf("COM") + 3)));
                Registry.SetValue(keyName, "BluetoothPort", int.Parse(portBT.Substring(portBT.IndexOf("COM") + 3)));
                Registry.SetValue(keyName, "CommMethod", (int)lastConnection);
            }
            catch
            {

            }

        }
        public static void LoadSettings()
        {
            int? data = -1;
            string keyName = "HKEY_CURRENT_USER\\SOFTWARE\\MelveZo\\AutoStop Mini+ OBMENO Interface";
            // Creates the key when it is absent. The using disposes only the opened key, and the
            // created key is disposed at once.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\MelveZo\\AutoStop Mini+ OBMENO Interface"))
            if (key == null) Registry.CurrentUser.CreateSubKey("SOFTWARE\\MelveZo\\AutoStop Mini+ OBMENO Interface").Dispose();
            try
            {
                // GetValue gives null when the value is missing. A value stored as anything other
                // than a DWORD makes the cast throw, and the catch then skips every later setting.
                data = (int?)Registry.GetValue(keyName, "UseDeviceUnits", null);
                if (data != null)
                {
                    if (data == 1)
                    {
                        useMiniUnits = true;
                    }
                    else
                    {
                        useMiniUnits = false;
                    }
                }
                else
                {
                    // A missing value restores the default here; the language and ports below
                    // instead keep their current values when missing.
                    useMiniUnits = true;
                }

                data = (int?)Registry.GetValue(keyName, "OverrideAccelUnit", null);
                if (data != null)
                {
                    if (data == 1)
                    {
                        accelUnit = "m/s²";
                    }
                    else if (data == 2)
                    {
                        accelUnit = "%";
                    }
                    else
                    {
                        accelUnit = "g";
                    }
                }
                else
                {
                    accelUnit = "g";
                }

                data = (int?)Registry.GetValue(keyName, "OverrideImperialMetricUnit", null);
                if (data != null)
                {
                    if (data == 1)
                    {
                        metric = true;
                    }
                    else
                    {
                        metric = false;
                    }
                }
                else
                {
                    metric = true;
                }

                data = (int?)Registry.GetValue(keyName, "SelLanguage", null);
                if (data != null)
                {
                    AvailableLanguages lang = AvailableLanguages.LANG_ID_ENGLISH;
                    // A stored integer parses even when no language has that number.
                    Enum.TryParse(data.ToString(), out lang);
                    languages.CurrLanguage = lang;
                }

                data = (int?)Registry.GetValue(keyName, "SerialPort", null);
                if (data != null)
                {
                    // Rebuilds the port name, so a stored 7 becomes "COM7".
                    portSerial = "COM" + data;
                }
                data = (int?)Registry.GetValue(keyName, "USBPort", null);
                if (data != null)
                {
                    portUSB = "COM" + data;
                }
                data = (int?)Registry.GetValue(keyName, "BluetoothPort", null);
                if (data != null)
                {
                    portBT = "COM" + data;
                }

                data = (int?)Registry.GetValue(keyName, "CommMethod", null);
                if (data != null)
                {
                    CommOptions comm = CommOptions.COMM_RS232;
                    // A stored number with no matching name still parses and becomes
                    // lastConnection. A failed parse gives 0, which is COMM_RS232.
                    Enum.TryParse(data.ToString(), out comm);
                    lastConnection = comm;
                }

            }
            catch
            {
            }

        }
    }
}
