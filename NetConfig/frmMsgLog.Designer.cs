using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NetConfig
{
  partial class frmMsgLog : Form
  {
    /// <summary>
    /// Designer variable used to keep track of non-visual components.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    
    /// <summary>
    /// Disposes resources used by the form.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }
    
    /// <summary>
    /// This method is required for Windows Forms designer support.
    /// Do not change the method contents inside the source code editor. The Forms designer might
    /// not be able to load this method if it was changed manually.
    /// </summary>
    private void InitializeComponent()
    {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMsgLog));
			this.lstMsgLog = new System.Windows.Forms.ListBox();
			this.mnuList = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuListCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuListSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMain = new System.Windows.Forms.MenuStrip();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSetLogFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuBufferSize = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuLogToFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAutoScroll = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuInsertDivider = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuClear = new System.Windows.Forms.ToolStripMenuItem();
			this.stsMessage = new System.Windows.Forms.StatusStrip();
			this.lblMessage = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblLogStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.saveLog = new System.Windows.Forms.SaveFileDialog();
			this.grpBufferSize = new System.Windows.Forms.GroupBox();
			this.btnDone = new System.Windows.Forms.Button();
			this.lblDisplayBuffer = new System.Windows.Forms.Label();
			this.sbDisplayBuffer = new System.Windows.Forms.HScrollBar();
			this.lblFileBuffer = new System.Windows.Forms.Label();
			this.sbFileBuffer = new System.Windows.Forms.HScrollBar();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.mnuList.SuspendLayout();
			this.mnuMain.SuspendLayout();
			this.stsMessage.SuspendLayout();
			this.grpBufferSize.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstMsgLog
			// 
			this.lstMsgLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lstMsgLog.ContextMenuStrip = this.mnuList;
			this.lstMsgLog.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lstMsgLog.FormattingEnabled = true;
			this.lstMsgLog.HorizontalScrollbar = true;
			this.lstMsgLog.ItemHeight = 15;
			this.lstMsgLog.Location = new System.Drawing.Point(12, 27);
			this.lstMsgLog.Name = "lstMsgLog";
			this.lstMsgLog.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstMsgLog.Size = new System.Drawing.Size(248, 199);
			this.lstMsgLog.TabIndex = 0;
			this.lstMsgLog.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lstMsgLog_KeyPress);
			// 
			// mnuList
			// 
			this.mnuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuListCopy,
            this.mnuListSelectAll});
			this.mnuList.Name = "mnuList";
			this.mnuList.Size = new System.Drawing.Size(123, 48);
			// 
			// mnuListCopy
			// 
			this.mnuListCopy.Name = "mnuListCopy";
			this.mnuListCopy.Size = new System.Drawing.Size(122, 22);
			this.mnuListCopy.Text = "Copy";
			this.mnuListCopy.Click += new System.EventHandler(this.mnuListCopy_Click);
			// 
			// mnuListSelectAll
			// 
			this.mnuListSelectAll.Name = "mnuListSelectAll";
			this.mnuListSelectAll.Size = new System.Drawing.Size(122, 22);
			this.mnuListSelectAll.Text = "Select All";
			this.mnuListSelectAll.Click += new System.EventHandler(this.mnuListSelectAll_Click);
			// 
			// mnuMain
			// 
			this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuView});
			this.mnuMain.Location = new System.Drawing.Point(0, 0);
			this.mnuMain.Name = "mnuMain";
			this.mnuMain.Size = new System.Drawing.Size(272, 24);
			this.mnuMain.TabIndex = 5;
			this.mnuMain.Text = "menuStrip1";
			// 
			// mnuFile
			// 
			this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSetLogFile,
            this.mnuBufferSize,
            this.toolStripMenuItem1,
            this.mnuLogToFile});
			this.mnuFile.Name = "mnuFile";
			this.mnuFile.Size = new System.Drawing.Size(37, 20);
			this.mnuFile.Text = "File";
			this.mnuFile.DropDownOpened += new System.EventHandler(this.mnuFile_DropDownOpened);
			// 
			// mnuSetLogFile
			// 
			this.mnuSetLogFile.Name = "mnuSetLogFile";
			this.mnuSetLogFile.Size = new System.Drawing.Size(143, 22);
			this.mnuSetLogFile.Text = "Set Log File...";
			this.mnuSetLogFile.Click += new System.EventHandler(this.mnuSetLogFile_Click);
			// 
			// mnuBufferSize
			// 
			this.mnuBufferSize.Name = "mnuBufferSize";
			this.mnuBufferSize.Size = new System.Drawing.Size(143, 22);
			this.mnuBufferSize.Text = "Buffer Size...";
			this.mnuBufferSize.Click += new System.EventHandler(this.mnuBufferSize_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(140, 6);
			// 
			// mnuLogToFile
			// 
			this.mnuLogToFile.CheckOnClick = true;
			this.mnuLogToFile.Name = "mnuLogToFile";
			this.mnuLogToFile.Size = new System.Drawing.Size(143, 22);
			this.mnuLogToFile.Text = "Log to File";
			this.mnuLogToFile.Click += new System.EventHandler(this.mnuLogToFile_Click);
			// 
			// mnuView
			// 
			this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAutoScroll,
            this.mnuInsertDivider,
            this.toolStripMenuItem2,
            this.mnuClear});
			this.mnuView.Name = "mnuView";
			this.mnuView.Size = new System.Drawing.Size(44, 20);
			this.mnuView.Text = "View";
			// 
			// mnuAutoScroll
			// 
			this.mnuAutoScroll.CheckOnClick = true;
			this.mnuAutoScroll.Name = "mnuAutoScroll";
			this.mnuAutoScroll.Size = new System.Drawing.Size(143, 22);
			this.mnuAutoScroll.Text = "Auto Scroll";
			this.mnuAutoScroll.CheckedChanged += new System.EventHandler(this.mnuAutoScroll_CheckedChanged);
			// 
			// mnuInsertDivider
			// 
			this.mnuInsertDivider.Name = "mnuInsertDivider";
			this.mnuInsertDivider.Size = new System.Drawing.Size(143, 22);
			this.mnuInsertDivider.Text = "Insert Divider";
			this.mnuInsertDivider.Click += new System.EventHandler(this.mnuInsertDivider_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(140, 6);
			// 
			// mnuClear
			// 
			this.mnuClear.Name = "mnuClear";
			this.mnuClear.Size = new System.Drawing.Size(143, 22);
			this.mnuClear.Text = "Clear";
			this.mnuClear.Click += new System.EventHandler(this.mnuClear_Click);
			// 
			// stsMessage
			// 
			this.stsMessage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblMessage,
            this.lblLogStatus});
			this.stsMessage.Location = new System.Drawing.Point(0, 234);
			this.stsMessage.Name = "stsMessage";
			this.stsMessage.Size = new System.Drawing.Size(272, 22);
			this.stsMessage.TabIndex = 6;
			this.stsMessage.Text = "statusStrip1";
			// 
			// lblMessage
			// 
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(197, 17);
			this.lblMessage.Spring = true;
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblLogStatus
			// 
			this.lblLogStatus.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblLogStatus.Name = "lblLogStatus";
			this.lblLogStatus.Size = new System.Drawing.Size(60, 17);
			this.lblLogStatus.Text = "File/10000";
			// 
			// saveLog
			// 
			this.saveLog.Filter = "Log File *.txt|*.txt";
			// 
			// grpBufferSize
			// 
			this.grpBufferSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grpBufferSize.BackColor = System.Drawing.SystemColors.Window;
			this.grpBufferSize.Controls.Add(this.btnDone);
			this.grpBufferSize.Controls.Add(this.lblDisplayBuffer);
			this.grpBufferSize.Controls.Add(this.sbDisplayBuffer);
			this.grpBufferSize.Controls.Add(this.lblFileBuffer);
			this.grpBufferSize.Controls.Add(this.sbFileBuffer);
			this.grpBufferSize.Controls.Add(this.label2);
			this.grpBufferSize.Controls.Add(this.label1);
			this.grpBufferSize.Location = new System.Drawing.Point(36, 47);
			this.grpBufferSize.Name = "grpBufferSize";
			this.grpBufferSize.Size = new System.Drawing.Size(200, 152);
			this.grpBufferSize.TabIndex = 7;
			this.grpBufferSize.TabStop = false;
			this.grpBufferSize.Text = "Buffer Size (lines)";
			// 
			// btnDone
			// 
			this.btnDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDone.Location = new System.Drawing.Point(13, 123);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(75, 23);
			this.btnDone.TabIndex = 2;
			this.btnDone.Text = "Done";
			this.btnDone.UseVisualStyleBackColor = true;
			this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
			// 
			// lblDisplayBuffer
			// 
			this.lblDisplayBuffer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblDisplayBuffer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblDisplayBuffer.Location = new System.Drawing.Point(135, 19);
			this.lblDisplayBuffer.Name = "lblDisplayBuffer";
			this.lblDisplayBuffer.Size = new System.Drawing.Size(51, 20);
			this.lblDisplayBuffer.TabIndex = 6;
			this.lblDisplayBuffer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// sbDisplayBuffer
			// 
			this.sbDisplayBuffer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sbDisplayBuffer.Location = new System.Drawing.Point(13, 41);
			this.sbDisplayBuffer.Maximum = 109;
			this.sbDisplayBuffer.Minimum = 5;
			this.sbDisplayBuffer.Name = "sbDisplayBuffer";
			this.sbDisplayBuffer.Size = new System.Drawing.Size(173, 17);
			this.sbDisplayBuffer.TabIndex = 0;
			this.sbDisplayBuffer.Value = 5;
			this.sbDisplayBuffer.ValueChanged += new System.EventHandler(this.sbDisplayBuffer_ValueChanged);
			// 
			// lblFileBuffer
			// 
			this.lblFileBuffer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblFileBuffer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblFileBuffer.Location = new System.Drawing.Point(135, 68);
			this.lblFileBuffer.Name = "lblFileBuffer";
			this.lblFileBuffer.Size = new System.Drawing.Size(51, 20);
			this.lblFileBuffer.TabIndex = 4;
			this.lblFileBuffer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// sbFileBuffer
			// 
			this.sbFileBuffer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sbFileBuffer.Location = new System.Drawing.Point(13, 90);
			this.sbFileBuffer.Maximum = 109;
			this.sbFileBuffer.Minimum = 1;
			this.sbFileBuffer.Name = "sbFileBuffer";
			this.sbFileBuffer.Size = new System.Drawing.Size(173, 17);
			this.sbFileBuffer.TabIndex = 1;
			this.sbFileBuffer.Value = 1;
			this.sbFileBuffer.ValueChanged += new System.EventHandler(this.sbFileBuffer_ValueChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(10, 23);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(45, 15);
			this.label2.TabIndex = 2;
			this.label2.Text = "Display";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 72);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(25, 15);
			this.label1.TabIndex = 1;
			this.label1.Text = "File";
			// 
			// frmMsgLog
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(272, 256);
			this.Controls.Add(this.grpBufferSize);
			this.Controls.Add(this.stsMessage);
			this.Controls.Add(this.mnuMain);
			this.Controls.Add(this.lstMsgLog);
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.mnuMain;
			this.MinimumSize = new System.Drawing.Size(280, 290);
			this.Name = "frmMsgLog";
			this.Text = "Message Log";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMsgLog_FormClosing);
			this.Load += new System.EventHandler(this.frmMsgLog_Load);
			this.mnuList.ResumeLayout(false);
			this.mnuMain.ResumeLayout(false);
			this.mnuMain.PerformLayout();
			this.stsMessage.ResumeLayout(false);
			this.stsMessage.PerformLayout();
			this.grpBufferSize.ResumeLayout(false);
			this.grpBufferSize.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

    }
    
    private ListBox lstMsgLog;
    private System.Windows.Forms.ContextMenuStrip mnuList;
    private System.Windows.Forms.ToolStripMenuItem mnuListCopy;
    private System.Windows.Forms.MenuStrip mnuMain;
    private System.Windows.Forms.ToolStripMenuItem mnuFile;
    private System.Windows.Forms.ToolStripMenuItem mnuSetLogFile;
    private System.Windows.Forms.ToolStripMenuItem mnuBufferSize;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem mnuLogToFile;
    private System.Windows.Forms.ToolStripMenuItem mnuView;
    private System.Windows.Forms.ToolStripMenuItem mnuClear;
    private System.Windows.Forms.ToolStripMenuItem mnuInsertDivider;
    private System.Windows.Forms.ToolStripMenuItem mnuAutoScroll;
    private System.Windows.Forms.StatusStrip stsMessage;
    private System.Windows.Forms.ToolStripStatusLabel lblMessage;
    private System.Windows.Forms.SaveFileDialog saveLog;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
    private System.Windows.Forms.GroupBox grpBufferSize;
    private System.Windows.Forms.Button btnDone;
    private System.Windows.Forms.Label lblDisplayBuffer;
    private System.Windows.Forms.HScrollBar sbDisplayBuffer;
    private System.Windows.Forms.Label lblFileBuffer;
    private System.Windows.Forms.HScrollBar sbFileBuffer;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private int iFileBufferSize;
    private int iDisplayBufferSize;
    private string strFilename;
    private int iLineCount;
    
    private System.Windows.Forms.ToolStripStatusLabel lblLogStatus;
    private System.Windows.Forms.ToolStripMenuItem mnuListSelectAll;
  
  }
}
