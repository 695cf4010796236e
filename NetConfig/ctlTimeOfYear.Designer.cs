namespace NetConfig {
	partial class ctlTimeOfYear {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose (bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent () {
			this.cboMonth = new System.Windows.Forms.ComboBox ();
			this.updDay = new System.Windows.Forms.NumericUpDown ();
			((System.ComponentModel.ISupportInitialize)(this.updDay)).BeginInit ();
			this.SuspendLayout ();
			// 
			// cboMonth
			// 
			this.cboMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMonth.FormattingEnabled = true;
			this.cboMonth.Items.AddRange (new object[] {
			"Jan",
			"Feb",
			"Mar",
			"Apr",
			"May",
			"Jun",
			"Jul",
			"Aug",
			"Sep",
			"Oct",
			"Nov",
			"Dec"});
			this.cboMonth.Location = new System.Drawing.Point (0, 0);
			this.cboMonth.Name = "cboMonth";
			this.cboMonth.Size = new System.Drawing.Size (48, 23);
			this.cboMonth.TabIndex = 0;
			this.cboMonth.SelectedIndexChanged += new System.EventHandler (this.Control_ValueChanged);
			// 
			// updDay
			// 
			this.updDay.Location = new System.Drawing.Point (54, 0);
			this.updDay.Maximum = new decimal (new int[] {
			31,
			0,
			0,
			0});
			this.updDay.Minimum = new decimal (new int[] {
			1,
			0,
			0,
			0});
			this.updDay.Name = "updDay";
			this.updDay.Size = new System.Drawing.Size (38, 23);
			this.updDay.TabIndex = 1;
			this.updDay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.updDay.Value = new decimal (new int[] {
			31,
			0,
			0,
			0});
			this.updDay.ValueChanged += new System.EventHandler (this.Control_ValueChanged);
			// 
			// ctlTimeOfYear
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add (this.updDay);
			this.Controls.Add (this.cboMonth);
			this.Font = new System.Drawing.Font ("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MaximumSize = new System.Drawing.Size (92, 24);
			this.MinimumSize = new System.Drawing.Size (92, 24);
			this.Name = "ctlTimeOfYear";
			this.Size = new System.Drawing.Size (92, 24);
			((System.ComponentModel.ISupportInitialize)(this.updDay)).EndInit ();
			this.ResumeLayout (false);

		}

		#endregion

		private System.Windows.Forms.ComboBox cboMonth;
		private System.Windows.Forms.NumericUpDown updDay;
	}
}
