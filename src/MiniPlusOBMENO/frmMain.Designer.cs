namespace MiniPlusOBMENO
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnAbout = new System.Windows.Forms.Button();
            this.txtFirmware = new System.Windows.Forms.TextBox();
            this.txtSerial = new System.Windows.Forms.TextBox();
            this.lblSerial = new System.Windows.Forms.Label();
            this.lblLastCal = new System.Windows.Forms.Label();
            this.txtLastCal = new System.Windows.Forms.TextBox();
            this.lblCalDue = new System.Windows.Forms.Label();
            this.txtCalDue = new System.Windows.Forms.TextBox();
            this.lblExaminerID = new System.Windows.Forms.Label();
            this.txtExaminerID = new System.Windows.Forms.TextBox();
            this.lblTestTime = new System.Windows.Forms.Label();
            this.txtTestTime = new System.Windows.Forms.TextBox();
            this.lblTestDate = new System.Windows.Forms.Label();
            this.txtTestDate = new System.Windows.Forms.TextBox();
            this.lblDownloadDate = new System.Windows.Forms.Label();
            this.txtDownloadDate = new System.Windows.Forms.TextBox();
            this.cbTests = new System.Windows.Forms.ComboBox();
            this.lblVehType = new System.Windows.Forms.Label();
            this.txtVehType = new System.Windows.Forms.TextBox();
            this.lblVehReg = new System.Windows.Forms.Label();
            this.txtVehReg = new System.Windows.Forms.TextBox();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.txtCustomer = new System.Windows.Forms.TextBox();
            this.lblMFDD = new System.Windows.Forms.Label();
            this.txtMFDD = new System.Windows.Forms.TextBox();
            this.lblMaxDecel = new System.Windows.Forms.Label();
            this.txtMaxDecel = new System.Windows.Forms.TextBox();
            this.lblAvgDecel = new System.Windows.Forms.Label();
            this.txtAvgDecel = new System.Windows.Forms.TextBox();
            this.lblLatitude = new System.Windows.Forms.Label();
            this.txtLatitude = new System.Windows.Forms.TextBox();
            this.lblEfficiency = new System.Windows.Forms.Label();
            this.txtEfficiency = new System.Windows.Forms.TextBox();
            this.lblModel = new System.Windows.Forms.Label();
            this.txtModel = new System.Windows.Forms.TextBox();
            this.lblLatFwdRatio = new System.Windows.Forms.Label();
            this.txtLatFwdRatio = new System.Windows.Forms.TextBox();
            this.lblDuration = new System.Windows.Forms.Label();
            this.txtDuration = new System.Windows.Forms.TextBox();
            this.lblSideShift = new System.Windows.Forms.Label();
            this.txtSideShift = new System.Windows.Forms.TextBox();
            this.lblStopDist = new System.Windows.Forms.Label();
            this.txtStopDist = new System.Windows.Forms.TextBox();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.txtSpeed = new System.Windows.Forms.TextBox();
            this.lblCalMethod = new System.Windows.Forms.Label();
            this.txtCalMethod = new System.Windows.Forms.TextBox();
            this.lblLongitude = new System.Windows.Forms.Label();
            this.txtLongitude = new System.Windows.Forms.TextBox();
            this.dgvTable = new System.Windows.Forms.DataGridView();
            this.colTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFwdDecel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLatAccel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVertAccel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ofdOpenTest = new System.Windows.Forms.OpenFileDialog();
            this.sfdSaveTest = new System.Windows.Forms.SaveFileDialog();
            this.pdPrint = new System.Windows.Forms.PrintDialog();
            this.gbSave = new System.Windows.Forms.GroupBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.rbParkingBrake = new System.Windows.Forms.RadioButton();
            this.rbServiceTest = new System.Windows.Forms.RadioButton();
            this.btnConnOBMENO = new System.Windows.Forms.Button();
            this.txtInfoOBMENO = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTable)).BeginInit();
            this.gbSave.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDownload
            // 
            this.btnDownload.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDownload.Location = new System.Drawing.Point(531, 9);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(125, 47);
            this.btnDownload.TabIndex = 0;
            this.btnDownload.Text = "Download";
            this.btnDownload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Location = new System.Drawing.Point(662, 10);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(125, 47);
            this.btnSettings.TabIndex = 5;
            this.btnSettings.Text = "Settings";
            this.btnSettings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnAbout
            // 
            this.btnAbout.Location = new System.Drawing.Point(793, 10);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(125, 47);
            this.btnAbout.TabIndex = 6;
            this.btnAbout.Text = "About";
            this.btnAbout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAbout.UseVisualStyleBackColor = true;
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // txtFirmware
            // 
            this.txtFirmware.Location = new System.Drawing.Point(52, 64);
            this.txtFirmware.Name = "txtFirmware";
            this.txtFirmware.ReadOnly = true;
            this.txtFirmware.Size = new System.Drawing.Size(218, 23);
            this.txtFirmware.TabIndex = 7;
            this.txtFirmware.Visible = false;
            // 
            // txtSerial
            // 
            this.txtSerial.Location = new System.Drawing.Point(138, 93);
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.ReadOnly = true;
            this.txtSerial.Size = new System.Drawing.Size(132, 23);
            this.txtSerial.TabIndex = 8;
            this.txtSerial.Visible = false;
            // 
            // lblSerial
            // 
            this.lblSerial.Location = new System.Drawing.Point(-5, 95);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new System.Drawing.Size(142, 15);
            this.lblSerial.TabIndex = 9;
            this.lblSerial.Text = "Serial No:";
            this.lblSerial.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblSerial.Visible = false;
            // 
            // lblLastCal
            // 
            this.lblLastCal.Location = new System.Drawing.Point(-5, 124);
            this.lblLastCal.Name = "lblLastCal";
            this.lblLastCal.Size = new System.Drawing.Size(142, 15);
            this.lblLastCal.TabIndex = 11;
            this.lblLastCal.Text = "Last Cal:";
            this.lblLastCal.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblLastCal.Visible = false;
            // 
            // txtLastCal
            // 
            this.txtLastCal.Location = new System.Drawing.Point(138, 122);
            this.txtLastCal.Name = "txtLastCal";
            this.txtLastCal.ReadOnly = true;
            this.txtLastCal.Size = new System.Drawing.Size(132, 23);
            this.txtLastCal.TabIndex = 10;
            this.txtLastCal.Visible = false;
            // 
            // lblCalDue
            // 
            this.lblCalDue.Location = new System.Drawing.Point(-5, 153);
            this.lblCalDue.Name = "lblCalDue";
            this.lblCalDue.Size = new System.Drawing.Size(142, 15);
            this.lblCalDue.TabIndex = 13;
            this.lblCalDue.Text = "Cal Due:";
            this.lblCalDue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblCalDue.Visible = false;
            // 
            // txtCalDue
            // 
            this.txtCalDue.Location = new System.Drawing.Point(138, 151);
            this.txtCalDue.Name = "txtCalDue";
            this.txtCalDue.ReadOnly = true;
            this.txtCalDue.Size = new System.Drawing.Size(132, 23);
            this.txtCalDue.TabIndex = 12;
            this.txtCalDue.Visible = false;
            // 
            // lblExaminerID
            // 
            this.lblExaminerID.Location = new System.Drawing.Point(-5, 305);
            this.lblExaminerID.Name = "lblExaminerID";
            this.lblExaminerID.Size = new System.Drawing.Size(142, 15);
            this.lblExaminerID.TabIndex = 20;
            this.lblExaminerID.Text = "Examiner ID:";
            this.lblExaminerID.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblExaminerID.Visible = false;
            // 
            // txtExaminerID
            // 
            this.txtExaminerID.Location = new System.Drawing.Point(138, 303);
            this.txtExaminerID.Name = "txtExaminerID";
            this.txtExaminerID.ReadOnly = true;
            this.txtExaminerID.Size = new System.Drawing.Size(132, 23);
            this.txtExaminerID.TabIndex = 19;
            this.txtExaminerID.Visible = false;
            // 
            // lblTestTime
            // 
            this.lblTestTime.Location = new System.Drawing.Point(-5, 276);
            this.lblTestTime.Name = "lblTestTime";
            this.lblTestTime.Size = new System.Drawing.Size(142, 15);
            this.lblTestTime.TabIndex = 18;
            this.lblTestTime.Text = "Test Time:";
            this.lblTestTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblTestTime.Visible = false;
            // 
            // txtTestTime
            // 
            this.txtTestTime.Location = new System.Drawing.Point(138, 274);
            this.txtTestTime.Name = "txtTestTime";
            this.txtTestTime.ReadOnly = true;
            this.txtTestTime.Size = new System.Drawing.Size(132, 23);
            this.txtTestTime.TabIndex = 17;
            this.txtTestTime.Visible = false;
            // 
            // lblTestDate
            // 
            this.lblTestDate.Location = new System.Drawing.Point(-5, 247);
            this.lblTestDate.Name = "lblTestDate";
            this.lblTestDate.Size = new System.Drawing.Size(142, 15);
            this.lblTestDate.TabIndex = 16;
            this.lblTestDate.Text = "Test Date:";
            this.lblTestDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblTestDate.Visible = false;
            // 
            // txtTestDate
            // 
            this.txtTestDate.Location = new System.Drawing.Point(138, 245);
            this.txtTestDate.Name = "txtTestDate";
            this.txtTestDate.ReadOnly = true;
            this.txtTestDate.Size = new System.Drawing.Size(132, 23);
            this.txtTestDate.TabIndex = 15;
            this.txtTestDate.Visible = false;
            // 
            // lblDownloadDate
            // 
            this.lblDownloadDate.Location = new System.Drawing.Point(-5, 182);
            this.lblDownloadDate.Name = "lblDownloadDate";
            this.lblDownloadDate.Size = new System.Drawing.Size(142, 15);
            this.lblDownloadDate.TabIndex = 22;
            this.lblDownloadDate.Text = "Downloaded:";
            this.lblDownloadDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblDownloadDate.Visible = false;
            // 
            // txtDownloadDate
            // 
            this.txtDownloadDate.Location = new System.Drawing.Point(138, 180);
            this.txtDownloadDate.Name = "txtDownloadDate";
            this.txtDownloadDate.ReadOnly = true;
            this.txtDownloadDate.Size = new System.Drawing.Size(132, 23);
            this.txtDownloadDate.TabIndex = 21;
            this.txtDownloadDate.Visible = false;
            // 
            // cbTests
            // 
            this.cbTests.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTests.FormattingEnabled = true;
            this.cbTests.Location = new System.Drawing.Point(52, 216);
            this.cbTests.Name = "cbTests";
            this.cbTests.Size = new System.Drawing.Size(218, 23);
            this.cbTests.TabIndex = 23;
            this.cbTests.Visible = false;
            this.cbTests.SelectedIndexChanged += new System.EventHandler(this.cbTests_SelectedIndexChanged);
            // 
            // lblVehType
            // 
            this.lblVehType.Location = new System.Drawing.Point(-5, 392);
            this.lblVehType.Name = "lblVehType";
            this.lblVehType.Size = new System.Drawing.Size(142, 15);
            this.lblVehType.TabIndex = 29;
            this.lblVehType.Text = "Vehicle Type:";
            this.lblVehType.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblVehType.Visible = false;
            // 
            // txtVehType
            // 
            this.txtVehType.Location = new System.Drawing.Point(138, 390);
            this.txtVehType.Name = "txtVehType";
            this.txtVehType.ReadOnly = true;
            this.txtVehType.Size = new System.Drawing.Size(132, 23);
            this.txtVehType.TabIndex = 28;
            this.txtVehType.Visible = false;
            // 
            // lblVehReg
            // 
            this.lblVehReg.Location = new System.Drawing.Point(-5, 363);
            this.lblVehReg.Name = "lblVehReg";
            this.lblVehReg.Size = new System.Drawing.Size(142, 15);
            this.lblVehReg.TabIndex = 27;
            this.lblVehReg.Text = "Vehicle Reg:";
            this.lblVehReg.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblVehReg.Visible = false;
            // 
            // txtVehReg
            // 
            this.txtVehReg.Location = new System.Drawing.Point(138, 361);
            this.txtVehReg.Name = "txtVehReg";
            this.txtVehReg.ReadOnly = true;
            this.txtVehReg.Size = new System.Drawing.Size(132, 23);
            this.txtVehReg.TabIndex = 26;
            this.txtVehReg.Visible = false;
            // 
            // lblCustomer
            // 
            this.lblCustomer.Location = new System.Drawing.Point(-5, 334);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(142, 15);
            this.lblCustomer.TabIndex = 25;
            this.lblCustomer.Text = "Customer Name:";
            this.lblCustomer.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblCustomer.Visible = false;
            // 
            // txtCustomer
            // 
            this.txtCustomer.Location = new System.Drawing.Point(138, 332);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.ReadOnly = true;
            this.txtCustomer.Size = new System.Drawing.Size(132, 23);
            this.txtCustomer.TabIndex = 24;
            this.txtCustomer.Visible = false;
            // 
            // lblMFDD
            // 
            this.lblMFDD.Location = new System.Drawing.Point(-5, 479);
            this.lblMFDD.Name = "lblMFDD";
            this.lblMFDD.Size = new System.Drawing.Size(142, 15);
            this.lblMFDD.TabIndex = 35;
            this.lblMFDD.Text = "MFDD:";
            this.lblMFDD.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblMFDD.Visible = false;
            // 
            // txtMFDD
            // 
            this.txtMFDD.Location = new System.Drawing.Point(138, 477);
            this.txtMFDD.Name = "txtMFDD";
            this.txtMFDD.ReadOnly = true;
            this.txtMFDD.Size = new System.Drawing.Size(132, 23);
            this.txtMFDD.TabIndex = 34;
            this.txtMFDD.Visible = false;
            // 
            // lblMaxDecel
            // 
            this.lblMaxDecel.Location = new System.Drawing.Point(-5, 450);
            this.lblMaxDecel.Name = "lblMaxDecel";
            this.lblMaxDecel.Size = new System.Drawing.Size(142, 15);
            this.lblMaxDecel.TabIndex = 33;
            this.lblMaxDecel.Text = "Max Fwd Decel:";
            this.lblMaxDecel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblMaxDecel.Visible = false;
            // 
            // txtMaxDecel
            // 
            this.txtMaxDecel.Location = new System.Drawing.Point(138, 448);
            this.txtMaxDecel.Name = "txtMaxDecel";
            this.txtMaxDecel.ReadOnly = true;
            this.txtMaxDecel.Size = new System.Drawing.Size(132, 23);
            this.txtMaxDecel.TabIndex = 32;
            this.txtMaxDecel.Visible = false;
            // 
            // lblAvgDecel
            // 
            this.lblAvgDecel.Location = new System.Drawing.Point(-8, 422);
            this.lblAvgDecel.Name = "lblAvgDecel";
            this.lblAvgDecel.Size = new System.Drawing.Size(145, 15);
            this.lblAvgDecel.TabIndex = 31;
            this.lblAvgDecel.Text = "Avg Fwd Decel:";
            this.lblAvgDecel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblAvgDecel.Visible = false;
            // 
            // txtAvgDecel
            // 
            this.txtAvgDecel.Location = new System.Drawing.Point(138, 419);
            this.txtAvgDecel.Name = "txtAvgDecel";
            this.txtAvgDecel.ReadOnly = true;
            this.txtAvgDecel.Size = new System.Drawing.Size(132, 23);
            this.txtAvgDecel.TabIndex = 30;
            this.txtAvgDecel.Visible = false;
            // 
            // lblLatitude
            // 
            this.lblLatitude.Location = new System.Drawing.Point(-5, 751);
            this.lblLatitude.Name = "lblLatitude";
            this.lblLatitude.Size = new System.Drawing.Size(142, 15);
            this.lblLatitude.TabIndex = 53;
            this.lblLatitude.Text = "Latitude:";
            this.lblLatitude.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblLatitude.Visible = false;
            // 
            // txtLatitude
            // 
            this.txtLatitude.Location = new System.Drawing.Point(138, 749);
            this.txtLatitude.Name = "txtLatitude";
            this.txtLatitude.ReadOnly = true;
            this.txtLatitude.Size = new System.Drawing.Size(132, 23);
            this.txtLatitude.TabIndex = 52;
            this.txtLatitude.Visible = false;
            // 
            // lblEfficiency
            // 
            this.lblEfficiency.Location = new System.Drawing.Point(-5, 711);
            this.lblEfficiency.Name = "lblEfficiency";
            this.lblEfficiency.Size = new System.Drawing.Size(142, 15);
            this.lblEfficiency.TabIndex = 51;
            this.lblEfficiency.Text = "Efficiency:";
            this.lblEfficiency.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblEfficiency.Visible = false;
            // 
            // txtEfficiency
            // 
            this.txtEfficiency.Location = new System.Drawing.Point(138, 709);
            this.txtEfficiency.Name = "txtEfficiency";
            this.txtEfficiency.ReadOnly = true;
            this.txtEfficiency.Size = new System.Drawing.Size(132, 23);
            this.txtEfficiency.TabIndex = 50;
            this.txtEfficiency.Visible = false;
            // 
            // lblModel
            // 
            this.lblModel.Location = new System.Drawing.Point(-8, 682);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(145, 15);
            this.lblModel.TabIndex = 49;
            this.lblModel.Text = "Model Type:";
            this.lblModel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblModel.Visible = false;
            // 
            // txtModel
            // 
            this.txtModel.Location = new System.Drawing.Point(138, 680);
            this.txtModel.Name = "txtModel";
            this.txtModel.ReadOnly = true;
            this.txtModel.Size = new System.Drawing.Size(132, 23);
            this.txtModel.TabIndex = 48;
            this.txtModel.Visible = false;
            // 
            // lblLatFwdRatio
            // 
            this.lblLatFwdRatio.Location = new System.Drawing.Point(-5, 653);
            this.lblLatFwdRatio.Name = "lblLatFwdRatio";
            this.lblLatFwdRatio.Size = new System.Drawing.Size(142, 15);
            this.lblLatFwdRatio.TabIndex = 47;
            this.lblLatFwdRatio.Text = "Avg Lat/Fwd Ratio:";
            this.lblLatFwdRatio.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblLatFwdRatio.Visible = false;
            // 
            // txtLatFwdRatio
            // 
            this.txtLatFwdRatio.Location = new System.Drawing.Point(138, 651);
            this.txtLatFwdRatio.Name = "txtLatFwdRatio";
            this.txtLatFwdRatio.ReadOnly = true;
            this.txtLatFwdRatio.Size = new System.Drawing.Size(132, 23);
            this.txtLatFwdRatio.TabIndex = 46;
            this.txtLatFwdRatio.Visible = false;
            // 
            // lblDuration
            // 
            this.lblDuration.Location = new System.Drawing.Point(-5, 624);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new System.Drawing.Size(142, 15);
            this.lblDuration.TabIndex = 45;
            this.lblDuration.Text = "Test Duration:";
            this.lblDuration.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblDuration.Visible = false;
            // 
            // txtDuration
            // 
            this.txtDuration.Location = new System.Drawing.Point(138, 622);
            this.txtDuration.Name = "txtDuration";
            this.txtDuration.ReadOnly = true;
            this.txtDuration.Size = new System.Drawing.Size(132, 23);
            this.txtDuration.TabIndex = 44;
            this.txtDuration.Visible = false;
            // 
            // lblSideShift
            // 
            this.lblSideShift.Location = new System.Drawing.Point(-5, 595);
            this.lblSideShift.Name = "lblSideShift";
            this.lblSideShift.Size = new System.Drawing.Size(142, 15);
            this.lblSideShift.TabIndex = 43;
            this.lblSideShift.Text = "Side Shift:";
            this.lblSideShift.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblSideShift.Visible = false;
            // 
            // txtSideShift
            // 
            this.txtSideShift.Location = new System.Drawing.Point(138, 593);
            this.txtSideShift.Name = "txtSideShift";
            this.txtSideShift.ReadOnly = true;
            this.txtSideShift.Size = new System.Drawing.Size(132, 23);
            this.txtSideShift.TabIndex = 42;
            this.txtSideShift.Visible = false;
            // 
            // lblStopDist
            // 
            this.lblStopDist.Location = new System.Drawing.Point(-5, 566);
            this.lblStopDist.Name = "lblStopDist";
            this.lblStopDist.Size = new System.Drawing.Size(142, 15);
            this.lblStopDist.TabIndex = 41;
            this.lblStopDist.Text = "Stop Distance:";
            this.lblStopDist.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblStopDist.Visible = false;
            // 
            // txtStopDist
            // 
            this.txtStopDist.Location = new System.Drawing.Point(138, 564);
            this.txtStopDist.Name = "txtStopDist";
            this.txtStopDist.ReadOnly = true;
            this.txtStopDist.Size = new System.Drawing.Size(132, 23);
            this.txtStopDist.TabIndex = 40;
            this.txtStopDist.Visible = false;
            // 
            // lblSpeed
            // 
            this.lblSpeed.Location = new System.Drawing.Point(-5, 537);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(142, 15);
            this.lblSpeed.TabIndex = 39;
            this.lblSpeed.Text = "Speed:";
            this.lblSpeed.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblSpeed.Visible = false;
            // 
            // txtSpeed
            // 
            this.txtSpeed.Location = new System.Drawing.Point(138, 535);
            this.txtSpeed.Name = "txtSpeed";
            this.txtSpeed.ReadOnly = true;
            this.txtSpeed.Size = new System.Drawing.Size(132, 23);
            this.txtSpeed.TabIndex = 38;
            this.txtSpeed.Visible = false;
            // 
            // lblCalMethod
            // 
            this.lblCalMethod.Location = new System.Drawing.Point(-5, 508);
            this.lblCalMethod.Name = "lblCalMethod";
            this.lblCalMethod.Size = new System.Drawing.Size(142, 15);
            this.lblCalMethod.TabIndex = 37;
            this.lblCalMethod.Text = "Accel Cal Method:";
            this.lblCalMethod.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblCalMethod.Visible = false;
            // 
            // txtCalMethod
            // 
            this.txtCalMethod.Location = new System.Drawing.Point(138, 506);
            this.txtCalMethod.Name = "txtCalMethod";
            this.txtCalMethod.ReadOnly = true;
            this.txtCalMethod.Size = new System.Drawing.Size(132, 23);
            this.txtCalMethod.TabIndex = 36;
            this.txtCalMethod.Visible = false;
            // 
            // lblLongitude
            // 
            this.lblLongitude.Location = new System.Drawing.Point(-5, 781);
            this.lblLongitude.Name = "lblLongitude";
            this.lblLongitude.Size = new System.Drawing.Size(142, 15);
            this.lblLongitude.TabIndex = 55;
            this.lblLongitude.Text = "Longitude:";
            this.lblLongitude.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblLongitude.Visible = false;
            // 
            // txtLongitude
            // 
            this.txtLongitude.Location = new System.Drawing.Point(138, 778);
            this.txtLongitude.Name = "txtLongitude";
            this.txtLongitude.ReadOnly = true;
            this.txtLongitude.Size = new System.Drawing.Size(132, 23);
            this.txtLongitude.TabIndex = 54;
            this.txtLongitude.Visible = false;
            // 
            // dgvTable
            // 
            this.dgvTable.AllowUserToAddRows = false;
            this.dgvTable.AllowUserToDeleteRows = false;
            this.dgvTable.AllowUserToResizeColumns = false;
            this.dgvTable.AllowUserToResizeRows = false;
            this.dgvTable.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dgvTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTime,
            this.colFwdDecel,
            this.colLatAccel,
            this.colVertAccel});
            this.dgvTable.Location = new System.Drawing.Point(276, 677);
            this.dgvTable.Name = "dgvTable";
            this.dgvTable.ReadOnly = true;
            this.dgvTable.RowHeadersVisible = false;
            this.dgvTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTable.Size = new System.Drawing.Size(500, 124);
            this.dgvTable.TabIndex = 56;
            this.dgvTable.Visible = false;
            // 
            // colTime
            // 
            this.colTime.HeaderText = "Timer (s)";
            this.colTime.Name = "colTime";
            this.colTime.ReadOnly = true;
            this.colTime.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTime.Width = 120;
            // 
            // colFwdDecel
            // 
            this.colFwdDecel.HeaderText = "Fwd. Decel. (g)";
            this.colFwdDecel.Name = "colFwdDecel";
            this.colFwdDecel.ReadOnly = true;
            this.colFwdDecel.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colFwdDecel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colFwdDecel.Width = 120;
            // 
            // colLatAccel
            // 
            this.colLatAccel.HeaderText = "Lat Accel. (g)";
            this.colLatAccel.Name = "colLatAccel";
            this.colLatAccel.ReadOnly = true;
            this.colLatAccel.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colLatAccel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colLatAccel.Width = 120;
            // 
            // colVertAccel
            // 
            this.colVertAccel.HeaderText = "Vert Accel. (g)";
            this.colVertAccel.Name = "colVertAccel";
            this.colVertAccel.ReadOnly = true;
            this.colVertAccel.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colVertAccel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colVertAccel.Width = 120;
            // 
            // ofdOpenTest
            // 
            this.ofdOpenTest.FileName = "openFileDialog1";
            // 
            // pdPrint
            // 
            this.pdPrint.AllowSomePages = true;
            this.pdPrint.UseEXDialog = true;
            // 
            // gbSave
            // 
            this.gbSave.Controls.Add(this.btnClear);
            this.gbSave.Controls.Add(this.btnSave);
            this.gbSave.Controls.Add(this.rbParkingBrake);
            this.gbSave.Controls.Add(this.rbServiceTest);
            this.gbSave.Location = new System.Drawing.Point(52, 9);
            this.gbSave.Name = "gbSave";
            this.gbSave.Size = new System.Drawing.Size(473, 47);
            this.gbSave.TabIndex = 80;
            this.gbSave.TabStop = false;
            this.gbSave.Text = "Define Service/Parking Brake";
            this.gbSave.Visible = false;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(381, 16);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(86, 23);
            this.btnClear.TabIndex = 3;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(289, 16);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(86, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // rbParkingBrake
            // 
            this.rbParkingBrake.AutoSize = true;
            this.rbParkingBrake.Location = new System.Drawing.Point(139, 18);
            this.rbParkingBrake.Name = "rbParkingBrake";
            this.rbParkingBrake.Size = new System.Drawing.Size(121, 19);
            this.rbParkingBrake.TabIndex = 1;
            this.rbParkingBrake.TabStop = true;
            this.rbParkingBrake.Text = "Parking Brake Test";
            this.rbParkingBrake.UseVisualStyleBackColor = true;
            // 
            // rbServiceTest
            // 
            this.rbServiceTest.AutoSize = true;
            this.rbServiceTest.Location = new System.Drawing.Point(15, 18);
            this.rbServiceTest.Name = "rbServiceTest";
            this.rbServiceTest.Size = new System.Drawing.Size(118, 19);
            this.rbServiceTest.TabIndex = 0;
            this.rbServiceTest.TabStop = true;
            this.rbServiceTest.Text = "Service Brake Test";
            this.rbServiceTest.UseVisualStyleBackColor = true;
            // 
            // btnConnOBMENO
            // 
            this.btnConnOBMENO.Location = new System.Drawing.Point(782, 759);
            this.btnConnOBMENO.Name = "btnConnOBMENO";
            this.btnConnOBMENO.Size = new System.Drawing.Size(136, 42);
            this.btnConnOBMENO.TabIndex = 82;
            this.btnConnOBMENO.Text = "Connect with OBMENO";
            this.btnConnOBMENO.UseVisualStyleBackColor = true;
            this.btnConnOBMENO.Click += new System.EventHandler(this.btnConnOBMENO_Click);
            // 
            // txtInfoOBMENO
            // 
            this.txtInfoOBMENO.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInfoOBMENO.Location = new System.Drawing.Point(323, 93);
            this.txtInfoOBMENO.Multiline = true;
            this.txtInfoOBMENO.Name = "txtInfoOBMENO";
            this.txtInfoOBMENO.ReadOnly = true;
            this.txtInfoOBMENO.Size = new System.Drawing.Size(316, 552);
            this.txtInfoOBMENO.TabIndex = 83;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ClientSize = new System.Drawing.Size(924, 807);
            this.Controls.Add(this.txtInfoOBMENO);
            this.Controls.Add(this.btnConnOBMENO);
            this.Controls.Add(this.gbSave);
            this.Controls.Add(this.dgvTable);
            this.Controls.Add(this.lblLongitude);
            this.Controls.Add(this.txtLongitude);
            this.Controls.Add(this.lblLatitude);
            this.Controls.Add(this.txtLatitude);
            this.Controls.Add(this.lblEfficiency);
            this.Controls.Add(this.txtEfficiency);
            this.Controls.Add(this.lblModel);
            this.Controls.Add(this.txtModel);
            this.Controls.Add(this.lblLatFwdRatio);
            this.Controls.Add(this.txtLatFwdRatio);
            this.Controls.Add(this.lblDuration);
            this.Controls.Add(this.txtDuration);
            this.Controls.Add(this.lblSideShift);
            this.Controls.Add(this.txtSideShift);
            this.Controls.Add(this.lblStopDist);
            this.Controls.Add(this.txtStopDist);
            this.Controls.Add(this.lblSpeed);
            this.Controls.Add(this.txtSpeed);
            this.Controls.Add(this.lblCalMethod);
            this.Controls.Add(this.txtCalMethod);
            this.Controls.Add(this.lblMFDD);
            this.Controls.Add(this.txtMFDD);
            this.Controls.Add(this.lblMaxDecel);
            this.Controls.Add(this.txtMaxDecel);
            this.Controls.Add(this.lblAvgDecel);
            this.Controls.Add(this.txtAvgDecel);
            this.Controls.Add(this.lblVehType);
            this.Controls.Add(this.txtVehType);
            this.Controls.Add(this.lblVehReg);
            this.Controls.Add(this.txtVehReg);
            this.Controls.Add(this.lblCustomer);
            this.Controls.Add(this.txtCustomer);
            this.Controls.Add(this.cbTests);
            this.Controls.Add(this.lblDownloadDate);
            this.Controls.Add(this.txtDownloadDate);
            this.Controls.Add(this.lblExaminerID);
            this.Controls.Add(this.txtExaminerID);
            this.Controls.Add(this.lblTestTime);
            this.Controls.Add(this.txtTestTime);
            this.Controls.Add(this.lblTestDate);
            this.Controls.Add(this.txtTestDate);
            this.Controls.Add(this.lblCalDue);
            this.Controls.Add(this.txtCalDue);
            this.Controls.Add(this.lblLastCal);
            this.Controls.Add(this.txtLastCal);
            this.Controls.Add(this.lblSerial);
            this.Controls.Add(this.txtSerial);
            this.Controls.Add(this.txtFirmware);
            this.Controls.Add(this.btnAbout);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.btnDownload);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AutoStop Mini+ OBMENO Interface";
            ((System.ComponentModel.ISupportInitialize)(this.dgvTable)).EndInit();
            this.gbSave.ResumeLayout(false);
            this.gbSave.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Button btnAbout;
        private System.Windows.Forms.TextBox txtFirmware;
        private System.Windows.Forms.TextBox txtSerial;
        private System.Windows.Forms.Label lblSerial;
        private System.Windows.Forms.Label lblLastCal;
        private System.Windows.Forms.TextBox txtLastCal;
        private System.Windows.Forms.Label lblCalDue;
        private System.Windows.Forms.TextBox txtCalDue;
        private System.Windows.Forms.Label lblExaminerID;
        private System.Windows.Forms.TextBox txtExaminerID;
        private System.Windows.Forms.Label lblTestTime;
        private System.Windows.Forms.TextBox txtTestTime;
        private System.Windows.Forms.Label lblTestDate;
        private System.Windows.Forms.TextBox txtTestDate;
        private System.Windows.Forms.Label lblDownloadDate;
        private System.Windows.Forms.TextBox txtDownloadDate;
        private System.Windows.Forms.ComboBox cbTests;
        private System.Windows.Forms.Label lblVehType;
        private System.Windows.Forms.TextBox txtVehType;
        private System.Windows.Forms.Label lblVehReg;
        private System.Windows.Forms.TextBox txtVehReg;
        private System.Windows.Forms.Label lblCustomer;
        private System.Windows.Forms.TextBox txtCustomer;
        private System.Windows.Forms.Label lblMFDD;
        private System.Windows.Forms.TextBox txtMFDD;
        private System.Windows.Forms.Label lblMaxDecel;
        private System.Windows.Forms.TextBox txtMaxDecel;
        private System.Windows.Forms.Label lblAvgDecel;
        private System.Windows.Forms.TextBox txtAvgDecel;
        private System.Windows.Forms.Label lblLatitude;
        private System.Windows.Forms.TextBox txtLatitude;
        private System.Windows.Forms.Label lblEfficiency;
        private System.Windows.Forms.TextBox txtEfficiency;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.TextBox txtModel;
        private System.Windows.Forms.Label lblLatFwdRatio;
        private System.Windows.Forms.TextBox txtLatFwdRatio;
        private System.Windows.Forms.Label lblDuration;
        private System.Windows.Forms.TextBox txtDuration;
        private System.Windows.Forms.Label lblSideShift;
        private System.Windows.Forms.TextBox txtSideShift;
        private System.Windows.Forms.Label lblStopDist;
        private System.Windows.Forms.TextBox txtStopDist;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.TextBox txtSpeed;
        private System.Windows.Forms.Label lblCalMethod;
        private System.Windows.Forms.TextBox txtCalMethod;
        private System.Windows.Forms.Label lblLongitude;
        private System.Windows.Forms.TextBox txtLongitude;
        private System.Windows.Forms.DataGridView dgvTable;
        private System.Windows.Forms.OpenFileDialog ofdOpenTest;
        private System.Windows.Forms.SaveFileDialog sfdSaveTest;
        private System.Windows.Forms.PrintDialog pdPrint;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFwdDecel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLatAccel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVertAccel;
        private System.Windows.Forms.GroupBox gbSave;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.RadioButton rbParkingBrake;
        private System.Windows.Forms.RadioButton rbServiceTest;
        private System.Windows.Forms.Button btnConnOBMENO;
        private System.Windows.Forms.TextBox txtInfoOBMENO;
        private System.Windows.Forms.Button btnClear;
    }
}
