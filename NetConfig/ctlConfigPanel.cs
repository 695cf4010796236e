using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NetConfig
{
    /// <summary>
    /// Base settings panel. Derived panels route their input controls' change events to
    /// ControlSetting_Changed and override ValidateSettings. Background shows state: default,
    /// yellow for valid edit, pink for invalid.
    /// </summary>
    public class ctlConfigPanel : UserControl
    {
        #region "Eventdefinitions"

        public event EventHandler Engage;
        public event EventHandler Accept;
        public event EventHandler Cancel;
        #endregion

        #region "Protected definitions"

        /// <summary>
        /// Derived panels set this while filling controls, so programmatic changes don't mark the
        /// panel edited.
        /// </summary>
        protected bool bSuppressEvent;
        /// <summary>
        /// The panel's own Enabled, as SetConfiguration leaves it; under Mono, Enabled reads false
        /// for every control of the main window while a modal box (frmWait) is up.
        /// </summary>
        protected bool bEnabled = true;
        public enum ChangeStatus
        {
            None,
            Valid,
            Invalid,
        }
        #endregion

        #region "Private definitions"

        private ChangeStatus eChangeStatus;

        public ctlConfigPanel()
        {
            InitializeComponent();
            // eChangeStatus starts as None, so construction raises no Engage.
            UpdateControl(ChangeStatus.None);
        }

        /// <summary>
        /// Polls the controls for defined meter configuration
        /// </summary>
        /// <returns>Meter configuration defined by the controls</returns>
        public virtual object GetConfiguration()
        {
            // Base resets the edit state to None and returns null.
            UpdateControl(ChangeStatus.None);
            return null;
        }

        /// <summary>
        /// Sets the control configurations enabled with an applicable configuration
        /// </summary>
        /// <param name="objConfiguration">Meter configuration</param>
        public virtual void SetConfiguration(object objConfiguration)
        {
            // Clears the error, drops edit state, and disables the panel when no configuration is
            // given.
            SetErrorCondition(null);
            UpdateControl(ChangeStatus.None);
            this.Enabled = bEnabled = (objConfiguration != null);
        }

        /// <summary>
        /// Damps the controls to indicate a semidefined (but invalid) definition for the configuration
        /// </summary>
        public virtual void RefuseConfiguration()
        {
            // Pink with accept blocked; raises Engage if the panel was not yet in an edit state.
            UpdateControl(ChangeStatus.Invalid);
        }

        /// <summary>
        /// Clears controls and indicates error condition
        /// </summary>
        /// <param name="strMessage">Information about error</param>
        public virtual void SetErrorCondition(string strMessage)
        {
        }


        // Validates the configuration settings
        protected virtual bool ValidateSettings()
        {
            return true;
        }

        // Updates when control has been updated
        protected void ControlSetting_Changed(object sender, EventArgs e)
        {
            // Exit on suppress event setting
            if (bSuppressEvent)
                return;

            // Update control according to current validity
            if (ValidateSettings())
                UpdateControl(ChangeStatus.Valid);
            else
                UpdateControl(ChangeStatus.Invalid);
        }

        // Fires engage operation of control
        protected void OnControlEngage(EventArgs e)
        {
            if (Engage != null)
                Engage(this, e);
        }

        // Fires accept 
        protected void OnControlAccept(EventArgs e)
        {
            if (Accept != null)
                Accept(this, e);
        }

        // Fires reset 
        protected void OnControlReject(EventArgs e)
        {
            if (Cancel != null)
                Cancel(this, e);
        }

        // Allows control to update accept button based on a change status
        private void UpdateControl(ChangeStatus eStatus)
        {
            // Track engage state
            bool bFireEvent = (eChangeStatus == ChangeStatus.None && eStatus != ChangeStatus.None);
            // Stored before the switch so the switch acts on the new state.
            eChangeStatus = eStatus;

            // Update editing status
            switch (eChangeStatus)
            {
                // None: change has not been registered, set control to leave and disengage operations
                case ChangeStatus.None:
                    this.BackColor = SystemColors.Control;
                    // DisableAccept is left as it was; the Valid and Invalid cases always set it
                    // again before engaging.
                    modEditKey.Engaged = false;
                    break;

                // Valid change has been made, set control to save and engage operations
                case ChangeStatus.Valid:
                    this.BackColor = Color.LightYellow;
                    modEditKey.DisableAccept = false;
                    modEditKey.Engaged = true;
                    break;

                // Partial change has been made, set control to block and engage operations
                case ChangeStatus.Invalid:
                    this.BackColor = Color.Pink;
                    modEditKey.DisableAccept = true;
                    modEditKey.Engaged = true;
                    break;
            }

            // Auto fire engage operation when transitioning into active state
            if (bFireEvent)
                OnControlEngage(new EventArgs());
        }
        private void modEditKey_Accept(object sender, EventArgs e)
        {
            // Just relay event
            OnControlAccept(new EventArgs());
        }

        private void modEditKey_Cancel(object sender, EventArgs e)
        {
            // Just relay event
            OnControlReject(new EventArgs());
        }
        private void modEditKey_Engage(object sender, EventArgs e)
        {
            // Just relay event
            OnControlEngage(new EventArgs());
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
            this.modEditKey = new ctlEditKey();
            this.SuspendLayout();
            // 
            // modEditKey
            // 
            this.modEditKey.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.modEditKey.DisableAccept = false;
            this.modEditKey.Engaged = false;
            this.modEditKey.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modEditKey.Hidden = false;
            this.modEditKey.Label = "EDIT";
            this.modEditKey.Location = new System.Drawing.Point(364, 181);
            this.modEditKey.Name = "modEditKey";
            this.modEditKey.Size = new System.Drawing.Size(63, 27);
            this.modEditKey.TabIndex = 1;
            this.modEditKey.Engage += new System.EventHandler(this.modEditKey_Engage);
            this.modEditKey.Accept += new System.EventHandler(this.modEditKey_Accept);
            this.modEditKey.Cancel += new System.EventHandler(this.modEditKey_Cancel);
            // 
            // ctlConfigPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.modEditKey);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctlConfigPanel";
            this.Size = new System.Drawing.Size(430, 211);
            this.ResumeLayout(false);

        }

        private IContainer components;
        protected ctlEditKey modEditKey;
        #endregion
        #endregion
    }
}
