/*
 * Turns a Phrases code into display text for the user interface, using three hard-coded tables:
 * English, French and Spanish. Each table is a switch that returns one string literal per code.
 * The class keeps one piece of state, the current language, which Translate reads on every call.
 * TranslateSpecificLanguage ignores that state and takes the language as an argument. Nothing is
 * cached and no setup call is needed, so a change to CurrLanguage shows in the very next lookup.
 * Lookups that match nothing return short marker strings instead of throwing: "<!>" for an unknown
 * language and "<#>" for an unknown phrase code.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;

namespace MiniPlusOBMENO
{
/// <summary>
/// The phrase text lives only in the private switch methods below, not in instance fields. No
/// method here reads any other member, so the selected language is the only per-instance state that
/// changes what a lookup returns. Two instances with the same CurrLanguage give identical results
/// for every call.
/// </summary>
public class Languages
{
    /// <summary>
    /// Holds the language chosen for the interface. This class only stores and returns it;
    /// nothing here checks that it is a defined AvailableLanguages value.
    /// </summary>
    private AvailableLanguages currLanguage;
    /// <summary>
    /// A plain pass-through to the backing field, with no change notification. Nothing in this
    /// class signals a new value, so text already placed on screen stays as it was until a caller
    /// asks for it again. Setting it affects later Translate calls only. TranslateSpecificLanguage
    /// takes its language as a parameter and never reads this value.
    /// </summary>
    public AvailableLanguages CurrLanguage { get => currLanguage; set => currLanguage = value; }
    public Dictionary<string, string> English = new Dictionary<string, string>() {
    };
    /// <summary>
    /// Resolves a phrase for the stored language, reading currLanguage afresh on each call so the
    /// result follows the latest value set through CurrLanguage. Example: with CurrLanguage set to
    /// LANG_ID_ENGLISH, Translate(Phrases.LSTR_SAVEAS) takes the English case and returns "Save
    /// As".
    /// </summary>
    public string Translate(Phrases PhraseCode)
    {
        // Only LANG_ID_ENGLISH has a case in this switch. Every other stored value, including
        // LANG_ID_FRENCH, LANG_ID_SPANISH and any integer cast to the enum, leaves the switch
        // without returning and reaches the statement after it.
        switch (currLanguage)
        {
            case AvailableLanguages.LANG_ID_ENGLISH: return TranslateEnglish(PhraseCode);

        }
        // This fallback also draws from TranslateEnglish, so for any stored value Translate
        // returns either an English string or "<#>". It can never yield the "<!>" marker, which
        // only TranslateSpecificLanguage produces.
        return TranslateEnglish(PhraseCode);
    }
    /// <summary>
    /// Looks up a phrase in the language the caller passes, without reading or changing
    /// currLanguage. Example: TranslateSpecificLanguage(Phrases.LSTR_LEFT,
    /// AvailableLanguages.LANG_ID_FRENCH) returns "Gauche" whatever CurrLanguage holds. This is the
    /// only method in the class that reaches the French and Spanish tables.
    /// </summary>
    public string TranslateSpecificLanguage(Phrases PhraseCode,AvailableLanguages language)
    {
        switch (language)
        {
            // Each listed language maps to its own private table. The three tables share no code,
            // so a phrase added to one must be added to the others by hand, or those languages
            // return "<#>" for it.
            case AvailableLanguages.LANG_ID_ENGLISH: return TranslateEnglish(PhraseCode);
            case AvailableLanguages.LANG_ID_FRENCH: return TranslateFrench(PhraseCode);
            case AvailableLanguages.LANG_ID_SPANISH: return TranslateSpanish(PhraseCode);
            // Returned for any language value with no case above, for example an integer cast to
            // AvailableLanguages that matches none of the three. It differs from the "<#>" the
            // tables return, so on-screen "<!>" points at the language argument, while "<#>"
            // points at the phrase code.
            default: return "<!>";
        }

    }
    /// <summary>
    /// Maps each phrase code to its English text, one case per code. The results are compile-time
    /// literals, so the lookup allocates nothing and cannot fail at runtime. Both Translate and
    /// TranslateSpecificLanguage end here for English, and Translate ends here for every language.
    /// </summary>
    private string TranslateEnglish(Phrases PhraseCode)
    {
        switch (PhraseCode)
        {

            // The text comes back exactly as written, lower case included. No casing, trimming or
            // formatting is applied anywhere in this class, so callers that need capitals or
            // punctuation must add them.
            case Phrases.LSTR_LEFT: return "left";
            case Phrases.LSTR_RIGHT: return "right";
            case Phrases.LSTR_AVG_CRUISING_DECEL: return "Avg. cruising decel.";
            case Phrases.LSTR_TIME_S: return "Time (s)";
            case Phrases.LSTR_FWD_DECEL: return "Fwd Decel.";
            case Phrases.LSTR_LAT_ACCEL: return "Lat Accel.";
            case Phrases.LSTR_VERT_ACCEL: return "Vert Accel.";
            case Phrases.LSTR_TEST_TIME: return "Test time";
            case Phrases.LSTR_FORWARD_DECELERATION: return "Forward Deceleration";
            case Phrases.LSTR_LATERAL_DISPLACEMENT: return "Lateral Displacement";
            case Phrases.LSTR_TEST: return "Test";
            // A complete question. Several file messages below instead begin in lower case and
            // have no subject, so they cannot stand on their own as sentences.
            case Phrases.LSTR_DO_YOU_WANT_TO_SAVE_DATA: return "Do you want to save the data?";
            case Phrases.LSTR_MSG_FAILED_TO_WRITE_TO_FILE: return "Failed to write to file";
            // Starts in lower case with no subject, so it reads as the tail of a longer message
            // rather than on its own. The read-permission text a few cases down has the same
            // shape, differing only in the word "read".
            case Phrases.LSTR_MSG_CHECK_ALREADY_IN_USE_WRITE_PERMISSION_FILE: return "check that it is not already in use and you have write permission on the file/folder";
            case Phrases.LSTR_UNTITLED: return "Untitled";
            case Phrases.LSTR_FAILED_TO_READ_FROM_FILE: return "Failed to read from file";
            case Phrases.LSTR_MSG_CHECK_NOT_IN_USE_READ_PERMISSION_FILE: return "check that it is not already in use and you have read permission on the file/folder";
            // Three words with no file name in them. The three MIN file messages that follow begin
            // with a verb and no subject, so each reads as a continuation that needs a subject
            // placed before it.
            case Phrases.LSTR_THE_FILE: return "The file";
            case Phrases.LSTR_MSG_DOES_NOT_HAVE_VALID_MINI_SIGNATURE_CORRUPTED: return "does not contain a valid Mini+ data file signature, it is either corrupted or not a valid MIN file";
            case Phrases.LSTR_MSG_MIN_FILE_GENERATED_WITH_DIFF_VERSION: return "is generated with a different version of this software and the format is currently not supported";
            case Phrases.LSTR_MSG_MIN_FILE_HAS_INVALID_DATA_CORRUPTED: return "contains invalid data, it is either corrupted or not a valid MIN file";
            case Phrases.LSTR_DOWNLOAD: return "Download";
            case Phrases.LSTR_OPEN: return "Open";
            case Phrases.LSTR_SAVEAS: return "Save As";
            case Phrases.LSTR_EXPORT: return "Export";
            case Phrases.LSTR_PRINT: return "Print";
            case Phrases.LSTR_SETTINGS: return "Settings";
            case Phrases.LSTR_ABOUT: return "About";
                
            // A short label. LSTR_CALIBRATION_DATE and LSTR_CALIBRATION_DUE further down are
            // separate codes with their own longer text, so editing one form leaves the other
            // unchanged in every table.
            case Phrases.LSTR_SERIAL_NO: return "Serial No.";
            case Phrases.LSTR_CAL_DATE: return "Last Cal";

            case Phrases.LSTR_CAL_DUE: return "Cal due";
            case Phrases.LSTR_DOWNLOAD_DATE: return "Downloaded";
            case Phrases.LSTR_TEST_DATE: return "Test date";
            case Phrases.LSTR_EXAMINER_ID: return "Examiner ID";
            case Phrases.LSTR_CUSTOMER_NAME: return "Customer name";
            case Phrases.LSTR_VEHICLE_REG: return "Vehicle reg.";
            case Phrases.LSTR_VEHICLE_TYPE: return "Vehicle Type";
            // The abbreviated form. LSTR_AVERAGE_FORWARD_DECL and LSTR_MAXIMUM_FORWARD_DECL below
            // hold the spelled-out versions, and each table translates the two sets independently.
            case Phrases.LSTR_AVE_FWD_DECEL: return "Ave fwd decel";
            case Phrases.LSTR_MAX_FWD_DECEL: return "Max fwd decel";
            case Phrases.LSTR_MFDD: return "MFDD";
            case Phrases.LSTR_ACCEL_CALC_METHOD: return "Accel. calc. method";
            case Phrases.LSTR_SPEED: return "Speed";
            case Phrases.LSTR_STOP_DISTANCE: return "Stop distance";
            case Phrases.LSTR_SIDE_SHIFT: return "Side shift";
            case Phrases.LSTR_TEST_DURATION: return "Test duration";
            case Phrases.LSTR_AVE_LAT_FWD_RATIO: return "Ave lat/fwd ratio";
            // A full warning sentence with no value inside it. LSTR_DEFAULTING_TO on the next line
            // has no trailing colon or space, so any separator before a value written after it has
            // to come from the surrounding text.
            case Phrases.LSTR_MSG_WARNING_INVALID_ACCEL_UNIT: return "Warning: The downloaded Acceleration Unit Setting contains an invalid value";
            case Phrases.LSTR_DEFAULTING_TO: return "Defaulting to";
            case Phrases.LSTR_MSG_WARNING_INVALID_METRIC_UNIT: return "Warning: The downloaded Imperial/Metric Setting contains an invalid value";
            case Phrases.LSTR_METRIC: return "Metric";
            // The two option texts have no colon, while the two unit labels after them already end
            // with one. Adding another colon around the unit labels would double it.
            case Phrases.LSTR_USE_SAME_UNIT_AS_DEVICE: return "Use the same units of measure as Mini+"; 
            case Phrases.LSTR_USE_CUSTOM_UNIT_TYPE: return "Always display tests with the following units"; 
            case Phrases.LSTR_ACCELERATION_UNIT: return "Acceleration unit:"; 
            case Phrases.LSTR_IMPERIAL_METRIC_UNIT: return "Imperial/Metric:"; 
            case Phrases.LSTR_OK: return "OK";
            case Phrases.LSTR_CANCEL: return "Cancel";
            case Phrases.LSTR_PRINTER: return "Printer";
            case Phrases.LSTR_PRINTER_TITLE: return "Title";
            case Phrases.LSTR_PRINTER_SETUP: return "Setup";
            case Phrases.LSTR_OPTIONS: return "Options";
            case Phrases.LSTR_PRINT_RANGE: return "Print Range";
            case Phrases.LSTR_PRINT_FROM: return "From";
            case Phrases.LSTR_PRINT_TO: return "To";
            case Phrases.LSTR_TESTS: return "Tests";
            case Phrases.LSTR_INCLUDE_DATA_TABLE: return "Include Data table";
            // Includes the hash sign but no trailing space, so a number written after it needs its
            // own separator. The French table drops the hash sign for this code, while the Spanish
            // table keeps it.
            case Phrases.LSTR_PAGE: return "Page";
            case Phrases.LSTR_TEST_HASH: return "Test #";
            case Phrases.LSTR_MSG_NOPRINTER_CONFIG: return "There is no printer configured on this computer.";
            case Phrases.LSTR_FIRMWARE: return "Firmware";
            case Phrases.LSTR_CALIBRATION_DATE: return "Calibration date";
            case Phrases.LSTR_CALIBRATION_DUE: return "Calibration due";
            case Phrases.LSTR_TEST_DATE_TIME: return "Test date/time";
            case Phrases.LSTR_VEHICLE_REGISTRATION: return "Vehicle Registration";
            case Phrases.LSTR_AVERAGE_FORWARD_DECL: return "Average forward deceleration"; 
            case Phrases.LSTR_MAXIMUM_FORWARD_DECL: return "Maximum forward deceleration";
            case Phrases.LSTR_AVG_CRUISING_DECEL_SRV36: return "Avg Cruising Decel. (SRV36)";
            case Phrases.LSTR_STOPPING_DISTANCE: return "Stopping distance";
            case Phrases.LSTR_SIDE_SHIFT_DISTANCE: return "Side shift distance";
            case Phrases.LSTR_LIGHT_VEHICLE: return "Light Vehicle";
            case Phrases.LSTR_HEAVY_VEHICLE: return "Heavy Vehicle";
            case Phrases.LSTR_UNKNOWN_VEHICLE: return "Unknown Vehicle";
            // The \n escape puts a bare line feed (not \r\n) into the text. The message breaks
            // onto a second line only where the display treats a lone line feed as a line break.
            case Phrases.LSTR_MSG_ERR_UPLOADING_DEVICE_NOT_RESPONDING: return "Error uploading data! Device is not responding. \nRestart the device and then try again.";
            case Phrases.LSTR_UNIT_INFORMATION: return "Unit Information"; 
            case Phrases.LSTR_TOTAL_TESTS: return "Total Tests"; 
            // A single connecting word with no surrounding spaces. Any text built around it must
            // supply the spaces on both sides.
            case Phrases.LSTR_OF: return "of"; 
            // The English status lines end with three full stops. The French table uses a single
            // ellipsis character for the same codes, so the strings differ in length as well as
            // wording.
            case Phrases.LSTR_STATUS_CONNECTING: return "Status: Connecting...";
            case Phrases.LSTR_STATUS_DOWNLOADING: return "Status: Downloading...";
            case Phrases.LSTR_STATUS_DOWNLOADCOMPLETED: return "Download Completed.";
            case Phrases.LSTR_STATUS_DISCONNECTING_NOW: return "Disconnecting now...";
            case Phrases.LSTR_SELECT_COMM_METHOD: return "Please select a communication method.";
            case Phrases.LSTR_MSG_SELECT_SERIAL_PORT: return "Please select a serial port.";
            case Phrases.LSTR_MSG_FAILED_OPEN_SERIAL_PORT: return "Failed to open serial port";
            case Phrases.LSTR_MSG_INVALID_SERIAL_PORT: return "The specified serial port is either invalid, or it is already in use by another application.";
            // A bare word. The numbered instructions further down carry their own "Step (n):"
            // prefix inside the literal, so that numbering is part of the text and must be kept in
            // step by hand if the order of steps changes.
            case Phrases.LSTR_STEP: return "Step";
            case Phrases.LSTR_MSG_INVALID_DATA_RECEIVED_BAD_TRANSFER: return "Invalid data received from AutoStop Mini+. This is possibly the result of serial communication transfer error, please retry download again.";
            case Phrases.LSTR_MSG_SPECIFY_UZBEE_PORT: return "Please specify the UZBee MACdongle virtual serial port.";
            case Phrases.LSTR_MSG_ENTER_DEVICE_SERIALNO: return "Please enter the Serial Number of the Mini+ you wish to connect to.";
            case Phrases.LSTR_MSG_SERIAL_NO_MUST_BE_POSITIVE: return "The Serial Number must be a positive numeric value.";
            case Phrases.LSTR_NEXT: return "Next";
            case Phrases.LSTR_BACK: return "Back";
            case Phrases.LSTR_FINISH: return "Finish";
            case Phrases.LSTR_MSG_NO_DATA_IN_MINIPLUS: return "There is no data in AutoStop Mini+.";
            case Phrases.LSTR_MSG_NUMBER_OF_TESTS: return "Number of tests";
            case Phrases.LSTR_DOWNLOAD_WIZARD: return "Download Wizard";
            case Phrases.LSTR_SELECT_ALL: return "Select All";
            // The two spaces after the first sentence are part of the literal and are returned
            // unchanged. The Spanish table puts a no-break space escape in the same place.
            case Phrases.LSTR_MSG_SWITCH_ON_NOW: return "If the Mini+ is currently switched off, switch it on now.  This software will automatically commence download when a connection is detected.";
            // The run of spaces before the parenthesis belongs to the returned text. Removing or
            // shortening it changes the spacing wherever the line is shown. The USB cable and
            // Bluetooth requirement lines further down use the same kind of padding.
            case Phrases.LSTR_MSG_REQUIRES_A_UZBEE_DONGLE: return "Requires a UZBee MACdongle    (Mini+ v1 only)";
            case Phrases.LSTR_MSG_IF_NOT_CONNECT_UZBEE_CONNECT_NOW: return "Step (2): If you have not connected the UZBee MACdongle to your computer, please insert it into a free USB Port now.";
            case Phrases.LSTR_MSG_REQUIRES_MACDONGLE_DRIVER: return "UZBee MACdongle requires driver installation prior to use, please refer to the UZBee MACdongle Installation Guide document for information.";
            case Phrases.LSTR_MSG_SPECIFY_UZBEE_SERIALPORT: return "Step (3): Specify the UZBee MACdongle virtual Serial Port:";
            case Phrases.LSTR_MSG_ENTER_SERIALNO: return "Step (4): Enter the Serial No. of the Mini+:";
            case Phrases.LSTR_MSG_IF_STUCK_TROUBLESHOOT: return "If you are stuck on this screen for a long time, check that you have entered the correct Serial No., make sure that the Mini+ and UZBee MACdongle have direct line of sight to each other, and try switching the Mini+ off and on again.";
            case Phrases.LSTR_MSG_REQ_SERIALCABLE_PORT: return "Requires a Serial Cable";
            case Phrases.LSTR_MSG_CONNECT_SERIAL_CABLE: return "Step (2): Please connect the Mini+ to your computer using the supplied Serial Cable - plug the male end of the cable into the bottom connector of Mini+, and connect the female end to a free Serial Port on your computer.";
            case Phrases.LSTR_MSG_SPECIFY_SERIAL_PORT: return "Step (3): Specify the Serial Port you have connected the Serial Cable to on your computer:";
            case Phrases.LSTR_MSG_SERIAL_TROUBLESHOOT: return "If you are stuck on this screen for a long time, make sure the Serial Cable is firmly plugged in on both ends, check that you have selected the correct Serial Port, and try switching the Mini+ off and on again.";
            // The \"Test?\" escapes put literal double quotes around the word in the output. The
            // USB and Bluetooth step texts below use the same escapes.
            case Phrases.LSTR_MSG_USB_TROUBLESHOOT: return "If you are stuck on this screen for a long time, check that you have selected the correct COM Port, and try unplugging the USB cable, switching the Mini+ off and on again, then plugging the USB cable in again after the screen displays \"Test?\".";
            case Phrases.LSTR_MSG_SELECT_COMM_METHOD: return "Step (1): Please select communication method:";
            case Phrases.LSTR_STATUS_WAITING_CONNECTION: return "Status: Waiting for connection...";
            case Phrases.LSTR_RF_CONNECTION: return "RF Connection";
            case Phrases.LSTR_SERIAL_CONNECTION: return "Serial Connection";
            // This table names the languages in English. LSTR_SPANISH sits further down, not
            // beside these two, so all three codes need checking when language names are edited.
            case Phrases.LSTR_LANGUAGE: return "Language";
            case Phrases.LSTR_ENGLISH: return "English";
            case Phrases.LSTR_FRENCH: return "French";

            case Phrases.LSTR_MSG_REQ_USBCABLE: return "Requires a USB Cable                   (Mini+ v2 or above)";
            case Phrases.LSTR_MSG_REQ_BLUETOOTH_INT: return "Requires a Bluetooth interface   (Mini+ v2 or above)";
            case Phrases.LSTR_MSG_USB_STEP2: return "Step (2): Please make sure your Mini+ is turned ON and the screen is showing \"Test?\". Connect the device to the PC via the supplied USB cable only once the screen shows \"Test?\".";
            case Phrases.LSTR_MSG_USB_STEP3: return "Step (3): Specify the COM port used by the USB interface on your computer:";
            case Phrases.LSTR_MSG_BLUETOOTH_STEP2: return "Step (2): Please make sure your Mini+ is turned ON and the screen is showing \"Test?\". Pair your PC with the brake meter via the PC's Bluetooth interface. The bluetooth passkey (PIN) for Mini+ is 0000.";
            case Phrases.LSTR_MSG_BLUETOOTH_STEP3: return "Step (3): Specify the COM port used by the Bluetooth interface on your computer:";

            case Phrases.LSTR_MODEL_TYPE: return "Model type";
            case Phrases.LSTR_EFFICIENCY: return "Efficiency";
            case Phrases.LSTR_INSUFFICIENT: return "Insufficient";

            case Phrases.LSTR_LATITUDE: return "Latitude";
            case Phrases.LSTR_LONGITUDE: return "Longitude";

            case Phrases.LSTR_USB_CONNECTION: return "USB Connection";
            case Phrases.LSTR_SPANISH: return "Spanish";

            case Phrases.LSTR_SERVICE_BRAKE: return "Service Brake Test";
            case Phrases.LSTR_PARKING_BRAKE: return "Parking Brake Test";

            case Phrases.LSTR_SAVE: return "Save";

            case Phrases.LSTR_SERVICE_EFFICIENCY: return "Service Brake Efficiency";
            case Phrases.LSTR_PARKING_EFFICIENCY: return "Parking Brake Efficiency";
            // This case and those that follow, through LSTR_NO_PARKING_TEST_CONFIRM, cover brake
            // test selection and publishing. The French and Spanish tables hold the same codes in
            // the same order, which makes side-by-side comparison straightforward.
            case Phrases.LSTR_SELECT_TESTS_BEFORE_SUBMIT: return "Please select the service and/or parking brake tests before submitting brake test results.";

            case Phrases.LSTR_CONNECT_OBMENO: return "Connect with OBMENO";
            case Phrases.LSTR_WORKORDER_NUMBER: return "Work Order Number";
            case Phrases.LSTR_PUBLISH: return "Publish";
            case Phrases.LSTR_REGO_NO_MATCH: return "The registration numbers of the service and parking brake tests must match.";
            case Phrases.LSTR_NO_INTERNET: return "There's no internet connection. Please connect your PC to internet.";
            // Ends with a colon and no trailing space, so it reads as a prefix for further text.
            // The two certificate errors after it are complete sentences.
            case Phrases.LSTR_ERROR_CERT_DIR: return "Error: Could not open certificate directory:";

            case Phrases.LSTR_ERROR_CERT_PROPERTIES: return "Error: Could not open certificate properties file.";

            case Phrases.LSTR_ERROR_CERT_FORMAT: return "Error: Certificate properties file was in an invalid format";
            case Phrases.LSTR_CERT_ERROR: return "Certificate Error";
            case Phrases.LSTR_ERROR_TIMEOUT: return "Error: Timeout.";
            case Phrases.LSTR_COULD_NOT_CONNECT: return "Could not connect to the OBMENO server.";
            case Phrases.LSTR_CONNECTION_ERROR: return "Connection Error";
            // The \r\n\r\n pair ends the first paragraph and leaves one blank line before the
            // second.
            case Phrases.LSTR_SELECT_WORK_ORDER: return "Please select a work order to be able to publish data.\r\n\r\nIf no work orders are available, please ensure that a work order exists with the correct vehicle registration number, then try closing and reopening this window."; 
            case Phrases.LSTR_NO_WORK_ORDER: return "No Work Order Selected";
            // Has no trailing space, so a number placed after it needs its own separator. Only the
            // texts that follow a number carry a leading space.
            case Phrases.LSTR_TEST_NUMBER: return "Test number";
            // The leading space is deliberate. The text is appended directly after a test number,
            // e.g. "Test number 4" + this, giving "Test number 4 has been successfully published
            // to the OBMENO."
            case Phrases.LSTR_HAS_BEEN_PUBLISHED: return " has been successfully published to the OBMENO.";
            // A short heading, separate from the per-test sentence above it. LSTR_PUBLISH_FAIL is
            // its counterpart for the failure outcome.
            case Phrases.LSTR_PUBLISH_SUCCESS: return "Publish Successful."; 
            // The failure counterpart to LSTR_HAS_BEEN_PUBLISHED, and it also starts with a space.
            // Trimming either string would run its first word straight into whatever precedes it.
            case Phrases.LSTR_COULD_NOT_PUBLISH: return " could not be published to the OBMENO. Please try again.";
            case Phrases.LSTR_PUBLISH_FAIL: return "Publish Failed";
            // Worded as a yes/no question, unlike the error and status texts around it. The
            // parking brake version on the next line differs only in the test name.
            case Phrases.LSTR_NO_SERVICE_TEST_CONFIRM: return "You have not selected a service brake test result. Continue to OBMENO submission?";
            case Phrases.LSTR_NO_PARKING_TEST_CONFIRM: return "You have not selected a parking brake test result. Continue to OBMENO submission?";


                // Catches every code without a case in this switch, for example an integer cast to
                // Phrases that matches no member. Returning "<#>" instead of throwing means a gap
                // shows up as visible text rather than as an exception.
                default: return "<#>";
        }
    }

    /// <summary>
    /// The same shape as TranslateEnglish, keyed by the same Phrases codes in largely the same
    /// order. It is reached only through TranslateSpecificLanguage with LANG_ID_FRENCH, never
    /// through Translate.
    /// </summary>
    private string TranslateFrench(Phrases PhraseCode)
    {
        switch (PhraseCode)
        {
            case Phrases.LSTR_LEFT: return "Gauche";
            case Phrases.LSTR_RIGHT: return "Droite";
            case Phrases.LSTR_AVG_CRUISING_DECEL: return "Decel. Moy. (SRV36";
            case Phrases.LSTR_TIME_S: return "Duree (s)";
            case Phrases.LSTR_FWD_DECEL: return "Decel front";
            case Phrases.LSTR_LAT_ACCEL: return "Accel later";
            case Phrases.LSTR_VERT_ACCEL: return "Accel vert";
            case Phrases.LSTR_TEST_TIME: return "Heure de l'essai";
            case Phrases.LSTR_FORWARD_DECELERATION: return "Freinage";
            case Phrases.LSTR_LATERAL_DISPLACEMENT: return "Derive laterale";
            case Phrases.LSTR_TEST: return "Test";
            case Phrases.LSTR_DO_YOU_WANT_TO_SAVE_DATA: return "Sauvegarder les donnees ?";
            case Phrases.LSTR_MSG_FAILED_TO_WRITE_TO_FILE: return "Erreur a l'ecriture du fichier";
            case Phrases.LSTR_MSG_CHECK_ALREADY_IN_USE_WRITE_PERMISSION_FILE: return "Verifier que le fichier n'est pas deja utilise et que vous avez les droits de modification";
            case Phrases.LSTR_UNTITLED: return "Sans nom";
            case Phrases.LSTR_FAILED_TO_READ_FROM_FILE: return "lecture erronee";
            case Phrases.LSTR_MSG_CHECK_NOT_IN_USE_READ_PERMISSION_FILE: return "Verifier que le fichier n'est pas deja utilise et que vous avez les droits de lecture";
            case Phrases.LSTR_THE_FILE: return "Fichier";
            case Phrases.LSTR_MSG_DOES_NOT_HAVE_VALID_MINI_SIGNATURE_CORRUPTED: return "Fichier invalide ou corrompu, incompatible avec MiniPlus";
            case Phrases.LSTR_MSG_MIN_FILE_GENERATED_WITH_DIFF_VERSION: return "Fichier provenant d'un version de logiciel incompatible";
            case Phrases.LSTR_MSG_MIN_FILE_HAS_INVALID_DATA_CORRUPTED: return "Fichier invalide ou corrompu";
            case Phrases.LSTR_DOWNLOAD: return "Telechargement";
            case Phrases.LSTR_OPEN: return "Ouvrir";
            case Phrases.LSTR_SAVEAS: return "Enregistrer sous";
            case Phrases.LSTR_EXPORT: return "Exporter Format EXCEL";
            case Phrases.LSTR_PRINT: return "Imprimer";
            case Phrases.LSTR_SETTINGS: return "Configurer";
            case Phrases.LSTR_ABOUT: return "A propos de";
            // This literal holds a non-ASCII character, as do a few others in this table and many
            // in the Spanish one. The source file's encoding must be preserved when editing, or
            // the text shown will change.
            case Phrases.LSTR_SERIAL_NO: return "N° de Serie";
            case Phrases.LSTR_CAL_DATE: return "Ajuste le";
            case Phrases.LSTR_CAL_DUE: return "Blocage le";
            case Phrases.LSTR_DOWNLOAD_DATE: return "Date de telechargement";
            case Phrases.LSTR_TEST_DATE: return "Date de l'essai";
            case Phrases.LSTR_EXAMINER_ID: return "ID Inspecteur";
            case Phrases.LSTR_CUSTOMER_NAME: return "Nom du client";
            case Phrases.LSTR_VEHICLE_REG: return "N° d'Immatriculation";
            case Phrases.LSTR_VEHICLE_TYPE: return "Type Vehicule";
            case Phrases.LSTR_AVE_FWD_DECEL: return "Decel Moy (SRV36)";
            case Phrases.LSTR_MAX_FWD_DECEL: return "Decel Max";
            case Phrases.LSTR_MFDD: return "MFDD";
            case Phrases.LSTR_ACCEL_CALC_METHOD: return "Methode de Calcul";
            case Phrases.LSTR_SPEED: return "Vitesse";
            case Phrases.LSTR_STOP_DISTANCE: return "Distance d'arret";
            case Phrases.LSTR_SIDE_SHIFT: return "Derive laterale";
            case Phrases.LSTR_TEST_DURATION: return "Duree de l'essai";
            case Phrases.LSTR_AVE_LAT_FWD_RATIO: return "Taux de deviation";
            case Phrases.LSTR_MSG_WARNING_INVALID_ACCEL_UNIT: return "Attention : Les valeurs d'acceleration telechargees contiennent une valeur invalide";
            case Phrases.LSTR_DEFAULTING_TO: return "Defaut :";
            case Phrases.LSTR_MSG_WARNING_INVALID_METRIC_UNIT: return "Attention : Les valeurs Imperiales/Metriques telechargees contiennent une valeur invalide";
            case Phrases.LSTR_METRIC: return "Metrique";
            case Phrases.LSTR_USE_SAME_UNIT_AS_DEVICE: return "Utiliser les memes unites que Mini+";
            case Phrases.LSTR_USE_CUSTOM_UNIT_TYPE: return "Afficher avec les unites suivantes";
            case Phrases.LSTR_ACCELERATION_UNIT: return "Unite acceleration:";
            case Phrases.LSTR_IMPERIAL_METRIC_UNIT: return "Imperial/Metrique:";
            case Phrases.LSTR_OK: return "OK";
            // LSTR_CANCEL here and LSTR_BACK further down both return "Retour". They remain
            // separate codes, so changing one leaves the other as it is, but in French output they
            // cannot be told apart.
            case Phrases.LSTR_CANCEL: return "Retour";
            case Phrases.LSTR_PRINTER: return "Imprimante";
            case Phrases.LSTR_PRINTER_TITLE: return "Nom";
            // Gives the same word as LSTR_OPTIONS on the next line, so both labels read
            // identically in French.
            case Phrases.LSTR_PRINTER_SETUP: return "Options";
            case Phrases.LSTR_OPTIONS: return "Options";
            case Phrases.LSTR_PRINT_RANGE: return "zone d'impression";
            // The same text as LSTR_OF further down. As with the English fragments, there are no
            // surrounding spaces.
            case Phrases.LSTR_PRINT_FROM: return "de";
            case Phrases.LSTR_PRINT_TO: return "a";
            case Phrases.LSTR_TESTS: return "tests";
            case Phrases.LSTR_INCLUDE_DATA_TABLE: return "Inclure la table des donnees";
            case Phrases.LSTR_PAGE: return "Page";
            // Unlike the English "Test #", this literal has no hash sign, so the French text after
            // it differs in more than wording.
            case Phrases.LSTR_TEST_HASH: return "Test";
            case Phrases.LSTR_MSG_NOPRINTER_CONFIG: return "Pas d'imprimante configuree";
            case Phrases.LSTR_FIRMWARE: return "Version Programme";
            case Phrases.LSTR_CALIBRATION_DATE: return "Ajuste le";
            case Phrases.LSTR_CALIBRATION_DUE: return "Blocage le";
            case Phrases.LSTR_TEST_DATE_TIME: return "Date et heure de l'essai";
            case Phrases.LSTR_VEHICLE_REGISTRATION: return "N° d'Immatriculation";
            case Phrases.LSTR_AVERAGE_FORWARD_DECL: return "Decel Moy frontale";
            case Phrases.LSTR_MAXIMUM_FORWARD_DECL: return "Decel Max";
            case Phrases.LSTR_AVG_CRUISING_DECEL_SRV36: return "Decel Moy (SRV36)";
            case Phrases.LSTR_STOPPING_DISTANCE: return "Distance d'arret";
            case Phrases.LSTR_SIDE_SHIFT_DISTANCE: return "Derive laterale";
            case Phrases.LSTR_LIGHT_VEHICLE: return "Vehicules legers";
            case Phrases.LSTR_HEAVY_VEHICLE: return "Vehicules lourds";
            case Phrases.LSTR_UNKNOWN_VEHICLE: return "Vehicule inconnu";
            case Phrases.LSTR_MSG_ERR_UPLOADING_DEVICE_NOT_RESPONDING: return "Erreur telechargement. Pas de communication. Rallumer l'appareil et reessayer";
            case Phrases.LSTR_UNIT_INFORMATION: return "Donnees de l'appareil";
            case Phrases.LSTR_TOTAL_TESTS: return "Nb de Tests";
            case Phrases.LSTR_OF: return "de";
            // Ends with a single ellipsis character rather than three full stops. Code that
            // measures or compares these status strings must not assume the English punctuation.
            case Phrases.LSTR_STATUS_CONNECTING: return "Status: Connexion…";
            case Phrases.LSTR_STATUS_DOWNLOADING: return "Status: Telechargement…";
            case Phrases.LSTR_STATUS_DOWNLOADCOMPLETED: return "Chargement termine";
            case Phrases.LSTR_STATUS_DISCONNECTING_NOW: return "Deconnecter maintenant…";
            case Phrases.LSTR_SELECT_COMM_METHOD: return "Choisir la methode de communication ( RS232 - UZBee";
            case Phrases.LSTR_MSG_SELECT_SERIAL_PORT: return "Choisir le Port COM";
            case Phrases.LSTR_MSG_FAILED_OPEN_SERIAL_PORT: return "Erreur a l'ouverture du Port COM.";
            case Phrases.LSTR_MSG_INVALID_SERIAL_PORT: return "Le N° du Port COM est invalide ou deja utilise.";
            case Phrases.LSTR_STEP: return "Etape";
            case Phrases.LSTR_MSG_INVALID_DATA_RECEIVED_BAD_TRANSFER: return "Erreur de communication. Ressayer le telechargement.";
            case Phrases.LSTR_MSG_SPECIFY_UZBEE_PORT: return "Choisir le Port de communication virtuel de la cle UZBee\"";
            case Phrases.LSTR_MSG_ENTER_DEVICE_SERIALNO: return "Entrer le N° de Serie du Mini+ que vous voulez connecter.";
            case Phrases.LSTR_MSG_SERIAL_NO_MUST_BE_POSITIVE: return "Le N° de Serie est une valeur numerique positive";
            case Phrases.LSTR_NEXT: return "Suivant";
            case Phrases.LSTR_BACK: return "Retour";
            case Phrases.LSTR_FINISH: return "Termine";
            case Phrases.LSTR_MSG_NO_DATA_IN_MINIPLUS: return "Pas de test sauvegarde";
            case Phrases.LSTR_MSG_NUMBER_OF_TESTS: return "Nombre de tests";
            // Returns the same word as LSTR_DOWNLOAD, so the two codes give identical French text.
            case Phrases.LSTR_DOWNLOAD_WIZARD: return "Telechargement";
            case Phrases.LSTR_SELECT_ALL: return "Tous selectionner";
            case Phrases.LSTR_MSG_SWITCH_ON_NOW: return "Si le MiniPlus est eteint, appuyer sur ON/OFF : le telechargement commencera automatiquement a la detection de la connexion.";
            case Phrases.LSTR_MSG_REQUIRES_A_UZBEE_DONGLE: return "Necessite une cle UZBee et un Port USB disponible sur le PC";
            case Phrases.LSTR_MSG_IF_NOT_CONNECT_UZBEE_CONNECT_NOW: return "Etape (2): Si la cle UZBee nest pas connectee, il faut l'inserer dans un Port USB libre.";
            case Phrases.LSTR_MSG_REQUIRES_MACDONGLE_DRIVER: return "L'utilisation de la cle UZBee necessite l'installation d'un driver. Se reporter au manuel d'installation.";
            case Phrases.LSTR_MSG_SPECIFY_UZBEE_SERIALPORT: return "Etape (3): Choisir le Port de communication virtuel de la cle UZBee";
            case Phrases.LSTR_MSG_ENTER_SERIALNO: return "Etape (4): Entrer le N° de serie du MiniPlus";
            case Phrases.LSTR_MSG_IF_STUCK_TROUBLESHOOT: return "Si cet ecran reste inactif longtemps, verifier que le numero de serie saisi est correct, et que la communication entre MiniPlus et la cle USB est permanente. Eteindre et rallumer MiniPlus.";
            case Phrases.LSTR_MSG_REQ_SERIALCABLE_PORT: return "Necessite un cable serie et un Port COM disponible sur le PC";
            case Phrases.LSTR_MSG_CONNECT_SERIAL_CABLE: return "Etape (2) Connecter le Mini+ au PC avec le cable RS232 .";
            case Phrases.LSTR_MSG_SPECIFY_SERIAL_PORT: return "Etape (3) Choisir le Port COM";
            case Phrases.LSTR_MSG_SERIAL_TROUBLESHOOT: return "Si cet ecran reste inactif longtemps, verifier que le cable serie est correctement connecte aux deux extremites, et que le Port COM selectionne est correct. Eteindre puis rallumer MiniPlus.";

            case Phrases.LSTR_MSG_SELECT_COMM_METHOD: return "Etape (1): Choix du Mode de telechargement";
            case Phrases.LSTR_STATUS_WAITING_CONNECTION: return "Status: Attente de connexion";
            case Phrases.LSTR_RF_CONNECTION: return "\"Connex. sans fil";
            case Phrases.LSTR_SERIAL_CONNECTION: return "Connexion RS232";
            case Phrases.LSTR_LANGUAGE: return "Langue";
            case Phrases.LSTR_ENGLISH: return "English";
            case Phrases.LSTR_FRENCH: return "French";

            case Phrases.LSTR_MSG_REQ_USBCABLE: return "Necessite un cable USB (Mini + v2 ou ci-dessus)";
            case Phrases.LSTR_MSG_REQ_BLUETOOTH_INT: return "Necessite une interface Bluetooth (Mini + v2 ou ci-dessus)";
            case Phrases.LSTR_MSG_USB_STEP2: return "Etape (2): Se il vous plait faire que votre Mini + est activee. Branchez l'appareil a l'ordinateur via le cable USB fourni.";
            case Phrases.LSTR_MSG_USB_STEP3: return "Etape (3): Specifiez le port COM utilise par l'interface USB sur votre ordinateur:";
            case Phrases.LSTR_MSG_BLUETOOTH_STEP2: return "Etape (2): Se il vous plait faire que votre Mini + est activee. Associez votre ordinateur avec le compteur de frein via l'interface Bluetooth du PC. Le mot de passe Bluetooth (PIN) pour Mini + est 0000.";
            case Phrases.LSTR_MSG_BLUETOOTH_STEP3: return "Etape (3): Specifiez le port COM utilise par l'interface Bluetooth sur votre ordinateur:";

            case Phrases.LSTR_MODEL_TYPE: return "Type de modele";
            case Phrases.LSTR_EFFICIENCY: return "Efficacite";
            case Phrases.LSTR_INSUFFICIENT: return "Insuffisante";

            case Phrases.LSTR_LATITUDE: return "Latitude";
            case Phrases.LSTR_LONGITUDE: return "Longitude";

            case Phrases.LSTR_USB_CONNECTION: return "Connexion USB";
            // Names the language in French. Each table gives its own wording for LSTR_ENGLISH,
            // LSTR_FRENCH and LSTR_SPANISH, so the three tables must be checked together when
            // language names are edited.
            case Phrases.LSTR_SPANISH: return "Espagnol";
            case Phrases.LSTR_SERVICE_BRAKE: return "Service Brake Test";
            case Phrases.LSTR_PARKING_BRAKE: return "Parking Brake Test";

            case Phrases.LSTR_SAVE: return "Save";

            case Phrases.LSTR_SERVICE_EFFICIENCY: return "Service Brake Efficiency";
            case Phrases.LSTR_PARKING_EFFICIENCY: return "Parking Brake Efficiency";
            case Phrases.LSTR_SELECT_TESTS_BEFORE_SUBMIT: return "Please select the service and/or parking brake tests before submitting brake test results.";

            case Phrases.LSTR_CONNECT_OBMENO: return "Connect with OBMENO";
            case Phrases.LSTR_WORKORDER_NUMBER: return "Work Order Number";
            case Phrases.LSTR_PUBLISH: return "Publish";
            case Phrases.LSTR_REGO_NO_MATCH: return "The registration numbers of the service and parking brake tests must match.";
            case Phrases.LSTR_NO_INTERNET: return "There's no internet connection. Please connect your PC to internet.";
            case Phrases.LSTR_ERROR_CERT_DIR: return "Error: Could not open certificate directory:";

            case Phrases.LSTR_ERROR_CERT_PROPERTIES: return "Error: Could not open certificate properties file.";

            case Phrases.LSTR_ERROR_CERT_FORMAT: return "Error: Certificate properties file was in an invalid format";
            case Phrases.LSTR_CERT_ERROR: return "Certificate Error";
            case Phrases.LSTR_ERROR_TIMEOUT: return "Error: Timeout.";
            case Phrases.LSTR_COULD_NOT_CONNECT: return "Could not connect to the OBMENO server.";
            case Phrases.LSTR_CONNECTION_ERROR: return "Connection Error";
            case Phrases.LSTR_SELECT_WORK_ORDER: return "Please select a work order to be able to publish data.\r\n\r\nIf no work orders are available, please ensure that a work order exists with the correct vehicle registration number, then try closing and reopening this window.";
            case Phrases.LSTR_NO_WORK_ORDER: return "No Work Order Selected";
            case Phrases.LSTR_TEST_NUMBER: return "Test number";
            case Phrases.LSTR_HAS_BEEN_PUBLISHED: return " has been successfully published to the OBMENO.";
            case Phrases.LSTR_PUBLISH_SUCCESS: return "Publish Successful.";
            case Phrases.LSTR_COULD_NOT_PUBLISH: return " could not be published to the OBMENO. Please try again.";
            case Phrases.LSTR_PUBLISH_FAIL: return "Publish Failed";
            case Phrases.LSTR_NO_SERVICE_TEST_CONFIRM: return "You have not selected a service brake test result. Continue to OBMENO submission?";
            case Phrases.LSTR_NO_PARKING_TEST_CONFIRM: return "You have not selected a parking brake test result. Continue to OBMENO submission?";

            // As in the English table, this returns "<#>" for any code without a case here. The
            // French and English switches are written separately, so a code can have a case in one
            // and not the other, and only this default would show it.
            default: return "<#>";
        }
    }




    /// <summary>
    /// The Spanish table, reached only through TranslateSpecificLanguage with LANG_ID_SPANISH. Many
    /// literals here contain accented letters, so the same source-encoding rule as the French table
    /// applies.
    /// </summary>
    private string TranslateSpanish(Phrases PhraseCode)
    {
        switch (PhraseCode)
        {
            case Phrases.LSTR_LEFT: return "izquierdo";
            case Phrases.LSTR_RIGHT: return "derecha";
            case Phrases.LSTR_AVG_CRUISING_DECEL: return "Velocidad media de crucero Deceleración";
            case Phrases.LSTR_TIME_S: return "Tiempo (s)";
            case Phrases.LSTR_FWD_DECEL: return "Desaceleración hacia adelante";
            case Phrases.LSTR_LAT_ACCEL: return "Aceleración lateral";
            case Phrases.LSTR_VERT_ACCEL: return "Aceleración vertical";
            case Phrases.LSTR_TEST_TIME: return "Tiempo de prueba";
            case Phrases.LSTR_FORWARD_DECELERATION: return "Desaceleración hacia adelante";
            case Phrases.LSTR_LATERAL_DISPLACEMENT: return "Desplazamiento lateral";
            case Phrases.LSTR_TEST: return "Prueba";
            case Phrases.LSTR_DO_YOU_WANT_TO_SAVE_DATA: return "Quieres guardar los datos?";
            case Phrases.LSTR_MSG_FAILED_TO_WRITE_TO_FILE: return "No se pudo escribir en el archivo";
            case Phrases.LSTR_MSG_CHECK_ALREADY_IN_USE_WRITE_PERMISSION_FILE: return "compruebe que no esté ya en uso y que tenga permiso de escritura en el archivo/carpeta";
            case Phrases.LSTR_UNTITLED: return "Untitled";
            case Phrases.LSTR_FAILED_TO_READ_FROM_FILE: return "No se pudo leer el archivo";
            case Phrases.LSTR_MSG_CHECK_NOT_IN_USE_READ_PERMISSION_FILE: return "compruebe que no esté ya en uso y que tenga permiso de lectura en el archivo/carpeta";
            case Phrases.LSTR_THE_FILE: return "El archivo";
            case Phrases.LSTR_MSG_DOES_NOT_HAVE_VALID_MINI_SIGNATURE_CORRUPTED: return "no contiene una firma de archivo de datos Mini+ válida, está dañado o no es un archivo MIN válido";
            case Phrases.LSTR_MSG_MIN_FILE_GENERATED_WITH_DIFF_VERSION: return "se genera con una versión diferente de este software y el formato no es compatible actualmente";
            case Phrases.LSTR_MSG_MIN_FILE_HAS_INVALID_DATA_CORRUPTED: return "contiene datos no válidos, está dañado o no es un archivo MIN válido";
            case Phrases.LSTR_DOWNLOAD: return "Descargar";
            case Phrases.LSTR_OPEN: return "Abrir";
            case Phrases.LSTR_SAVEAS: return "Guardar como";
            case Phrases.LSTR_EXPORT: return "Exportar";
            case Phrases.LSTR_PRINT: return "Imprimir";
            case Phrases.LSTR_SETTINGS: return "Configuración";
            case Phrases.LSTR_ABOUT: return "Acerca";
            case Phrases.LSTR_SERIAL_NO: return "N.º de serie";
            case Phrases.LSTR_CAL_DATE: return "Última calibración";
            case Phrases.LSTR_CAL_DUE: return "Calibración debida";
            case Phrases.LSTR_DOWNLOAD_DATE: return "Descargó";
            case Phrases.LSTR_TEST_DATE: return "Fecha de la prueba";
            case Phrases.LSTR_EXAMINER_ID: return "ID del Evaluador";
            case Phrases.LSTR_CUSTOMER_NAME: return "Nombre Cliente";
            case Phrases.LSTR_VEHICLE_REG: return "Vehiculo Reg.";
            case Phrases.LSTR_VEHICLE_TYPE: return "Tipo de vehículo";
            case Phrases.LSTR_AVE_FWD_DECEL: return "Deceleración media hacia adelante";
            case Phrases.LSTR_MAX_FWD_DECEL: return "Deceleración máxima hacia adelante";
            case Phrases.LSTR_MFDD: return "MFDD";
            case Phrases.LSTR_ACCEL_CALC_METHOD: return "Método de cálculo de aceleración";
            case Phrases.LSTR_SPEED: return "Velocidad";
            case Phrases.LSTR_STOP_DISTANCE: return "Distancia de parada";
            case Phrases.LSTR_SIDE_SHIFT: return "Trans Lateral";
            case Phrases.LSTR_TEST_DURATION: return "Duración de la prueba";
            case Phrases.LSTR_AVE_LAT_FWD_RATIO: return "Relación lateral/delantera media";
            case Phrases.LSTR_MSG_WARNING_INVALID_ACCEL_UNIT: return "Advertencia: La configuración de la unidad de aceleración descargada contiene un valor no válido";
            // Like the English and French versions, this has no trailing colon or space, so the
            // separator before a following value comes from elsewhere.
            case Phrases.LSTR_DEFAULTING_TO: return "El valor predeterminado es";
            case Phrases.LSTR_MSG_WARNING_INVALID_METRIC_UNIT: return "Advertencia: La configuración imperial/métrica descargada contiene un valor no válido";
            case Phrases.LSTR_METRIC: return "Métrico";
            case Phrases.LSTR_USE_SAME_UNIT_AS_DEVICE: return "Usa las mismas unidades de medida que Mini+";
            case Phrases.LSTR_USE_CUSTOM_UNIT_TYPE: return "Muestre siempre las pruebas con las siguientes unidades";
            case Phrases.LSTR_ACCELERATION_UNIT: return "Unidad de aceleración";
            case Phrases.LSTR_IMPERIAL_METRIC_UNIT: return "Imperial/Métrico:";
            case Phrases.LSTR_OK: return "OK";
            case Phrases.LSTR_CANCEL: return "Cancelar";
            case Phrases.LSTR_PRINTER: return "Impresor";
            case Phrases.LSTR_PRINTER_TITLE: return "Título";
            case Phrases.LSTR_PRINTER_SETUP: return "Arreglo";
            case Phrases.LSTR_OPTIONS: return "Opciones";
            case Phrases.LSTR_PRINT_RANGE: return "Rango de impresión";
            case Phrases.LSTR_PRINT_FROM: return "De";
            case Phrases.LSTR_PRINT_TO: return "Para";
            case Phrases.LSTR_TESTS: return "Pruebas";
            case Phrases.LSTR_INCLUDE_DATA_TABLE: return "Incluir tabla de datos";
            case Phrases.LSTR_PAGE: return "Página";
            // Keeps the hash sign, matching the English text rather than the French.
            case Phrases.LSTR_TEST_HASH: return "Prueba #";
            case Phrases.LSTR_MSG_NOPRINTER_CONFIG: return "No hay ninguna impresora configurada en este equipo.";
            case Phrases.LSTR_FIRMWARE: return "Firmware";
            case Phrases.LSTR_CALIBRATION_DATE: return "Fecha de calibración";
            case Phrases.LSTR_CALIBRATION_DUE: return "Calibración debida";
            case Phrases.LSTR_TEST_DATE_TIME: return "Fecha/hora de la prueba";
            case Phrases.LSTR_VEHICLE_REGISTRATION: return "Vehiculo Registro";
            case Phrases.LSTR_AVERAGE_FORWARD_DECL: return "Deceleración media hacia adelante";
            case Phrases.LSTR_MAXIMUM_FORWARD_DECL: return "Deceleración máxima hacia adelante";
            case Phrases.LSTR_AVG_CRUISING_DECEL_SRV36: return "Velocidad media de crucero Deceleración (SRV36)";
            case Phrases.LSTR_STOPPING_DISTANCE: return "Distancia de frenado";
            case Phrases.LSTR_SIDE_SHIFT_DISTANCE: return "Distancia de desplazamiento lateral";
            case Phrases.LSTR_LIGHT_VEHICLE: return "Vehiculo ligero";
            case Phrases.LSTR_HEAVY_VEHICLE: return "Vehiculo pesado";
            case Phrases.LSTR_UNKNOWN_VEHICLE: return "Vehículo desconocido";
            case Phrases.LSTR_MSG_ERR_UPLOADING_DEVICE_NOT_RESPONDING: return "Error al cargar datos! El dispositivo no responde. \rReinicie el dispositivo e inténtelo de nuevo";
            case Phrases.LSTR_UNIT_INFORMATION: return "Información de la unidad";
            case Phrases.LSTR_TOTAL_TESTS: return "Total de pruebas";
            // The same word as the French LSTR_OF and LSTR_PRINT_FROM texts, with no surrounding
            // spaces.
            case Phrases.LSTR_OF: return "de";
            case Phrases.LSTR_STATUS_CONNECTING: return "Estado: Conectando...";
            case Phrases.LSTR_STATUS_DOWNLOADING: return "Estado: Descargando...";
            case Phrases.LSTR_STATUS_DOWNLOADCOMPLETED: return "Descarga completada";
            case Phrases.LSTR_STATUS_DISCONNECTING_NOW: return "Desconectar ahora...";
            case Phrases.LSTR_SELECT_COMM_METHOD: return "Seleccione un método de comunicación.";
            case Phrases.LSTR_MSG_SELECT_SERIAL_PORT: return "Seleccione un puerto serie.";
            case Phrases.LSTR_MSG_FAILED_OPEN_SERIAL_PORT: return "No se pudo abrir el puerto serie";
            case Phrases.LSTR_MSG_INVALID_SERIAL_PORT: return "El puerto serie especificado no es válido o ya está en uso por otra aplicación.";
            case Phrases.LSTR_STEP: return "Paso";
            case Phrases.LSTR_MSG_INVALID_DATA_RECEIVED_BAD_TRANSFER: return "Datos no válidos recibidos de AutoStop Mini+. Esto es posiblemente el resultado de un error de transferencia de comunicación en serie, vuelva a intentar la descarga.";
            case Phrases.LSTR_MSG_SPECIFY_UZBEE_PORT: return "Especifique el puerto serie virtual del dongle USB.";
            case Phrases.LSTR_MSG_ENTER_DEVICE_SERIALNO: return "Introduzca el número de serie del Mini+ al que desea conectarse.";
            case Phrases.LSTR_MSG_SERIAL_NO_MUST_BE_POSITIVE: return "El número de serie debe ser un valor numérico positivo.";
            case Phrases.LSTR_NEXT: return "Próxima";
            case Phrases.LSTR_BACK: return "Atrás";
            case Phrases.LSTR_FINISH: return "Terminar";
            case Phrases.LSTR_MSG_NO_DATA_IN_MINIPLUS: return "No hay datos en AutoStop Mini+.";
            case Phrases.LSTR_MSG_NUMBER_OF_TESTS: return "Número de pruebas";
            case Phrases.LSTR_DOWNLOAD_WIZARD: return "Asistente de descarga";
            case Phrases.LSTR_SELECT_ALL: return "Seleccionar todo";
            case Phrases.LSTR_MSG_SWITCH_ON_NOW: return "Si el Mini+ está apagado actualmente, enciéndalo ahora.\u00A0 Este software comenzará a descargarse automáticamente cuando se detecte una conexión.";
            // The spaces before the parenthesis are part of the text, as in the English
            // requirement lines. Trimming them changes the spacing wherever the line is shown.
            case Phrases.LSTR_MSG_REQUIRES_A_UZBEE_DONGLE: return "Requiere un dongle USB    (solo Mini+v1)";
            case Phrases.LSTR_MSG_IF_NOT_CONNECT_UZBEE_CONNECT_NOW: return "Paso (2): Si no ha conectado el dongle USB a su computadora, insértelo en un puerto USB libre ahora.";
            case Phrases.LSTR_MSG_REQUIRES_MACDONGLE_DRIVER: return "El dongle USB requiere la instalación del controlador antes de su uso, consulte el documento Guía de instalación del dongle USB para obtener información.";
            case Phrases.LSTR_MSG_SPECIFY_UZBEE_SERIALPORT: return "Paso (3): Especifique el puerto serie virtual del dongle USB:";
            case Phrases.LSTR_MSG_ENTER_SERIALNO: return "Paso (4): Introduzca el número de serie. del Mini+:";
            case Phrases.LSTR_MSG_IF_STUCK_TROUBLESHOOT: return "Si está atascado en esta pantalla durante mucho tiempo, verifique que haya ingresado el número de serie correcto, asegúrese de que el Mini+ y el dongle USB tengan una línea de visión directa entre sí e intente apagar y encender el Mini+ nuevamente.";
            case Phrases.LSTR_MSG_REQ_SERIALCABLE_PORT: return "Requiere un cable serie";
            case Phrases.LSTR_MSG_CONNECT_SERIAL_CABLE: return "Paso (2): Conecte el Mini+ a su computadora usando el cable serie suministrado: conecte el extremo macho del cable en el conector inferior del Mini+ y conecte el extremo hembra a un puerto serie libre en su computadora.";
            case Phrases.LSTR_MSG_SPECIFY_SERIAL_PORT: return "Paso (3): Especifique el puerto serie al que ha conectado el cable serie en su computadora:";
            case Phrases.LSTR_MSG_SERIAL_TROUBLESHOOT: return "Si está atascado en esta pantalla durante mucho tiempo, asegúrese de que el cable serie esté firmemente enchufado en ambos extremos, verifique que haya seleccionado el puerto serie correcto e intente apagar y volver a encender el Mini+.";
            case Phrases.LSTR_MSG_SELECT_COMM_METHOD: return "Paso (1): Seleccione el método de comunicación:";
            case Phrases.LSTR_STATUS_WAITING_CONNECTION: return "Estado: Esperando conexión...";
            case Phrases.LSTR_RF_CONNECTION: return "Conexión RF";
            case Phrases.LSTR_SERIAL_CONNECTION: return "Conexión en serie";
            case Phrases.LSTR_LANGUAGE: return "Idioma";
            // This table gives the language names as Spanish words, unlike the English names used
            // in the English and French tables for these two codes.
            case Phrases.LSTR_ENGLISH: return "Inglesa";
            case Phrases.LSTR_FRENCH: return "Francesa";




            // Keeps the same run of padding spaces as the English USB cable line. The Bluetooth
            // line after it keeps its own shorter run.
            case Phrases.LSTR_MSG_REQ_USBCABLE: return "Requiere un cable USB                   (Mini+v2 o superior)";
            case Phrases.LSTR_MSG_REQ_BLUETOOTH_INT: return "Requiere una interfaz Bluetooth   (Mini+v2 o superior)";
            case Phrases.LSTR_MSG_USB_STEP2: return "Paso (2): Asegúrese de que su Mini+ esté encendido. Conecte el dispositivo a la PC a través del cable USB suministrado.";
            case Phrases.LSTR_MSG_USB_STEP3: return "Paso (3): Especifique el puerto COM utilizado por la interfaz USB de su computadora:";
            case Phrases.LSTR_MSG_BLUETOOTH_STEP2: return "Paso (2): Asegúrese de que su Mini+ esté encendido. Empareje su PC con el medidor de frenos a través de la interfaz Bluetooth de la PC. La clave de acceso bluetooth (PIN) para Mini+ es 0000.";
            case Phrases.LSTR_MSG_BLUETOOTH_STEP3: return "Paso (3): Especifique el puerto COM utilizado por la interfaz Bluetooth en su computadora:";



            case Phrases.LSTR_MODEL_TYPE: return "Tipo de modelo";
            case Phrases.LSTR_EFFICIENCY: return "Eficacia";
            case Phrases.LSTR_INSUFFICIENT: return "Insuficiente";

            case Phrases.LSTR_LATITUDE: return "Latitud";
            case Phrases.LSTR_LONGITUDE: return "Longitud";

            case Phrases.LSTR_USB_CONNECTION: return "Conexión USB";
            // LSTR_SPANISH in Spanish. Like the other two tables, this case sits apart from
            // LSTR_ENGLISH and LSTR_FRENCH.
            case Phrases.LSTR_SPANISH: return "Española";
            case Phrases.LSTR_SERVICE_BRAKE: return "Service Brake Test";
            case Phrases.LSTR_PARKING_BRAKE: return "Parking Brake Test";

            case Phrases.LSTR_SAVE: return "Save";

            case Phrases.LSTR_SERVICE_EFFICIENCY: return "Service Brake Efficiency";
            case Phrases.LSTR_PARKING_EFFICIENCY: return "Parking Brake Efficiency";
            case Phrases.LSTR_SELECT_TESTS_BEFORE_SUBMIT: return "Please select the service and/or parking brake tests before submitting brake test results.";

            case Phrases.LSTR_CONNECT_OBMENO: return "Connect with OBMENO";
            case Phrases.LSTR_WORKORDER_NUMBER: return "Work Order Number";
            case Phrases.LSTR_PUBLISH: return "Publish";
            case Phrases.LSTR_REGO_NO_MATCH: return "The registration numbers of the service and parking brake tests must match.";
            case Phrases.LSTR_NO_INTERNET: return "There's no internet connection. Please connect your PC to internet.";
            case Phrases.LSTR_ERROR_CERT_DIR: return "Error: Could not open certificate directory:";

            case Phrases.LSTR_ERROR_CERT_PROPERTIES: return "Error: Could not open certificate properties file.";

            case Phrases.LSTR_ERROR_CERT_FORMAT: return "Error: Certificate properties file was in an invalid format";
            case Phrases.LSTR_CERT_ERROR: return "Certificate Error";
            case Phrases.LSTR_ERROR_TIMEOUT: return "Error: Timeout.";
            case Phrases.LSTR_COULD_NOT_CONNECT: return "Could not connect to the OBMENO server.";
            case Phrases.LSTR_CONNECTION_ERROR: return "Connection Error";
            // The \r\n\r\n pair leaves one blank line between the two paragraphs, the same as in
            // the English table.
            case Phrases.LSTR_SELECT_WORK_ORDER: return "Please select a work order to be able to publish data.\r\n\r\nIf no work orders are available, please ensure that a work order exists with the correct vehicle registration number, then try closing and reopening this window.";
            case Phrases.LSTR_NO_WORK_ORDER: return "No Work Order Selected";
            case Phrases.LSTR_TEST_NUMBER: return "Test number";
            // Starts with a space, like the English and French versions, so the word after a test
            // number is not run into it.
            case Phrases.LSTR_HAS_BEEN_PUBLISHED: return " has been successfully published to the OBMENO.";
            case Phrases.LSTR_PUBLISH_SUCCESS: return "Publish Successful.";
            case Phrases.LSTR_COULD_NOT_PUBLISH: return " could not be published to the OBMENO. Please try again.";
            case Phrases.LSTR_PUBLISH_FAIL: return "Publish Failed";
            case Phrases.LSTR_NO_SERVICE_TEST_CONFIRM: return "You have not selected a service brake test result. Continue to OBMENO submission?";
            case Phrases.LSTR_NO_PARKING_TEST_CONFIRM: return "You have not selected a parking brake test result. Continue to OBMENO submission?";


            // Returns "<#>" for any code with no case in the Spanish switch, for example an
            // integer cast to Phrases that matches no member. This is the same marker the other
            // two tables use, so the output does not show which language lacked the phrase.
            default: return "<#>";
        }
    }
}
}
