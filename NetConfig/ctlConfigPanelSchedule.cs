/*
 * Edits one tariff schedule in a panel. GetConfiguration reads the day set, the start and stop
 * times and, when Date Range is ticked, the start and stop dates into a new clsTariffSchedule.
 * SetConfiguration puts a stored schedule back into the controls. Every editing control reports
 * changes through the shared ControlSetting_Changed handler, and bSuppressEvent is held while the
 * panel fills its own controls. The date pickers start disabled and follow the Date Range box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Instrument;

namespace NetConfig
{
	/// <summary>
	/// Edits one tariff rate schedule: days, start and stop time, and an optional date range.
	/// </summary>
	public class ctlConfigPanelSchedule : ctlConfigPanel
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboDays;
		private System.Windows.Forms.Label label2;
		private NetConfig.ctlTimeOfDay modStartTime;
		private System.Windows.Forms.Label label3;
		private NetConfig.ctlTimeOfDay modStopTime;
		private System.Windows.Forms.CheckBox chkDateRange;
		private System.Windows.Forms.Label label4;
		private NetConfig.ctlTimeOfYear modStartDate;
		private System.Windows.Forms.Label label5;
		private NetConfig.ctlTimeOfYear modStopDate;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public ctlConfigPanelSchedule()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			InitializeControls();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.cboDays = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.modStartTime = new NetConfig.ctlTimeOfDay();
			this.label3 = new System.Windows.Forms.Label();
			this.modStopTime = new NetConfig.ctlTimeOfDay();
			this.chkDateRange = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.modStartDate = new NetConfig.ctlTimeOfYear();
			this.label5 = new System.Windows.Forms.Label();
			this.modStopDate = new NetConfig.ctlTimeOfYear();
			this.SuspendLayout();
			// 
			// modEditKey
			// 
			this.modEditKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.modEditKey.Location = new System.Drawing.Point(288, 82);
			this.modEditKey.TabIndex = 6;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 15);
			this.label1.TabIndex = 7;
			this.label1.Text = "Days";
			// 
			// cboDays
			// 
			this.cboDays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDays.FormattingEnabled = true;
			this.cboDays.Location = new System.Drawing.Point(40, 3);
			this.cboDays.Name = "cboDays";
			this.cboDays.Size = new System.Drawing.Size(131, 23);
			this.cboDays.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 35);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(31, 15);
			this.label2.TabIndex = 8;
			this.label2.Text = "Start";
			// 
			// modStartTime
			// 
			this.modStartTime.EndTime = false;
			this.modStartTime.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.modStartTime.Location = new System.Drawing.Point(40, 32);
			this.modStartTime.Name = "modStartTime";
			this.modStartTime.Size = new System.Drawing.Size(131, 22);
			this.modStartTime.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 63);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(31, 15);
			this.label3.TabIndex = 9;
			this.label3.Text = "Stop";
			// 
			// modStopTime
			// 
			this.modStopTime.EndTime = true;
			this.modStopTime.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.modStopTime.Location = new System.Drawing.Point(40, 60);
			this.modStopTime.Name = "modStopTime";
			this.modStopTime.Size = new System.Drawing.Size(131, 22);
			this.modStopTime.TabIndex = 2;
			// 
			// chkDateRange
			// 
			this.chkDateRange.AutoSize = true;
			this.chkDateRange.Location = new System.Drawing.Point(180, 5);
			this.chkDateRange.Name = "chkDateRange";
			this.chkDateRange.Size = new System.Drawing.Size(85, 19);
			this.chkDateRange.TabIndex = 3;
			this.chkDateRange.Text = "Date Range";
			this.chkDateRange.UseVisualStyleBackColor = true;
			this.chkDateRange.CheckedChanged += new System.EventHandler(this.chkDateRange_CheckedChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(180, 35);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(35, 15);
			this.label4.TabIndex = 10;
			this.label4.Text = "From";
			// 
			// modStartDate
			// 
			this.modStartDate.Enabled = false;
			this.modStartDate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.modStartDate.Location = new System.Drawing.Point(214, 31);
			this.modStartDate.Name = "modStartDate";
			this.modStartDate.Size = new System.Drawing.Size(92, 24);
			this.modStartDate.TabIndex = 4;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(180, 63);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(19, 15);
			this.label5.TabIndex = 11;
			this.label5.Text = "To";
			// 
			// modStopDate
			// 
			this.modStopDate.Enabled = false;
			this.modStopDate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.modStopDate.Location = new System.Drawing.Point(214, 59);
			this.modStopDate.Name = "modStopDate";
			this.modStopDate.Size = new System.Drawing.Size(92, 24);
			this.modStopDate.TabIndex = 5;
			// 
			// ctlConfigPanelSchedule
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.modStopDate);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.modStartDate);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.chkDateRange);
			this.Controls.Add(this.modStopTime);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.modStartTime);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cboDays);
			this.Controls.Add(this.label1);
			this.Name = "ctlConfigPanelSchedule";
			this.Size = new System.Drawing.Size(354, 109);
			this.Controls.SetChildIndex(this.modEditKey, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.cboDays, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.modStartTime, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.modStopTime, 0);
			this.Controls.SetChildIndex(this.chkDateRange, 0);
			this.Controls.SetChildIndex(this.label4, 0);
			this.Controls.SetChildIndex(this.modStartDate, 0);
			this.Controls.SetChildIndex(this.label5, 0);
			this.Controls.SetChildIndex(this.modStopDate, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public override object GetConfiguration()
		{
			// A disabled panel gives no schedule at all, so the caller gets null.
			if (!bEnabled) return null;

			// A day set must be picked first, because with nothing selected SelectedItem is null
			// and the cast to DaysOfWeek throws; ValidateSettings reports that case as invalid.
			clsTariffSchedule objSchedule = new clsTariffSchedule((DaysOfWeek)cboDays.SelectedItem);

			// The time keys step their own value in place, so the schedule gets copies.
			objSchedule.SetTime(new clsTimeOfDay(modStartTime.Time), new clsTimeOfDay(modStopTime.Time));
			// When unticked, the schedule gets no date range, even though the date controls still
			// hold values.
			if (chkDateRange.Checked)
				objSchedule.SetDate(modStartDate.Date, modStopDate.Date);

			base.GetConfiguration();
			return objSchedule;
		}

		public override void SetConfiguration(object objConfiguration)
		{
			// The base call comes before the null check, so a null configuration still reaches the
			// base panel.
			base.SetConfiguration (objConfiguration);
			if (objConfiguration == null) return;

			clsTariffSchedule objSchedule = (clsTariffSchedule)objConfiguration;
			// Loading the stored values must not mark the panel as edited.
			bSuppressEvent = true;

			cboDays.SelectedItem = objSchedule.DaysOfTheWeek;
			// A missing time leaves the control showing its previous value. The copy keeps the
			// control's in-place stepping away from the stored schedule.
			if (objSchedule.StartTime != null)
				modStartTime.Time = new clsTimeOfDay(objSchedule.StartTime);
			if (objSchedule.StopTime != null)
				modStopTime.Time = new clsTimeOfDay(objSchedule.StopTime);
			// Setting the box raises CheckedChanged, which enables or disables the date controls
			// to match.
			chkDateRange.Checked = objSchedule.IsDateDefined;
			if (objSchedule.StartDate != null)
				modStartDate.Date = objSchedule.StartDate;
			if (objSchedule.StopDate != null)
				modStopDate.Date = objSchedule.StopDate;

			bSuppressEvent = false;
		}

		protected override bool ValidateSettings()
		{
			// An index of -1 means no day set is chosen.
			return (cboDays.SelectedIndex >= 0);
		}

		private void InitializeControls()
		{
			modEditKey.Hidden = true;

			cboDays.Items.AddRange (new object[] {
			                        	DaysOfWeek.Everyday,
			                        	DaysOfWeek.Weekdays,
			                        	DaysOfWeek.Weekends,
			                        	DaysOfWeek.Monday,
			                        	DaysOfWeek.Tuesday,
			                        	DaysOfWeek.Wednesday,
			                        	DaysOfWeek.Thursday,
			                        	DaysOfWeek.Friday,
			                        	DaysOfWeek.Saturday,
			                        	DaysOfWeek.Sunday});

			bSuppressEvent = true;

			// All six editing controls feed the same change handler.
			cboDays.SelectedIndexChanged += new EventHandler(ControlSetting_Changed);
			modStartTime.ValueChanged += new EventHandler(ControlSetting_Changed);
			modStopTime.ValueChanged += new EventHandler(ControlSetting_Changed);
			chkDateRange.CheckedChanged += new EventHandler(ControlSetting_Changed);
			modStartDate.ValueChanged += new EventHandler(ControlSetting_Changed);
			modStopDate.ValueChanged += new EventHandler(ControlSetting_Changed);

			bSuppressEvent = false;
		}

		private void chkDateRange_CheckedChanged(object sender, System.EventArgs e)
		{
			// The dates count only while the range is ticked.
			modStartDate.Enabled = modStopDate.Enabled = chkDateRange.Checked;
		}

	}
}
