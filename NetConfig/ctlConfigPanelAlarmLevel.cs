/*
 * Alarm configuration panel that adds a hysteresis percentage to the tiered threshold panel it
 * extends. Reading and writing a configuration both go through the base class first; this control
 * then fills in or copies the Hysteresis field of the same clsAlarmConfig object.
 */
namespace NetConfig
{
	public class ctlConfigPanelAlarmLevel : ctlConfigPanelAlarmTiered
	{
		// Component Designer variables
		private System.ComponentModel.IContainer components = null;
			// NOTE:  The following procedure is required by the Component Designer
		 	// It can be modified using the Component Designer.  
		 	// Do not modify it using the code editor.
		private NumericBox numHysteresis;
		private System.Windows.Forms.Label label112;
		private System.Windows.Forms.Label label1;
		
		public ctlConfigPanelAlarmLevel() : base()
		{
			InitializeComponent();
			InitializeControls();
		}
		
		public override object GetConfiguration()
		{
			// A disabled panel returns no configuration at all, not even its thresholds.
			if (!bEnabled)
				return null;

            Instrument.clsAlarmConfig objConfig = (Instrument.clsAlarmConfig)base.GetConfiguration();

			objConfig.Hysteresis = numHysteresis.Value;

			return objConfig;
		}

		public override void SetConfiguration(object objConfiguration)
		{
			// The base call comes before the null check, so the base also receives null
			// configurations.
			base.SetConfiguration(objConfiguration);

			if (objConfiguration == null)
				return;

            Instrument.clsAlarmConfig objConfig = (Instrument.clsAlarmConfig)objConfiguration;


			bSuppressEvent = true;

			numHysteresis.InitValue = objConfig.Hysteresis;
			
			bSuppressEvent = false;
		}

		protected override bool ValidateSettings()
		{
			return true;
		}

		/// <summary>
		/// Connects the hysteresis box to the shared change handler after the base has connected
		/// its own controls, and needs InitializeComponent to have created numHysteresis first.
		/// </summary>
		protected override void InitializeControls()
		{
			base.InitializeControls();

			// The controls unique to ctlConfigPanelAlarmLevel...
			numHysteresis.ValueChanged += new System.EventHandler(ControlSetting_Changed);
		}

		// Dispose method
		protected override void Dispose(bool disposing)
		{
			// Unless the component model decides we are disposing in initComponent, call the base dispose method.
			// Inside that method, dispose any contained objects.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
		}

		/// <summary>
		/// The hysteresis box accepts 0 to 100 with one decimal place and starts at 100.0, with a %
		/// label beside it.
		/// </summary>
		private void InitializeComponent()
		{
            this.numHysteresis = new NumericBox();
            this.label112 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // modEditKey
            // 
            this.modEditKey.Location = new System.Drawing.Point(68, 148);
            this.modEditKey.TabIndex = 5;
            // 
            // numHysteresis
            // 
            this.numHysteresis.BackColor = System.Drawing.SystemColors.Window;
            this.numHysteresis.BackColorHigh = System.Drawing.Color.Gold;
            this.numHysteresis.BackColorInvalid = System.Drawing.Color.Tomato;
            this.numHysteresis.BackColorLow = System.Drawing.Color.CornflowerBlue;
            this.numHysteresis.Decimals = ((byte)(1));
            this.numHysteresis.IsZeroOk = false;
            this.numHysteresis.Location = new System.Drawing.Point(3, 152);
            this.numHysteresis.LowerLimit = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numHysteresis.MaxLength = 5;
            this.numHysteresis.Name = "numHysteresis";
            this.numHysteresis.Size = new System.Drawing.Size(41, 23);
            this.numHysteresis.TabIndex = 4;
            this.numHysteresis.Tag = 0;
            this.numHysteresis.Text = "100.0";
            this.numHysteresis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numHysteresis.UpperLimit = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numHysteresis.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label112
            // 
            this.label112.AutoSize = true;
            this.label112.Location = new System.Drawing.Point(0, 133);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(60, 15);
            this.label112.TabIndex = 195;
            this.label112.Text = "Hysteresis";
            this.label112.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(44, 155);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 15);
            this.label1.TabIndex = 198;
            this.label1.Text = "%";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ctlConfigPanelAlarmLevel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numHysteresis);
            this.Controls.Add(this.label112);
            this.Name = "ctlConfigPanelAlarmLevel";
            this.Size = new System.Drawing.Size(132, 175);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.lblUnitLLow, 0);
            this.Controls.SetChildIndex(this.lblLLow, 0);
            this.Controls.SetChildIndex(this.lblUnitLow, 0);
            this.Controls.SetChildIndex(this.lblLow, 0);
            this.Controls.SetChildIndex(this.lblUnitHigh, 0);
            this.Controls.SetChildIndex(this.lblHigh, 0);
            this.Controls.SetChildIndex(this.lblUnitHHigh, 0);
            this.Controls.SetChildIndex(this.lblHHigh, 0);
            this.Controls.SetChildIndex(this.numThreshHHigh, 0);
            this.Controls.SetChildIndex(this.numThreshHigh, 0);
            this.Controls.SetChildIndex(this.numThreshLow, 0);
            this.Controls.SetChildIndex(this.numThreshLLow, 0);
            this.Controls.SetChildIndex(this.lblHeader, 0);
            this.Controls.SetChildIndex(this.modEditKey, 0);
            this.Controls.SetChildIndex(this.label112, 0);
            this.Controls.SetChildIndex(this.numHysteresis, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		// end InitializeComponent
	}
}
