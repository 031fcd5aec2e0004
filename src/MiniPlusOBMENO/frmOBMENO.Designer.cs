namespace MiniPlusOBMENO
{
    partial class frmOBMENO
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
            lblRego = new System.Windows.Forms.Label();
            lblWorkOrders = new System.Windows.Forms.Label();
            cbWorkOrders = new System.Windows.Forms.ComboBox();
            btnPublish = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            lblServiceBrake = new System.Windows.Forms.Label();
            lblParkingBrake = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // lblRego
            // 
            lblRego.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            lblRego.Location = new System.Drawing.Point(12, 9);
            lblRego.Name = "lblRego";
            lblRego.Size = new System.Drawing.Size(272, 23);
            lblRego.TabIndex = 0;
            lblRego.Text = "Vehicle Reg: #####";
            lblRego.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWorkOrders
            // 
            lblWorkOrders.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            lblWorkOrders.Location = new System.Drawing.Point(56, 116);
            lblWorkOrders.Name = "lblWorkOrders";
            lblWorkOrders.Size = new System.Drawing.Size(182, 23);
            lblWorkOrders.TabIndex = 1;
            lblWorkOrders.Text = "Work Order Number";
            lblWorkOrders.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbWorkOrders
            // 
            cbWorkOrders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbWorkOrders.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            cbWorkOrders.FormattingEnabled = true;
            cbWorkOrders.Location = new System.Drawing.Point(56, 152);
            cbWorkOrders.Name = "cbWorkOrders";
            cbWorkOrders.Size = new System.Drawing.Size(182, 25);
            cbWorkOrders.TabIndex = 2;
            // 
            // btnPublish
            // 
            btnPublish.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            btnPublish.Location = new System.Drawing.Point(56, 193);
            btnPublish.Name = "btnPublish";
            btnPublish.Size = new System.Drawing.Size(88, 27);
            btnPublish.TabIndex = 3;
            btnPublish.Text = "Publish";
            btnPublish.UseVisualStyleBackColor = true;
            btnPublish.Click += btnPublish_Click;
            // 
            // btnCancel
            // 
            btnCancel.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            btnCancel.Location = new System.Drawing.Point(150, 193);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(88, 27);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // lblServiceBrake
            // 
            lblServiceBrake.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            lblServiceBrake.Location = new System.Drawing.Point(12, 43);
            lblServiceBrake.Name = "lblServiceBrake";
            lblServiceBrake.Size = new System.Drawing.Size(272, 23);
            lblServiceBrake.TabIndex = 5;
            lblServiceBrake.Text = "Service Brake Efficiency: #####";
            lblServiceBrake.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblParkingBrake
            // 
            lblParkingBrake.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            lblParkingBrake.Location = new System.Drawing.Point(12, 77);
            lblParkingBrake.Name = "lblParkingBrake";
            lblParkingBrake.Size = new System.Drawing.Size(272, 23);
            lblParkingBrake.TabIndex = 6;
            lblParkingBrake.Text = "Parking Brake Efficiency: #####";
            lblParkingBrake.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmOBMENO
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            ClientSize = new System.Drawing.Size(307, 243);
            Controls.Add(lblParkingBrake);
            Controls.Add(lblServiceBrake);
            Controls.Add(btnCancel);
            Controls.Add(btnPublish);
            Controls.Add(cbWorkOrders);
            Controls.Add(lblWorkOrders);
            Controls.Add(lblRego);
            Name = "frmOBMENO";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "OBMENO Connection";
            ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblRego;
        private System.Windows.Forms.Label lblWorkOrders;
        private System.Windows.Forms.ComboBox cbWorkOrders;
        private System.Windows.Forms.Button btnPublish;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblServiceBrake;
        private System.Windows.Forms.Label lblParkingBrake;
    }
}
