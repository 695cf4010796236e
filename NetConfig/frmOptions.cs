/*
 * Options dialog that shows the stored user settings when it is built, and writes them back to
 * Config.Default only when OK is pressed. InitializeControls copies the saved register origin,
 * phase naming, legacy-circuit and clock-refresh settings into the controls, and btnClose_Click
 * copies them back and saves them. Ticking the delete box deletes nothing here: after a
 * confirmation, the dialog closes with DialogResult.Yes so the caller can act on the circuit file.
 * Plain OK gives DialogResult.OK, and Cancel saves nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NetConfig.Properties;

namespace NetConfig
{
    public class frmOptions : System.Windows.Forms.Form
    {
        // Component Designer variables
        private System.ComponentModel.IContainer components = null;

        // NOTE: The following procedure is required by the Component Designer
        // It can be modified using the Component Designer.  
        // Do not modify it using the code editor.
        private System.Windows.Forms.GroupBox grpOrigin;
        private System.Windows.Forms.RadioButton optOriginSunSpec;
        private System.Windows.Forms.RadioButton optOriginFloat;
        private System.Windows.Forms.RadioButton optOriginInteger;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton optPhaseABC;
        private System.Windows.Forms.RadioButton optPhase123;
        private System.Windows.Forms.CheckBox chkDeleteCkts;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox grpLegacy;
        private System.Windows.Forms.CheckBox chkLegacyEnable;
        private System.Windows.Forms.GroupBox grpTestingOptions;
        private System.Windows.Forms.CheckBox chkClockRefresh;

        public frmOptions()
            : base()
        {
            InitializeComponent();

            InitializeControls();
        }

        private void frmOptions_Load(object sender, EventArgs e)
        {
            CenterToParent();
        }

        private void optOrigin_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void optPhase_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkLegacyEnable_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void chkDeleteCkts_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Must delete file to remove legacy circuits. Put it off until user clicks [OK],
            // so the file can remain intact if user clicks [Cancel].

            if (chkDeleteCkts.Checked)
            {
                // The path is built only for the warning text, and names the configured file in
                // the program's startup folder.
                string strFilename = Application.StartupPath + "\\" + Config.Default.CktPanelsFilename;

                string strMsg = "You are about to delete the file\n" + strFilename + "\n"
                              + "which holds the circuit lists for all MCM custom Legacy Circuits.\n"
                              + "(This will NOT affect Logical Circuits, which are stored in the meter).\n"
                              + "Click [OK] to confirm.";

                DialogResult objResult = MessageBox.Show(strMsg, "Circuit Definition File", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning);

                // Declining clears the tick and returns with the dialog still open and no settings
                // saved.
                if (objResult != DialogResult.OK)
                {
                    chkDeleteCkts.Checked = false;
                    return;
                }

            }//endif (chkDeleteCkts.Checked)

            // Save the options to the local user configuration.
            if (optOriginInteger.Checked) Config.Default.RegisterOrigin = (int)Instrument.Origin.Integer;
            // Only the checked origin button writes a value, so if none is checked the stored
            // origin stays as it was.
            if (optOriginFloat.Checked) Config.Default.RegisterOrigin = (int)Instrument.Origin.Float;
            if (optOriginSunSpec.Checked) Config.Default.RegisterOrigin = (int)Instrument.Origin.SunSpec;
            // Choosing Ø1,2,3 is stored as PhaseABC set to false, since the two buttons exclude
            // each other within their group.
            Config.Default.PhaseABC = optPhaseABC.Checked;
            Config.Default.LegacyCircuits = chkLegacyEnable.Checked;
            Config.Default.ClockRefresh = chkClockRefresh.Checked;
            Config.Default.Save();

            // Parent Form can use DialogResult property (of this Form) to see if circuits list needs updating
            if (chkDeleteCkts.Checked)
                DialogResult = DialogResult.Yes;
            else
                DialogResult = DialogResult.OK;

            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Returns Cancel without touching Config.Default, so any edits in the controls are
            // discarded; the Escape key also reaches this handler through CancelButton.
            DialogResult = DialogResult.Cancel;

            Close();
        }

        private void InitializeControls()
        {
            // Initialize some local options to reflect stored configuration settings
            optOriginInteger.Checked = Config.Default.RegisterOrigin == (int)Instrument.Origin.Integer;
            optOriginFloat.Checked = Config.Default.RegisterOrigin == (int)Instrument.Origin.Float;
            optOriginSunSpec.Checked = Config.Default.RegisterOrigin == (int)Instrument.Origin.SunSpec;
            optPhaseABC.Checked = Config.Default.PhaseABC;
            // The phase buttons are set as exact opposites, so one of the pair always starts
            // checked.
            optPhase123.Checked = !optPhaseABC.Checked;
            chkLegacyEnable.Checked = Config.Default.LegacyCircuits;
            // Delete is never preselected and must be ticked again each time the dialog opens.
            chkDeleteCkts.Checked = false;
            chkClockRefresh.Checked = Config.Default.ClockRefresh;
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

        private void InitializeComponent()
        {
            this.grpOrigin = new System.Windows.Forms.GroupBox();
            this.optOriginSunSpec = new System.Windows.Forms.RadioButton();
            this.optOriginFloat = new System.Windows.Forms.RadioButton();
            this.optOriginInteger = new System.Windows.Forms.RadioButton();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.optPhaseABC = new System.Windows.Forms.RadioButton();
            this.optPhase123 = new System.Windows.Forms.RadioButton();
            this.chkDeleteCkts = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpLegacy = new System.Windows.Forms.GroupBox();
            this.chkLegacyEnable = new System.Windows.Forms.CheckBox();
            this.grpTestingOptions = new System.Windows.Forms.GroupBox();
            this.chkClockRefresh = new System.Windows.Forms.CheckBox();
            this.grpOrigin.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpLegacy.SuspendLayout();
            this.grpTestingOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpOrigin
            // 
            this.grpOrigin.Controls.Add(this.optOriginSunSpec);
            this.grpOrigin.Controls.Add(this.optOriginFloat);
            this.grpOrigin.Controls.Add(this.optOriginInteger);
            this.grpOrigin.Location = new System.Drawing.Point(136, 12);
            this.grpOrigin.Name = "grpOrigin";
            this.grpOrigin.Size = new System.Drawing.Size(118, 92);
            this.grpOrigin.TabIndex = 1;
            this.grpOrigin.TabStop = false;
            this.grpOrigin.Text = "Readings Pref";
            // 
            // optOriginSunSpec
            // 
            this.optOriginSunSpec.AutoSize = true;
            this.optOriginSunSpec.Location = new System.Drawing.Point(6, 65);
            this.optOriginSunSpec.Name = "optOriginSunSpec";
            this.optOriginSunSpec.Size = new System.Drawing.Size(70, 19);
            this.optOriginSunSpec.TabIndex = 2;
            this.optOriginSunSpec.TabStop = true;
            this.optOriginSunSpec.Text = "SunSpec";
            this.optOriginSunSpec.UseVisualStyleBackColor = true;
            this.optOriginSunSpec.CheckedChanged += new System.EventHandler(this.optOrigin_CheckedChanged);
            // 
            // optOriginFloat
            // 
            this.optOriginFloat.AutoSize = true;
            this.optOriginFloat.Location = new System.Drawing.Point(6, 42);
            this.optOriginFloat.Name = "optOriginFloat";
            this.optOriginFloat.Size = new System.Drawing.Size(56, 19);
            this.optOriginFloat.TabIndex = 1;
            this.optOriginFloat.TabStop = true;
            this.optOriginFloat.Text = "Floats";
            this.optOriginFloat.UseVisualStyleBackColor = true;
            this.optOriginFloat.CheckedChanged += new System.EventHandler(this.optOrigin_CheckedChanged);
            // 
            // optOriginInteger
            // 
            this.optOriginInteger.AutoSize = true;
            this.optOriginInteger.Location = new System.Drawing.Point(6, 19);
            this.optOriginInteger.Name = "optOriginInteger";
            this.optOriginInteger.Size = new System.Drawing.Size(67, 19);
            this.optOriginInteger.TabIndex = 0;
            this.optOriginInteger.TabStop = true;
            this.optOriginInteger.Text = "Integers";
            this.optOriginInteger.UseVisualStyleBackColor = true;
            this.optOriginInteger.CheckedChanged += new System.EventHandler(this.optOrigin_CheckedChanged);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(96, 163);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "OK";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.optPhaseABC);
            this.groupBox1.Controls.Add(this.optPhase123);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(118, 68);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Phase Preference";
            // 
            // optPhaseABC
            // 
            this.optPhaseABC.AutoSize = true;
            this.optPhaseABC.Location = new System.Drawing.Point(6, 42);
            this.optPhaseABC.Name = "optPhaseABC";
            this.optPhaseABC.Size = new System.Drawing.Size(54, 19);
            this.optPhaseABC.TabIndex = 1;
            this.optPhaseABC.TabStop = true;
            this.optPhaseABC.Text = "A,B,C";
            this.optPhaseABC.UseVisualStyleBackColor = true;
            // 
            // optPhase123
            // 
            this.optPhase123.AutoSize = true;
            this.optPhase123.Location = new System.Drawing.Point(6, 19);
            this.optPhase123.Name = "optPhase123";
            this.optPhase123.Size = new System.Drawing.Size(58, 19);
            this.optPhase123.TabIndex = 0;
            this.optPhase123.TabStop = true;
            this.optPhase123.Text = "Ø1,2,3";
            this.optPhase123.UseVisualStyleBackColor = true;
            // 
            // chkDeleteCkts
            // 
            this.chkDeleteCkts.AutoSize = true;
            this.chkDeleteCkts.Location = new System.Drawing.Point(6, 42);
            this.chkDeleteCkts.Name = "chkDeleteCkts";
            this.chkDeleteCkts.Size = new System.Drawing.Size(101, 19);
            this.chkDeleteCkts.TabIndex = 1;
            this.chkDeleteCkts.Text = "Delete Ckt File";
            this.chkDeleteCkts.UseVisualStyleBackColor = true;
            this.chkDeleteCkts.CheckedChanged += new System.EventHandler(this.chkDeleteCkts_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(177, 163);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grpLegacy
            // 
            this.grpLegacy.Controls.Add(this.chkLegacyEnable);
            this.grpLegacy.Controls.Add(this.chkDeleteCkts);
            this.grpLegacy.Location = new System.Drawing.Point(12, 86);
            this.grpLegacy.Name = "grpLegacy";
            this.grpLegacy.Size = new System.Drawing.Size(118, 68);
            this.grpLegacy.TabIndex = 2;
            this.grpLegacy.TabStop = false;
            this.grpLegacy.Text = "Legacy Circuits";
            // 
            // chkLegacyEnable
            // 
            this.chkLegacyEnable.AutoSize = true;
            this.chkLegacyEnable.Location = new System.Drawing.Point(6, 19);
            this.chkLegacyEnable.Name = "chkLegacyEnable";
            this.chkLegacyEnable.Size = new System.Drawing.Size(68, 19);
            this.chkLegacyEnable.TabIndex = 0;
            this.chkLegacyEnable.Text = "Enabled";
            this.chkLegacyEnable.UseVisualStyleBackColor = true;
            this.chkLegacyEnable.CheckedChanged += new System.EventHandler(this.chkLegacyEnable_CheckedChanged);
            // 
            // grpTestingOptions
            // 
            this.grpTestingOptions.Controls.Add(this.chkClockRefresh);
            this.grpTestingOptions.Location = new System.Drawing.Point(136, 110);
            this.grpTestingOptions.Name = "grpTestingOptions";
            this.grpTestingOptions.Size = new System.Drawing.Size(118, 44);
            this.grpTestingOptions.TabIndex = 6;
            this.grpTestingOptions.TabStop = false;
            this.grpTestingOptions.Text = "Testing Options";
            // 
            // chkClockRefresh
            // 
            this.chkClockRefresh.AutoSize = true;
            this.chkClockRefresh.Location = new System.Drawing.Point(6, 19);
            this.chkClockRefresh.Name = "chkClockRefresh";
            this.chkClockRefresh.Size = new System.Drawing.Size(98, 19);
            this.chkClockRefresh.TabIndex = 0;
            this.chkClockRefresh.Text = "Clock Refresh";
            this.chkClockRefresh.UseVisualStyleBackColor = true;
            // 
            // frmOptions
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(264, 198);
            this.Controls.Add(this.grpTestingOptions);
            this.Controls.Add(this.grpLegacy);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grpOrigin);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptions";
            this.Text = "NetConfig Options";
            this.Load += new System.EventHandler(this.frmOptions_Load);
            this.grpOrigin.ResumeLayout(false);
            this.grpOrigin.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpLegacy.ResumeLayout(false);
            this.grpLegacy.PerformLayout();
            this.grpTestingOptions.ResumeLayout(false);
            this.grpTestingOptions.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}//end NameSpace
