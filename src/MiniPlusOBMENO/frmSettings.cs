/*
 * Settings dialog that writes the unit and language choices straight into Globals as the user
 * picks them, then on close either tells the main form about a net change or rolls the changes
 * back. Field initializers snapshot the globals before the constructor runs. TranslateSettings
 * labels the controls in the current language and selects them to match the globals. Selecting a
 * control raises its selection handler, which writes back to Globals. OK compares Globals with the
 * snapshot and calls frmMain.SettingsChanged only when something differs, while Cancel restores
 * the snapshot; both close the dialog.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace MiniPlusOBMENO
{
    public partial class frmSettings : Form
    {
        /// <summary>
        /// Main form that OK notifies; set from the constructor argument.
        /// </summary>
        private frmMain mainForm;

        /// <summary>
        /// Snapshot of the globals taken when the dialog is built. OK compares against it, so a
        /// value changed and then changed back raises no notification; Cancel restores it.
        /// </summary>
        private AvailableLanguages initLang = Globals.languages.CurrLanguage;
        private bool initUseMiniUnits = Globals.useMiniUnits;
        private string initUnit = Globals.accelUnit;
        private bool initmetric = Globals.metric;

        public frmSettings(frmMain main)
        {
            InitializeComponent();

            mainForm = main;

            // Make the PNG's in the resx have a transparent background.
            Bitmap img = Properties.Resources.AcceptButton.Clone(
                new Rectangle(0, 0, 24, 24), PixelFormat.DontCare);
            // Only the cloned 24×24 copy is changed: its white pixels become transparent, and the
            // resource bitmap stays as it was.
            img.MakeTransparent(Color.White);
            btnOK.Image = img;

            img = Properties.Resources.CancelButton.Clone(
                new Rectangle(0, 0, 24, 24), PixelFormat.DontCare);
            img.MakeTransparent(Color.White);
            btnCancel.Image = img;

            // Runs after InitializeComponent, so the designer's English texts are replaced and the
            // controls start on the current global values.
            TranslateSettings();
        }

        private void TranslateSettings()
        {
            Text = Globals.languages.Translate(Phrases.LSTR_SETTINGS);
            rbSameUnitsAsMini.Text = Globals.languages.Translate(Phrases.LSTR_USE_SAME_UNIT_AS_DEVICE);
            rbCustomUnits.Text = Globals.languages.Translate(Phrases.LSTR_USE_CUSTOM_UNIT_TYPE);
            lblAccelUnit.Text = Globals.languages.Translate(Phrases.LSTR_ACCELERATION_UNIT);
            lblImperialMetric.Text = Globals.languages.Translate(Phrases.LSTR_IMPERIAL_METRIC_UNIT);
            lblLanguage.Text = Globals.languages.Translate(Phrases.LSTR_LANGUAGE);
            btnOK.Text = Globals.languages.Translate(Phrases.LSTR_OK);
            btnCancel.Text = Globals.languages.Translate(Phrases.LSTR_CANCEL);

            // The list is cleared and refilled so the metric entry follows the current language.
            // Index 0 stays metric and index 1 imperial, which
            // cbImperialMetric_SelectedIndexChanged relies on.
            cbImperialMetric.Items.Clear();
            cbImperialMetric.Items.Add(Globals.languages.Translate(Phrases.LSTR_METRIC));
            cbImperialMetric.Items.Add("Imperial");


            // Checking a radio button raises its CheckedChanged handler, which also enables or
            // disables the unit combos and writes Globals.useMiniUnits.
            if (Globals.useMiniUnits == true)
            {
                rbSameUnitsAsMini.Checked = true;
            }
            else
            {
                rbCustomUnits.Checked = true;
            }

            // Maps the stored unit text onto the list: "%" gives 2, any text containing "m/s"
            // (such as "m/s²") gives 1, and "g", null or anything else gives 0. When the index
            // changes, cbAccelUnit_SelectedIndexChanged stores the item text, so a stored "m/s"
            // becomes "m/s²".
            switch (Globals.accelUnit)
            {
                case "%":
                    cbAccelUnit.SelectedIndex = 2;  // "%"
                    break;
                default: // identical to `case "g":`
                    if (Globals.accelUnit != null && Globals.accelUnit.Contains("m/s"))
                    {
                        cbAccelUnit.SelectedIndex = 1;  // "m/s" or "m/s²" or similar
                    }
                    else  // "g"
                    {
                        cbAccelUnit.SelectedIndex = 0;  // "g"
                    }
                    break;
            }

            if (Globals.metric == true)
            {
                cbImperialMetric.SelectedIndex = 0;
            }
            else
            {
                cbImperialMetric.SelectedIndex = 1;
            }

            // A language other than these three leaves the selection as it was.
            if (Globals.languages.CurrLanguage == AvailableLanguages.LANG_ID_ENGLISH)
            {
                cbLanguage.SelectedIndex = 0;
            }
            else if (Globals.languages.CurrLanguage == AvailableLanguages.LANG_ID_FRENCH)
            {
                cbLanguage.SelectedIndex = 1;
            }
            else if (Globals.languages.CurrLanguage == AvailableLanguages.LANG_ID_SPANISH)
            {
                cbLanguage.SelectedIndex = 2;
            }
        }

        private void cbAccelUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the displayed item text itself, so after any pick Globals.accelUnit holds
            // exactly "g", "m/s²" or "%".
            Globals.accelUnit = cbAccelUnit.Text;
        }

        private void cbImperialMetric_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 means metric; any other index, including -1 when nothing is selected, means
            // imperial.
            if (cbImperialMetric.SelectedIndex == 0)
            {
                Globals.metric = true;
            }
            else
            {
                Globals.metric = false;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The selection handlers have already written their values: the snapshot is put back.
            Globals.languages.CurrLanguage = initLang;
            Globals.useMiniUnits = initUseMiniUnits;
            Globals.accelUnit = initUnit;
            Globals.metric = initmetric;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Each value is compared with its snapshot. Switching French to Spanish and back to
            // French before OK leaves all four equal, so no notification is sent.
            if ((initLang != Globals.languages.CurrLanguage) ||
                (initUseMiniUnits != Globals.useMiniUnits) ||
                (initUnit != Globals.accelUnit) ||
                (initmetric != Globals.metric))
            {
                // Do a settings changed action
                mainForm.SettingsChanged();
            }
            Close();
        }

        private void cbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 is French and index 2 is Spanish; anything else, including 0, is English.
            // This must match the item order set in the designer.
            if (cbLanguage.SelectedIndex == 1)
            {
                Globals.languages.CurrLanguage = AvailableLanguages.LANG_ID_FRENCH;
            }
            else if (cbLanguage.SelectedIndex == 2)
            {
                Globals.languages.CurrLanguage = AvailableLanguages.LANG_ID_SPANISH;
            }
            else
            {
                Globals.languages.CurrLanguage = AvailableLanguages.LANG_ID_ENGLISH;
            }
            // Relabels the open dialog at once in the newly chosen language.
            TranslateSettings();
        }

        private void rbSameUnitsAsMini_CheckedChanged(object sender, EventArgs e)
        {
            // The device's own units apply, so both unit combos are disabled.
            cbAccelUnit.Enabled = false;
            cbImperialMetric.Enabled = false;
            Globals.useMiniUnits = true;
        }

        private void rbCustomUnits_CheckedChanged(object sender, EventArgs e)
        {
            // Custom units are chosen, so both unit combos become editable again.
            cbAccelUnit.Enabled = true;
            cbImperialMetric.Enabled = true;
            Globals.useMiniUnits = false;
        }
    }
}
