namespace NetConfig
{
	partial class frmClockSet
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
			this.components = new System.ComponentModel.Container();
			this.ctlDateTime = new System.Windows.Forms.DateTimePicker();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.optClockCustom = new System.Windows.Forms.RadioButton();
			this.optClockLocal = new System.Windows.Forms.RadioButton();
			this.optClockUTC = new System.Windows.Forms.RadioButton();
			this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
			this.updUTCOffset = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.updUTCOffset)).BeginInit();
			this.SuspendLayout();
			// 
			// ctlDateTime
			// 
			this.ctlDateTime.Location = new System.Drawing.Point(12, 81);
			this.ctlDateTime.Name = "ctlDateTime";
			this.ctlDateTime.Size = new System.Drawing.Size(200, 23);
			this.ctlDateTime.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(137, 113);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.Location = new System.Drawing.Point(56, 113);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 5;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// optClockCustom
			// 
			this.optClockCustom.AutoSize = true;
			this.optClockCustom.Location = new System.Drawing.Point(12, 58);
			this.optClockCustom.Name = "optClockCustom";
			this.optClockCustom.Size = new System.Drawing.Size(67, 19);
			this.optClockCustom.TabIndex = 3;
			this.optClockCustom.TabStop = true;
			this.optClockCustom.Text = "Custom";
			this.optClockCustom.UseVisualStyleBackColor = true;
			this.optClockCustom.CheckedChanged += new System.EventHandler(this.optClock_CheckedChanged);
			// 
			// optClockLocal
			// 
			this.optClockLocal.AutoSize = true;
			this.optClockLocal.Location = new System.Drawing.Point(12, 12);
			this.optClockLocal.Name = "optClockLocal";
			this.optClockLocal.Size = new System.Drawing.Size(53, 19);
			this.optClockLocal.TabIndex = 0;
			this.optClockLocal.TabStop = true;
			this.optClockLocal.Text = "Local";
			this.optClockLocal.UseVisualStyleBackColor = true;
			this.optClockLocal.CheckedChanged += new System.EventHandler(this.optClock_CheckedChanged);
			// 
			// optClockUTC
			// 
			this.optClockUTC.Location = new System.Drawing.Point(12, 35);
			this.optClockUTC.Name = "optClockUTC";
			this.optClockUTC.Size = new System.Drawing.Size(60, 17);
			this.optClockUTC.TabIndex = 1;
			this.optClockUTC.TabStop = true;
			this.optClockUTC.Text = "UTC +";
			this.optClockUTC.UseVisualStyleBackColor = true;
			this.optClockUTC.CheckedChanged += new System.EventHandler(this.optClock_CheckedChanged);
			// 
			// tmrUpdate
			// 
			this.tmrUpdate.Interval = 1000;
			this.tmrUpdate.Tick += new System.EventHandler(this.tmrUpdate_Tick);
			// 
			// updUTCOffset
			// 
			this.updUTCOffset.DecimalPlaces = 1;
			this.updUTCOffset.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			this.updUTCOffset.Location = new System.Drawing.Point(74, 34);
			this.updUTCOffset.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
			this.updUTCOffset.Minimum = new decimal(new int[] {
            12,
            0,
            0,
            -2147483648});
			this.updUTCOffset.Name = "updUTCOffset";
			this.updUTCOffset.Size = new System.Drawing.Size(46, 23);
			this.updUTCOffset.TabIndex = 2;
			this.updUTCOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(122, 37);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(37, 15);
			this.label1.TabIndex = 9;
			this.label1.Text = "hours";
			// 
			// frmClockSet
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(224, 148);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.updUTCOffset);
			this.Controls.Add(this.optClockUTC);
			this.Controls.Add(this.optClockLocal);
			this.Controls.Add(this.optClockCustom);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.ctlDateTime);
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmClockSet";
			this.Text = "Meter Clock Set";
			this.Load += new System.EventHandler(this.frmClockSet_Load);
			((System.ComponentModel.ISupportInitialize)(this.updUTCOffset)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.DateTimePicker ctlDateTime;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.RadioButton optClockCustom;
		private System.Windows.Forms.RadioButton optClockLocal;
		private System.Windows.Forms.RadioButton optClockUTC;
		private System.Windows.Forms.Timer tmrUpdate;
		private System.Windows.Forms.NumericUpDown updUTCOffset;
		private System.Windows.Forms.Label label1;
	}
}
