namespace NetConfig
{
    partial class ctlIntervalSetter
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
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            this.cboValue = new System.Windows.Forms.ComboBox();
            this.btnIncLarge = new System.Windows.Forms.Button();
            this.btnDecLarge = new System.Windows.Forms.Button();
            this.btnDecSmall = new System.Windows.Forms.Button();
            this.btnIncSmall = new System.Windows.Forms.Button();
            this.tipDecLarge = new System.Windows.Forms.ToolTip( this.components );
            this.tipDecSmall = new System.Windows.Forms.ToolTip( this.components );
            this.tipIncSmall = new System.Windows.Forms.ToolTip( this.components );
            this.tipIncLarge = new System.Windows.Forms.ToolTip( this.components );
            this.SuspendLayout();
            // 
            // cboValue
            // 
            this.cboValue.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.cboValue.BackColor = System.Drawing.SystemColors.Window;
            this.cboValue.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.cboValue.FormattingEnabled = true;
            this.cboValue.Location = new System.Drawing.Point( 40, 1 );
            this.cboValue.MaxDropDownItems = 10;
            this.cboValue.MaxLength = 7;
            this.cboValue.Name = "cboValue";
            this.cboValue.Size = new System.Drawing.Size( 36, 21 );
            this.cboValue.TabIndex = 2;
            this.cboValue.Text = "59m 59s";
            this.cboValue.SelectedIndexChanged += new System.EventHandler( this.cboValue_SelectedIndexChanged );
            this.cboValue.TextUpdate += new System.EventHandler( this.cboValue_TextUpdate );
            this.cboValue.KeyDown += new System.Windows.Forms.KeyEventHandler( this.cboValue_KeyDown );
            this.cboValue.Leave += new System.EventHandler( this.cboValue_Leave );
            // 
            // btnIncLarge
            // 
            this.btnIncLarge.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnIncLarge.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.btnIncLarge.Location = new System.Drawing.Point( 98, 0 );
            this.btnIncLarge.Name = "btnIncLarge";
            this.btnIncLarge.Size = new System.Drawing.Size( 18, 23 );
            this.btnIncLarge.TabIndex = 4;
            this.btnIncLarge.Text = ">";
            this.btnIncLarge.UseVisualStyleBackColor = true;
            this.btnIncLarge.Click += new System.EventHandler( this.btnIncLarge_Click );
            // 
            // btnDecLarge
            // 
            this.btnDecLarge.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
            | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.btnDecLarge.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.btnDecLarge.Location = new System.Drawing.Point( 0, 0 );
            this.btnDecLarge.Name = "btnDecLarge";
            this.btnDecLarge.Size = new System.Drawing.Size( 18, 23 );
            this.btnDecLarge.TabIndex = 0;
            this.btnDecLarge.Text = "<";
            this.btnDecLarge.UseVisualStyleBackColor = true;
            this.btnDecLarge.Click += new System.EventHandler( this.btnDecLarge_Click );
            // 
            // btnDecSmall
            // 
            this.btnDecSmall.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
            | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.btnDecSmall.Location = new System.Drawing.Point( 18, 0 );
            this.btnDecSmall.Name = "btnDecSmall";
            this.btnDecSmall.Size = new System.Drawing.Size( 18, 23 );
            this.btnDecSmall.TabIndex = 1;
            this.btnDecSmall.Text = "<";
            this.btnDecSmall.UseVisualStyleBackColor = true;
            this.btnDecSmall.Click += new System.EventHandler( this.btnDecSmall_Click );
            // 
            // btnIncSmall
            // 
            this.btnIncSmall.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnIncSmall.Location = new System.Drawing.Point( 80, 0 );
            this.btnIncSmall.Name = "btnIncSmall";
            this.btnIncSmall.Size = new System.Drawing.Size( 18, 23 );
            this.btnIncSmall.TabIndex = 3;
            this.btnIncSmall.Text = ">";
            this.btnIncSmall.UseVisualStyleBackColor = true;
            this.btnIncSmall.Click += new System.EventHandler( this.btnIncSmall_Click );
            // 
            // ctlIntervalSetter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add( this.btnIncSmall );
            this.Controls.Add( this.btnDecSmall );
            this.Controls.Add( this.btnDecLarge );
            this.Controls.Add( this.btnIncLarge );
            this.Controls.Add( this.cboValue );
            this.Font = new System.Drawing.Font( "Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.Name = "ctlIntervalSetter";
            this.Size = new System.Drawing.Size( 116, 22 );
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.ComboBox cboValue;
        private System.Windows.Forms.Button btnIncLarge;
        private System.Windows.Forms.Button btnDecLarge;
        private System.Windows.Forms.Button btnDecSmall;
        private System.Windows.Forms.Button btnIncSmall;
        private System.Windows.Forms.ToolTip tipDecLarge;
        private System.Windows.Forms.ToolTip tipDecSmall;
        private System.Windows.Forms.ToolTip tipIncSmall;
        private System.Windows.Forms.ToolTip tipIncLarge;
    }
}
