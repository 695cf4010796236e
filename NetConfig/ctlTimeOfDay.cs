/*
 * Edits a clsTimeOfDay value through a combo box of preset times, typed text, and four step
 * buttons. Every path replaces or adjusts objTimeOfDay and then calls UpdateTime, which writes the
 * combo box text and raises ValueChanged unless bSuppressEvent is set. EndTime switches the
 * presets to times ending in :59 and shifts the 5-minute steps by one minute, so end times stop
 * one minute before a 5-minute mark. Typed text is parsed only when focus leaves the box, and only
 * if an accepted key was pressed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Instrument;

namespace NetConfig
{
    public class ctlTimeOfDay : UserControl
    {
        #region "public"
        public event EventHandler ValueChanged;
        public ctlTimeOfDay()
        {
            InitializeComponent();
            InitializeControls();
        }

        public bool EndTime
        {
            get { return bEndTime; }
            set { 
                bEndTime = value;
                // Suppression keeps the selection handler from running while the list is cleared
                // and no item is selected, so it never casts a missing SelectedItem.
                bSuppressEvent = true;
                cboValue.Items.Clear();
                if (bEndTime)
                    cboValue.Items.AddRange(new Object[] { new clsTimeOfDay(7, 59), new clsTimeOfDay(15, 59), new clsTimeOfDay(23, 59) });
                else
                    cboValue.Items.AddRange(new Object[] { new clsTimeOfDay(0, 0), new clsTimeOfDay(8, 0), new clsTimeOfDay(16, 0) });
                cboValue.SelectedIndex = -1;
                bSuppressEvent = false;
            }
        }

        [ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
        public clsTimeOfDay Time
        {
            get { return objTimeOfDay; }
            set
            {
                // Assigning an equal value does nothing and raises no ValueChanged.
                if (!objTimeOfDay.Equals(value))
                {
                    objTimeOfDay = value;
                    UpdateTime();
                }
            }
        }
        #endregion

        #region "Private"
        private clsTimeOfDay objTimeOfDay;
        private bool bSuppressEvent;
        private bool bTextEdit;
        private bool bEndTime;

        private void InitializeControls()
        {
            // Initialize default values and populate, but suppress event
            bSuppressEvent = true;
            // This replaces the designer's placeholder text ("23:57") with the default
            // clsTimeOfDay, without raising ValueChanged during construction.
            objTimeOfDay = new clsTimeOfDay();
            UpdateTime();
            bSuppressEvent = false;
        }

        private void UpdateTime()
        {
            // Update combo box based on current value
            bTextEdit = false;
            cboValue.Text = objTimeOfDay.ToString();
            if (!bSuppressEvent && ValueChanged != null)
                ValueChanged.Invoke(this, new EventArgs());
        }

        private void cboValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bSuppressEvent)
                return;

            // Update value with new selection
            objTimeOfDay = new clsTimeOfDay((clsTimeOfDay)cboValue.SelectedItem);
            // The value is a new clsTimeOfDay built from the selected item, so it is a separate
            // object from the list entry that Adjust is later called on.
            UpdateTime();
        }

        private void cboValue_KeyDown(object sender, KeyEventArgs e)
        {
            // Allows top-row and keypad digits, key value 186, Backspace, Delete, Left and Right,
            // and blocks every other key. Any allowed key marks the text as edited.
            e.SuppressKeyPress =
                ((e.KeyValue < '0') || (e.KeyValue > '9')) &&
                ((e.KeyCode < Keys.NumPad0) || (e.KeyCode > Keys.NumPad9)) &&
                ((e.KeyValue != 186) && (e.KeyCode != Keys.Back) && (e.KeyCode != Keys.Delete) && (e.KeyCode != Keys.Left) && (e.KeyCode != Keys.Right));
            if (!e.SuppressKeyPress)
                bTextEdit = true;
        }

        private void cboValue_Leave(object sender, EventArgs e)
        {
            // Exit if edit change not pending
            if (!bTextEdit)
                return;

            // Complete edit operation and update
            objTimeOfDay = new clsTimeOfDay(cboValue.Text);
            UpdateTime();
        }

        private void btnDecSmall_Click(object sender, EventArgs e)
        {
            // Adjust to smaller next multiple of 5 min increments, wrap around midnight if necessary (offset by 1 minute for end-times)
            int iOffset = bEndTime ? 1 : 0;
            // Moves down to the previous 5-minute mark, or a full 5 minutes if already on one. For
            // a start time, 8:03 gives -3 (8:00) and 8:00 gives -5 (7:55). For an end time, 8:02
            // (482 + 1 = 483, remainder 3) gives -3 (7:59). UpdateTime runs only when Adjust
            // returns true.
            if (objTimeOfDay.Adjust((objTimeOfDay.MinutesPastMidnight + iOffset) % 5 > 0 ? -((objTimeOfDay.MinutesPastMidnight + iOffset) % 5) : -5))
                UpdateTime();

        }

        private void btnIncSmall_Click(object sender, EventArgs e)
        {
            // Adjust to larger next multiple of 5 min increments, wrap around midnight if necessary (offset by 1 minute for end-times)
            int iOffset = bEndTime ? 1 : 0;
            // Moves up to the next 5-minute mark. For a start time, 8:03 (483, remainder 3) gives
            // +2 (8:05). For an end time, 7:59 (479 + 1 = 480, remainder 0) gives +5 (8:04).
            if (objTimeOfDay.Adjust(5 - ((objTimeOfDay.MinutesPastMidnight + iOffset) % 5)))
                UpdateTime();
        }

        private void btnDecLarge_Click(object sender, EventArgs e)
        {
            // Adjust to exactly smaller hour (wrap around midnight if necessary)
            if (objTimeOfDay.Adjust(-60))
                UpdateTime();
        }

        private void btnIncLarge_Click(object sender, EventArgs e)
        {
            // Adjust to exactly larger hour (wrap around midnight if necessary)
            if (objTimeOfDay.Adjust(60))
                UpdateTime();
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
            this.btnIncSmall = new System.Windows.Forms.Button();
            this.btnDecSmall = new System.Windows.Forms.Button();
            this.btnDecLarge = new System.Windows.Forms.Button();
            this.btnIncLarge = new System.Windows.Forms.Button();
            this.cboValue = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // btnIncSmall
            // 
            this.btnIncSmall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIncSmall.Location = new System.Drawing.Point(95, 0);
            this.btnIncSmall.Name = "btnIncSmall";
            this.btnIncSmall.Size = new System.Drawing.Size(18, 23);
            this.btnIncSmall.TabIndex = 3;
            this.btnIncSmall.Text = ">";
            this.btnIncSmall.UseVisualStyleBackColor = true;
            this.btnIncSmall.Click += new System.EventHandler(this.btnIncSmall_Click);
            // 
            // btnDecSmall
            // 
            this.btnDecSmall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDecSmall.Location = new System.Drawing.Point(18, 0);
            this.btnDecSmall.Name = "btnDecSmall";
            this.btnDecSmall.Size = new System.Drawing.Size(18, 23);
            this.btnDecSmall.TabIndex = 1;
            this.btnDecSmall.Text = "<";
            this.btnDecSmall.UseVisualStyleBackColor = true;
            this.btnDecSmall.Click += new System.EventHandler(this.btnDecSmall_Click);
            // 
            // btnDecLarge
            // 
            this.btnDecLarge.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDecLarge.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDecLarge.Location = new System.Drawing.Point(0, 0);
            this.btnDecLarge.Name = "btnDecLarge";
            this.btnDecLarge.Size = new System.Drawing.Size(18, 23);
            this.btnDecLarge.TabIndex = 0;
            this.btnDecLarge.Text = "<";
            this.btnDecLarge.UseVisualStyleBackColor = true;
            this.btnDecLarge.Click += new System.EventHandler(this.btnDecLarge_Click);
            // 
            // btnIncLarge
            // 
            this.btnIncLarge.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIncLarge.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIncLarge.Location = new System.Drawing.Point(113, 0);
            this.btnIncLarge.Name = "btnIncLarge";
            this.btnIncLarge.Size = new System.Drawing.Size(18, 23);
            this.btnIncLarge.TabIndex = 4;
            this.btnIncLarge.Text = ">";
            this.btnIncLarge.UseVisualStyleBackColor = true;
            this.btnIncLarge.Click += new System.EventHandler(this.btnIncLarge_Click);
            // 
            // cboValue
            // 
            this.cboValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboValue.BackColor = System.Drawing.SystemColors.Window;
            this.cboValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboValue.FormattingEnabled = true;
            this.cboValue.Location = new System.Drawing.Point(40, 1);
            this.cboValue.MaxDropDownItems = 10;
            this.cboValue.MaxLength = 5;
            this.cboValue.Name = "cboValue";
            this.cboValue.Size = new System.Drawing.Size(51, 21);
            this.cboValue.TabIndex = 2;
            this.cboValue.Text = "23:57";
            this.cboValue.SelectedIndexChanged += new System.EventHandler(this.cboValue_SelectedIndexChanged);
            this.cboValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboValue_KeyDown);
            this.cboValue.Leave += new System.EventHandler(this.cboValue_Leave);
            // 
            // ctlTimeOfDay
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.btnIncSmall);
            this.Controls.Add(this.btnDecSmall);
            this.Controls.Add(this.btnDecLarge);
            this.Controls.Add(this.btnIncLarge);
            this.Controls.Add(this.cboValue);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctlTimeOfDay";
            this.Size = new System.Drawing.Size(131, 22);
            this.ResumeLayout(false);

        }

        private IContainer components;
        private Button btnIncSmall;
        private Button btnDecSmall;
        private Button btnDecLarge;
        private Button btnIncLarge;
        private ComboBox cboValue;
        #endregion
        #endregion
    }
}
