using System.Windows.Forms;
using Instrument;

namespace NetConfig
{
	/// <summary>
	/// This is the base class for a custom control that is used to plug the settings for
	/// a type of instrument into the main configuration window.
	/// </summary>
	public partial class ctlMeterBase : UserControl
	{
		protected frmMain objMainForm;

        public delegate void CircuitSelectedHandler(object sender, TreeNode nodeCircuit);
        public delegate void ProgressUpdateHandler(object sender, int iPercentage);
        public delegate void ReadAfterChangeHandler(object sender, float fDelay);
		public delegate void SettingsChangedHandler(object sender, EnergyMeter objDevice);

        public event ProgressUpdateHandler ProgressUpdate;
        public event ReadAfterChangeHandler ReadAfterChange;

		protected TreeNode nodeDevice;		// device tree node to update
		protected EnergyMeter objDevice;	// device object to work with

		protected clsDeviceSettings objSettings;
		protected clsDeviceSettings objNewSettings;
		/// <summary>
		/// Static, so one value is shared by every meter control.
		/// </summary>
		private static bool bAllSettings = false;

		protected bool bSuppressEvent = false;

		protected enum ChangedSettings
		{
			None = 0,
			Circuit = 1,
			Device = 2
		}

		/// <summary>
		/// Starts at Device so the first poll after creation reads all settings; Device outranks
		/// Circuit, and None skips the poll.
		/// </summary>
		protected ChangedSettings eChangedSettings = ChangedSettings.Device;
		protected int iCircuitID = -1;

		public ctlMeterBase()
		{
			InitializeComponent();
		}

		protected delegate void SetMethodCallback();

		protected virtual void OnProgressUpdate(int iPercentage)
		{
			if (ProgressUpdate != null)
				ProgressUpdate(this, iPercentage);
		}

        protected virtual void OnReadAfterChange(float fDelay)
		{
			if (ReadAfterChange != null)
				ReadAfterChange(this, fDelay);
		}

		public static bool AllSettings
		{
			get { return bAllSettings; }
			set { bAllSettings = value; }
		}

		public virtual void AssignNode(TreeNode nodeDeviceIn)
		{
			// The node's Tag must be an EnergyMeter and this control must sit on frmMain, or the
			// casts throw.
			if (nodeDevice != nodeDeviceIn)
			{
				nodeDevice = nodeDeviceIn;
				objDevice = (EnergyMeter)nodeDevice.Tag;
				objMainForm = (frmMain)this.ParentForm;
				objSettings = objMainForm.objSettings;
				eChangedSettings = ChangedSettings.Device;
			}
			else
			{
				// Same device selected.  See if the circuit changed, but only if there's not already a device change pending
				if ((iCircuitID != objDevice.CircuitNumber) &&
					(eChangedSettings != ChangedSettings.Device))
					eChangedSettings = ChangedSettings.Circuit;
			}

			// Remembered so the next call on the same node can detect a circuit change.
			iCircuitID = objDevice.CircuitNumber;
		}

		/// <summary>
		/// Compares by reference, so only the device this control shows is marked for a full
		/// reread.
		/// </summary>
		public virtual void InvalidateSettings(EnergyMeter objDeviceIn)
		{
            // See if these are for our device
			if (objDevice == objDeviceIn)
				eChangedSettings = ChangedSettings.Device;
		}

		public virtual void UpdateSettings()
		{
		}

		public virtual void PasteSettings()
		{
		}

		public virtual void UpdateReadings()
		{
		}

		public virtual bool SkipSettingsPoll
		{
			get { return eChangedSettings == ChangedSettings.None; }
		}

		public virtual void Leaving()
		{
		}
	}
}
