/*
 * Shows a picture of one branch wiring configuration and flags invalid combinations in a red
 * label. SetConfiguration stores the configuration with the split-core and voltage-CT flags, and
 * UpdateImage uses those three values to choose the panel's background image and warning text.
 * ConfigurationChanged fires only when the configuration value itself changes. Clicks on the panel
 * or on the warning label are passed on through this control's own Click event.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Instrument;

namespace NetConfig
{
    public class ctlBranchConfiguration : UserControl
    {

        #region " Windows Form Designer generated code "

        public ctlBranchConfiguration()
        {

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Add any initialization after the InitializeComponent() call
            eConfig = BranchConfig.None;
            // Starting at None makes the first drawing show no picture and a label reading
            // Undefined, until SetConfiguration is called.
            UpdateImage();

        }

        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlBranchConfig;
        /// <summary>
        /// Image order matters because UpdateImage indexes by position: the plain case uses the
        /// configuration's integer value, split core uses 4 to 6 and voltage CTs use 7, so
        /// reordering the keys changes which picture appears.
        /// </summary>
        private System.Windows.Forms.ImageList lstConfigurations;
        private System.Windows.Forms.Label lblWarning;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlBranchConfiguration));
            this.pnlBranchConfig = new System.Windows.Forms.Panel();
            this.lblWarning = new System.Windows.Forms.Label();
            this.lstConfigurations = new System.Windows.Forms.ImageList(this.components);
            this.pnlBranchConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBranchConfig
            // 
            this.pnlBranchConfig.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlBranchConfig.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlBranchConfig.Controls.Add(this.lblWarning);
            this.pnlBranchConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBranchConfig.Location = new System.Drawing.Point(0, 0);
            this.pnlBranchConfig.Name = "pnlBranchConfig";
            this.pnlBranchConfig.Size = new System.Drawing.Size(106, 136);
            this.pnlBranchConfig.TabIndex = 27;
            this.pnlBranchConfig.Click += new System.EventHandler(this.pnlBranchConfig_Click);
            // 
            // lblWarning
            // 
            this.lblWarning.BackColor = System.Drawing.SystemColors.Control;
            this.lblWarning.ForeColor = System.Drawing.Color.Red;
            this.lblWarning.Location = new System.Drawing.Point(13, 52);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(78, 32);
            this.lblWarning.TabIndex = 78;
            this.lblWarning.Text = "Invalid (2)\r\nVoltage CT";
            this.lblWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWarning.Click += new System.EventHandler(this.pnlBranchConfig_Click);
            // 
            // lstConfigurations
            // 
            this.lstConfigurations.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("lstConfigurations.ImageStream")));
            this.lstConfigurations.TransparentColor = System.Drawing.Color.Transparent;
            this.lstConfigurations.Images.SetKeyName(0, "ConfigTopFeed.png");
            this.lstConfigurations.Images.SetKeyName(1, "ConfigBottomFeed.png");
            this.lstConfigurations.Images.SetKeyName(2, "ConfigSequential.png");
            this.lstConfigurations.Images.SetKeyName(3, "ConfigOddEven.png");
            this.lstConfigurations.Images.SetKeyName(4, "ConfigSplitOddEven.png");
            this.lstConfigurations.Images.SetKeyName(5, "ConfigSplitSequential.png");
            this.lstConfigurations.Images.SetKeyName(6, "ConfigSplitGeneric.png");
            this.lstConfigurations.Images.SetKeyName(7, "ConfigVoltageSeq.png");
            // 
            // ctlBranchConfiguration
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnlBranchConfig);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctlBranchConfiguration";
            this.Size = new System.Drawing.Size(106, 136);
            this.pnlBranchConfig.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region " Events "
        /// <summary>
        /// Declared here, hiding the inherited Control.Click; it is raised from
        /// pnlBranchConfig_Click with this control as sender and null arguments.
        /// </summary>
        public event EventHandler Click;
        public event EventHandler ConfigurationChanged;

        #endregion

        #region " Private Methods "

        /// <summary>
        /// Hides the warning first, so that only the branches below that need it show it again.
        /// Voltage CTs take priority over split core: with both flags set, image 7 is used and only
        /// SequentialFeed avoids the warning. Otherwise the configuration's integer value is the
        /// image index, so a value of 2 shows ConfigSequential.png.
        /// </summary>
        private void UpdateImage()
        {
            this.lblWarning.Visible = false;
            switch (this.eConfig)
            {
                case BranchConfig.None:
                    this.pnlBranchConfig.BackgroundImage = null;
                    this.lblWarning.Text = "Undefined";
                    this.lblWarning.Visible = true;
                    break;

                default:
                    if (this.bVoltageCTs)
                    {
                        this.pnlBranchConfig.BackgroundImage = this.lstConfigurations.Images[7];
                        if (this.eConfig != BranchConfig.SequentialFeed)
                        {
                            // The configuration's integer value goes into the text, so a value of
                            // 3 reads Invalid (3) above Voltage CT.
                            this.lblWarning.Text = "Invalid (" + ((int)this.eConfig).ToString("0") + ")\nVoltage CT";
                            this.lblWarning.Visible = true;
                        }
                    }
                    else if (this.bSplitCore)
                    {
                        switch (this.eConfig)
                        {
                            case BranchConfig.BranchOddEven:
                                this.pnlBranchConfig.BackgroundImage = this.lstConfigurations.Images[4];
                                break;

                            case BranchConfig.SequentialFeed:
                                this.pnlBranchConfig.BackgroundImage = this.lstConfigurations.Images[5];
                                break;

                            default:
                                this.pnlBranchConfig.BackgroundImage = this.lstConfigurations.Images[6];
                                this.lblWarning.Text = "Invalid (" + ((int)this.eConfig).ToString("0") + ")\nSplit Core";
                                this.lblWarning.Visible = true;
                                break;
                        }
                    }
                    else
                    {
                        this.pnlBranchConfig.BackgroundImage = this.lstConfigurations.Images[(int)this.eConfig];
                    }
                    break;
            }
        }
        private void pnlBranchConfig_Click(object sender, EventArgs e)
        {

            if (this.Click != null)
            {
                this.Click(this, null);
            }

        }

        #endregion

        #region " Public Methods "
        /// <summary>
        /// The change check compares only the configuration value, so changing just the split-core
        /// or voltage-CT flag redraws the picture without raising ConfigurationChanged.
        /// </summary>
        public void SetConfiguration(BranchConfig eConfig, bool bSplitCore, bool bVoltageCTs)
        {

            BranchConfig eOld = this.eConfig;
            this.eConfig = eConfig;
            this.bSplitCore = bSplitCore;
            this.bVoltageCTs = bVoltageCTs;

            UpdateImage();

            if (eOld != this.eConfig)
            {
                if (ConfigurationChanged != null)
                {
                    ConfigurationChanged(this, null);
                }
            }

        }
        #endregion

        #region " Public Properties "
        public BranchConfig Configuration
        {
            get
            {
                return eConfig;
            }
        }
        #endregion

        #region " Variables "
        private BranchConfig eConfig;
        private bool bSplitCore;
        private bool bVoltageCTs;
        #endregion

    }

}
