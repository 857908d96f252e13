/*
 * Loads the current user's preferences into the dialog when it opens and writes them back on OK,
 * keeping the window open with the error message if saving throws. A single FTDataBase made in
 * Load serves both the read and the write, so cmdOK_Click depends on Load having run first. A
 * static field tracks the open instance. UpdateConfig does not use the form: it edits the
 * appSettings section of the running program's config file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace FileCourier
{
	/// <summary>
	/// Shows and saves the preferences kept in tblUserPref, and rewrites settings of the
	/// program's .config file.
	/// </summary>
	public class FrmConfig : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the last instance the constructor registered and is shared by all instances of
		/// this form.
		/// </summary>
		public static Form thewindowref;
		private System.Windows.Forms.Form frmCallingFormRef;
		private FTDataBase ftDBase;
		private System.Windows.Forms.Label lblMaxSim;
		private System.Windows.Forms.NumericUpDown nudMaxSim;
		private System.Windows.Forms.Label lblStorageDir;
		private System.Windows.Forms.TextBox txtStorageDir;
		private System.Windows.Forms.Button cmdBrowse;
		private System.Windows.Forms.Label lblFirstName;
		private System.Windows.Forms.TextBox txtFirstName;
		private System.Windows.Forms.Label lblLastName;
		private System.Windows.Forms.TextBox txtLastName;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.ComponentModel.Container components = null;

		public FrmConfig(System.Windows.Forms.Form frmCallingForm)
		{
			InitializeComponent();
			this.frmCallingFormRef = frmCallingForm;
			// If an earlier instance still has a window, that window is restored from minimised
			// and keeps the slot; otherwise this instance takes it. The new form is built either
			// way.
			if (null == thewindowref)
				thewindowref = this;
			else if (thewindowref.Created)
				thewindowref.WindowState = FormWindowState.Normal;
			else
				thewindowref = this;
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
			this.lblMaxSim = new System.Windows.Forms.Label();
			this.nudMaxSim = new System.Windows.Forms.NumericUpDown();
			this.lblStorageDir = new System.Windows.Forms.Label();
			this.txtStorageDir = new System.Windows.Forms.TextBox();
			this.cmdBrowse = new System.Windows.Forms.Button();
			this.lblFirstName = new System.Windows.Forms.Label();
			this.txtFirstName = new System.Windows.Forms.TextBox();
			this.lblLastName = new System.Windows.Forms.Label();
			this.txtLastName = new System.Windows.Forms.TextBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.nudMaxSim)).BeginInit();
			this.SuspendLayout();
			// 
			// lblMaxSim
			// 
			this.lblMaxSim.Location = new System.Drawing.Point(8, 16);
			this.lblMaxSim.Name = "lblMaxSim";
			this.lblMaxSim.Size = new System.Drawing.Size(200, 16);
			this.lblMaxSim.Text = "Maximum simultaneous transfers:";
			// 
			// nudMaxSim
			// 
			this.nudMaxSim.Location = new System.Drawing.Point(216, 13);
			this.nudMaxSim.Maximum = new decimal(new int[] {99, 0, 0, 0});
			this.nudMaxSim.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.nudMaxSim.Name = "nudMaxSim";
			this.nudMaxSim.Size = new System.Drawing.Size(56, 20);
			this.nudMaxSim.TabIndex = 0;
			this.nudMaxSim.Value = new decimal(new int[] {1, 0, 0, 0});
			// 
			// lblStorageDir
			// 
			this.lblStorageDir.Location = new System.Drawing.Point(8, 48);
			this.lblStorageDir.Name = "lblStorageDir";
			this.lblStorageDir.Size = new System.Drawing.Size(200, 16);
			this.lblStorageDir.Text = "Attachment folder:";
			// 
			// txtStorageDir
			// 
			this.txtStorageDir.Location = new System.Drawing.Point(8, 66);
			this.txtStorageDir.Name = "txtStorageDir";
			this.txtStorageDir.Size = new System.Drawing.Size(296, 20);
			this.txtStorageDir.TabIndex = 1;
			// 
			// cmdBrowse
			// 
			this.cmdBrowse.Location = new System.Drawing.Point(312, 64);
			this.cmdBrowse.Name = "cmdBrowse";
			this.cmdBrowse.Size = new System.Drawing.Size(64, 23);
			this.cmdBrowse.TabIndex = 2;
			this.cmdBrowse.Text = "Browse...";
			this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
			// 
			// lblFirstName
			// 
			this.lblFirstName.Location = new System.Drawing.Point(8, 104);
			this.lblFirstName.Name = "lblFirstName";
			this.lblFirstName.Size = new System.Drawing.Size(200, 16);
			this.lblFirstName.Text = "Display first name:";
			// 
			// txtFirstName
			// 
			this.txtFirstName.Location = new System.Drawing.Point(216, 101);
			this.txtFirstName.MaxLength = 32;
			this.txtFirstName.Name = "txtFirstName";
			this.txtFirstName.Size = new System.Drawing.Size(160, 20);
			this.txtFirstName.TabIndex = 3;
			// 
			// lblLastName
			// 
			this.lblLastName.Location = new System.Drawing.Point(8, 136);
			this.lblLastName.Name = "lblLastName";
			this.lblLastName.Size = new System.Drawing.Size(200, 16);
			this.lblLastName.Text = "Display last name:";
			// 
			// txtLastName
			// 
			this.txtLastName.Location = new System.Drawing.Point(216, 133);
			this.txtLastName.MaxLength = 32;
			this.txtLastName.Name = "txtLastName";
			this.txtLastName.Size = new System.Drawing.Size(160, 20);
			this.txtLastName.TabIndex = 4;
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(216, 176);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.TabIndex = 5;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(301, 176);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TabIndex = 6;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// FrmConfig
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(386, 212);
			this.Controls.Add(this.lblMaxSim);
			this.Controls.Add(this.nudMaxSim);
			this.Controls.Add(this.lblStorageDir);
			this.Controls.Add(this.txtStorageDir);
			this.Controls.Add(this.cmdBrowse);
			this.Controls.Add(this.lblFirstName);
			this.Controls.Add(this.txtFirstName);
			this.Controls.Add(this.lblLastName);
			this.Controls.Add(this.txtLastName);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmConfig";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FileCourier - Configuration";
			this.Load += new System.EventHandler(this.FrmConfig_Load);
			((System.ComponentModel.ISupportInitialize)(this.nudMaxSim)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void FrmConfig_Load(object sender, System.EventArgs e)
		{
			ftDBase = new FTDataBase();
			// Clamps the stored value into the control's 1 to 99 range, because assigning an
			// out-of-range Value throws; a stored 0 shows as 1 and 150 shows as 99.
			nudMaxSim.Value = Math.Max(nudMaxSim.Minimum, Math.Min(nudMaxSim.Maximum, ftDBase.ThisUserPref.MaxSimDownloads));
			txtStorageDir.Text = ftDBase.ThisUserPref.FileStorageDir;
			txtFirstName.Text = ftDBase.ThisUserPref.FirstName;
			txtLastName.Text = ftDBase.ThisUserPref.LastName;
		}

		private void cmdBrowse_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog folderDialog = new FolderBrowserDialog();
			// Opens the browser at the folder already typed in the box.
			folderDialog.SelectedPath = txtStorageDir.Text;
			if (folderDialog.ShowDialog(this) == DialogResult.OK)
				txtStorageDir.Text = folderDialog.SelectedPath;
		}

		/// <summary>
		/// Saves through tblUserPref, which refuses a folder that does not exist and a name
		/// longer than 32 characters; the window stays open with the reason shown.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The folder is set first, so if it is refused the later assignment and the
				// UpdateUserInfo call do not run.
				ftDBase.ThisUserPref.FileStorageDir = txtStorageDir.Text;
				ftDBase.ThisUserPref.MaxSimDownloads = Convert.ToInt32(nudMaxSim.Value);
				// Email and password are passed back unchanged, so this call changes only the
				// names.
				ftDBase.UpdateUserInfo(txtFirstName.Text, txtLastName.Text, ftDBase.ThisUserPref.Email, ftDBase.ThisUserPref.AccountPwd);
			}
			catch (Exception ex)
			{
				FrmFCActivity.LogLine("Saving the configuration failed: " + ex.ToString());
				MessageBox.Show(this, ex.Message, "FileCourier - Configuration Error");
				return;
			}
			this.Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Sets one appSettings key of the program's .config file, adding it when missing, and
		/// makes the new value visible to later reads.
		/// </summary>
		public static void UpdateConfig(string strKey, string strValue)
		{
			string configFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
			XmlDocument doc = new XmlDocument();
			doc.Load(configFile);
			XmlElement appSettings = (XmlElement)doc.SelectSingleNode("/configuration/appSettings");
			if (appSettings == null)
			{
				appSettings = doc.CreateElement("appSettings");
				doc.DocumentElement.AppendChild(appSettings);
			}
			XmlElement setting = null;
			// If several add elements share the key, the last match is the one updated.
			foreach (XmlElement add in appSettings.SelectNodes("add"))
				if (add.GetAttribute("key") == strKey)
					setting = add;
			if (setting == null)
			{
				setting = doc.CreateElement("add");
				setting.SetAttribute("key", strKey);
				appSettings.AppendChild(setting);
			}
			setting.SetAttribute("value", strValue);
			doc.Save(configFile);
			// Without this refresh, ConfigurationManager keeps returning the cached section that
			// was read before the save.
			System.Configuration.ConfigurationManager.RefreshSection("appSettings");
		}
	}
}
