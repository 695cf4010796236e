using System;
using System.Reflection;
using System.Windows.Forms;

namespace NetConfig
{
	/// <summary>
	/// About box: program name and version under the brand in use. Double-clicking the version
	/// returns Yes, which shows or hides the Setup Options menu.
	/// </summary>
	public partial class frmAbout : Form
	{
		public frmAbout(CompanyBrand eBrand)
		{
			InitializeComponent();

			AssemblyName objName = Assembly.GetExecutingAssembly().GetName();
			lblProgram.Text = objName.Name;
			lblVersion.Text = "Version " + objName.Version.ToString();
			lblBrand.Text = eBrand.ToString();
		}

		private void frmAbout_Load(object sender, EventArgs e)
		{
			CenterToParent();
		}

		private void lblVersion_DoubleClick(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Yes;
			this.Close();
		}
	}
}
