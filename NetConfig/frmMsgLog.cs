/*
 * A message log window: text passed to the AddLine overloads is timestamped into a list box that
 * holds at most the display buffer size. While file logging is on, a count of unsaved lines
 * triggers SaveLog, which appends that many entries from the end of the list to the chosen file.
 * Window bounds, buffer sizes, file name and the two toggles are read from user settings on Load
 * and written back on closing or when edited. Pending lines are flushed before clearing, inserting
 * a divider, closing or switching file logging off, because SaveLog finds them by counting back
 * from the list's end.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace NetConfig
{
  public partial class frmMsgLog : Form
  {
    /// <summary>
    /// Lets AddLine re-invoke itself on the UI thread when called from another thread.
    /// </summary>
    private delegate void SetTextCallback(string strText);
    
    public frmMsgLog()
    {
      InitializeComponent();
      iLineCount = 0;
    }

    private void frmMsgLog_Load(object sender, EventArgs e)
    {
      grpBufferSize.Visible = false;
      try
      {
        Point location = Properties.MsgLog.Default.FormLocation;
        // A negative X or Y puts the window at (0,0) instead; any exception while reading the
        // stored bounds is swallowed and the designer bounds stay.
        if (Properties.MsgLog.Default.FormLocation.X < 0 || Properties.MsgLog.Default.FormLocation.Y < 0)
          Location = new Point(0, 0);
        else
          Location = Properties.MsgLog.Default.FormLocation;
        if (!Properties.MsgLog.Default.FormSize.IsEmpty)
        Size = Properties.MsgLog.Default.FormSize;
      }
      catch { }
      
      iFileBufferSize = Properties.MsgLog.Default.FileBufferSize;
      iDisplayBufferSize = Properties.MsgLog.Default.DisplayBufferSize;
      mnuAutoScroll.Checked = Properties.MsgLog.Default.AutoScroll;
      strFilename = Properties.MsgLog.Default.Filename;
      // File logging can be checked or enabled only when a file name is not null.
      mnuLogToFile.Checked = Properties.MsgLog.Default.LogToFile && strFilename != null;
      mnuLogToFile.Enabled = (strFilename != null);
      UpdateLogStatus();
    }
    
    
    private void frmMsgLog_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Flush first, since the list's contents are lost when the form closes.
      if (iLineCount > 0)
        SaveLog();
      if(WindowState == FormWindowState.Normal)
      {
        Properties.MsgLog.Default.FormSize = this.Size;
        Properties.MsgLog.Default.FormLocation = this.Location;
      }
      else
      {
        // When maximized or minimized, RestoreBounds holds the normal-state bounds, so the next
        // Load restores a normal window.
        Properties.MsgLog.Default.FormSize = this.RestoreBounds.Size;
        Properties.MsgLog.Default.FormLocation = this.RestoreBounds.Location;
      }
      Properties.MsgLog.Default.LogToFile = mnuLogToFile.Checked;
      Properties.MsgLog.Default.AutoScroll = mnuAutoScroll.Checked;
      Properties.MsgLog.Default.Save();
    }
    
    private void mnuFile_DropDownOpened(object sender, EventArgs e)
    {
      StatusMessage("Log File is " + (strFilename == null ? "undefined" : strFilename), false);
    }
    
    
    private void mnuSetLogFile_Click(object sender, EventArgs e)
    {
      if (Properties.MsgLog.Default.Filename != null)
        saveLog.FileName = Properties.MsgLog.Default.Filename;
      if (saveLog.ShowDialog() != DialogResult.OK)
        return;
      strFilename = saveLog.FileName;
      Properties.MsgLog.Default.Filename = strFilename;
      Properties.MsgLog.Default.Save();
      mnuLogToFile.Enabled = (strFilename != null);
      mnuLogToFile.Checked = mnuLogToFile.Enabled;
      // Called directly to show the status message and refresh the status label; Checked was just
      // set to true, so it reports the new file.
      mnuLogToFile_Click(null, null);
    }
    
    
    private void mnuLogToFile_Click(object sender, EventArgs e)
    {
      // CheckOnClick flips Checked before Click fires, so this tests the new state.
      if (mnuLogToFile.Checked)
        StatusMessage("Logging to file " + strFilename, false);
      else
      {
        if (iLineCount > 0)
          SaveLog();
        StatusMessage("Logging to file is disabled.", false);
      }
      UpdateLogStatus();
    }
    
    private void mnuBufferSize_Click(object sender, EventArgs e)
    {
      // Scroll bars count in hundreds of lines, e.g. 1000 lines gives 10. The display handler runs
      // first so it can clamp the file bar and set its Maximum.
      sbFileBuffer.Value = iFileBufferSize / 100;
      sbDisplayBuffer.Value = iDisplayBufferSize / 100;
      sbDisplayBuffer_ValueChanged(null, null);
      sbFileBuffer_ValueChanged(null, null);
      grpBufferSize.Visible = true;
      grpBufferSize.BringToFront();
    }
    
   private void mnuClear_Click(object sender, EventArgs e)
    {
      if (iLineCount > 0)
        SaveLog();
      lstMsgLog.Items.Clear();
    }
    
    private void mnuInsertDivider_Click(object sender, EventArgs e)
    {
      if (iLineCount > 0)
        SaveLog();
      // The divider is not counted in iLineCount, so it is shown but not written to the file.
      lstMsgLog.Items.Add("-----------");
      lstMsgLog.TopIndex = lstMsgLog.Items.Count - 1;
    }
    
    private void mnuAutoScroll_CheckedChanged(object sender, EventArgs e)
    {
      if(mnuAutoScroll.Checked)
        lstMsgLog.TopIndex = lstMsgLog.Items.Count - 1;
    }
    
    private void sbDisplayBuffer_ValueChanged(object sender, EventArgs e)
    {
      lblDisplayBuffer.Text = (sbDisplayBuffer.Value * 100).ToString("N0");
      if (sbFileBuffer.Value > sbDisplayBuffer.Value)
        sbFileBuffer.Value = sbDisplayBuffer.Value;
      // With the default LargeChange of 10, a scroll bar reaches at most Maximum - 9, so the file
      // buffer can't exceed the display buffer: display 20 gives Maximum 29 and a top value of 20,
      // i.e. 2,000 lines.
      sbFileBuffer.Maximum = sbDisplayBuffer.Value + 9;
    }
    
   
    private void sbFileBuffer_ValueChanged(object sender, EventArgs e)
    {
      lblFileBuffer.Text = (sbFileBuffer.Value * 100).ToString("N0");
    }
    
    private void btnDone_Click(object sender, EventArgs e)
    {
      iFileBufferSize = sbFileBuffer.Value * 100;
      iDisplayBufferSize = sbDisplayBuffer.Value * 100;
      grpBufferSize.Visible = false;
      
      Properties.MsgLog.Default.FileBufferSize = iFileBufferSize;
      Properties.MsgLog.Default.DisplayBufferSize = iDisplayBufferSize;
      Properties.MsgLog.Default.Save();
      
      // Flush if the new file buffer is smaller than the pending count, then drop the oldest
      // lines: 1,500 items with a 1,000-line display removes 500.
      if (iLineCount > iFileBufferSize)
        SaveLog();
      for (int iDelta = lstMsgLog.Items.Count - iDisplayBufferSize; iDelta > 0; iDelta--)
        lstMsgLog.Items.RemoveAt(0);
      
      UpdateLogStatus();
    }
    
   private void lstMsgLog_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (e.KeyChar == 3)  // ctrl-c
      {
        mnuListCopy_Click(null, null);
        return;
      }
      if (e.KeyChar == 1)  // ctrl-a
      {
        mnuListSelectAll_Click(null, null);
        return;
      }
    }
    
    
    private void mnuListCopy_Click(object sender, EventArgs e)
    {
      CopyToClipboard();
    }
    
    private void mnuListSelectAll_Click(object sender, EventArgs e)
    {
      for (int index = 0; index < lstMsgLog.Items.Count; index++)
        lstMsgLog.SetSelected(index, true);
    }
    
    
    
    public void AddLine(string strText)
    {
      // Invoke blocks until the UI thread has added the line.
      if (lstMsgLog.InvokeRequired)
      {
        SetTextCallback d = new SetTextCallback(AddLine);
        this.Invoke(d, new object[] { strText });
      }
      else
      {
        // Removes the oldest entry once the list is full; the Count check covers a display size of
        // 0.
        if (lstMsgLog.Items.Count >= iDisplayBufferSize && lstMsgLog.Items.Count > 0)
          lstMsgLog.Items.RemoveAt(0);
        // Prefix looks like "14:03:07.25 ".
        lstMsgLog.Items.Add(DateTime.Now.ToString("HH:mm:ss.ff ") + strText);
        if (mnuAutoScroll.Checked)
          lstMsgLog.TopIndex = lstMsgLog.Items.Count - 1;
        if (mnuLogToFile.Checked)
        {
          // Lines are counted only while file logging is on; the count reaching the file buffer
          // size, e.g. 1000, triggers a write.
          iLineCount++;
          if (iLineCount >= iFileBufferSize)
            SaveLog();
        }
      }
      // Pumps pending messages so the list repaints during long runs; this runs on both the
      // invoking and the UI thread.
      Application.DoEvents();
    }
    
    public void AddLine(bool bError, string strMessage)
    {
      if (bError)
        AddLine("APP      Err: " + strMessage);  
      else
        AddLine("APP      Msg: " + strMessage);
    }
    
    public void AddLine(string strMakeModel, bool bError, string strMessage)
    {
      if (bError)
        AddLine(strMakeModel + " Err: " + strMessage);  
      else
        AddLine(strMakeModel + " Msg: " + strMessage);
    }
    
    
    /// <summary>
    /// iDirection 0 formats "register: data"; negative is Rx and positive Tx. Example: "COM1", -1,
    /// "", "A5" gives "COM1     Rx: A5", the port padded to eight characters plus a space.
    /// </summary>
    public void AddLine(string strPort, int iDirection, string strRegister, string strData)
    {
      string strLine = strPort.PadRight(8) + " ";
      if (iDirection == 0)
      {
        strLine += strRegister;
        if (strData != "")
          strLine = strLine + ": " + strData;
      }  
      else
      {
        strLine += iDirection < 0 ? "Rx: " : "Tx: ";
        if (strRegister != "")
          strLine = strLine + "(" + strRegister + ") ";
        strLine += strData;      
      }
      AddLine(strLine);
    }
    
    
    
    
    private void SaveLog()
    {
      StreamWriter sWriter;
      
      // Opens for append; if that fails, file logging is switched off and the pending lines are
      // dropped from the count.
      try { sWriter = new StreamWriter(strFilename, true); }
      catch (Exception e)
      {
        StatusMessage("Log File Access Error: " + e.Message, true);
        mnuLogToFile.Checked = false;
        iLineCount = 0;
        UpdateLogStatus();
        return;
      }
      
      int iIndex = lstMsgLog.Items.Count;
      
      try
      {
        // Writes the last iLineCount entries oldest first: 50 items and 3 pending write indices
        // 47, 48, 49.
        for (int iDelta = iLineCount; iDelta > 0; iDelta--)
          sWriter.WriteLine(lstMsgLog.Items[iIndex - iDelta]);
      }
      catch (Exception e)
      {
        // A write error also switches logging off, but the writer is still closed and the count
        // reset below.
        StatusMessage("Log File Write Error: " + e.Message, true);
        mnuLogToFile.Checked = false;
      }
      sWriter.Close();
      iLineCount = 0;
      UpdateLogStatus();    
    }
    
    private void CopyToClipboard()
    {
      string strToClip = "";
      try
      {
        // The assembly version heads the copied text; if it can't be read the header is left out.
        strToClip = "[Version " + 
          System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() +
          "]" + Environment.NewLine + Environment.NewLine;
      }
      catch { }
      
      foreach (string strEntry in lstMsgLog.SelectedItems)
        strToClip = strToClip + strEntry + Environment.NewLine;
      Clipboard.SetText(strToClip);
    }
    
    
    private void StatusMessage(string strText, bool bAlert)
    {
      lblMessage.Text = strText;
      lblMessage.ForeColor = (bAlert ? Color.Red : SystemColors.ControlText);
      // Alerts show in red and beep; other messages use the normal text colour.
      if (bAlert)
        Console.Beep();
    }
    
    private void UpdateLogStatus()
    {
      // Shows the file buffer size, e.g. "File/1000", only while file logging is on.
      if (mnuLogToFile.Checked)
        lblLogStatus.Text = "File/" + iFileBufferSize.ToString("0");
      else
        lblLogStatus.Text = "";
    }
  }
}
