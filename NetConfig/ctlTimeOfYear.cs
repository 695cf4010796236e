/*
 * Picks a month and day as a clsTimeOfYear, raising ValueChanged on user edits but not while the
 * constructor or Date setter update the controls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Instrument;

namespace NetConfig {
	public partial class ctlTimeOfYear : UserControl {
		/// <summary>
		/// While true, Control_ValueChanged still caps the day but raises nothing.
		/// </summary>
		private bool bSuppressEvent;

		public ctlTimeOfYear () {
			InitializeComponent ();
			bSuppressEvent = true;
			cboMonth.SelectedIndex = 0;
			updDay.Value = 1;
			bSuppressEvent = false;
		}

		[Browsable (false)]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public clsTimeOfYear Date {
			get {
				return new clsTimeOfYear (cboMonth.SelectedIndex + 1, (int)(updDay.Value));
			}
			set {
				if ((value.Month != cboMonth.SelectedIndex + 1) || (value.Day != (int)(updDay.Value))) {
					bSuppressEvent = true;
					cboMonth.SelectedIndex = value.Month - 1;
					// Maximum is set before Value, since NumericUpDown rejects a Value above
					// Maximum.
					updDay.Maximum = (decimal)(value.DaysInMonth);
					updDay.Value = (decimal)(value.Day);
					bSuppressEvent = false;
					Control_ValueChanged (null, null);
				}
			}
		}

		private void Control_ValueChanged (object sender, EventArgs e) {
			// Lowering Maximum pulls the day down, e.g. 31 becomes 30 on switching to Apr.
			updDay.Maximum = (decimal)(clsTimeOfYear.lstDaysInMonth[cboMonth.SelectedIndex]);

			if (!bSuppressEvent && (ValueChanged != null)) {
				ValueChanged (this, new EventArgs ());
			}
		}

		public event EventHandler ValueChanged = null;
	}
}
