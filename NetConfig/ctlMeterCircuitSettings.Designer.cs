namespace NetConfig
{
    partial class ctlMeterCircuitSettings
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboParameters = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCopy = new System.Windows.Forms.Button();
            this.pnlCopy = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.modCircuitPanel = new ctlCircuitPanel();
            this.pnlCopy.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboParameters
            // 
            this.cboParameters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboParameters.FormattingEnabled = true;
            this.cboParameters.Location = new System.Drawing.Point(3, 20);
            this.cboParameters.Name = "cboParameters";
            this.cboParameters.Size = new System.Drawing.Size(145, 23);
            this.cboParameters.TabIndex = 0;
            this.cboParameters.SelectedIndexChanged += new System.EventHandler(this.cboParameters_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "Parameter";
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(47, 7);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(73, 23);
            this.btnCopy.TabIndex = 1;
            this.btnCopy.Text = "Branches";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // pnlCopy
            // 
            this.pnlCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCopy.Controls.Add(this.label2);
            this.pnlCopy.Controls.Add(this.btnCopy);
            this.pnlCopy.Location = new System.Drawing.Point(334, 10);
            this.pnlCopy.Name = "pnlCopy";
            this.pnlCopy.Size = new System.Drawing.Size(124, 36);
            this.pnlCopy.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(2, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 32);
            this.label2.TabIndex = 5;
            this.label2.Text = "Copy to All";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // modCircuitPanel
            // 
            this.modCircuitPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.modCircuitPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modCircuitPanel.Location = new System.Drawing.Point(3, 49);
            this.modCircuitPanel.Name = "modCircuitPanel";
            this.modCircuitPanel.Size = new System.Drawing.Size(452, 241);
            this.modCircuitPanel.TabIndex = 2;
            this.modCircuitPanel.CircuitSelected += new ctlCircuitPanel.CircuitSelectedHandler(this.modCircuitPanel_CircuitSelected);
            this.modCircuitPanel.ValueChanged += new ctlCircuitPanel.ValueChangedHandler(this.modCircuitPanel_ValueChanged);
            this.modCircuitPanel.SelectionChanged += new ctlCircuitPanel.SelectionChangedHandler(this.modCircuitPanel_SelectionChanged);
            // 
            // ctlMeterCircuitSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlCopy);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.modCircuitPanel);
            this.Controls.Add(this.cboParameters);
            this.Name = "ctlMeterCircuitSettings";
            this.Size = new System.Drawing.Size(458, 293);
            this.pnlCopy.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cboParameters;
        private ctlCircuitPanel modCircuitPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.Panel pnlCopy;
        private System.Windows.Forms.Label label2;
    }
}
