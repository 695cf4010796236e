/*
 * Shows one ctlBranchConfiguration per requested configuration, side by side, and closes with OK
 * as soon as one is clicked. The choice is then read back through Configuration. The designer's
 * control is reused for the first choice, and the rest are created and placed to its right.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NetConfig
{
	public partial class frmBranchConfig : Form
	{
		private Instrument.BranchConfig eBranch = Instrument.BranchConfig.Undefined;
		ctlBranchConfiguration[] lstConfigs;

		public frmBranchConfig(bool bSplitCore, bool bVoltageCTs, params Instrument.BranchConfig[] eConfigurations)
		{
			InitializeComponent();

			// Build array of controls to display the configuration
			lstConfigs = new ctlBranchConfiguration[eConfigurations.Length];
			int iLeft = modBranchConfig.Left;
			// The warning appears only when there is more than one choice.
			lblWarning.Visible = (lstConfigs.Length > 1);
			for (int i = 0; i < eConfigurations.Length; i++)
			{
				if (i == 0)
				{
					// First one is the default control
					lstConfigs[i] = modBranchConfig;
				}
				else
				{
					lstConfigs[i] = new ctlBranchConfiguration();
					lstConfigs[i].Parent = this;
					lstConfigs[i].Top = modBranchConfig.Top;
					lstConfigs[i].Left = iLeft;
				}

				lstConfigs[i].SetConfiguration(eConfigurations[i], bSplitCore, bVoltageCTs);
				// Storing the configuration in Tag lets the single shared Click handler read back
				// whichever control was clicked.
				lstConfigs[i].Tag = lstConfigs[i].Configuration;
				lstConfigs[i].Click += new EventHandler(frmBranchConfig_Click);

				// Each step moves on by the control's width plus twice the margin. For example,
				// with Left 9 and width 106, the next control starts at 133, and for a single
				// choice the client width comes to 124.
				iLeft += lstConfigs[i].Width + (modBranchConfig.Left * 2);
			}

			// Size form
			this.ClientSize = new Size(iLeft - modBranchConfig.Left, this.ClientSize.Height);
		}

		public Instrument.BranchConfig Configuration
		{
			// This stays Undefined unless the form was closed by a click on a configuration.
			get { return eBranch; }
		}

		private void frmBranchConfig_Load(object sender, EventArgs e)
		{
			CenterToParent();
		}

		private void frmBranchConfig_Click(object sender, EventArgs e)
		{
			eBranch = (Instrument.BranchConfig)(((Control)sender).Tag);
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
