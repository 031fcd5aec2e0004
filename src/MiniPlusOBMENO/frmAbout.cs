/*
 * Shows a small about box whose title and button text follow the chosen language.
 */
namespace MiniPlusOBMENO
{
    public partial class frmAbout : Form
    {
        public frmAbout(frmMain main)
        {
            InitializeComponent();

            Text = Globals.languages.Translate(Phrases.LSTR_ABOUT);
            // The version text gets a leading v, so a version of 1.2 shows as v1.2.
            lblVersion.Text = "v" + Globals.softwareVersion;
            btnOK.Text = Globals.languages.Translate(Phrases.LSTR_OK);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
