using System;
using System.Windows.Forms;

namespace FileCourier
{
	public partial class FrmFTStatus : System.Windows.Forms.Form
	{
		/// <summary>
		/// Keeps where the grid was last clicked; the double-click handler hit-tests this point.
		/// </summary>
		private void dgFTStatus_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			GridClickPoint = new System.Drawing.Point(e.X, e.Y);
		}
	}
}
