namespace NetConfig {
	partial class ctlDeviceList {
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle ();
			this.gridDeviceList = new System.Windows.Forms.DataGridView ();
			this.colClass = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.colAddress = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.colModel = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.colSerial = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.colFirmware = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			this.colLocation = new System.Windows.Forms.DataGridViewTextBoxColumn ();
			((System.ComponentModel.ISupportInitialize)(this.gridDeviceList)).BeginInit ();
			this.SuspendLayout ();
			// 
			// gridDeviceList
			// 
			this.gridDeviceList.AllowUserToAddRows = false;
			this.gridDeviceList.AllowUserToDeleteRows = false;
			this.gridDeviceList.AllowUserToResizeRows = false;
			this.gridDeviceList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.gridDeviceList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridDeviceList.Columns.AddRange (new System.Windows.Forms.DataGridViewColumn[] {
			this.colClass,
			this.colAddress,
			this.colModel,
			this.colSerial,
			this.colFirmware,
			this.colLocation});
			this.gridDeviceList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridDeviceList.Location = new System.Drawing.Point (0, 0);
			this.gridDeviceList.MultiSelect = false;
			this.gridDeviceList.Name = "gridDeviceList";
			this.gridDeviceList.ReadOnly = true;
			this.gridDeviceList.RowHeadersVisible = false;
			this.gridDeviceList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridDeviceList.Size = new System.Drawing.Size (583, 331);
			this.gridDeviceList.TabIndex = 5;
			this.gridDeviceList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler (this.gridDeviceList_CellDoubleClick);
			this.gridDeviceList.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler (this.gridDeviceList_CellPainting);
			this.gridDeviceList.Scroll += new System.Windows.Forms.ScrollEventHandler (this.gridDeviceList_Scroll);
			// 
			// colClass
			// 
			this.colClass.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.colClass.HeaderText = "Class";
			this.colClass.Name = "colClass";
			this.colClass.ReadOnly = true;
			this.colClass.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colClass.Width = 40;
			// 
			// colAddress
			// 
			this.colAddress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle1.Format = "000";
			this.colAddress.DefaultCellStyle = dataGridViewCellStyle1;
			this.colAddress.HeaderText = "Addr";
			this.colAddress.Name = "colAddress";
			this.colAddress.ReadOnly = true;
			this.colAddress.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colAddress.Width = 40;
			// 
			// colModel
			// 
			this.colModel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colModel.FillWeight = 40F;
			this.colModel.HeaderText = "Model";
			this.colModel.Name = "colModel";
			this.colModel.ReadOnly = true;
			this.colModel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// colSerial
			// 
			this.colSerial.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colSerial.FillWeight = 50F;
			this.colSerial.HeaderText = "Serial #";
			this.colSerial.Name = "colSerial";
			this.colSerial.ReadOnly = true;
			this.colSerial.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// colFirmware
			// 
			this.colFirmware.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colFirmware.FillWeight = 50F;
			this.colFirmware.HeaderText = "Firmware";
			this.colFirmware.Name = "colFirmware";
			this.colFirmware.ReadOnly = true;
			this.colFirmware.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// colLocation
			// 
			this.colLocation.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colLocation.HeaderText = "Location";
			this.colLocation.Name = "colLocation";
			this.colLocation.ReadOnly = true;
			this.colLocation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ctlDeviceList
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add (this.gridDeviceList);
			this.Font = new System.Drawing.Font ("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ctlDeviceList";
			this.Size = new System.Drawing.Size (583, 331);
			((System.ComponentModel.ISupportInitialize)(this.gridDeviceList)).EndInit ();
			this.ResumeLayout (false);

		}

		#endregion

		private System.Windows.Forms.DataGridView gridDeviceList;
		private System.Windows.Forms.DataGridViewTextBoxColumn colClass;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAddress;
		private System.Windows.Forms.DataGridViewTextBoxColumn colModel;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSerial;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFirmware;
		private System.Windows.Forms.DataGridViewTextBoxColumn colLocation;
	}
}
