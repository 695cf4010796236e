/*
 * Shows either the edit button or the accept/cancel pair, depending on two flags. Each setter of
 * Engaged and Hidden stores its flag and calls UpdateKey, which sets what is visible. Each button
 * click is relayed as one of three events, with this control as sender.
 */
using System;
using System.Windows.Forms;

namespace NetConfig
{
    /// <summary>
    /// The EDIT key of a settings panel. While idle it shows Label and raises Engage when pressed;
    /// while Engaged it offers Accept and Cancel instead. A Hidden key is out of sight while idle.
    /// </summary>
    public partial class ctlEditKey : UserControl
    {
        public event EventHandler Engage;
        public event EventHandler Accept;
        public event EventHandler Cancel;

        private bool bEngaged;
        private bool bHidden;

        public ctlEditKey()
        {
            InitializeComponent();
            // Applies the starting state, with both flags false, so only the edit button shows
            // before any property is set.
            UpdateKey();
        }

        public bool Engaged
        {
            get { return bEngaged; }
            set
            {
                bEngaged = value;
                UpdateKey();
            }
        }

        public bool DisableAccept
        {
            get { return !btnAccept.Enabled; }
            set { btnAccept.Enabled = !value; }
        }

        public bool Hidden
        {
            get { return bHidden; }
            set
            {
                bHidden = value;
                UpdateKey();
            }
        }

        public string Label
        {
            get { return btnEdit.Text; }
            set { btnEdit.Text = value; }
        }

        private void UpdateKey()
        {
            btnEdit.Visible = !bEngaged;
            btnAccept.Visible = btnCancel.Visible = bEngaged;
            // Engaged overrides Hidden: Hidden true with Engaged false hides the whole control,
            // while Engaged true shows it either way.
            this.Visible = bEngaged || !bHidden;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // With no subscriber, a click does nothing.
            if (Engage != null)
                Engage(this, new EventArgs());
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            if (Accept != null)
                Accept(this, new EventArgs());
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (Cancel != null)
                Cancel(this, new EventArgs());
        }
    }
}
