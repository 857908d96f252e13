/*
 * Fills a list with each culture that has its own resource set in the MultiLang resources, plus
 * English for the neutral resources. On OK the chosen culture becomes the current thread's UI
 * culture; Cancel leaves it unchanged.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace MultiLang
{
	/// <summary>
	/// Lists the languages the MultiLang resources hold and makes the chosen one the user
	/// interface language of the calling thread.
	/// </summary>
	public class SelectLanguage : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lstLanguages;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.ComponentModel.Container components = null;

		public SelectLanguage()
		{
			InitializeComponent();
			ResourceManager resMgr = new ResourceManager(Assembly.GetExecutingAssembly().GetName().Name + ".MultiLang", Assembly.GetExecutingAssembly());
			// Passing tryParents false counts only cultures with their own resource set, not
			// cultures that would fall back to the neutral one.
			foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes.AllCultures))
			{
				// The neutral resources are the English texts the code passes.
				if (ci.Equals(CultureInfo.InvariantCulture))
					lstLanguages.Items.Add(new CultureInfo("en"));
				else if (resMgr.GetResourceSet(ci, true, false) != null)
					lstLanguages.Items.Add(ci);
			}
			lstLanguages.DisplayMember = "NativeName";
			// The invariant culture is among the enumerated cultures, so English is always added
			// and index 0 always exists.
			lstLanguages.SelectedIndex = 0;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lstLanguages = new System.Windows.Forms.ListBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstLanguages
			// 
			this.lstLanguages.Location = new System.Drawing.Point(8, 8);
			this.lstLanguages.Name = "lstLanguages";
			this.lstLanguages.Size = new System.Drawing.Size(224, 108);
			this.lstLanguages.TabIndex = 0;
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(76, 124);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.TabIndex = 1;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Location = new System.Drawing.Point(157, 124);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TabIndex = 2;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// SelectLanguage
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(240, 156);
			this.Controls.Add(this.lstLanguages);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectLanguage";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FileCourier - Language";
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			Thread.CurrentThread.CurrentUICulture = (CultureInfo)lstLanguages.SelectedItem;
			this.Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
