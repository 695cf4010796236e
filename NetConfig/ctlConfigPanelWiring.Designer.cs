using System.Drawing;
using System.Windows.Forms;

namespace NetConfig
{
    partial class ctlConfigPanelWiring
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private const int PHASE_A = 0;
        private const int PHASE_B = 1;
        private const int PHASE_C = 2;
        private const int PHASE_N = 3;
        private const int INDEX_CT_NONE = 0;
        private const int INDEX_CT_NORMAL = 1;
        private const int INDEX_CT_REVERSE = 2;
        private const int INDEX_CT_PASSTHRU = 3;
        private const int INDEX_VT_NONE = 0;
        private const int INDEX_VT_BACKGROUND = 1;
        private const int INDEX_VT_TRANSFORMER = 2;
        private const int INDEX_VT_LN_AorB = 3;
        private const int INDEX_VT_LN_ABypass = 4;
        private const int INDEX_VT_LN_BBypass = 5;
        private const int INDEX_VT_LN_BwithA = 6;
        private const int INDEX_VT_LN_CBypass = 7;
        private const int INDEX_VT_LN_C = 8;
        private const int INDEX_VT_LN_CwithAorB = 9;
        private const int INDEX_VT_LL_ABorBC = 10;
        private const int INDEX_VT_LL_ABwithCA = 11;
        private const int INDEX_VT_LL_BCwithCA = 12;
        private const int INDEX_VT_LL_CA = 13;
        private const int INDEX_VT_LL_AC = 14;
        private const int INDEX_VT_LL_BCwithAC = 15;
        private const int INDEX_VT_LL_AC2nd = 16;

        #region Component Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlConfigPanelWiring));
            this.label1 = new System.Windows.Forms.Label();
            this.cboWiring = new System.Windows.Forms.ComboBox();
            this.chkNeutral = new System.Windows.Forms.CheckBox();
            this.chkGround = new System.Windows.Forms.CheckBox();
            this.chkResistanceGnd = new System.Windows.Forms.CheckBox();
            this.lblPhaseN = new System.Windows.Forms.Label();
            this.lblPhaseC = new System.Windows.Forms.Label();
            this.lblPhaseB = new System.Windows.Forms.Label();
            this.lblPhaseA = new System.Windows.Forms.Label();
            this.lblLineN = new System.Windows.Forms.Label();
            this.lblLine3 = new System.Windows.Forms.Label();
            this.lblLine2 = new System.Windows.Forms.Label();
            this.lblLine1 = new System.Windows.Forms.Label();
            this.picImageCT33 = new System.Windows.Forms.PictureBox();
            this.picImageCT32 = new System.Windows.Forms.PictureBox();
            this.picImageCT31 = new System.Windows.Forms.PictureBox();
            this.picImageCT30 = new System.Windows.Forms.PictureBox();
            this.picImageCT23 = new System.Windows.Forms.PictureBox();
            this.picImageCT22 = new System.Windows.Forms.PictureBox();
            this.picImageCT21 = new System.Windows.Forms.PictureBox();
            this.picImageCT20 = new System.Windows.Forms.PictureBox();
            this.picImageCT13 = new System.Windows.Forms.PictureBox();
            this.picImageCT12 = new System.Windows.Forms.PictureBox();
            this.picImageCT11 = new System.Windows.Forms.PictureBox();
            this.picImageCT10 = new System.Windows.Forms.PictureBox();
            this.picImageCT03 = new System.Windows.Forms.PictureBox();
            this.picImageCT02 = new System.Windows.Forms.PictureBox();
            this.picImageCT01 = new System.Windows.Forms.PictureBox();
            this.picImageCT00 = new System.Windows.Forms.PictureBox();
            this.lstGraphicsCT = new System.Windows.Forms.ImageList(this.components);
            this.pnlWiring = new System.Windows.Forms.Panel();
            this.pnlNeutral = new System.Windows.Forms.Panel();
            this.pnlPhaseLabels = new System.Windows.Forms.Panel();
            this.pnlVTSymbols = new System.Windows.Forms.Panel();
            this.picImageVT3 = new System.Windows.Forms.PictureBox();
            this.picImageVT0 = new System.Windows.Forms.PictureBox();
            this.picImageVT2 = new System.Windows.Forms.PictureBox();
            this.picImageVT1 = new System.Windows.Forms.PictureBox();
            this.lstGraphicsVT = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT00)).BeginInit();
            this.pnlWiring.SuspendLayout();
            this.pnlNeutral.SuspendLayout();
            this.pnlPhaseLabels.SuspendLayout();
            this.pnlVTSymbols.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImageVT3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageVT0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageVT2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageVT1)).BeginInit();
            this.SuspendLayout();
            // 
            // modEditKey
            // 
            this.modEditKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.modEditKey.Location = new System.Drawing.Point(145, 3);
            this.modEditKey.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "Wiring";
            // 
            // cboWiring
            // 
            this.cboWiring.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWiring.FormattingEnabled = true;
            this.cboWiring.Location = new System.Drawing.Point(3, 19);
            this.cboWiring.Name = "cboWiring";
            this.cboWiring.Size = new System.Drawing.Size(121, 23);
            this.cboWiring.TabIndex = 0;
            this.cboWiring.SelectedIndexChanged += new System.EventHandler(this.cboWiring_SelectedIndexChanged);
            // 
            // chkNeutral
            // 
            this.chkNeutral.Location = new System.Drawing.Point(3, 48);
            this.chkNeutral.Name = "chkNeutral";
            this.chkNeutral.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkNeutral.Size = new System.Drawing.Size(66, 17);
            this.chkNeutral.TabIndex = 1;
            this.chkNeutral.Text = "Neutral";
            this.chkNeutral.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkNeutral.UseVisualStyleBackColor = true;
            this.chkNeutral.CheckedChanged += new System.EventHandler(this.chkNeutral_CheckedChanged);
            // 
            // chkGround
            // 
            this.chkGround.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkGround.Location = new System.Drawing.Point(70, 48);
            this.chkGround.Name = "chkGround";
            this.chkGround.Size = new System.Drawing.Size(67, 17);
            this.chkGround.TabIndex = 2;
            this.chkGround.Text = "Ground";
            this.chkGround.UseVisualStyleBackColor = true;
            this.chkGround.CheckedChanged += new System.EventHandler(this.chkGround_CheckedChanged);
            // 
            // chkResistanceGnd
            // 
            this.chkResistanceGnd.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkResistanceGnd.Location = new System.Drawing.Point(138, 48);
            this.chkResistanceGnd.Name = "chkResistanceGnd";
            this.chkResistanceGnd.Size = new System.Drawing.Size(70, 17);
            this.chkResistanceGnd.TabIndex = 3;
            this.chkResistanceGnd.Text = "Res Gnd";
            this.chkResistanceGnd.UseVisualStyleBackColor = true;
            this.chkResistanceGnd.CheckedChanged += new System.EventHandler(this.chkResistanceGnd_CheckedChanged);
            // 
            // lblPhaseN
            // 
            this.lblPhaseN.BackColor = System.Drawing.Color.Transparent;
            this.lblPhaseN.Location = new System.Drawing.Point(0, 75);
            this.lblPhaseN.Name = "lblPhaseN";
            this.lblPhaseN.Size = new System.Drawing.Size(23, 25);
            this.lblPhaseN.TabIndex = 34;
            this.lblPhaseN.Tag = 3;
            this.lblPhaseN.Text = "N";
            this.lblPhaseN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPhaseN.Click += new System.EventHandler(this.lblPhase_Click);
            this.lblPhaseN.MouseEnter += new System.EventHandler(this.lblPhase_MouseEnter);
            this.lblPhaseN.MouseLeave += new System.EventHandler(this.lblPhase_MouseLeave);
            // 
            // lblPhaseC
            // 
            this.lblPhaseC.Location = new System.Drawing.Point(0, 50);
            this.lblPhaseC.Name = "lblPhaseC";
            this.lblPhaseC.Size = new System.Drawing.Size(23, 25);
            this.lblPhaseC.TabIndex = 33;
            this.lblPhaseC.Tag = 2;
            this.lblPhaseC.Text = "Ø3";
            this.lblPhaseC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPhaseC.Click += new System.EventHandler(this.lblPhase_Click);
            this.lblPhaseC.MouseEnter += new System.EventHandler(this.lblPhase_MouseEnter);
            this.lblPhaseC.MouseLeave += new System.EventHandler(this.lblPhase_MouseLeave);
            // 
            // lblPhaseB
            // 
            this.lblPhaseB.Location = new System.Drawing.Point(0, 25);
            this.lblPhaseB.Name = "lblPhaseB";
            this.lblPhaseB.Size = new System.Drawing.Size(23, 25);
            this.lblPhaseB.TabIndex = 32;
            this.lblPhaseB.Tag = 1;
            this.lblPhaseB.Text = "Ø2";
            this.lblPhaseB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPhaseB.Click += new System.EventHandler(this.lblPhase_Click);
            this.lblPhaseB.MouseEnter += new System.EventHandler(this.lblPhase_MouseEnter);
            this.lblPhaseB.MouseLeave += new System.EventHandler(this.lblPhase_MouseLeave);
            // 
            // lblPhaseA
            // 
            this.lblPhaseA.Location = new System.Drawing.Point(0, 0);
            this.lblPhaseA.Name = "lblPhaseA";
            this.lblPhaseA.Size = new System.Drawing.Size(23, 25);
            this.lblPhaseA.TabIndex = 31;
            this.lblPhaseA.Tag = 0;
            this.lblPhaseA.Text = "Ø1";
            this.lblPhaseA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPhaseA.Click += new System.EventHandler(this.lblPhase_Click);
            this.lblPhaseA.MouseEnter += new System.EventHandler(this.lblPhase_MouseEnter);
            this.lblPhaseA.MouseLeave += new System.EventHandler(this.lblPhase_MouseLeave);
            // 
            // lblLineN
            // 
            this.lblLineN.Location = new System.Drawing.Point(0, 0);
            this.lblLineN.Name = "lblLineN";
            this.lblLineN.Size = new System.Drawing.Size(26, 16);
            this.lblLineN.TabIndex = 30;
            this.lblLineN.Tag = 3;
            this.lblLineN.Text = "N";
            this.lblLineN.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblLineN.Click += new System.EventHandler(this.lblLine_Click);
            // 
            // lblLine3
            // 
            this.lblLine3.Location = new System.Drawing.Point(91, 0);
            this.lblLine3.Name = "lblLine3";
            this.lblLine3.Size = new System.Drawing.Size(26, 16);
            this.lblLine3.TabIndex = 29;
            this.lblLine3.Tag = 2;
            this.lblLine3.Text = "L3";
            this.lblLine3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblLine3.Click += new System.EventHandler(this.lblLine_Click);
            // 
            // lblLine2
            // 
            this.lblLine2.Location = new System.Drawing.Point(47, 0);
            this.lblLine2.Name = "lblLine2";
            this.lblLine2.Size = new System.Drawing.Size(26, 16);
            this.lblLine2.TabIndex = 28;
            this.lblLine2.Tag = 1;
            this.lblLine2.Text = "L2";
            this.lblLine2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblLine2.Click += new System.EventHandler(this.lblLine_Click);
            // 
            // lblLine1
            // 
            this.lblLine1.Location = new System.Drawing.Point(3, 0);
            this.lblLine1.Name = "lblLine1";
            this.lblLine1.Size = new System.Drawing.Size(26, 16);
            this.lblLine1.TabIndex = 27;
            this.lblLine1.Tag = 0;
            this.lblLine1.Text = "L1";
            this.lblLine1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblLine1.Click += new System.EventHandler(this.lblLine_Click);
            // 
            // picImageCT33
            // 
            this.picImageCT33.Location = new System.Drawing.Point(0, 94);
            this.picImageCT33.Name = "picImageCT33";
            this.picImageCT33.Size = new System.Drawing.Size(44, 25);
            this.picImageCT33.TabIndex = 50;
            this.picImageCT33.TabStop = false;
            this.picImageCT33.Tag = 15;
            this.picImageCT33.Click += new System.EventHandler(this.picImageCT_Click);
            this.picImageCT33.MouseEnter += new System.EventHandler(this.picImageCT_MouseEnter);
            this.picImageCT33.MouseLeave += new System.EventHandler(this.picImageCT_MouseLeave);
            // 
            // picImageCT32
            // 
            this.picImageCT32.Location = new System.Drawing.Point(88, 94);
            this.picImageCT32.Name = "picImageCT32";
            this.picImageCT32.Size = new System.Drawing.Size(44, 25);
            this.picImageCT32.TabIndex = 49;
            this.picImageCT32.TabStop = false;
            this.picImageCT32.Tag = 14;
            this.picImageCT32.Click += new System.EventHandler(this.picImageCT_Click);
            this.picImageCT32.MouseEnter += new System.EventHandler(this.picImageCT_MouseEnter);
            this.picImageCT32.MouseLeave += new System.EventHandler(this.picImageCT_MouseLeave);
            // 
            // picImageCT31
            // 
            this.picImageCT31.Location = new System.Drawing.Point(44, 94);
            this.picImageCT31.Name = "picImageCT31";
            this.picImageCT31.Size = new System.Drawing.Size(44, 25);
            this.picImageCT31.TabIndex = 48;
            this.picImageCT31.TabStop = false;
            this.picImageCT31.Tag = 13;
            this.picImageCT31.Click += new System.EventHandler(this.picImageCT_Click);
            this.picImageCT31.MouseEnter += new System.EventHandler(this.picImageCT_MouseEnter);
            this.picImageCT31.MouseLeave += new System.EventHandler(this.picImageCT_MouseLeave);
            // 
            // picImageCT30
            // 
            this.picImageCT30.Location = new System.Drawing.Point(0, 94);
            this.picImageCT30.Name = "picImageCT30";
            this.picImageCT30.Size = new System.Drawing.Size(44, 25);
            this.picImageCT30.TabIndex = 47;
            this.picImageCT30.TabStop = false;
            this.picImageCT30.Tag = 12;
            this.picImageCT30.Click += new System.EventHandler(this.picImageCT_Click);
            this.picImageCT30.MouseEnter += new System.EventHandler(this.picImageCT_MouseEnter);
            this.picImageCT30.MouseLeave += new System.EventHandler(this.picImageCT_MouseLeave);
            // 
            // picImageCT23
            // 
            this.picImageCT23.Location = new System.Drawing.Point(0, 69);
            this.picImageCT23.Name = "picImageCT23";
            this.picImageCT23.Size = new System.Drawing.Size(44, 25);
            this.picImageCT23.TabIndex = 46;
            this.picImageCT23.TabStop = false;
            this.picImageCT23.Tag = 11;
            this.picImageCT23.Click += new System.EventHandler(this.picImageCT_Click);
            this.picImageCT23.MouseEnter += new System.EventHandler(this.picImageCT_MouseEnter);
            this.picImageCT23.MouseLeave += new System.EventHandler(this.picImageCT_MouseLeave);
            // 
            // picImageCT22
            // 
            this.picImageCT22.Location = new System.Drawing.Point(88, 69);
            this.picImageCT22.Name = "picImageCT22";
            this.picImageCT22.Size = new System.Drawing.Size(44, 25);
            this.picImageCT22.TabIndex = 45;
            this.picImageCT22.TabStop = false;
            this.picImageCT22.Tag = 10;
            this.picImageCT22.Click += new System.EventHandler(this.picImageCT_Click);
            this.picImageCT22.MouseEnter += new System.EventHandler(this.picImageCT_MouseEnter);
            this.picImageCT22.MouseLeave += new System.EventHandler(this.picImageCT_MouseLeave);
            // 
            // picImageCT21
            // 
            this.picImageCT21.Location = new System.Drawing.Point(44, 69);
            this.picImageCT21.Name = "picImageCT21";
            this.picImageCT21.Size = new System.Drawing.Size(44, 25);
            this.picImageCT21.TabIndex = 44;
            this.picImageCT21.TabStop = false;
            this.picImageCT21.Tag = 9;
            this.picImageCT21.Click += new System.EventHandler(this.picImageCT_Click);
            this.picImageCT21.MouseEnter += new System.EventHandler(this.picImageCT_MouseEnter);
            this.picImageCT21.MouseLeave += new System.EventHandler(this.picImageCT_MouseLeave);
            // 
            // picImageCT20
            // 
            this.picImageCT20.Location = new System.Drawing.Point(0, 69);
            this.picImageCT20.Name = "picImageCT20";
            this.picImageCT20.Size = new System.Drawing.Size(44, 25);
            this.picImageCT20.TabIndex = 43;
            this.picImageCT20.TabStop = false;
            this.picImageCT20.Tag = 8;
            this.picImageCT20.Click += new System.EventHandler(this.picImageCT_Click);
            this.picImageCT20.MouseEnter += new System.EventHandler(this.picImageCT_MouseEnter);
            this.picImageCT20.MouseLeave += new System.EventHandler(this.picImageCT_MouseLeave);
            // 
            // picImageCT13
            // 
            this.picImageCT13.Location = new System.Drawing.Point(0, 44);
            this.picImageCT13.Name = "picImageCT13";
            this.picImageCT13.Size = new System.Drawing.Size(44, 25);
            this.picImageCT13.TabIndex = 42;
            this.picImageCT13.TabStop = false;
            this.picImageCT13.Tag = 7;
            this.picImageCT13.Click += new System.EventHandler(this.picImageCT_Click);
            this.picImageCT13.MouseEnter += new System.EventHandler(this.picImageCT_MouseEnter);
            this.picImageCT13.MouseLeave += new System.EventHandler(this.picImageCT_MouseLeave);
            // 
            // picImageCT12
            // 
            this.picImageCT12.Location = new System.Drawing.Point(88, 44);
            this.picImageCT12.Name = "picImageCT12";
            this.picImageCT12.Size = new System.Drawing.Size(44, 25);
            this.picImageCT12.TabIndex = 41;
            this.picImageCT12.TabStop = false;
            this.picImageCT12.Tag = 6;
            this.picImageCT12.Click += new System.EventHandler(this.picImageCT_Click);
            this.picImageCT12.MouseEnter += new System.EventHandler(this.picImageCT_MouseEnter);
            this.picImageCT12.MouseLeave += new System.EventHandler(this.picImageCT_MouseLeave);
            // 
            // picImageCT11
            // 
            this.picImageCT11.Location = new System.Drawing.Point(44, 44);
            this.picImageCT11.Name = "picImageCT11";
            this.picImageCT11.Size = new System.Drawing.Size(44, 25);
            this.picImageCT11.TabIndex = 40;
            this.picImageCT11.TabStop = false;
            this.picImageCT11.Tag = 5;
            this.picImageCT11.Click += new System.EventHandler(this.picImageCT_Click);
            this.picImageCT11.MouseEnter += new System.EventHandler(this.picImageCT_MouseEnter);
            this.picImageCT11.MouseLeave += new System.EventHandler(this.picImageCT_MouseLeave);
            // 
            // picImageCT10
            // 
            this.picImageCT10.Location = new System.Drawing.Point(0, 44);
            this.picImageCT10.Name = "picImageCT10";
            this.picImageCT10.Size = new System.Drawing.Size(44, 25);
            this.picImageCT10.TabIndex = 39;
            this.picImageCT10.TabStop = false;
            this.picImageCT10.Tag = 4;
            this.picImageCT10.Click += new System.EventHandler(this.picImageCT_Click);
            this.picImageCT10.MouseEnter += new System.EventHandler(this.picImageCT_MouseEnter);
            this.picImageCT10.MouseLeave += new System.EventHandler(this.picImageCT_MouseLeave);
            // 
            // picImageCT03
            // 
            this.picImageCT03.Location = new System.Drawing.Point(0, 19);
            this.picImageCT03.Name = "picImageCT03";
            this.picImageCT03.Size = new System.Drawing.Size(44, 25);
            this.picImageCT03.TabIndex = 38;
            this.picImageCT03.TabStop = false;
            this.picImageCT03.Tag = 3;
            this.picImageCT03.Click += new System.EventHandler(this.picImageCT_Click);
            this.picImageCT03.MouseEnter += new System.EventHandler(this.picImageCT_MouseEnter);
            this.picImageCT03.MouseLeave += new System.EventHandler(this.picImageCT_MouseLeave);
            // 
            // picImageCT02
            // 
            this.picImageCT02.Location = new System.Drawing.Point(88, 19);
            this.picImageCT02.Name = "picImageCT02";
            this.picImageCT02.Size = new System.Drawing.Size(44, 25);
            this.picImageCT02.TabIndex = 37;
            this.picImageCT02.TabStop = false;
            this.picImageCT02.Tag = 2;
            this.picImageCT02.Click += new System.EventHandler(this.picImageCT_Click);
            this.picImageCT02.MouseEnter += new System.EventHandler(this.picImageCT_MouseEnter);
            this.picImageCT02.MouseLeave += new System.EventHandler(this.picImageCT_MouseLeave);
            // 
            // picImageCT01
            // 
            this.picImageCT01.Location = new System.Drawing.Point(44, 19);
            this.picImageCT01.Name = "picImageCT01";
            this.picImageCT01.Size = new System.Drawing.Size(44, 25);
            this.picImageCT01.TabIndex = 36;
            this.picImageCT01.TabStop = false;
            this.picImageCT01.Tag = 1;
            this.picImageCT01.Click += new System.EventHandler(this.picImageCT_Click);
            this.picImageCT01.MouseEnter += new System.EventHandler(this.picImageCT_MouseEnter);
            this.picImageCT01.MouseLeave += new System.EventHandler(this.picImageCT_MouseLeave);
            // 
            // picImageCT00
            // 
            this.picImageCT00.BackColor = System.Drawing.Color.Transparent;
            this.picImageCT00.Location = new System.Drawing.Point(0, 19);
            this.picImageCT00.Name = "picImageCT00";
            this.picImageCT00.Size = new System.Drawing.Size(44, 25);
            this.picImageCT00.TabIndex = 35;
            this.picImageCT00.TabStop = false;
            this.picImageCT00.Tag = 0;
            this.picImageCT00.Click += new System.EventHandler(this.picImageCT_Click);
            this.picImageCT00.MouseEnter += new System.EventHandler(this.picImageCT_MouseEnter);
            this.picImageCT00.MouseLeave += new System.EventHandler(this.picImageCT_MouseLeave);
            // 
            // lstGraphicsCT
            // 
            this.lstGraphicsCT.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("lstGraphicsCT.ImageStream")));
            this.lstGraphicsCT.TransparentColor = System.Drawing.Color.White;
            this.lstGraphicsCT.Images.SetKeyName(0, "CTWiring None Color.bmp");
            this.lstGraphicsCT.Images.SetKeyName(1, "CTWiring Straight Color.bmp");
            this.lstGraphicsCT.Images.SetKeyName(2, "CTWiring Reverse Color.bmp");
            this.lstGraphicsCT.Images.SetKeyName(3, "CTWiring PassThru Color.bmp");
            // 
            // pnlWiring
            // 
            this.pnlWiring.BackColor = System.Drawing.Color.Transparent;
            this.pnlWiring.Controls.Add(this.pnlNeutral);
            this.pnlWiring.Controls.Add(this.pnlPhaseLabels);
            this.pnlWiring.Controls.Add(this.pnlVTSymbols);
            this.pnlWiring.Controls.Add(this.picImageCT01);
            this.pnlWiring.Controls.Add(this.picImageCT00);
            this.pnlWiring.Controls.Add(this.picImageCT02);
            this.pnlWiring.Controls.Add(this.picImageCT10);
            this.pnlWiring.Controls.Add(this.lblLine3);
            this.pnlWiring.Controls.Add(this.picImageCT11);
            this.pnlWiring.Controls.Add(this.lblLine2);
            this.pnlWiring.Controls.Add(this.picImageCT12);
            this.pnlWiring.Controls.Add(this.lblLine1);
            this.pnlWiring.Controls.Add(this.picImageCT20);
            this.pnlWiring.Controls.Add(this.picImageCT21);
            this.pnlWiring.Controls.Add(this.picImageCT22);
            this.pnlWiring.Controls.Add(this.picImageCT32);
            this.pnlWiring.Controls.Add(this.picImageCT30);
            this.pnlWiring.Controls.Add(this.picImageCT31);
            this.pnlWiring.Location = new System.Drawing.Point(3, 72);
            this.pnlWiring.Name = "pnlWiring";
            this.pnlWiring.Size = new System.Drawing.Size(205, 162);
            this.pnlWiring.TabIndex = 4;
            // 
            // pnlNeutral
            // 
            this.pnlNeutral.Controls.Add(this.lblLineN);
            this.pnlNeutral.Controls.Add(this.picImageCT03);
            this.pnlNeutral.Controls.Add(this.picImageCT13);
            this.pnlNeutral.Controls.Add(this.picImageCT23);
            this.pnlNeutral.Controls.Add(this.picImageCT33);
            this.pnlNeutral.Location = new System.Drawing.Point(132, 0);
            this.pnlNeutral.Name = "pnlNeutral";
            this.pnlNeutral.Size = new System.Drawing.Size(44, 119);
            this.pnlNeutral.TabIndex = 11;
            // 
            // pnlPhaseLabels
            // 
            this.pnlPhaseLabels.Controls.Add(this.lblPhaseA);
            this.pnlPhaseLabels.Controls.Add(this.lblPhaseN);
            this.pnlPhaseLabels.Controls.Add(this.lblPhaseB);
            this.pnlPhaseLabels.Controls.Add(this.lblPhaseC);
            this.pnlPhaseLabels.Location = new System.Drawing.Point(176, 19);
            this.pnlPhaseLabels.Name = "pnlPhaseLabels";
            this.pnlPhaseLabels.Size = new System.Drawing.Size(23, 100);
            this.pnlPhaseLabels.TabIndex = 11;
            // 
            // pnlVTSymbols
            // 
            this.pnlVTSymbols.Controls.Add(this.picImageVT3);
            this.pnlVTSymbols.Controls.Add(this.picImageVT0);
            this.pnlVTSymbols.Controls.Add(this.picImageVT2);
            this.pnlVTSymbols.Controls.Add(this.picImageVT1);
            this.pnlVTSymbols.Location = new System.Drawing.Point(10, 119);
            this.pnlVTSymbols.Name = "pnlVTSymbols";
            this.pnlVTSymbols.Size = new System.Drawing.Size(176, 43);
            this.pnlVTSymbols.TabIndex = 11;
            // 
            // picImageVT3
            // 
            this.picImageVT3.Location = new System.Drawing.Point(132, 0);
            this.picImageVT3.Name = "picImageVT3";
            this.picImageVT3.Size = new System.Drawing.Size(44, 43);
            this.picImageVT3.TabIndex = 54;
            this.picImageVT3.TabStop = false;
            this.picImageVT3.Tag = 3;
            // 
            // picImageVT0
            // 
            this.picImageVT0.Location = new System.Drawing.Point(0, 0);
            this.picImageVT0.Name = "picImageVT0";
            this.picImageVT0.Size = new System.Drawing.Size(44, 43);
            this.picImageVT0.TabIndex = 51;
            this.picImageVT0.TabStop = false;
            this.picImageVT0.Tag = 0;
            this.picImageVT0.Click += new System.EventHandler(this.picImageVT_Click);
            this.picImageVT0.MouseEnter += new System.EventHandler(this.picImageVT_MouseEnter);
            this.picImageVT0.MouseLeave += new System.EventHandler(this.picImageVT_MouseLeave);
            // 
            // picImageVT2
            // 
            this.picImageVT2.Location = new System.Drawing.Point(88, 0);
            this.picImageVT2.Name = "picImageVT2";
            this.picImageVT2.Size = new System.Drawing.Size(44, 43);
            this.picImageVT2.TabIndex = 53;
            this.picImageVT2.TabStop = false;
            this.picImageVT2.Tag = 2;
            this.picImageVT2.Click += new System.EventHandler(this.picImageVT_Click);
            this.picImageVT2.MouseEnter += new System.EventHandler(this.picImageVT_MouseEnter);
            this.picImageVT2.MouseLeave += new System.EventHandler(this.picImageVT_MouseLeave);
            // 
            // picImageVT1
            // 
            this.picImageVT1.Location = new System.Drawing.Point(44, 0);
            this.picImageVT1.Name = "picImageVT1";
            this.picImageVT1.Size = new System.Drawing.Size(44, 43);
            this.picImageVT1.TabIndex = 52;
            this.picImageVT1.TabStop = false;
            this.picImageVT1.Tag = 1;
            this.picImageVT1.Click += new System.EventHandler(this.picImageVT_Click);
            this.picImageVT1.MouseEnter += new System.EventHandler(this.picImageVT_MouseEnter);
            this.picImageVT1.MouseLeave += new System.EventHandler(this.picImageVT_MouseLeave);
            // 
            // lstGraphicsVT
            // 
            this.lstGraphicsVT.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("lstGraphicsVT.ImageStream")));
            this.lstGraphicsVT.TransparentColor = System.Drawing.Color.White;
            this.lstGraphicsVT.Images.SetKeyName(0, "VTWiring None.bmp");
            this.lstGraphicsVT.Images.SetKeyName(1, "VTWiring Background.bmp");
            this.lstGraphicsVT.Images.SetKeyName(2, "VTWiring Transformer.bmp");
            this.lstGraphicsVT.Images.SetKeyName(3, "VTWiringLN Ph A or B.bmp");
            this.lstGraphicsVT.Images.SetKeyName(4, "VTWiringLN Ph A Bypass.bmp");
            this.lstGraphicsVT.Images.SetKeyName(5, "VTWiringLN Ph B Bypass.bmp");
            this.lstGraphicsVT.Images.SetKeyName(6, "VTWiringLN Ph B with A.bmp");
            this.lstGraphicsVT.Images.SetKeyName(7, "VTWiringLN Ph C Bypass.bmp");
            this.lstGraphicsVT.Images.SetKeyName(8, "VTWiringLN Ph C.bmp");
            this.lstGraphicsVT.Images.SetKeyName(9, "VTWiringLN Ph C with A or B.bmp");
            this.lstGraphicsVT.Images.SetKeyName(10, "VTWiringLL AB or BC.bmp");
            this.lstGraphicsVT.Images.SetKeyName(11, "VTWiringLL AB with CA.bmp");
            this.lstGraphicsVT.Images.SetKeyName(12, "VTWiringLL BC with CA.bmp");
            this.lstGraphicsVT.Images.SetKeyName(13, "VTWiringLL CA.bmp");
            this.lstGraphicsVT.Images.SetKeyName(14, "VTWiringLL AC.bmp");
            this.lstGraphicsVT.Images.SetKeyName(15, "VTWiringLL BC with AC.bmp");
            this.lstGraphicsVT.Images.SetKeyName(16, "VTWiringLL AC 2nd.bmp");
            // 
            // ctlConfigPanelWiring
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlWiring);
            this.Controls.Add(this.cboWiring);
            this.Controls.Add(this.chkResistanceGnd);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkGround);
            this.Controls.Add(this.chkNeutral);
            this.MinimumSize = new System.Drawing.Size(212, 239);
            this.Name = "ctlConfigPanelWiring";
            this.Size = new System.Drawing.Size(212, 239);
            this.Controls.SetChildIndex(this.modEditKey, 0);
            this.Controls.SetChildIndex(this.chkNeutral, 0);
            this.Controls.SetChildIndex(this.chkGround, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.chkResistanceGnd, 0);
            this.Controls.SetChildIndex(this.cboWiring, 0);
            this.Controls.SetChildIndex(this.pnlWiring, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageCT00)).EndInit();
            this.pnlWiring.ResumeLayout(false);
            this.pnlNeutral.ResumeLayout(false);
            this.pnlPhaseLabels.ResumeLayout(false);
            this.pnlVTSymbols.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picImageVT3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageVT0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageVT2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picImageVT1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboWiring;
        private System.Windows.Forms.CheckBox chkNeutral;
        private System.Windows.Forms.CheckBox chkGround;
        private System.Windows.Forms.CheckBox chkResistanceGnd;
        private System.Windows.Forms.Label lblPhaseN;
        private System.Windows.Forms.Label lblPhaseC;
        private System.Windows.Forms.Label lblPhaseB;
        private System.Windows.Forms.Label lblPhaseA;
        private System.Windows.Forms.Label lblLineN;
        private System.Windows.Forms.Label lblLine3;
        private System.Windows.Forms.Label lblLine2;
        private System.Windows.Forms.Label lblLine1;
        private System.Windows.Forms.PictureBox picImageCT33;
        private System.Windows.Forms.PictureBox picImageCT32;
        private System.Windows.Forms.PictureBox picImageCT31;
        private System.Windows.Forms.PictureBox picImageCT30;
        private System.Windows.Forms.PictureBox picImageCT23;
        private System.Windows.Forms.PictureBox picImageCT22;
        private System.Windows.Forms.PictureBox picImageCT21;
        private System.Windows.Forms.PictureBox picImageCT20;
        private System.Windows.Forms.PictureBox picImageCT13;
        private System.Windows.Forms.PictureBox picImageCT12;
        private System.Windows.Forms.PictureBox picImageCT11;
        private System.Windows.Forms.PictureBox picImageCT10;
        private System.Windows.Forms.PictureBox picImageCT03;
        private System.Windows.Forms.PictureBox picImageCT02;
        private System.Windows.Forms.PictureBox picImageCT01;
        private System.Windows.Forms.PictureBox picImageCT00;
        private System.Windows.Forms.ImageList lstGraphicsCT;
        private System.Windows.Forms.Panel pnlWiring;
        private System.Windows.Forms.PictureBox picImageVT3;
        private System.Windows.Forms.PictureBox picImageVT2;
        private System.Windows.Forms.PictureBox picImageVT0;
        private System.Windows.Forms.PictureBox picImageVT1;
        private System.Windows.Forms.ImageList lstGraphicsVT;
        private System.Windows.Forms.Panel pnlVTSymbols;
        private System.Windows.Forms.Panel pnlPhaseLabels;
        private System.Windows.Forms.Panel pnlNeutral;

        // GUI Components Array
        private PictureBox[,] lstPictureBoxesCT;
        private PictureBox[] lstPictureBoxesVT;
        private Label[] lstCurrentLabels;
        private Label[] lstVoltageLabels;

        private int[,] lstVTGraphicsLN = 
            {
                {INDEX_VT_NONE,  INDEX_VT_NONE,    INDEX_VT_NONE},
                {INDEX_VT_NONE,  INDEX_VT_NONE,    INDEX_VT_LN_C},
                {INDEX_VT_NONE,  INDEX_VT_LN_AorB, INDEX_VT_LN_CBypass},
                {INDEX_VT_NONE,  INDEX_VT_LN_AorB, INDEX_VT_LN_CwithAorB},
                {INDEX_VT_LN_AorB,INDEX_VT_LN_BBypass, INDEX_VT_LN_CBypass},
                {INDEX_VT_LN_AorB,INDEX_VT_LN_BBypass, INDEX_VT_LN_CwithAorB},
                {INDEX_VT_LN_AorB,INDEX_VT_LN_BwithA, INDEX_VT_LN_CBypass},
                {INDEX_VT_LN_AorB,INDEX_VT_LN_BwithA, INDEX_VT_LN_CwithAorB}
            };

        private int[,] lstVTGraphicsLL = 
            {
                {INDEX_VT_NONE,        INDEX_VT_NONE,          INDEX_VT_NONE},
                {INDEX_VT_LN_ABypass,  INDEX_VT_LN_BBypass,    INDEX_VT_LL_CA},
                {INDEX_VT_NONE,        INDEX_VT_LL_ABorBC,     INDEX_VT_NONE},
                {INDEX_VT_LN_ABypass,  INDEX_VT_LL_BCwithCA,   INDEX_VT_LL_CA},
                {INDEX_VT_LL_ABorBC,   INDEX_VT_NONE,          INDEX_VT_NONE},
                {INDEX_VT_LL_ABwithCA, INDEX_VT_LN_BBypass,    INDEX_VT_LL_CA},
                {INDEX_VT_LL_ABorBC,   INDEX_VT_LL_ABorBC,     INDEX_VT_NONE},
                {INDEX_VT_LL_ABwithCA, INDEX_VT_LL_BCwithCA,   INDEX_VT_LL_CA}
            };

        // GUI Colors
        private Color eColorHilite = SystemColors.ActiveCaption;
        private Color eColorNormal = Color.Transparent;

        // User-definable wiring elements
        private int iMeterPhaseCount;
        private bool bVariableCTs;
        private bool bReversibleCTs;
        private bool bNeutralCT;
        private bool bLineAssoc;        // Stores if lineAssociation must be set

        // User-definable element configuration
        private bool[] lstVTLocations = new bool[3];              // 3-phase only
        private bool[] lstCTLocations = new bool[4];              // 3-phase + N
        private bool[] lstCTReversals = new bool[4];              // 3-phase + N
        private int[]  lstLineAssoc   = new int[4];               // 3-phase + N
    }
}
