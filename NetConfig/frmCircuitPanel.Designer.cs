namespace NetConfig
{
    partial class frmCircuitPanel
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCircuitPanel));
            this.btnCircuitAdd = new System.Windows.Forms.Button();
            this.btnCircuitRemove = new System.Windows.Forms.Button();
            this.btnCircuitCancel = new System.Windows.Forms.Button();
            this.btnCircuitOK = new System.Windows.Forms.Button();
            this.btnCircuitRevert = new System.Windows.Forms.Button();
            this.btnCircuitClear = new System.Windows.Forms.Button();
            this.chkPhaseMapEnable = new System.Windows.Forms.CheckBox();
            this.pnlCircuitBox = new System.Windows.Forms.Panel();
            this.lblAuxHeader = new System.Windows.Forms.Label();
            this.lblDivider = new System.Windows.Forms.Label();
            this.lblConnectorB = new System.Windows.Forms.Label();
            this.lblConnectorA = new System.Windows.Forms.Label();
            this.lblPhaseRef = new System.Windows.Forms.Label();
            this.lblChannelRef = new System.Windows.Forms.Label();
            this.mnuCustomPhase = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCustomPhaseA = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCustomPhaseB = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCustomPhaseC = new System.Windows.Forms.ToolStripMenuItem();
            this.lblCircuitRef = new System.Windows.Forms.Label();
            this.pnlMeterButtons = new System.Windows.Forms.Panel();
            this.lblMeterButtonRef = new System.Windows.Forms.Label();
            this.sbCircuitBox = new System.Windows.Forms.VScrollBar();
            this.pnlCircuitView = new System.Windows.Forms.Panel();
            this.grpCircuitType = new System.Windows.Forms.GroupBox();
            this.optFlexCircuitsOff = new System.Windows.Forms.RadioButton();
            this.optFlexCircuitsOn = new System.Windows.Forms.RadioButton();
            this.btnCustom2 = new System.Windows.Forms.Button();
            this.btnCustom3 = new System.Windows.Forms.Button();
            this.grpPhaseMap = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtInstructions = new System.Windows.Forms.RichTextBox();
            this.pnlEditButtons = new System.Windows.Forms.Panel();
            this.btnCircuitFill2 = new System.Windows.Forms.Button();
            this.btnCircuitFill1 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btnCircuitFill3 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlCircuitBox.SuspendLayout();
            this.mnuCustomPhase.SuspendLayout();
            this.pnlMeterButtons.SuspendLayout();
            this.pnlCircuitView.SuspendLayout();
            this.grpCircuitType.SuspendLayout();
            this.grpPhaseMap.SuspendLayout();
            this.pnlEditButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCircuitAdd
            // 
            this.btnCircuitAdd.Location = new System.Drawing.Point(292, 12);
            this.btnCircuitAdd.Name = "btnCircuitAdd";
            this.btnCircuitAdd.Size = new System.Drawing.Size(53, 53);
            this.btnCircuitAdd.TabIndex = 6;
            this.btnCircuitAdd.Text = "Add";
            this.btnCircuitAdd.UseVisualStyleBackColor = true;
            this.btnCircuitAdd.Click += new System.EventHandler(this.btnCircuitAdd_Click);
            // 
            // btnCircuitRemove
            // 
            this.btnCircuitRemove.Location = new System.Drawing.Point(105, 2);
            this.btnCircuitRemove.Name = "btnCircuitRemove";
            this.btnCircuitRemove.Size = new System.Drawing.Size(53, 23);
            this.btnCircuitRemove.TabIndex = 3;
            this.btnCircuitRemove.Text = "Delete";
            this.btnCircuitRemove.UseVisualStyleBackColor = true;
            this.btnCircuitRemove.Click += new System.EventHandler(this.btnCircuitRemove_Click);
            // 
            // btnCircuitCancel
            // 
            this.btnCircuitCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCircuitCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCircuitCancel.Location = new System.Drawing.Point(425, 298);
            this.btnCircuitCancel.Name = "btnCircuitCancel";
            this.btnCircuitCancel.Size = new System.Drawing.Size(53, 23);
            this.btnCircuitCancel.TabIndex = 9;
            this.btnCircuitCancel.Text = "Cancel";
            this.btnCircuitCancel.UseVisualStyleBackColor = true;
            this.btnCircuitCancel.Click += new System.EventHandler(this.btnCircuitCancel_Click);
            // 
            // btnCircuitOK
            // 
            this.btnCircuitOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCircuitOK.Location = new System.Drawing.Point(366, 298);
            this.btnCircuitOK.Name = "btnCircuitOK";
            this.btnCircuitOK.Size = new System.Drawing.Size(53, 23);
            this.btnCircuitOK.TabIndex = 8;
            this.btnCircuitOK.Text = "OK";
            this.btnCircuitOK.UseVisualStyleBackColor = true;
            this.btnCircuitOK.Click += new System.EventHandler(this.btnCircuitOK_Click);
            // 
            // btnCircuitRevert
            // 
            this.btnCircuitRevert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCircuitRevert.Location = new System.Drawing.Point(10, 298);
            this.btnCircuitRevert.Name = "btnCircuitRevert";
            this.btnCircuitRevert.Size = new System.Drawing.Size(75, 23);
            this.btnCircuitRevert.TabIndex = 3;
            this.btnCircuitRevert.Text = "Restore";
            this.btnCircuitRevert.UseVisualStyleBackColor = true;
            this.btnCircuitRevert.Click += new System.EventHandler(this.btnCircuitRevert_Click);
            // 
            // btnCircuitClear
            // 
            this.btnCircuitClear.Location = new System.Drawing.Point(161, 2);
            this.btnCircuitClear.Name = "btnCircuitClear";
            this.btnCircuitClear.Size = new System.Drawing.Size(53, 23);
            this.btnCircuitClear.TabIndex = 4;
            this.btnCircuitClear.Text = "Clear";
            this.btnCircuitClear.UseVisualStyleBackColor = true;
            this.btnCircuitClear.Click += new System.EventHandler(this.btnCircuitClear_Click);
            // 
            // chkPhaseMapEnable
            // 
            this.chkPhaseMapEnable.AutoSize = true;
            this.chkPhaseMapEnable.Location = new System.Drawing.Point(9, 19);
            this.chkPhaseMapEnable.Name = "chkPhaseMapEnable";
            this.chkPhaseMapEnable.Size = new System.Drawing.Size(61, 19);
            this.chkPhaseMapEnable.TabIndex = 2;
            this.chkPhaseMapEnable.Text = "Enable";
            this.chkPhaseMapEnable.UseVisualStyleBackColor = true;
            this.chkPhaseMapEnable.CheckedChanged += new System.EventHandler(this.chkPhaseMapEnable_CheckedChanged);
            // 
            // pnlCircuitBox
            // 
            this.pnlCircuitBox.AutoScrollMargin = new System.Drawing.Size(0, 6);
            this.pnlCircuitBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlCircuitBox.Controls.Add(this.lblAuxHeader);
            this.pnlCircuitBox.Controls.Add(this.lblDivider);
            this.pnlCircuitBox.Controls.Add(this.lblConnectorB);
            this.pnlCircuitBox.Controls.Add(this.lblConnectorA);
            this.pnlCircuitBox.Controls.Add(this.lblPhaseRef);
            this.pnlCircuitBox.Controls.Add(this.lblChannelRef);
            this.pnlCircuitBox.Controls.Add(this.lblCircuitRef);
            this.pnlCircuitBox.Location = new System.Drawing.Point(3, 3);
            this.pnlCircuitBox.Name = "pnlCircuitBox";
            this.pnlCircuitBox.Size = new System.Drawing.Size(191, 174);
            this.pnlCircuitBox.TabIndex = 5;
            this.pnlCircuitBox.TabStop = true;
            // 
            // lblAuxHeader
            // 
            this.lblAuxHeader.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblAuxHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAuxHeader.Location = new System.Drawing.Point(38, 137);
            this.lblAuxHeader.Name = "lblAuxHeader";
            this.lblAuxHeader.Size = new System.Drawing.Size(66, 17);
            this.lblAuxHeader.TabIndex = 25;
            this.lblAuxHeader.Text = "AUX";
            this.lblAuxHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDivider
            // 
            this.lblDivider.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblDivider.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDivider.Location = new System.Drawing.Point(38, 79);
            this.lblDivider.Name = "lblDivider";
            this.lblDivider.Size = new System.Drawing.Size(66, 10);
            this.lblDivider.TabIndex = 13;
            // 
            // lblConnectorB
            // 
            this.lblConnectorB.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblConnectorB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblConnectorB.Location = new System.Drawing.Point(107, 98);
            this.lblConnectorB.Name = "lblConnectorB";
            this.lblConnectorB.Size = new System.Drawing.Size(70, 20);
            this.lblConnectorB.TabIndex = 12;
            this.lblConnectorB.Text = "connector B";
            this.lblConnectorB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblConnectorA
            // 
            this.lblConnectorA.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblConnectorA.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblConnectorA.Location = new System.Drawing.Point(11, 98);
            this.lblConnectorA.Name = "lblConnectorA";
            this.lblConnectorA.Size = new System.Drawing.Size(70, 20);
            this.lblConnectorA.TabIndex = 11;
            this.lblConnectorA.Text = "connector A";
            this.lblConnectorA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPhaseRef
            // 
            this.lblPhaseRef.Location = new System.Drawing.Point(84, 12);
            this.lblPhaseRef.Name = "lblPhaseRef";
            this.lblPhaseRef.Size = new System.Drawing.Size(20, 20);
            this.lblPhaseRef.TabIndex = 2;
            this.lblPhaseRef.Text = "A";
            this.lblPhaseRef.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPhaseRef.Visible = false;
            // 
            // lblChannelRef
            // 
            this.lblChannelRef.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblChannelRef.ContextMenuStrip = this.mnuCustomPhase;
            this.lblChannelRef.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblChannelRef.Location = new System.Drawing.Point(38, 12);
            this.lblChannelRef.Name = "lblChannelRef";
            this.lblChannelRef.Size = new System.Drawing.Size(40, 20);
            this.lblChannelRef.TabIndex = 0;
            this.lblChannelRef.Text = "01";
            this.lblChannelRef.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblChannelRef.Visible = false;
            // 
            // mnuCustomPhase
            // 
            this.mnuCustomPhase.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCustomPhaseA,
            this.mnuCustomPhaseB,
            this.mnuCustomPhaseC});
            this.mnuCustomPhase.Name = "mnuCustomPhase";
            this.mnuCustomPhase.Size = new System.Drawing.Size(117, 70);
            // 
            // mnuCustomPhaseA
            // 
            this.mnuCustomPhaseA.Name = "mnuCustomPhaseA";
            this.mnuCustomPhaseA.Size = new System.Drawing.Size(116, 22);
            this.mnuCustomPhaseA.Text = "Phase A";
            this.mnuCustomPhaseA.Click += new System.EventHandler(this.mnuCustomPhase_Click);
            // 
            // mnuCustomPhaseB
            // 
            this.mnuCustomPhaseB.Name = "mnuCustomPhaseB";
            this.mnuCustomPhaseB.Size = new System.Drawing.Size(116, 22);
            this.mnuCustomPhaseB.Text = "Phase B";
            this.mnuCustomPhaseB.Click += new System.EventHandler(this.mnuCustomPhase_Click);
            // 
            // mnuCustomPhaseC
            // 
            this.mnuCustomPhaseC.Name = "mnuCustomPhaseC";
            this.mnuCustomPhaseC.Size = new System.Drawing.Size(116, 22);
            this.mnuCustomPhaseC.Text = "Phase C";
            this.mnuCustomPhaseC.Click += new System.EventHandler(this.mnuCustomPhase_Click);
            // 
            // lblCircuitRef
            // 
            this.lblCircuitRef.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCircuitRef.Location = new System.Drawing.Point(11, 45);
            this.lblCircuitRef.Name = "lblCircuitRef";
            this.lblCircuitRef.Size = new System.Drawing.Size(70, 24);
            this.lblCircuitRef.TabIndex = 10;
            this.lblCircuitRef.Text = "01";
            this.lblCircuitRef.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCircuitRef.Visible = false;
            // 
            // pnlMeterButtons
            // 
            this.pnlMeterButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMeterButtons.AutoScroll = true;
            this.pnlMeterButtons.AutoScrollMargin = new System.Drawing.Size(8, 8);
            this.pnlMeterButtons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMeterButtons.Controls.Add(this.lblMeterButtonRef);
            this.pnlMeterButtons.Location = new System.Drawing.Point(365, 92);
            this.pnlMeterButtons.Name = "pnlMeterButtons";
            this.pnlMeterButtons.Size = new System.Drawing.Size(113, 200);
            this.pnlMeterButtons.TabIndex = 7;
            this.pnlMeterButtons.Resize += new System.EventHandler(this.pnlMeterButtons_Resize);
            // 
            // lblMeterButtonRef
            // 
            this.lblMeterButtonRef.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMeterButtonRef.Location = new System.Drawing.Point(4, 4);
            this.lblMeterButtonRef.Name = "lblMeterButtonRef";
            this.lblMeterButtonRef.Size = new System.Drawing.Size(24, 24);
            this.lblMeterButtonRef.TabIndex = 0;
            this.lblMeterButtonRef.Text = "01";
            this.lblMeterButtonRef.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMeterButtonRef.Visible = false;
            // 
            // sbCircuitBox
            // 
            this.sbCircuitBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.sbCircuitBox.Location = new System.Drawing.Point(197, 0);
            this.sbCircuitBox.Name = "sbCircuitBox";
            this.sbCircuitBox.Size = new System.Drawing.Size(17, 198);
            this.sbCircuitBox.TabIndex = 24;
            this.sbCircuitBox.TabStop = true;
            this.sbCircuitBox.Scroll += new System.Windows.Forms.ScrollEventHandler(this.sbCircuitBox_Scroll);
            // 
            // pnlCircuitView
            // 
            this.pnlCircuitView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlCircuitView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCircuitView.Controls.Add(this.pnlCircuitBox);
            this.pnlCircuitView.Controls.Add(this.sbCircuitBox);
            this.pnlCircuitView.Location = new System.Drawing.Point(143, 92);
            this.pnlCircuitView.Name = "pnlCircuitView";
            this.pnlCircuitView.Size = new System.Drawing.Size(216, 200);
            this.pnlCircuitView.TabIndex = 5;
            this.pnlCircuitView.ClientSizeChanged += new System.EventHandler(this.pnlCircuitView_ClientSizeChanged);
            // 
            // grpCircuitType
            // 
            this.grpCircuitType.Controls.Add(this.optFlexCircuitsOff);
            this.grpCircuitType.Controls.Add(this.optFlexCircuitsOn);
            this.grpCircuitType.Location = new System.Drawing.Point(12, 92);
            this.grpCircuitType.Name = "grpCircuitType";
            this.grpCircuitType.Size = new System.Drawing.Size(125, 66);
            this.grpCircuitType.TabIndex = 1;
            this.grpCircuitType.TabStop = false;
            this.grpCircuitType.Text = "Circuit Type";
            // 
            // optFlexCircuitsOff
            // 
            this.optFlexCircuitsOff.AutoSize = true;
            this.optFlexCircuitsOff.Location = new System.Drawing.Point(6, 42);
            this.optFlexCircuitsOff.Name = "optFlexCircuitsOff";
            this.optFlexCircuitsOff.Size = new System.Drawing.Size(110, 19);
            this.optFlexCircuitsOff.TabIndex = 14;
            this.optFlexCircuitsOff.TabStop = true;
            this.optFlexCircuitsOff.Text = "Legacy 1-2-3 Ph";
            this.optFlexCircuitsOff.UseVisualStyleBackColor = true;
            // 
            // optFlexCircuitsOn
            // 
            this.optFlexCircuitsOn.AutoSize = true;
            this.optFlexCircuitsOn.Location = new System.Drawing.Point(6, 19);
            this.optFlexCircuitsOn.Name = "optFlexCircuitsOn";
            this.optFlexCircuitsOn.Size = new System.Drawing.Size(106, 19);
            this.optFlexCircuitsOn.TabIndex = 13;
            this.optFlexCircuitsOn.TabStop = true;
            this.optFlexCircuitsOn.Text = "Logical Circuits";
            this.optFlexCircuitsOn.UseVisualStyleBackColor = true;
            this.optFlexCircuitsOn.CheckedChanged += new System.EventHandler(this.chkFlexCircuit_CheckedChanged);
            // 
            // btnCustom2
            // 
            this.btnCustom2.Location = new System.Drawing.Point(9, 62);
            this.btnCustom2.Name = "btnCustom2";
            this.btnCustom2.Size = new System.Drawing.Size(32, 23);
            this.btnCustom2.TabIndex = 19;
            this.btnCustom2.Tag = 2;
            this.btnCustom2.Text = "AB";
            this.btnCustom2.UseVisualStyleBackColor = true;
            this.btnCustom2.Click += new System.EventHandler(this.btnCustom_Click);
            // 
            // btnCustom3
            // 
            this.btnCustom3.Location = new System.Drawing.Point(47, 62);
            this.btnCustom3.Name = "btnCustom3";
            this.btnCustom3.Size = new System.Drawing.Size(40, 23);
            this.btnCustom3.TabIndex = 20;
            this.btnCustom3.Tag = 3;
            this.btnCustom3.Text = "ABC";
            this.btnCustom3.UseVisualStyleBackColor = true;
            this.btnCustom3.Click += new System.EventHandler(this.btnCustom_Click);
            // 
            // grpPhaseMap
            // 
            this.grpPhaseMap.Controls.Add(this.label1);
            this.grpPhaseMap.Controls.Add(this.btnCustom2);
            this.grpPhaseMap.Controls.Add(this.btnCustom3);
            this.grpPhaseMap.Controls.Add(this.chkPhaseMapEnable);
            this.grpPhaseMap.Location = new System.Drawing.Point(12, 164);
            this.grpPhaseMap.Name = "grpPhaseMap";
            this.grpPhaseMap.Size = new System.Drawing.Size(125, 94);
            this.grpPhaseMap.TabIndex = 2;
            this.grpPhaseMap.TabStop = false;
            this.grpPhaseMap.Text = "Custom Phase Map";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 15);
            this.label1.TabIndex = 21;
            this.label1.Text = "Phase preloads";
            // 
            // txtInstructions
            // 
            this.txtInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInstructions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtInstructions.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.txtInstructions.Location = new System.Drawing.Point(10, 7);
            this.txtInstructions.Name = "txtInstructions";
            this.txtInstructions.ReadOnly = true;
            this.txtInstructions.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtInstructions.Size = new System.Drawing.Size(468, 73);
            this.txtInstructions.TabIndex = 32;
            this.txtInstructions.Text = "";
            // 
            // pnlEditButtons
            // 
            this.pnlEditButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlEditButtons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlEditButtons.Controls.Add(this.btnCircuitRemove);
            this.pnlEditButtons.Controls.Add(this.btnCircuitFill2);
            this.pnlEditButtons.Controls.Add(this.btnCircuitFill1);
            this.pnlEditButtons.Controls.Add(this.btnCircuitClear);
            this.pnlEditButtons.Controls.Add(this.label3);
            this.pnlEditButtons.Controls.Add(this.btnCircuitFill3);
            this.pnlEditButtons.Controls.Add(this.label2);
            this.pnlEditButtons.Location = new System.Drawing.Point(142, 295);
            this.pnlEditButtons.Name = "pnlEditButtons";
            this.pnlEditButtons.Size = new System.Drawing.Size(217, 29);
            this.pnlEditButtons.TabIndex = 4;
            // 
            // btnCircuitFill2
            // 
            this.btnCircuitFill2.Location = new System.Drawing.Point(42, 2);
            this.btnCircuitFill2.Name = "btnCircuitFill2";
            this.btnCircuitFill2.Size = new System.Drawing.Size(20, 23);
            this.btnCircuitFill2.TabIndex = 1;
            this.btnCircuitFill2.Tag = 2;
            this.btnCircuitFill2.Text = "2";
            this.btnCircuitFill2.UseVisualStyleBackColor = true;
            this.btnCircuitFill2.Click += new System.EventHandler(this.btnCircuitFill_Click);
            // 
            // btnCircuitFill1
            // 
            this.btnCircuitFill1.Location = new System.Drawing.Point(22, 2);
            this.btnCircuitFill1.Name = "btnCircuitFill1";
            this.btnCircuitFill1.Size = new System.Drawing.Size(20, 23);
            this.btnCircuitFill1.TabIndex = 0;
            this.btnCircuitFill1.Tag = 1;
            this.btnCircuitFill1.Text = "1";
            this.btnCircuitFill1.UseVisualStyleBackColor = true;
            this.btnCircuitFill1.Click += new System.EventHandler(this.btnCircuitFill_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(1, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(22, 15);
            this.label3.TabIndex = 39;
            this.label3.Text = "Fill";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnCircuitFill3
            // 
            this.btnCircuitFill3.Location = new System.Drawing.Point(62, 2);
            this.btnCircuitFill3.Name = "btnCircuitFill3";
            this.btnCircuitFill3.Size = new System.Drawing.Size(20, 23);
            this.btnCircuitFill3.TabIndex = 2;
            this.btnCircuitFill3.Tag = 3;
            this.btnCircuitFill3.Text = "3";
            this.btnCircuitFill3.UseVisualStyleBackColor = true;
            this.btnCircuitFill3.Click += new System.EventHandler(this.btnCircuitFill_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(81, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 15);
            this.label2.TabIndex = 38;
            this.label2.Text = "Ph";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmCircuitPanel
            // 
            this.AcceptButton = this.btnCircuitOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCircuitCancel;
            this.ClientSize = new System.Drawing.Size(490, 327);
            this.Controls.Add(this.btnCircuitAdd);
            this.Controls.Add(this.pnlEditButtons);
            this.Controls.Add(this.txtInstructions);
            this.Controls.Add(this.pnlCircuitView);
            this.Controls.Add(this.grpCircuitType);
            this.Controls.Add(this.pnlMeterButtons);
            this.Controls.Add(this.btnCircuitRevert);
            this.Controls.Add(this.btnCircuitCancel);
            this.Controls.Add(this.btnCircuitOK);
            this.Controls.Add(this.grpPhaseMap);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 335);
            this.Name = "frmCircuitPanel";
            this.Text = "Circuit Panel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCircuitPanel_FormClosing);
            this.Load += new System.EventHandler(this.frmCircuitPanel_Load);
            this.pnlCircuitBox.ResumeLayout(false);
            this.mnuCustomPhase.ResumeLayout(false);
            this.pnlMeterButtons.ResumeLayout(false);
            this.pnlCircuitView.ResumeLayout(false);
            this.grpCircuitType.ResumeLayout(false);
            this.grpCircuitType.PerformLayout();
            this.grpPhaseMap.ResumeLayout(false);
            this.grpPhaseMap.PerformLayout();
            this.pnlEditButtons.ResumeLayout(false);
            this.pnlEditButtons.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCircuitAdd;
        private System.Windows.Forms.Button btnCircuitRemove;
        private System.Windows.Forms.Button btnCircuitCancel;
        private System.Windows.Forms.Button btnCircuitOK;
        private System.Windows.Forms.Button btnCircuitRevert;
        private System.Windows.Forms.Button btnCircuitClear;
        private System.Windows.Forms.CheckBox chkPhaseMapEnable;
        private System.Windows.Forms.Panel pnlCircuitBox;
        private System.Windows.Forms.Label lblConnectorA;
        private System.Windows.Forms.Label lblCircuitRef;
        private System.Windows.Forms.Label lblPhaseRef;
        private System.Windows.Forms.Label lblChannelRef;
        private System.Windows.Forms.Panel pnlMeterButtons;
        private System.Windows.Forms.Label lblMeterButtonRef;
        private System.Windows.Forms.Label lblConnectorB;
        private System.Windows.Forms.Label lblDivider;
        private System.Windows.Forms.VScrollBar sbCircuitBox;
        private System.Windows.Forms.Panel pnlCircuitView;
        private System.Windows.Forms.ContextMenuStrip mnuCustomPhase;
        private System.Windows.Forms.ToolStripMenuItem mnuCustomPhaseA;
        private System.Windows.Forms.ToolStripMenuItem mnuCustomPhaseB;
        private System.Windows.Forms.ToolStripMenuItem mnuCustomPhaseC;
        private System.Windows.Forms.GroupBox grpCircuitType;
        private System.Windows.Forms.Label lblAuxHeader;
        private System.Windows.Forms.Button btnCustom2;
        private System.Windows.Forms.Button btnCustom3;
        private System.Windows.Forms.GroupBox grpPhaseMap;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton optFlexCircuitsOff;
        private System.Windows.Forms.RadioButton optFlexCircuitsOn;
        private System.Windows.Forms.RichTextBox txtInstructions;
        private System.Windows.Forms.Panel pnlEditButtons;
        private System.Windows.Forms.Button btnCircuitFill2;
        private System.Windows.Forms.Button btnCircuitFill1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnCircuitFill3;
        private System.Windows.Forms.Label label2;
    }
}
