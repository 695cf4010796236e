using System;
using System.Windows.Forms;

namespace NetConfig
{
	/// <summary>
	/// Modal box shown while a poll or a log download runs; its owner closes it when the work ends.
	/// </summary>
	public partial class frmWait : Form
	{
		private frmMain objMainForm;

		public frmWait(frmMain objMainFormIn, string strMessage)
		{
			InitializeComponent();

			objMainForm = objMainFormIn;
			lblMessage.Text = strMessage;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Asks the running poll to stop and leaves at once; the owner's later Close does no harm.
			objMainForm.CancelPoll(false);
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
	}
}
