/*
 * Drives a data poll, either on demand or at a rate picked from a combo box. The "Now" button and
 * each timer tick show the indicator and raise Go, and the host calls Done to hide it again. While
 * the indicator is visible, further clicks and ticks are ignored, so polls never overlap. Cancel
 * returns the rate to Manual, which stops the timer through SetRate, and the button then also
 * raises Canceled. The timer runs only while the control is visible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NetConfig
{
    public class ctlDataPoll : UserControl
    {
        #region "public"
        public event EventHandler Go;
        public event EventHandler Canceled;

        public ctlDataPoll()
        {
            InitializeComponent();
            this.VisibleChanged += new System.EventHandler(this.ctlDataPoll_VisibleChanged);

            // Initialize controls
            cboRate.SelectedIndex = 0;
            // Indicator visibility is the only "poll in progress" state; IsActive reports it and
            // Done clears it.
            lblIndicator.Visible = false;
        }

        public void Done()
        {
            lblIndicator.Visible = false;
        }
        public void Cancel()
        {
            // If the index is already 0, no SelectedIndexChanged fires, but the timer is already
            // stopped then. The indicator is left as is, so IsActive stays true until Done.
            cboRate.SelectedIndex = 0;
        }
        public bool IsActive
        {
            get { return lblIndicator.Visible; }
        }
        #endregion

        #region "Private"

        private void cboRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetRate();
        }

        private void btnPollNow_Click(object sender, EventArgs e)
        {
            // No impact if state condition has not changed
            if (lblIndicator.Visible)
                return;

            // Update rate timer
            if (tmrRate.Enabled)
            {
                // Toggling Enabled restarts the countdown, so the next automatic poll comes a full
                // interval after this manual one.
                tmrRate.Enabled = false;
                tmrRate.Enabled = true;
            }

            // Update state and start data poll
            lblIndicator.Visible = true;
            if (Go != null)
                Go.Invoke(this, e);
        }

        private void btnPollCancel_Click(object sender, EventArgs e)
        {
            Cancel();
            if (Canceled != null)
                Canceled.Invoke(this, e);
        }

        private void tmrRate_Tick(object sender, EventArgs e)
        {
            // Exit if poll still in progress
            if (lblIndicator.Visible)
                return;

            // Update state and start data poll
            lblIndicator.Visible = true;
            if (Go != null)
                Go.Invoke(this, e);
        }

        /// <summary>
        /// Hiding stops the timer, and showing again re-reads the combo box, so a hidden panel
        /// never polls.
        /// </summary>
        private void ctlDataPoll_VisibleChanged(object sender, EventArgs e)
        {
            // Control poll rate according to visibility
            if (this.Visible) 
                SetRate();
            else
                tmrRate.Enabled = false;
        }

        /// <summary>
        /// Converts the selected text into milliseconds. The number before the first space is taken
        /// as seconds, then scaled by a unit letter: "5 sec" gives 5000, and "15 min" gives 15000 *
        /// 60 = 900000. Index 0 ("Manual") or no selection leaves the timer stopped.
        /// </summary>
        private void SetRate()
        {
            // Stop rate timer
            tmrRate.Enabled = false;

            // Exit if polling is not enabled
            if (cboRate.SelectedIndex <= 0)
                return;

            // Parse rate string
            string strConcatenate = (string)cboRate.SelectedItem;
            int iMarker = strConcatenate.IndexOf(" ");
            int iInterval = Convert.ToInt32(strConcatenate.Substring(0, iMarker)) * 1000;
            // "sec" contains neither 'm' nor 'h', so seconds are left unscaled.
            if (strConcatenate.Contains("m"))
                iInterval *= 60;
            else if (strConcatenate.Contains("h"))
                iInterval *= 3600;

            // Start rate timer
            tmrRate.Interval = iInterval;
            tmrRate.Enabled = true;
        }
        #region "auto generated"
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDataPoll = new System.Windows.Forms.GroupBox();
            this.btnPollCancel = new System.Windows.Forms.Button();
            this.lblIndicator = new System.Windows.Forms.Label();
            this.cboRate = new System.Windows.Forms.ComboBox();
            this.btnPollNow = new System.Windows.Forms.Button();
            this.tmrRate = new System.Windows.Forms.Timer(this.components);
            this.grpDataPoll.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDataPoll
            // 
            this.grpDataPoll.BackColor = System.Drawing.SystemColors.Control;
            this.grpDataPoll.Controls.Add(this.btnPollCancel);
            this.grpDataPoll.Controls.Add(this.lblIndicator);
            this.grpDataPoll.Controls.Add(this.cboRate);
            this.grpDataPoll.Controls.Add(this.btnPollNow);
            this.grpDataPoll.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpDataPoll.Location = new System.Drawing.Point(3, 3);
            this.grpDataPoll.Name = "grpDataPoll";
            this.grpDataPoll.Size = new System.Drawing.Size(221, 54);
            this.grpDataPoll.TabIndex = 0;
            this.grpDataPoll.TabStop = false;
            this.grpDataPoll.Text = "Data Poll";
            // 
            // btnPollCancel
            // 
            this.btnPollCancel.Location = new System.Drawing.Point(159, 19);
            this.btnPollCancel.Name = "btnPollCancel";
            this.btnPollCancel.Size = new System.Drawing.Size(53, 23);
            this.btnPollCancel.TabIndex = 2;
            this.btnPollCancel.Text = "Cancel";
            this.btnPollCancel.UseVisualStyleBackColor = true;
            this.btnPollCancel.Click += new System.EventHandler(this.btnPollCancel_Click);
            // 
            // lblIndicator
            // 
            this.lblIndicator.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIndicator.Location = new System.Drawing.Point(84, 20);
            this.lblIndicator.Name = "lblIndicator";
            this.lblIndicator.Size = new System.Drawing.Size(10, 21);
            this.lblIndicator.TabIndex = 2;
            this.lblIndicator.Text = "*";
            this.lblIndicator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblIndicator.Visible = false;
            // 
            // cboRate
            // 
            this.cboRate.BackColor = System.Drawing.SystemColors.Window;
            this.cboRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRate.FormattingEnabled = true;
            this.cboRate.Items.AddRange(new object[] {
            "Manual",
            "5 sec",
            "10 sec",
            "30 sec",
            "1 min",
            "5 min",
            "15 min",
            "60 min"});
            this.cboRate.Location = new System.Drawing.Point(6, 20);
            this.cboRate.Name = "cboRate";
            this.cboRate.Size = new System.Drawing.Size(73, 23);
            this.cboRate.TabIndex = 0;
            this.cboRate.SelectedIndexChanged += new System.EventHandler(this.cboRate_SelectedIndexChanged);
            // 
            // btnPollNow
            // 
            this.btnPollNow.Location = new System.Drawing.Point(100, 19);
            this.btnPollNow.Name = "btnPollNow";
            this.btnPollNow.Size = new System.Drawing.Size(53, 23);
            this.btnPollNow.TabIndex = 1;
            this.btnPollNow.Text = "Now";
            this.btnPollNow.UseVisualStyleBackColor = true;
            this.btnPollNow.Click += new System.EventHandler(this.btnPollNow_Click);
            // 
            // tmrRate
            // 
            this.tmrRate.Tick += new System.EventHandler(this.tmrRate_Tick);
            // 
            // ctlDataPoll
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.grpDataPoll);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctlDataPoll";
            this.Size = new System.Drawing.Size(227, 58);
            this.grpDataPoll.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private IContainer components;
        private GroupBox grpDataPoll;
        private Label lblIndicator;
        private ComboBox cboRate;
        private Button btnPollNow;
        private Timer tmrRate;
        private Button btnPollCancel;
        #endregion
        #endregion
    }
}
