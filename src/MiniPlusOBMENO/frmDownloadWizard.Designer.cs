namespace MiniPlusOBMENO
{
    partial class frmDownloadWizard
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDownloadWizard));
            this.btnNext = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabDlWiz = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lblBluetooth = new System.Windows.Forms.Label();
            this.rbBluetooth = new System.Windows.Forms.RadioButton();
            this.lblUSB = new System.Windows.Forms.Label();
            this.rbUSB = new System.Windows.Forms.RadioButton();
            this.lblSerial = new System.Windows.Forms.Label();
            this.rbSerial = new System.Windows.Forms.RadioButton();
            this.lblDLWizardStep1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lblEnterSerial = new System.Windows.Forms.Label();
            this.lblDLWizardStep3 = new System.Windows.Forms.Label();
            this.lblDLWizardStep2 = new System.Windows.Forms.Label();
            this.cbComPort = new System.Windows.Forms.ComboBox();
            this.txtEnterSerial = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.lblDLWizardStepLastText = new System.Windows.Forms.Label();
            this.lblDlWizStatus = new System.Windows.Forms.Label();
            this.lblDLWizardStepLastNumber = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.dgvTests = new System.Windows.Forms.DataGridView();
            this.colCheckBox = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.TestNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRego = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExaminer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.lblDownloadStatus = new System.Windows.Forms.Label();
            this.lblDLWizardDownloading = new System.Windows.Forms.Label();
            this.pbDownloading = new System.Windows.Forms.ProgressBar();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.lblNoData = new System.Windows.Forms.Label();
            this.lblTestNo = new System.Windows.Forms.Label();
            this.lblSerialNo = new System.Windows.Forms.Label();
            this.txtTestNo = new System.Windows.Forms.TextBox();
            this.txtSerial = new System.Windows.Forms.TextBox();
            this.lblDownloadCompleted = new System.Windows.Forms.Label();
            this.tabDlWiz.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTests)).BeginInit();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(345, 224);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(80, 35);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "Next";
            this.btnNext.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(259, 224);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(80, 35);
            this.btnBack.TabIndex = 2;
            this.btnBack.Text = "Back";
            this.btnBack.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(173, 224);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 35);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tabDlWiz
            // 
            this.tabDlWiz.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabDlWiz.Controls.Add(this.tabPage1);
            this.tabDlWiz.Controls.Add(this.tabPage2);
            this.tabDlWiz.Controls.Add(this.tabPage3);
            this.tabDlWiz.Controls.Add(this.tabPage4);
            this.tabDlWiz.Controls.Add(this.tabPage5);
            this.tabDlWiz.Controls.Add(this.tabPage6);
            this.tabDlWiz.Location = new System.Drawing.Point(4, 0);
            this.tabDlWiz.Name = "tabDlWiz";
            this.tabDlWiz.SelectedIndex = 0;
            this.tabDlWiz.Size = new System.Drawing.Size(425, 225);
            this.tabDlWiz.TabIndex = 4;
            this.tabDlWiz.SelectedIndexChanged += new System.EventHandler(this.tabDlWiz_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lblBluetooth);
            this.tabPage1.Controls.Add(this.rbBluetooth);
            this.tabPage1.Controls.Add(this.lblUSB);
            this.tabPage1.Controls.Add(this.rbUSB);
            this.tabPage1.Controls.Add(this.lblSerial);
            this.tabPage1.Controls.Add(this.rbSerial);
            this.tabPage1.Controls.Add(this.lblDLWizardStep1);
            this.tabPage1.Location = new System.Drawing.Point(4, 27);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(417, 194);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lblBluetooth
            // 
            this.lblBluetooth.AutoSize = true;
            this.lblBluetooth.BackColor = System.Drawing.Color.Transparent;
            this.lblBluetooth.Location = new System.Drawing.Point(46, 175);
            this.lblBluetooth.Name = "lblBluetooth";
            this.lblBluetooth.Size = new System.Drawing.Size(278, 15);
            this.lblBluetooth.TabIndex = 21;
            this.lblBluetooth.Text = "Requires a Bluetooth interface   (Mini+ v2 or above)";
            // 
            // rbBluetooth
            // 
            this.rbBluetooth.AutoSize = true;
            this.rbBluetooth.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.rbBluetooth.Location = new System.Drawing.Point(25, 158);
            this.rbBluetooth.Name = "rbBluetooth";
            this.rbBluetooth.Size = new System.Drawing.Size(81, 19);
            this.rbBluetooth.TabIndex = 20;
            this.rbBluetooth.Text = "Bluetooth";
            this.rbBluetooth.UseVisualStyleBackColor = true;
            // 
            // lblUSB
            // 
            this.lblUSB.AutoSize = true;
            this.lblUSB.BackColor = System.Drawing.Color.Transparent;
            this.lblUSB.Location = new System.Drawing.Point(46, 116);
            this.lblUSB.Name = "lblUSB";
            this.lblUSB.Size = new System.Drawing.Size(279, 15);
            this.lblUSB.TabIndex = 19;
            this.lblUSB.Text = "Requires a USB Cable                   (Mini+ v2 or above)";
            // 
            // rbUSB
            // 
            this.rbUSB.AutoSize = true;
            this.rbUSB.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.rbUSB.Location = new System.Drawing.Point(25, 99);
            this.rbUSB.Name = "rbUSB";
            this.rbUSB.Size = new System.Drawing.Size(115, 19);
            this.rbUSB.TabIndex = 18;
            this.rbUSB.Text = "USB Connection";
            this.rbUSB.UseVisualStyleBackColor = true;
            // 
            // lblSerial
            // 
            this.lblSerial.AutoSize = true;
            this.lblSerial.BackColor = System.Drawing.Color.Transparent;
            this.lblSerial.Location = new System.Drawing.Point(46, 60);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new System.Drawing.Size(125, 15);
            this.lblSerial.TabIndex = 17;
            this.lblSerial.Text = "Requires a Serial Cable";
            // 
            // rbSerial
            // 
            this.rbSerial.AutoSize = true;
            this.rbSerial.Checked = true;
            this.rbSerial.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.rbSerial.Location = new System.Drawing.Point(25, 43);
            this.rbSerial.Name = "rbSerial";
            this.rbSerial.Size = new System.Drawing.Size(122, 19);
            this.rbSerial.TabIndex = 16;
            this.rbSerial.TabStop = true;
            this.rbSerial.Text = "Serial Connection";
            this.rbSerial.UseVisualStyleBackColor = true;
            // 
            // lblDLWizardStep1
            // 
            this.lblDLWizardStep1.AutoSize = true;
            this.lblDLWizardStep1.Location = new System.Drawing.Point(8, 12);
            this.lblDLWizardStep1.MaximumSize = new System.Drawing.Size(270, 0);
            this.lblDLWizardStep1.Name = "lblDLWizardStep1";
            this.lblDLWizardStep1.Size = new System.Drawing.Size(255, 15);
            this.lblDLWizardStep1.TabIndex = 15;
            this.lblDLWizardStep1.Text = "Step (1): Please select communication method:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lblEnterSerial);
            this.tabPage2.Controls.Add(this.lblDLWizardStep3);
            this.tabPage2.Controls.Add(this.lblDLWizardStep2);
            this.tabPage2.Controls.Add(this.cbComPort);
            this.tabPage2.Controls.Add(this.txtEnterSerial);
            this.tabPage2.Location = new System.Drawing.Point(4, 27);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(417, 194);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // lblEnterSerial
            // 
            this.lblEnterSerial.AutoSize = true;
            this.lblEnterSerial.Location = new System.Drawing.Point(8, 179);
            this.lblEnterSerial.Name = "lblEnterSerial";
            this.lblEnterSerial.Size = new System.Drawing.Size(225, 15);
            this.lblEnterSerial.TabIndex = 33;
            this.lblEnterSerial.Text = "Step (4): Enter the Serial No. of the Mini+:";
            this.lblEnterSerial.Visible = false;
            // 
            // lblDLWizardStep3
            // 
            this.lblDLWizardStep3.AutoSize = true;
            this.lblDLWizardStep3.Location = new System.Drawing.Point(8, 108);
            this.lblDLWizardStep3.MaximumSize = new System.Drawing.Size(270, 0);
            this.lblDLWizardStep3.Name = "lblDLWizardStep3";
            this.lblDLWizardStep3.Size = new System.Drawing.Size(50, 15);
            this.lblDLWizardStep3.TabIndex = 32;
            this.lblDLWizardStep3.Text = "Step (3):";
            // 
            // lblDLWizardStep2
            // 
            this.lblDLWizardStep2.AutoSize = true;
            this.lblDLWizardStep2.Location = new System.Drawing.Point(8, 12);
            this.lblDLWizardStep2.MaximumSize = new System.Drawing.Size(270, 0);
            this.lblDLWizardStep2.Name = "lblDLWizardStep2";
            this.lblDLWizardStep2.Size = new System.Drawing.Size(50, 15);
            this.lblDLWizardStep2.TabIndex = 31;
            this.lblDLWizardStep2.Text = "Step (2):";
            // 
            // cbComPort
            // 
            this.cbComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbComPort.FormattingEnabled = true;
            this.cbComPort.Location = new System.Drawing.Point(105, 146);
            this.cbComPort.Name = "cbComPort";
            this.cbComPort.Size = new System.Drawing.Size(121, 23);
            this.cbComPort.TabIndex = 29;
            // 
            // txtEnterSerial
            // 
            this.txtEnterSerial.Location = new System.Drawing.Point(117, 200);
            this.txtEnterSerial.Name = "txtEnterSerial";
            this.txtEnterSerial.Size = new System.Drawing.Size(100, 23);
            this.txtEnterSerial.TabIndex = 30;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.lblDLWizardStepLastText);
            this.tabPage3.Controls.Add(this.lblDlWizStatus);
            this.tabPage3.Controls.Add(this.lblDLWizardStepLastNumber);
            this.tabPage3.Location = new System.Drawing.Point(4, 27);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(417, 194);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // lblDLWizardStepLastText
            // 
            this.lblDLWizardStepLastText.AutoSize = true;
            this.lblDLWizardStepLastText.Location = new System.Drawing.Point(8, 28);
            this.lblDLWizardStepLastText.MaximumSize = new System.Drawing.Size(270, 0);
            this.lblDLWizardStepLastText.Name = "lblDLWizardStepLastText";
            this.lblDLWizardStepLastText.Size = new System.Drawing.Size(270, 45);
            this.lblDLWizardStepLastText.TabIndex = 35;
            this.lblDLWizardStepLastText.Text = "If the Mini+ is currently switched off, switch it on now.  This software will aut" +
    "omatically commence download when a connection is detected. ";
            // 
            // lblDlWizStatus
            // 
            this.lblDlWizStatus.AutoSize = true;
            this.lblDlWizStatus.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblDlWizStatus.Location = new System.Drawing.Point(8, 221);
            this.lblDlWizStatus.MaximumSize = new System.Drawing.Size(270, 0);
            this.lblDlWizStatus.Name = "lblDlWizStatus";
            this.lblDlWizStatus.Size = new System.Drawing.Size(185, 15);
            this.lblDlWizStatus.TabIndex = 34;
            this.lblDlWizStatus.Text = "Status: Waiting for connection...";
            // 
            // lblDLWizardStepLastNumber
            // 
            this.lblDLWizardStepLastNumber.AutoSize = true;
            this.lblDLWizardStepLastNumber.Location = new System.Drawing.Point(8, 11);
            this.lblDLWizardStepLastNumber.MaximumSize = new System.Drawing.Size(270, 0);
            this.lblDLWizardStepLastNumber.Name = "lblDLWizardStepLastNumber";
            this.lblDLWizardStepLastNumber.Size = new System.Drawing.Size(49, 15);
            this.lblDLWizardStepLastNumber.TabIndex = 32;
            this.lblDLWizardStepLastNumber.Text = "Step (?):";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.chkSelectAll);
            this.tabPage4.Controls.Add(this.dgvTests);
            this.tabPage4.Location = new System.Drawing.Point(4, 27);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(417, 194);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Location = new System.Drawing.Point(4, 188);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(74, 19);
            this.chkSelectAll.TabIndex = 1;
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // dgvTests
            // 
            this.dgvTests.AllowUserToAddRows = false;
            this.dgvTests.AllowUserToDeleteRows = false;
            this.dgvTests.AllowUserToOrderColumns = true;
            this.dgvTests.AllowUserToResizeColumns = false;
            this.dgvTests.AllowUserToResizeRows = false;
            this.dgvTests.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvTests.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dgvTests.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvTests.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCheckBox,
            this.TestNo,
            this.colDate,
            this.colRego,
            this.colExaminer});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTests.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTests.Location = new System.Drawing.Point(4, 6);
            this.dgvTests.Name = "dgvTests";
            this.dgvTests.RowHeadersVisible = false;
            this.dgvTests.Size = new System.Drawing.Size(409, 176);
            this.dgvTests.TabIndex = 0;
            // 
            // colCheckBox
            // 
            this.colCheckBox.HeaderText = "";
            this.colCheckBox.Name = "colCheckBox";
            this.colCheckBox.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCheckBox.Width = 5;
            // 
            // TestNo
            // 
            this.TestNo.HeaderText = "Test No.";
            this.TestNo.Name = "TestNo";
            this.TestNo.ReadOnly = true;
            this.TestNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TestNo.Width = 33;
            // 
            // colDate
            // 
            this.colDate.HeaderText = "Date";
            this.colDate.Name = "colDate";
            this.colDate.ReadOnly = true;
            this.colDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDate.Width = 37;
            // 
            // colRego
            // 
            this.colRego.HeaderText = "Vehicle Reg. No.";
            this.colRego.Name = "colRego";
            this.colRego.ReadOnly = true;
            this.colRego.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRego.Width = 71;
            // 
            // colExaminer
            // 
            this.colExaminer.HeaderText = "Examiner ID";
            this.colExaminer.Name = "colExaminer";
            this.colExaminer.ReadOnly = true;
            this.colExaminer.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colExaminer.Width = 69;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.lblDownloadStatus);
            this.tabPage5.Controls.Add(this.lblDLWizardDownloading);
            this.tabPage5.Controls.Add(this.pbDownloading);
            this.tabPage5.Location = new System.Drawing.Point(4, 27);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(417, 194);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // lblDownloadStatus
            // 
            this.lblDownloadStatus.Location = new System.Drawing.Point(58, 90);
            this.lblDownloadStatus.Name = "lblDownloadStatus";
            this.lblDownloadStatus.Size = new System.Drawing.Size(290, 19);
            this.lblDownloadStatus.TabIndex = 4;
            this.lblDownloadStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblDLWizardDownloading
            // 
            this.lblDLWizardDownloading.AutoSize = true;
            this.lblDLWizardDownloading.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblDLWizardDownloading.Location = new System.Drawing.Point(58, 71);
            this.lblDLWizardDownloading.Name = "lblDLWizardDownloading";
            this.lblDLWizardDownloading.Size = new System.Drawing.Size(121, 15);
            this.lblDLWizardDownloading.TabIndex = 3;
            this.lblDLWizardDownloading.Text = "Status: Downloading";
            // 
            // pbDownloading
            // 
            this.pbDownloading.Location = new System.Drawing.Point(58, 112);
            this.pbDownloading.Name = "pbDownloading";
            this.pbDownloading.Size = new System.Drawing.Size(290, 23);
            this.pbDownloading.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pbDownloading.TabIndex = 2;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.lblNoData);
            this.tabPage6.Controls.Add(this.lblTestNo);
            this.tabPage6.Controls.Add(this.lblSerialNo);
            this.tabPage6.Controls.Add(this.txtTestNo);
            this.tabPage6.Controls.Add(this.txtSerial);
            this.tabPage6.Controls.Add(this.lblDownloadCompleted);
            this.tabPage6.Location = new System.Drawing.Point(4, 27);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(417, 194);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // lblNoData
            // 
            this.lblNoData.AutoSize = true;
            this.lblNoData.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.lblNoData.Location = new System.Drawing.Point(6, 214);
            this.lblNoData.Name = "lblNoData";
            this.lblNoData.Size = new System.Drawing.Size(205, 15);
            this.lblNoData.TabIndex = 5;
            this.lblNoData.Text = "There is no data in AutoStop Mini+.";
            // 
            // lblTestNo
            // 
            this.lblTestNo.Location = new System.Drawing.Point(65, 124);
            this.lblTestNo.Name = "lblTestNo";
            this.lblTestNo.Size = new System.Drawing.Size(130, 15);
            this.lblTestNo.TabIndex = 4;
            this.lblTestNo.Text = "Number of tests:";
            this.lblTestNo.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblSerialNo
            // 
            this.lblSerialNo.Location = new System.Drawing.Point(65, 84);
            this.lblSerialNo.Name = "lblSerialNo";
            this.lblSerialNo.Size = new System.Drawing.Size(130, 15);
            this.lblSerialNo.TabIndex = 3;
            this.lblSerialNo.Text = "AutoStop Mini+ S/N:";
            this.lblSerialNo.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtTestNo
            // 
            this.txtTestNo.Location = new System.Drawing.Point(216, 121);
            this.txtTestNo.Name = "txtTestNo";
            this.txtTestNo.ReadOnly = true;
            this.txtTestNo.Size = new System.Drawing.Size(100, 23);
            this.txtTestNo.TabIndex = 2;
            // 
            // txtSerial
            // 
            this.txtSerial.Location = new System.Drawing.Point(216, 81);
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.ReadOnly = true;
            this.txtSerial.Size = new System.Drawing.Size(100, 23);
            this.txtSerial.TabIndex = 1;
            // 
            // lblDownloadCompleted
            // 
            this.lblDownloadCompleted.AutoSize = true;
            this.lblDownloadCompleted.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblDownloadCompleted.Location = new System.Drawing.Point(54, 17);
            this.lblDownloadCompleted.Name = "lblDownloadCompleted";
            this.lblDownloadCompleted.Size = new System.Drawing.Size(130, 15);
            this.lblDownloadCompleted.TabIndex = 0;
            this.lblDownloadCompleted.Text = "Download Completed.";
            // 
            // frmDownloadWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(430, 277);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.tabDlWiz);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDownloadWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DownloadWizard";
            this.tabDlWiz.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTests)).EndInit();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabControl tabControl1;
        internal System.Windows.Forms.TabControl tabDlWiz;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label lblDLWizardStep1;
        private System.Windows.Forms.Label lblSerial;
        private System.Windows.Forms.RadioButton rbSerial;
        private System.Windows.Forms.Label lblUSB;
        private System.Windows.Forms.RadioButton rbUSB;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label lblBluetooth;
        private System.Windows.Forms.RadioButton rbBluetooth;
        private System.Windows.Forms.Label lblDLWizardStep3;
        private System.Windows.Forms.Label lblDLWizardStep2;
        private System.Windows.Forms.ComboBox cbComPort;
        private System.Windows.Forms.TextBox txtEnterSerial;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label lblDLWizardStepLastText;
        private System.Windows.Forms.Label lblDlWizStatus;
        private System.Windows.Forms.Label lblDLWizardStepLastNumber;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.Label lblDLWizardDownloading;
        private System.Windows.Forms.ProgressBar pbDownloading;
        private System.Windows.Forms.DataGridView dgvTests;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.Label lblTestNo;
        private System.Windows.Forms.Label lblSerialNo;
        private System.Windows.Forms.TextBox txtTestNo;
        private System.Windows.Forms.TextBox txtSerial;
        private System.Windows.Forms.Label lblDownloadCompleted;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCheckBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn TestNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRego;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExaminer;
        private System.Windows.Forms.Label lblDownloadStatus;
        
        private System.Windows.Forms.Label lblEnterSerial;
        private System.Windows.Forms.Label lblNoData;
    }
}
