using System.Windows.Forms;

namespace MiniPlusOBMENO
{
    partial class frmSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSettings));
            this.rbSameUnitsAsMini = new System.Windows.Forms.RadioButton();
            this.rbCustomUnits = new System.Windows.Forms.RadioButton();
            this.cbAccelUnit = new System.Windows.Forms.ComboBox();
            this.cbImperialMetric = new System.Windows.Forms.ComboBox();
            this.cbLanguage = new System.Windows.Forms.ComboBox();
            this.lblAccelUnit = new System.Windows.Forms.Label();
            this.lblImperialMetric = new System.Windows.Forms.Label();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbSameUnitsAsMini
            // 
            this.rbSameUnitsAsMini.AutoSize = true;
            this.rbSameUnitsAsMini.Location = new System.Drawing.Point(35, 32);
            this.rbSameUnitsAsMini.Name = "rbSameUnitsAsMini";
            this.rbSameUnitsAsMini.Size = new System.Drawing.Size(235, 19);
            this.rbSameUnitsAsMini.TabIndex = 0;
            this.rbSameUnitsAsMini.TabStop = true;
            this.rbSameUnitsAsMini.Text = "Use the same units of measure as Mini+";
            this.rbSameUnitsAsMini.UseVisualStyleBackColor = true;
            this.rbSameUnitsAsMini.CheckedChanged += new System.EventHandler(this.rbSameUnitsAsMini_CheckedChanged);
            // 
            // rbCustomUnits
            // 
            this.rbCustomUnits.AutoSize = true;
            this.rbCustomUnits.Location = new System.Drawing.Point(33, 65);
            this.rbCustomUnits.Name = "rbCustomUnits";
            this.rbCustomUnits.Size = new System.Drawing.Size(260, 19);
            this.rbCustomUnits.TabIndex = 1;
            this.rbCustomUnits.TabStop = true;
            this.rbCustomUnits.Text = "Always display tests with the following units:";
            this.rbCustomUnits.UseVisualStyleBackColor = true;
            this.rbCustomUnits.CheckedChanged += new System.EventHandler(this.rbCustomUnits_CheckedChanged);
            // 
            // cbAccelUnit
            // 
            this.cbAccelUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAccelUnit.FormattingEnabled = true;
            this.cbAccelUnit.Items.AddRange(new object[] {
            "g",
            "m/s²",
            "%"});
            this.cbAccelUnit.Location = new System.Drawing.Point(174, 101);
            this.cbAccelUnit.Name = "cbAccelUnit";
            this.cbAccelUnit.Size = new System.Drawing.Size(121, 23);
            this.cbAccelUnit.TabIndex = 2;
            this.cbAccelUnit.SelectedIndexChanged += new System.EventHandler(this.cbAccelUnit_SelectedIndexChanged);
            // 
            // cbImperialMetric
            // 
            this.cbImperialMetric.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbImperialMetric.FormattingEnabled = true;
            this.cbImperialMetric.Items.AddRange(new object[] {
            "Metric",
            "Imperial"});
            this.cbImperialMetric.Location = new System.Drawing.Point(174, 142);
            this.cbImperialMetric.Name = "cbImperialMetric";
            this.cbImperialMetric.Size = new System.Drawing.Size(121, 23);
            this.cbImperialMetric.TabIndex = 3;
            this.cbImperialMetric.SelectedIndexChanged += new System.EventHandler(this.cbImperialMetric_SelectedIndexChanged);
            // 
            // cbLanguage
            // 
            this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguage.FormattingEnabled = true;
            this.cbLanguage.Items.AddRange(new object[] {
            "English",
            "Francés",
            "Español"});
            this.cbLanguage.Location = new System.Drawing.Point(174, 197);
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.Size = new System.Drawing.Size(121, 23);
            this.cbLanguage.TabIndex = 4;
            this.cbLanguage.SelectedIndexChanged += new System.EventHandler(this.cbLanguage_SelectedIndexChanged);
            // 
            // lblAccelUnit
            // 
            this.lblAccelUnit.Location = new System.Drawing.Point(35, 104);
            this.lblAccelUnit.Name = "lblAccelUnit";
            this.lblAccelUnit.Size = new System.Drawing.Size(121, 15);
            this.lblAccelUnit.TabIndex = 5;
            this.lblAccelUnit.Text = "Acceleration unit:";
            this.lblAccelUnit.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblImperialMetric
            // 
            this.lblImperialMetric.Location = new System.Drawing.Point(35, 145);
            this.lblImperialMetric.Name = "lblImperialMetric";
            this.lblImperialMetric.Size = new System.Drawing.Size(121, 15);
            this.lblImperialMetric.TabIndex = 6;
            this.lblImperialMetric.Text = "Imperial/Metric:";
            this.lblImperialMetric.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblLanguage
            // 
            this.lblLanguage.Location = new System.Drawing.Point(83, 200);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(73, 15);
            this.lblLanguage.TabIndex = 7;
            this.lblLanguage.Text = "Language:";
            this.lblLanguage.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnOK
            // 
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(56, 240);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(94, 41);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(174, 240);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(94, 41);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ClientSize = new System.Drawing.Size(345, 306);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.lblImperialMetric);
            this.Controls.Add(this.lblAccelUnit);
            this.Controls.Add(this.cbLanguage);
            this.Controls.Add(this.cbImperialMetric);
            this.Controls.Add(this.cbAccelUnit);
            this.Controls.Add(this.rbCustomUnits);
            this.Controls.Add(this.rbSameUnitsAsMini);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private RadioButton rbSameUnitsAsMini;
        private RadioButton rbCustomUnits;
        private ComboBox cbAccelUnit;
        private ComboBox cbImperialMetric;
        private ComboBox cbLanguage;
        private Label lblAccelUnit;
        private Label lblImperialMetric;
        private Label lblLanguage;
        private Button btnOK;
        private Button btnCancel;
    }
}
