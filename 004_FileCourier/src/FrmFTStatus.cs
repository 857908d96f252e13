/*
 * Shows every FileTicket in a read-only grid and lets the user view, cancel, unlock, email or
 * archive tickets through the menus. LoadDataGrid runs once on Load and installs the column style.
 * ReLoadDataGrid runs on the 30-second timer, on File > Refresh and after each change. Both first
 * update ticket states, then bind the grid to the "Status" table from tblFileTicket.GetAllStatus.
 * The menu handlers find the current row through the currency manager that BindingContext keeps
 * for the grid's DataSource, and they read the hidden StateID column. The Tools popup uses the
 * same column to decide which items are enabled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using FendaLix.AccessDB;
using FendaLix.MAPI;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Threading;
using System.Xml.Serialization;
using System.IO;
using ZalsaTra;

namespace FileCourier
{
	/// <summary>
	/// Shows the status of all FileTickets.
	/// </summary>
	public partial class FrmFTStatus : System.Windows.Forms.Form
	{
		/// <summary>
		/// Only a file name: the help handler joins it to the directory of the running executable.
		/// </summary>
		private const string FCHELPNAME="FileCourier.chm";
		private System.Windows.Forms.DataGrid dgFTStatus;
		private System.Data.DataSet dsFTStatus;
		
		/// <summary>
		/// Replaced on every load or reload. Its ApplicationInstanceID scopes each ticket, file,
		/// preference and courier query in the handlers. Those handlers therefore depend on a load
		/// having run first.
		/// </summary>
		private tblApplInstance frmFTStatusInst;
		/// <summary>
		/// Set by the loads together with frmFTStatusInst and used by the Cancel, Unlock, Archive
		/// and email handlers. ViewFile builds its own connection string instead.
		/// </summary>
		private string strconn;
		/// <summary>
		/// Currency manager of the bound Status table. It is swapped in
		/// dgFTStatus_DataSourceChanged each time a new table is bound, so the ItemChanged handler
		/// follows the current table.
		/// </summary>
		private System.Windows.Forms.CurrencyManager dataTableCM;
		/// <summary>
		/// Point that the double-click handler hit-tests to decide whether the click landed on a
		/// row header.
		/// </summary>
		private System.Drawing.Point GridClickPoint;
	    /// <summary>
	    /// Shared across instances: the constructor keeps the first form here. It lets a later
	    /// instance restore the existing window instead of taking its place.
	    /// </summary>
	    public static System.Windows.Forms.Form thewindowref;
		private System.Windows.Forms.MainMenu mnuFTStatus;
		private System.Windows.Forms.MenuItem mnuFTStatus_File;
		private System.Windows.Forms.MenuItem mnuFTStatus_Exit;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mnuFTStatus_Tools;
		private System.Windows.Forms.MenuItem mnuFTStatus_Cancel;
		private System.Windows.Forms.MenuItem mnuFTStatus_Archive;
		private System.Windows.Forms.MenuItem mnuFTStatus_View;
		private System.Windows.Forms.MenuItem mnuFTStatus_Help;
		private System.Windows.Forms.MenuItem mnuFTStatus_FTStatusHelp;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuFTStatus_About;
		private System.Windows.Forms.MenuItem mnuFTStatus_Refresh;
		/// <summary>
		/// Ticks every 30000 ms, so every 30 seconds. It is enabled in InitializeComponent, so
		/// reloading starts as soon as the form exists and stops when the form disposes its
		/// components.
		/// </summary>
		private System.Windows.Forms.Timer tRefresh;
		private System.Windows.Forms.MenuItem mnuFTStatus_Unlock;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem mnuFTStatus_Send;
		private System.ComponentModel.IContainer components;

        // we use bupdating to sense when another form has changed
        // the currency manager. When we receive an event
        // from the datatable's currency manager, we automatically
        // update our grid
        private bool bUpdating = false;
        /// <summary>
        /// The row whose ID the ItemChanged handler looks for when it repositions the currency
        /// manager.
        /// </summary>
        private DataRowView currentRowView = null;
         

        /// <summary>
        /// Kept so that the same delegate instance can be removed from the old currency manager
        /// before a new one is subscribed. Without it, each rebinding would leave another handler
        /// attached.
        /// </summary>
        private ItemChangedEventHandler OldItemChangedEventHandler = null;
		/// <summary>
		/// The new form always builds its controls. Whether it becomes the recorded instance
		/// depends on the state of the one already stored in thewindowref.
		/// </summary>
		public FrmFTStatus()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            if (thewindowref == null)
                thewindowref = this;
            else
            {
                // Created is true once the stored form's window handle exists. In that case that
                // window is un-minimised, and this new form is not recorded.
                if (thewindowref.Created)
                {
                    thewindowref.WindowState = FormWindowState.Normal;
                }
                else
                {
                    // The stored form has no live window, so this form takes over as the recorded
                    // instance.
                    thewindowref = this;
                }
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		
		protected override void Dispose( bool disposing )
		{
			// Disposing components also disposes the refresh timer, which was created inside that
			// container.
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmFTStatus));
			this.dgFTStatus = new System.Windows.Forms.DataGrid();
			this.mnuFTStatus = new System.Windows.Forms.MainMenu();
			this.mnuFTStatus_File = new System.Windows.Forms.MenuItem();
			this.mnuFTStatus_Refresh = new System.Windows.Forms.MenuItem();
			this.mnuFTStatus_View = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuFTStatus_Exit = new System.Windows.Forms.MenuItem();
			this.mnuFTStatus_Tools = new System.Windows.Forms.MenuItem();
			this.mnuFTStatus_Cancel = new System.Windows.Forms.MenuItem();
			this.mnuFTStatus_Unlock = new System.Windows.Forms.MenuItem();
			this.mnuFTStatus_Archive = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuFTStatus_Send = new System.Windows.Forms.MenuItem();
			this.mnuFTStatus_Help = new System.Windows.Forms.MenuItem();
			this.mnuFTStatus_FTStatusHelp = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuFTStatus_About = new System.Windows.Forms.MenuItem();
			this.tRefresh = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.dgFTStatus)).BeginInit();
			this.SuspendLayout();
			// 
			// dgFTStatus
			// 
			this.dgFTStatus.AccessibleDescription = resources.GetString("dgFTStatus.AccessibleDescription");
			this.dgFTStatus.AccessibleName = resources.GetString("dgFTStatus.AccessibleName");
			this.dgFTStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dgFTStatus.Anchor")));
			this.dgFTStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dgFTStatus.BackgroundImage")));
			this.dgFTStatus.CaptionFont = ((System.Drawing.Font)(resources.GetObject("dgFTStatus.CaptionFont")));
			this.dgFTStatus.CaptionText = resources.GetString("dgFTStatus.CaptionText");
			this.dgFTStatus.DataMember = "";
			this.dgFTStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dgFTStatus.Dock")));
			this.dgFTStatus.Enabled = ((bool)(resources.GetObject("dgFTStatus.Enabled")));
			this.dgFTStatus.Font = ((System.Drawing.Font)(resources.GetObject("dgFTStatus.Font")));
			this.dgFTStatus.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgFTStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dgFTStatus.ImeMode")));
			this.dgFTStatus.Location = ((System.Drawing.Point)(resources.GetObject("dgFTStatus.Location")));
			this.dgFTStatus.Name = "dgFTStatus";
			this.dgFTStatus.ReadOnly = true;
			this.dgFTStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dgFTStatus.RightToLeft")));
			this.dgFTStatus.Size = ((System.Drawing.Size)(resources.GetObject("dgFTStatus.Size")));
			this.dgFTStatus.TabIndex = ((int)(resources.GetObject("dgFTStatus.TabIndex")));
			this.dgFTStatus.Visible = ((bool)(resources.GetObject("dgFTStatus.Visible")));
			this.dgFTStatus.DataSourceChanged += new System.EventHandler(this.dgFTStatus_DataSourceChanged);
			this.dgFTStatus.DoubleClick += new System.EventHandler(this.dgFTStatus_DoubleClick);
			this.dgFTStatus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgFTStatus_MouseUp);
			// 
			// mnuFTStatus
			// 
			this.mnuFTStatus.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnuFTStatus_File,
																						this.mnuFTStatus_Tools,
																						this.mnuFTStatus_Help});
			this.mnuFTStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mnuFTStatus.RightToLeft")));
			// 
			// mnuFTStatus_File
			// 
			this.mnuFTStatus_File.Enabled = ((bool)(resources.GetObject("mnuFTStatus_File.Enabled")));
			this.mnuFTStatus_File.Index = 0;
			this.mnuFTStatus_File.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.mnuFTStatus_Refresh,
																							  this.mnuFTStatus_View,
																							  this.menuItem1,
																							  this.mnuFTStatus_Exit});
			this.mnuFTStatus_File.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFTStatus_File.Shortcut")));
			this.mnuFTStatus_File.ShowShortcut = ((bool)(resources.GetObject("mnuFTStatus_File.ShowShortcut")));
			this.mnuFTStatus_File.Text = resources.GetString("mnuFTStatus_File.Text");
			this.mnuFTStatus_File.Visible = ((bool)(resources.GetObject("mnuFTStatus_File.Visible")));
			// 
			// mnuFTStatus_Refresh
			// 
			this.mnuFTStatus_Refresh.Enabled = ((bool)(resources.GetObject("mnuFTStatus_Refresh.Enabled")));
			this.mnuFTStatus_Refresh.Index = 0;
			this.mnuFTStatus_Refresh.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFTStatus_Refresh.Shortcut")));
			this.mnuFTStatus_Refresh.ShowShortcut = ((bool)(resources.GetObject("mnuFTStatus_Refresh.ShowShortcut")));
			this.mnuFTStatus_Refresh.Text = resources.GetString("mnuFTStatus_Refresh.Text");
			this.mnuFTStatus_Refresh.Visible = ((bool)(resources.GetObject("mnuFTStatus_Refresh.Visible")));
			this.mnuFTStatus_Refresh.Click += new System.EventHandler(this.mnuFTStatus_Refresh_Click);
			// 
			// mnuFTStatus_View
			// 
			this.mnuFTStatus_View.Enabled = ((bool)(resources.GetObject("mnuFTStatus_View.Enabled")));
			this.mnuFTStatus_View.Index = 1;
			this.mnuFTStatus_View.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFTStatus_View.Shortcut")));
			this.mnuFTStatus_View.ShowShortcut = ((bool)(resources.GetObject("mnuFTStatus_View.ShowShortcut")));
			this.mnuFTStatus_View.Text = resources.GetString("mnuFTStatus_View.Text");
			this.mnuFTStatus_View.Visible = ((bool)(resources.GetObject("mnuFTStatus_View.Visible")));
			this.mnuFTStatus_View.Click += new System.EventHandler(this.mnuFTStatus_View_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
			this.menuItem1.Index = 2;
			this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
			this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
			this.menuItem1.Text = resources.GetString("menuItem1.Text");
			this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
			// 
			// mnuFTStatus_Exit
			// 
			this.mnuFTStatus_Exit.Enabled = ((bool)(resources.GetObject("mnuFTStatus_Exit.Enabled")));
			this.mnuFTStatus_Exit.Index = 3;
			this.mnuFTStatus_Exit.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFTStatus_Exit.Shortcut")));
			this.mnuFTStatus_Exit.ShowShortcut = ((bool)(resources.GetObject("mnuFTStatus_Exit.ShowShortcut")));
			this.mnuFTStatus_Exit.Text = resources.GetString("mnuFTStatus_Exit.Text");
			this.mnuFTStatus_Exit.Visible = ((bool)(resources.GetObject("mnuFTStatus_Exit.Visible")));
			this.mnuFTStatus_Exit.Click += new System.EventHandler(this.mnuFTStatus_Exit_Click);
			// 
			// mnuFTStatus_Tools
			// 
			this.mnuFTStatus_Tools.Enabled = ((bool)(resources.GetObject("mnuFTStatus_Tools.Enabled")));
			this.mnuFTStatus_Tools.Index = 1;
			this.mnuFTStatus_Tools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.mnuFTStatus_Cancel,
																							  this.mnuFTStatus_Unlock,
																							  this.mnuFTStatus_Archive,
																							  this.menuItem3,
																							  this.mnuFTStatus_Send});
			this.mnuFTStatus_Tools.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFTStatus_Tools.Shortcut")));
			this.mnuFTStatus_Tools.ShowShortcut = ((bool)(resources.GetObject("mnuFTStatus_Tools.ShowShortcut")));
			this.mnuFTStatus_Tools.Text = resources.GetString("mnuFTStatus_Tools.Text");
			this.mnuFTStatus_Tools.Visible = ((bool)(resources.GetObject("mnuFTStatus_Tools.Visible")));
			this.mnuFTStatus_Tools.Popup += new System.EventHandler(this.mnuFTStatus_Tools_Popup);
			// 
			// mnuFTStatus_Cancel
			// 
			this.mnuFTStatus_Cancel.Enabled = ((bool)(resources.GetObject("mnuFTStatus_Cancel.Enabled")));
			this.mnuFTStatus_Cancel.Index = 0;
			this.mnuFTStatus_Cancel.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFTStatus_Cancel.Shortcut")));
			this.mnuFTStatus_Cancel.ShowShortcut = ((bool)(resources.GetObject("mnuFTStatus_Cancel.ShowShortcut")));
			this.mnuFTStatus_Cancel.Text = resources.GetString("mnuFTStatus_Cancel.Text");
			this.mnuFTStatus_Cancel.Visible = ((bool)(resources.GetObject("mnuFTStatus_Cancel.Visible")));
			this.mnuFTStatus_Cancel.Click += new System.EventHandler(this.mnuFTStatus_Cancel_Click);
			// 
			// mnuFTStatus_Unlock
			// 
			this.mnuFTStatus_Unlock.Enabled = ((bool)(resources.GetObject("mnuFTStatus_Unlock.Enabled")));
			this.mnuFTStatus_Unlock.Index = 1;
			this.mnuFTStatus_Unlock.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFTStatus_Unlock.Shortcut")));
			this.mnuFTStatus_Unlock.ShowShortcut = ((bool)(resources.GetObject("mnuFTStatus_Unlock.ShowShortcut")));
			this.mnuFTStatus_Unlock.Text = resources.GetString("mnuFTStatus_Unlock.Text");
			this.mnuFTStatus_Unlock.Visible = ((bool)(resources.GetObject("mnuFTStatus_Unlock.Visible")));
			this.mnuFTStatus_Unlock.Click += new System.EventHandler(this.mnuFTStatus_Unlock_Click);
			// 
			// mnuFTStatus_Archive
			// 
			this.mnuFTStatus_Archive.Enabled = ((bool)(resources.GetObject("mnuFTStatus_Archive.Enabled")));
			this.mnuFTStatus_Archive.Index = 2;
			this.mnuFTStatus_Archive.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFTStatus_Archive.Shortcut")));
			this.mnuFTStatus_Archive.ShowShortcut = ((bool)(resources.GetObject("mnuFTStatus_Archive.ShowShortcut")));
			this.mnuFTStatus_Archive.Text = resources.GetString("mnuFTStatus_Archive.Text");
			this.mnuFTStatus_Archive.Visible = ((bool)(resources.GetObject("mnuFTStatus_Archive.Visible")));
			this.mnuFTStatus_Archive.Click += new System.EventHandler(this.mnuFTStatus_Archive_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Enabled = ((bool)(resources.GetObject("menuItem3.Enabled")));
			this.menuItem3.Index = 3;
			this.menuItem3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem3.Shortcut")));
			this.menuItem3.ShowShortcut = ((bool)(resources.GetObject("menuItem3.ShowShortcut")));
			this.menuItem3.Text = resources.GetString("menuItem3.Text");
			this.menuItem3.Visible = ((bool)(resources.GetObject("menuItem3.Visible")));
			// 
			// mnuFTStatus_Send
			// 
			this.mnuFTStatus_Send.Enabled = ((bool)(resources.GetObject("mnuFTStatus_Send.Enabled")));
			this.mnuFTStatus_Send.Index = 4;
			this.mnuFTStatus_Send.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFTStatus_Send.Shortcut")));
			this.mnuFTStatus_Send.ShowShortcut = ((bool)(resources.GetObject("mnuFTStatus_Send.ShowShortcut")));
			this.mnuFTStatus_Send.Text = resources.GetString("mnuFTStatus_Send.Text");
			this.mnuFTStatus_Send.Visible = ((bool)(resources.GetObject("mnuFTStatus_Send.Visible")));
			this.mnuFTStatus_Send.Click += new System.EventHandler(this.mnuFTStatus_Send_Click);
			// 
			// mnuFTStatus_Help
			// 
			this.mnuFTStatus_Help.Enabled = ((bool)(resources.GetObject("mnuFTStatus_Help.Enabled")));
			this.mnuFTStatus_Help.Index = 2;
			this.mnuFTStatus_Help.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.mnuFTStatus_FTStatusHelp,
																							  this.menuItem2,
																							  this.mnuFTStatus_About});
			this.mnuFTStatus_Help.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFTStatus_Help.Shortcut")));
			this.mnuFTStatus_Help.ShowShortcut = ((bool)(resources.GetObject("mnuFTStatus_Help.ShowShortcut")));
			this.mnuFTStatus_Help.Text = resources.GetString("mnuFTStatus_Help.Text");
			this.mnuFTStatus_Help.Visible = ((bool)(resources.GetObject("mnuFTStatus_Help.Visible")));
			// 
			// mnuFTStatus_FTStatusHelp
			// 
			this.mnuFTStatus_FTStatusHelp.Enabled = ((bool)(resources.GetObject("mnuFTStatus_FTStatusHelp.Enabled")));
			this.mnuFTStatus_FTStatusHelp.Index = 0;
			this.mnuFTStatus_FTStatusHelp.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFTStatus_FTStatusHelp.Shortcut")));
			this.mnuFTStatus_FTStatusHelp.ShowShortcut = ((bool)(resources.GetObject("mnuFTStatus_FTStatusHelp.ShowShortcut")));
			this.mnuFTStatus_FTStatusHelp.Text = resources.GetString("mnuFTStatus_FTStatusHelp.Text");
			this.mnuFTStatus_FTStatusHelp.Visible = ((bool)(resources.GetObject("mnuFTStatus_FTStatusHelp.Visible")));
			this.mnuFTStatus_FTStatusHelp.Click += new System.EventHandler(this.mnuFTStatus_FTStatusHelp_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
			this.menuItem2.Index = 1;
			this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
			this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
			this.menuItem2.Text = resources.GetString("menuItem2.Text");
			this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
			// 
			// mnuFTStatus_About
			// 
			this.mnuFTStatus_About.Enabled = ((bool)(resources.GetObject("mnuFTStatus_About.Enabled")));
			this.mnuFTStatus_About.Index = 2;
			this.mnuFTStatus_About.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFTStatus_About.Shortcut")));
			this.mnuFTStatus_About.ShowShortcut = ((bool)(resources.GetObject("mnuFTStatus_About.ShowShortcut")));
			this.mnuFTStatus_About.Text = resources.GetString("mnuFTStatus_About.Text");
			this.mnuFTStatus_About.Visible = ((bool)(resources.GetObject("mnuFTStatus_About.Visible")));
			this.mnuFTStatus_About.Click += new System.EventHandler(this.mnuFTStatus_About_Click);
			// 
			// tRefresh
			// 
			this.tRefresh.Interval = 30000;
			this.tRefresh.Enabled = true;
			this.tRefresh.Tick += new System.EventHandler(this.tRefresh_Tick);
			// 
			// FrmFTStatus
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.dgFTStatus);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.Menu = this.mnuFTStatus;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "FrmFTStatus";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.FrmFTStatus_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgFTStatus)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		


		/// <summary>
		/// Installs one table style whose MappingName "Status" matches the bound DataTable's name.
		/// The grid then shows only these ten columns in this order, instead of generating one
		/// column per table field. The Contains check keeps repeated calls from adding a second
		/// style with the same mapping name.
		/// </summary>
		private void CreateGridStyle(System.Windows.Forms.DataGrid dg)
		{
			if(!dg.TableStyles.Contains("Status"))
			{
				System.Windows.Forms.DataGridTableStyle ts1 = new System.Windows.Forms.DataGridTableStyle();
	    
				//Set grid to be tied to a specific datatable
				ts1.MappingName="Status"; 
				// Fixed row height, with every other row shaded light gray to make rows easier to
				// follow.
				ts1.PreferredRowHeight = 22;
				ts1.AlternatingBackColor = Color.LightGray;
		 
				// Create styles using MultiLang.LocalizedStrings
				// File
				System.Windows.Forms.DataGridTextBoxColumn col1=new System.Windows.Forms.DataGridTextBoxColumn(); 
				// ID and Description use fixed header text, while the later headers go through
				// ml_string with an English fallback. Every MappingName must match a column name
				// that GetAllStatus returns exactly, or that column shows no data.
				col1.HeaderText="ID"; 
				col1.MappingName="ID"; 
				col1.NullText=string.Empty; 
				col1.Width=39; 
				col1.Alignment = HorizontalAlignment.Center; 

				System.Windows.Forms.DataGridTextBoxColumn col2=new System.Windows.Forms.DataGridTextBoxColumn(); 
				col2.HeaderText="Description";
				col2.MappingName="Description"; 
				col2.NullText=string.Empty; 
				col2.Width=140;

				System.Windows.Forms.DataGridTextBoxColumn col3=new System.Windows.Forms.DataGridTextBoxColumn(); 
				col3.HeaderText = MultiLang.LocalizedStrings.ml_string(165, "File Name");
				// The mapping name contains a space. The Unlock handler reads the row by the same
				// "File Name" key.
				col3.MappingName="File Name"; 
				col3.NullText=string.Empty; 
				col3.Width=110; 

				System.Windows.Forms.DataGridTextBoxColumn col4=new System.Windows.Forms.DataGridTextBoxColumn(); 
				col4.HeaderText = MultiLang.LocalizedStrings.ml_string(166, "Created");
				col4.MappingName="Created"; 
				col4.NullText=string.Empty;
				col4.Width=101;
				// Applies to DateTime values: two-digit month, day and year, then a 12-hour time
				// with an AM/PM marker. Null values show as empty text because NullText is empty.
				col4.Format = "MM/dd/yy hh:mm tt"; 

				System.Windows.Forms.DataGridTextBoxColumn col5=new System.Windows.Forms.DataGridTextBoxColumn(); 
				col5.HeaderText = MultiLang.LocalizedStrings.ml_string(167, "Password");
				col5.MappingName="Password"; 
				col5.NullText=string.Empty; 
				col5.Width=65; 

				System.Windows.Forms.DataGridTextBoxColumn col6=new System.Windows.Forms.DataGridTextBoxColumn(); 
				col6.HeaderText = MultiLang.LocalizedStrings.ml_string(168, "Expiry");
				col6.MappingName="Expiry"; 
				col6.NullText=string.Empty; 
				col6.Width=101; 
				col6.Format = "MM/dd/yy hh:mm tt"; 
			
				System.Windows.Forms.DataGridTextBoxColumn col7=new System.Windows.Forms.DataGridTextBoxColumn(); 
				col7.HeaderText = MultiLang.LocalizedStrings.ml_string(169, "Max Transfers");
				// The header says "Max Transfers", but the data comes from the MaxDownloads
				// column.
				col7.MappingName="MaxDownloads"; 
				col7.NullText=string.Empty; 
				col7.Width=44;
				col7.Alignment = HorizontalAlignment.Center; 

				System.Windows.Forms.DataGridTextBoxColumn col8=new System.Windows.Forms.DataGridTextBoxColumn(); 
				col8.HeaderText = MultiLang.LocalizedStrings.ml_string(170, "Attempts");
				col8.MappingName="Attempts"; 
				col8.NullText=string.Empty; 
				col8.Width=50;
				col8.Alignment = HorizontalAlignment.Center; 

				System.Windows.Forms.DataGridTextBoxColumn col9=new System.Windows.Forms.DataGridTextBoxColumn(); 
				col9.HeaderText = MultiLang.LocalizedStrings.ml_string(171, "Completed");
				col9.MappingName="Completed"; 
				col9.NullText=string.Empty; 
				col9.Width=60; 
				col9.Alignment = HorizontalAlignment.Center; 

				System.Windows.Forms.DataGridTextBoxColumn col10=new System.Windows.Forms.DataGridTextBoxColumn(); 
				col10.HeaderText = MultiLang.LocalizedStrings.ml_string(172, "Status");
				// The Status column is shown. StateID, which every menu handler tests, has no
				// column style, so it stays in each row but is hidden from view.
				col10.MappingName="Status"; 
				col10.NullText=string.Empty; 
				col10.Width=43;  
				

				// The array order sets the left-to-right order of the columns on screen.
				ts1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] { col1, col2, col3, col4, col5, col6, col7, col8, col9, col10 }); 
				dg.TableStyles.Add(ts1); 	
			}
		}    


		/// <summary>
		/// Runs once from Load. Ticket states are updated before reading, so that the first view
		/// already reflects expiry. Any failure is logged, a message is shown and the form closes,
		/// because without a bound table the menus have nothing to work on.
		/// </summary>
		private void LoadDataGrid()
		{
			try
			{
				// Each load re-reads the connection string and recreates the "FCAdmin" instance
				// record. The handlers then use these fields.
				strconn = FTDataBase.GetStrConn();
				frmFTStatusInst = new FendaLix.AccessDB.tblApplInstance(strconn,"FCAdmin");

				// update the state of fileTickets based upon ExpiryDate
				tblFileTicket.UpdateFileTicketState(strconn,frmFTStatusInst.ApplicationInstanceID);

				// Get all of the FileTicket's status
				this.dsFTStatus=tblFileTicket.GetAllStatus(strconn);

				//Bind the DataGrid to a table in the DataSet
				dgFTStatus.BeginInit();
				//formatting grid
				// Before the DataSource: Mono's grid otherwise edits the first cell in a default
				// column, and no reload hides that column's edit box with its old text.
				CreateGridStyle(dgFTStatus);
				// Binding to the table object makes BindingContext[DataSource, DataMember] in the
				// handlers return the manager that tracks the grid's current row. The assignment
				// also raises DataSourceChanged.
				dgFTStatus.DataSource=this.dsFTStatus.Tables["Status"];
				dgFTStatus.EndInit(); 

			}
			catch (Exception ex)
			{
				FrmFCActivity.LogLine("Exception LoadDataGrid():" + ex.ToString());
				MessageBox.Show(MultiLang.LocalizedStrings.ml_string(173, "Sorry, an error occurred while processing your request.  Please try again later."),
					MultiLang.LocalizedStrings.ml_string(174, "FileCourier - FTStatus Window Error"));
				this.Close();
			}
		}
		

		/// <summary>
		/// Same sequence as LoadDataGrid, but without CreateGridStyle, because the style is already
		/// installed. Failures are only logged, with no message box and no close, so a failing
		/// timer tick leaves the previous rows on screen.
		/// </summary>
		private void ReLoadDataGrid()
		{
			try
			{
				strconn = FTDataBase.GetStrConn();
				frmFTStatusInst = new FendaLix.AccessDB.tblApplInstance(strconn,"FCAdmin");

				// update the state of fileTickets based upon ExpiryDate
				tblFileTicket.UpdateFileTicketState(strconn,frmFTStatusInst.ApplicationInstanceID);

				//Bind the DataGrid to a table in the DataSet
				dgFTStatus.BeginInit();
				// Mono's grid keeps its selected rows across a new DataSource, and a click then fails on a row that is gone.
				for (int i = 0; i < this.dsFTStatus.Tables["Status"].Rows.Count; i++)
					dgFTStatus.UnSelect(i);
				// Rows are unselected by index in the old table before it is replaced. The count
				// therefore comes from the data the grid is still showing.
				this.dsFTStatus=tblFileTicket.GetAllStatus(strconn);
				// A new table object replaces the old one, which raises DataSourceChanged. That
				// handler rehooks ItemChanged to the new table's currency manager.
				dgFTStatus.DataSource=this.dsFTStatus.Tables["Status"];

				dgFTStatus.EndInit(); 

			}
			catch (Exception ex)
			{
				FrmFCActivity.LogLine("Exception in ReLoadDataGrid():" + ex.ToString());
			}
		}

		/// <summary>
		/// Loads the courier settings, the ticket, the user preferences and the ticket's file
		/// record. The same eight placeholders are then replaced in the subject, body and
		/// attachment templates. Replace is case-sensitive, so "!filename!" stays as typed.
		/// Example: the subject template "FileTicket !FILETICKET_ID!: !FILENAME!" for ticket 42
		/// with file report.pdf becomes "FileTicket 42: report.pdf".
		/// </summary>
		private void LaunchEmail(string strFileTicketID)
		{
			tblFileCourier ftc=new tblFileCourier(strconn,this.frmFTStatusInst.ApplicationInstanceID);
			// Convert.ToInt32 throws on a non-numeric ID, and mnuFTStatus_Send_Click catches that.
			tblFileTicket ft=new tblFileTicket(strconn,this.frmFTStatusInst.ApplicationInstanceID,Convert.ToInt32(strFileTicketID));
			tblUserPref up=new tblUserPref(strconn,this.frmFTStatusInst.ApplicationInstanceID); 
			tblFile f=new tblFile(strconn,this.frmFTStatusInst.ApplicationInstanceID,ft.File_ID);  

			// Setup the email subject
			string strEmailSubject=ftc.EmailSubject.Replace("!FIRSTNAME!",up.W_FirstName);
			strEmailSubject=strEmailSubject.Replace("!LASTNAME!",up.W_LastName); 
			strEmailSubject=strEmailSubject.Replace("!DESCRIPTION!",ft.Description);
			strEmailSubject=strEmailSubject.Replace("!FILETICKET_ID!",ft.FileTicket_ID.ToString());
			strEmailSubject=strEmailSubject.Replace("!FILETICKET!",ft.DownloadLink);
			// DateTime.ToString() with no format uses the current culture, so the date text in the
			// message follows the machine's regional settings.
			strEmailSubject=strEmailSubject.Replace("!CREATEDATETIME!",ft.CreateDateTime.ToString());
            strEmailSubject = strEmailSubject.Replace("!EXPIRYDATETIME!", ft.ExpiryDateTime.ToString());
			strEmailSubject=strEmailSubject.Replace("!FILENAME!",f.NameExt);
 
			// Setup the email body
			string strEmailBody =ftc.EmailBody.Replace("!FIRSTNAME!",up.W_FirstName);
			strEmailBody=strEmailBody.Replace("!LASTNAME!",up.W_LastName); 
			strEmailBody=strEmailBody.Replace("!DESCRIPTION!",ft.Description);
			strEmailBody=strEmailBody.Replace("!FILETICKET_ID!",ft.FileTicket_ID.ToString());
			strEmailBody=strEmailBody.Replace("!FILETICKET!",ft.DownloadLink);
			strEmailBody=strEmailBody.Replace("!CREATEDATETIME!",ft.CreateDateTime.ToString());
            strEmailBody = strEmailBody.Replace("!EXPIRYDATETIME!", ft.ExpiryDateTime.ToString());
			strEmailBody=strEmailBody.Replace("!FILENAME!",f.NameExt);
 
			// Setup the email attachment
			string strEmailAttachment =ftc.EmailAttachment.Replace("!FIRSTNAME!",up.W_FirstName);
			strEmailAttachment=strEmailAttachment.Replace("!LASTNAME!",up.W_LastName); 
			strEmailAttachment=strEmailAttachment.Replace("!DESCRIPTION!",ft.Description);
			strEmailAttachment=strEmailAttachment.Replace("!FILETICKET_ID!",ft.FileTicket_ID.ToString());
			strEmailAttachment=strEmailAttachment.Replace("!FILETICKET!",ft.DownloadLink);
			strEmailAttachment=strEmailAttachment.Replace("!CREATEDATETIME!",ft.CreateDateTime.ToString());
            strEmailAttachment = strEmailAttachment.Replace("!EXPIRYDATETIME!", ft.ExpiryDateTime.ToString());
			strEmailAttachment=strEmailAttachment.Replace("!FILENAME!",f.NameExt);

			// Email attachments
			string fileName = @"FileTicket.htm";

			// Use easyMapi 
			EasyMAPI mapi;
            // A failure while opening the mail client goes on to the Send menu's own error
            // message.
            mapi = new EasyMAPI(this.Handle, strEmailSubject, strEmailBody,strEmailAttachment,fileName, true);    			    

		}

		/// <summary>
		/// Opens the stored file of the current row with the program Windows associates with its
		/// extension. With no rows there is no file to open, and nothing is done.
		/// </summary>
		private void ViewFile()
		{
			// Indexing BindingContext with the grid's own DataSource and DataMember returns the
			// manager whose Current is the row the grid marks as current.
			BindingManagerBase bmt = this.BindingContext[dgFTStatus.DataSource, dgFTStatus.DataMember];
			if (bmt.Count == 0)
				return;
			// Current is a DataRowView because the grid is bound to a DataTable, whose list items
			// are views of its rows.
			DataRowView curt = bmt.Current as DataRowView;
			
			// Get the FileTicket_ID to know which FileTicket to download
			string strFileTicketID = curt.Row["ID"].ToString();
                    
			// This local shadows the strconn field. ViewFile looks up its own connection and
			// instance, so it does not depend on the fields set by the loads.
			string strconn=FTDataBase.GetStrConn();
			tblApplInstance instTT = new tblApplInstance(strconn,"FCAdmin");
            tblFileTicket ft = new tblFileTicket(strconn, instTT.ApplicationInstanceID, Convert.ToInt32(strFileTicketID));  
			tblFile fi=new tblFile(strconn,instTT.ApplicationInstanceID,ft.File_ID);

			// The file opened is the one named by the file record's SavedName.
			string sFileFullName=fi.SavedName; 

			ProcessStartInfo si=new ProcessStartInfo();
			si.FileName=sFileFullName;
			si.UseShellExecute=true;
			// Mono 6.8 gives the shell only executables, never a document: hand it to xdg-open there, with a Unix path.
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				si.FileName = "xdg-open";
				// Backslashes become slashes, and the path is wrapped in quotes so that spaces
				// survive. For example, files\my doc.pdf becomes "files/my doc.pdf".
				si.Arguments = "\"" + sFileFullName.Replace('\\', '/') + "\"";
			}
			try
			{
				// A missing file or a missing program for the extension makes Process.Start throw.
				// The catch below reports the path instead of letting the exception escape.
				Process p = Process.Start(si); 
			}
			catch
			{
				MessageBox.Show(MultiLang.LocalizedStrings.ml_string(175, "File: ")+sFileFullName +"\n" +MultiLang.LocalizedStrings.ml_string(177, "Cannot be viewed"),MultiLang.LocalizedStrings.ml_string(178, "FileCourier - View"));
			}
		}


		private void FrmFTStatus_Load(object sender, System.EventArgs e)
		{
			// The grid is filled only once the form loads, so the handle-time DataSourceChanged
			// raised earlier sees a null dataset and returns.
			this.LoadDataGrid();        
		}

		private void mnuFTStatus_Exit_Click(object sender, System.EventArgs e)
		{
			this.Close();         
		}

		private void mnuFTStatus_Refresh_Click(object sender, System.EventArgs e)
		{
			// Both the menu and the timer call the same reload, so a manual refresh gives the same
			// result as a timed one.
			ReLoadDataGrid();
		}

		private void tRefresh_Tick(object sender, System.EventArgs e)
		{
			ReLoadDataGrid();
		}

		/// <summary>
		/// Only a double-click on a row header opens the file. Double-clicks on cells or column
		/// headers do nothing. Any exception, including one from ViewFile, closes the form after
		/// logging it.
		/// </summary>
		private void dgFTStatus_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{ 
				// HitTest expects grid client coordinates, and GridClickPoint must hold the last
				// click in those coordinates.
				DataGrid.HitTestInfo hti = dgFTStatus.HitTest(GridClickPoint);
				if(hti.Type == DataGrid.HitTestType.RowHeader)
				{
					 ViewFile();
				}
			}   
			catch(Exception ex)
			{
				FrmFCActivity.LogLine("Exception in dgFTStatus_DoubleClick(): " + ex.ToString());
				MessageBox.Show(MultiLang.LocalizedStrings.ml_string(173, "Sorry, an error occurred while processing your request.  Please try again later."),
					MultiLang.LocalizedStrings.ml_string(174, "FileCourier - FTStatus Window Error"));
				this.Close();
			}
		}

		private void mnuFTStatus_View_Click(object sender, System.EventArgs e)
		{
			ViewFile();
		}
 
		/// <summary>
		/// Asks once for confirmation, then collects the ticket IDs to cancel. Only READY rows
		/// among the selected rows are collected. If nothing is selected, the current row is used.
		/// Each collected ticket is marked CANCELED and its cached copy is dropped. A ticket with
		/// an active download needs a second confirmation.
		/// </summary>
		private void mnuFTStatus_Cancel_Click(object sender, System.EventArgs e)
		{			
			FileTicketIdentity ftCachedID_=null; 
			FTDataBase myFTdb = new FTDataBase();  
			// Parsed before any prompt. The same issuer ID tags every cache-delete request sent in
			// the loop below.
			long IssuerID_=long.Parse(myFTdb.ThisFileCourier.FileCourier_ID);

			string sCancel= MultiLang.LocalizedStrings.ml_string(179, "Note:  Cancelling a FileTicket prevents it from transferring its file." +
				"Do you want to continue?");
			string sCaption =  MultiLang.LocalizedStrings.ml_string(180, "FileCourier - Cancel FileTicket");  
			MessageBoxButtons buttons =MessageBoxButtons.YesNo;
			DialogResult result;

			// Displays the MessageBox.
			result = MessageBox.Show(
				this,     
				sCancel,
				sCaption, 
				buttons,
				MessageBoxIcon.Question, 
				MessageBoxDefaultButton.Button1); 
	
			if(result == DialogResult.Yes)	
			{
				StringCollection scFileTicket;
				scFileTicket = new StringCollection(); 
					 
				BindingManagerBase bmt = this.BindingContext[dgFTStatus.DataSource, dgFTStatus.DataMember];
				DataRowView curt = bmt.Current as DataRowView;
				int iposCurt=bmt.Position;
				int NoSel=0;
				// Every row is checked, so selected rows scrolled out of view are collected too.
				for (int i= 0; i < bmt.Count; i++ )
				{
					// Moving Position to row i makes Current that row. As a side effect, the
					// grid's current row ends on the last selected row. Example: rows 1 (READY)
					// and 3 (CANCELED) are selected. Row 1's ID is collected, row 3 is only
					// logged, and NoSel becomes 2.
					if (dgFTStatus.IsSelected(i))
					{
						bmt.Position=i;
						curt = (DataRowView)bmt.Current;
                        if (curt.Row["StateID"].ToString().Equals("READY"))
                        {
                            scFileTicket.Add(curt.Row["ID"].ToString());
                        }
                        else
                        {
                            FrmFCActivity.LogLine("FileTicket " + curt.Row["ID"].ToString() + " will not be canceled since it current state is:" + curt.Row["StateID"].ToString());        
                        }
						// Every selected row is counted, whatever its state. Comparing NoSel with
						// the collected count shows whether some were skipped.
						NoSel=NoSel+1;
					}
				}
				
				// Outcomes: with some READY rows among several selections and some skipped, the
				// user is told that only READY ones are cancelled. When rows are selected but none
				// are READY, the list stays empty and nothing is cancelled. When nothing is
				// selected, the current row is added without any state check.
				if (scFileTicket.Count > 0)
				{
					if (NoSel==1)
					{
					}
					else
					{
						if (scFileTicket.Count < NoSel)
							MessageBox.Show(MultiLang.LocalizedStrings.ml_string(181, "Only the FileTickets that are in the READY state will be cancelled"),
								MultiLang.LocalizedStrings.ml_string(182, "FileCourier - Cancel FileTickets"));
					}
				}
				else if (NoSel == 0)
				{
					// With no row selected, the current row is the one to cancel.
					scFileTicket.Add(curt.Row["ID"].ToString());
				}
 
				for (int i=0;i < scFileTicket.Count;i++)
				{
					// Simulate IsActivityExisting(ft.FileTicket_ID, "Download"))
					// all cancel checking activities are done within the FileCourierWrite class
					DataSet ds = FrmFCActivity.GetActiveDownloads(scFileTicket[i]);  
					if (ds.Tables["Activity"].Rows.Count>0)
					{
 						sCancel= MultiLang.LocalizedStrings.ml_string(183, "Someone is using the FileTicket ") + scFileTicket[i] +   
							MultiLang.LocalizedStrings.ml_string(184, " right now. Do you want to stop the current transfer and cancel this FileTicket?");
						sCaption =  MultiLang.LocalizedStrings.ml_string(180, "FileCourier - Cancel FileTicket");  
						buttons =MessageBoxButtons.YesNo;
	
						// Displays the MessageBox.
						result = MessageBox.Show(
							this,     
							sCancel,
							sCaption, 
							buttons,
							MessageBoxIcon.Warning, 
							MessageBoxDefaultButton.Button1); 
					
						// Yes removes each active transfer by the first field of its activity row
						// before the ticket is cancelled. No skips only this ticket, and the loop
						// moves on to the next one.
						if (result == DialogResult.Yes)
						{  
							for (int j=0;j < ds.Tables["Activity"].Rows.Count;j++)
								FrmFCActivity.ActivityRemove((string)ds.Tables["Activity"].Rows[j].ItemArray[0],true);  
						}
						else
						{
							continue;
						}
  
					}

                    try
                    {
                        // mark the FileTicket as canceled in the FileCourier database
                        tblFileTicket ft = new tblFileTicket(strconn, frmFTStatusInst.ApplicationInstanceID, Convert.ToInt32(scFileTicket[i]));  
                        // The state change is made through the setter of the freshly loaded
                        // record, and the success line is logged right after it.
                        ft.FileTicketState_ID = "CANCELED"; 
                        FrmFCActivity.LogLine("FileTicket " + scFileTicket[i] + " canceled successfully.");

                        // OK, now let's call the webservice to remove the cached file.
                        ftCachedID_ = new FileTicketIdentity();
                        ftCachedID_.IssuerID = IssuerID_;
                        ftCachedID_.FileID = Convert.ToInt64(scFileTicket[i]); 
                        // Errors from the CancelCache call itself are swallowed inside
                        // DeleteCachedFile, so they never reach the catch below. The ticket is
                        // already marked CANCELED either way.
                        DeleteCachedFile(ftCachedID_); 
 					}
					catch (Exception ex)
					{
						FrmFCActivity.LogLine("FileTicket " + scFileTicket[i] + " failed to cancel with the following exception:" + ex.ToString());  
						MessageBox.Show("Sorry, cannot cancel FileTicket" + scFileTicket[i],"FileCourier - Cancel Error"); 
					}
				}
				// A single reload after the whole loop, so the grid shows all cancellations at
				// once.
				ReLoadDataGrid(); 					  
			}
		}

		    /// <summary>
		    /// Two steps gate the cleanup: the Yes/No prompt, then a save dialog for the report
		    /// path. Cancelling either one leaves the tickets untouched. The grid is reloaded after
		    /// both success and failure, but not when the dialog is dismissed.
		    /// </summary>
		    private void mnuFTStatus_Archive_Click(object sender, System.EventArgs e)
		    {
			    string sArchivePurge= MultiLang.LocalizedStrings.ml_string(185, "You are about to remove all canceled, expired, and completed FileTickets. This cleanup will free up disk space.  Do you want to continue?");
			    string sCaption =  MultiLang.LocalizedStrings.ml_string(186, "FileCourier - Cleanup expired FileTickets");  
			    MessageBoxButtons buttons =MessageBoxButtons.YesNo;
			    DialogResult result;

			    // Displays the MessageBox.
			    result = MessageBox.Show(
				    this,     
				    sArchivePurge,
				    sCaption, 
				    buttons,
				    MessageBoxIcon.Question, 
				    MessageBoxDefaultButton.Button1); 
	
			    if(result == DialogResult.Yes)
			    {
				    // displays a save file dialog
                    System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
				    saveFileDialog1.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) ;
					// Pairs of display text and patterns. With no FilterIndex set, the first
					// entry, All Files, is the one selected.
					saveFileDialog1.Filter = "All Files(*.*)|*.*|Audio file (*.wav;*.snd;*.avi;*.aif;*.aifc;*.wma;*.mp3)|*.wav;*.snd;*.avi;*.aif;*.aifc;*.wma;*.mp3|Movie file (*.mpeg;*.mpg;*m1v;*.mp2;*.mpa;*.mpe)|*.mpeg;*.mpg;*m1v;*.mp2;*.mpa;*.mpe|Video file (*.avi;*.wmv)|*.avi;*.wmv|Image file (*.alb;*.art;*.bmp;*.cdr;*.cdt*;*.cdx;*.cil;*.cmp;*.cmv;*.cmx;*.cpr;*.cpt;*.cpx;*.cut;*.dbx;*.dib;*.fpx;*.gal;*.icb;*.ima;*.img;*.jff;*.jif;*.jpeg;*.jpg;*.jtt;*.kdc;*.lbm;*.m3d;*.mac;*.pbm;*.pcd;*.pcl;*.pct;*.pcx;*.pgl;*.pgm;*.pic;*.png;*.put;*.qad;*.raw;*.shb;*.shw;*.tga;*.tif;*.tiff;*.vsd;*.wil)|*.alb;*.art;*.bmp;*.cdr;*.cdt*;*.cdx;*.cil;*.cmp;*.cmv;*.cmx;*.cpr;*.cpt;*.cpx;*.cut;*.dbx;*.dib;*.fpx;*.gal;*.icb;*.ima;*.img;*.jff;*.jif;*.jpeg;*.jpg;*.jtt;*.kdc;*.lbm;*.m3d;*.mac;*.pbm;*.pcd;*.pcl;*.pct;*.pcx;*.pgl;*.pgm;*.pic;*.png;*.put;*.qad;*.raw;*.shb;*.shw;*.tga;*.tif;*.tiff;*.vsd;*.wil|Word file (*.doc)|*.doc|Excel file (*.xl*;*.xls;*.xla;*.xlt;*.xlm;*.xlc;*.xlw)|*.xls;*.xla;*.xlt;*.xlm;*.xlc;*.xlw|Text file (*.txt;*.prn;*.csv)|*.txt;*.prn;*.csv|PowerPoint file (*.ppt;*.pps;*.pot;*.ppa)|*.ppt;*.pps;*.pot;*.ppa|Adobe file (*.pdf;*.api;*.psd)|*.pdf;*.api;*.psd|Executable file (*.exe)|*.exe";
					saveFileDialog1.Title = MultiLang.LocalizedStrings.ml_string(187, "Select a destination to store a report on removed FileTickets.");
                    // Suggested name for the report. The user can change both the name and the
                    // folder before it is passed on.
                    saveFileDialog1.FileName = "FileTicketArchive.csv"; 

				    if(saveFileDialog1.ShowDialog() == DialogResult.OK)
				    {
					    try
					    {
						    // The chosen path and the instance ID go to tblFileTicket, which
						    // performs the cleanup. Any exception it throws is logged and reported
						    // below.
						    tblFileTicket.ArchiveInactiveFileTickets(strconn,this.frmFTStatusInst.ApplicationInstanceID, saveFileDialog1.FileName);
						    MessageBox.Show(MultiLang.LocalizedStrings.ml_string(188, "FileTickets cleanup completed successfully."),MultiLang.LocalizedStrings.ml_string(189, "FileCourier FileTicket Cleanup"));
					    }
					    catch(Exception ex)
					    {
						    FrmFCActivity.LogLine("FileTicket cleanup failed with the following exception:" + ex.ToString());
						    MessageBox.Show(MultiLang.LocalizedStrings.ml_string(191, "Sorry, the FileTickets failed to cleanup correctly"),MultiLang.LocalizedStrings.ml_string(192, "FileCourier - Cleanup Error"));
					    }
					    ReLoadDataGrid();
				    }
			    }
		    }

		private void mnuFTStatus_About_Click(object sender, System.EventArgs e)
		{
			About frm=new About();
			// Shown modally with this form as owner, so the status window is blocked until About
			// closes.
			frm.ShowDialog(this);
		}

		/// <summary>
		/// Works on the current row only, and only when its hidden StateID is PWLOCKED. Yes sets
		/// the state to READY, resets InvalidPwdCount to 0 and reloads. No and Cancel both leave
		/// the ticket unchanged. With an empty table Current is null, and the outer catch shows the
		/// unlock error.
		/// </summary>
		private void mnuFTStatus_Unlock_Click(object sender, System.EventArgs e)
		{
		try
			{	 
				BindingManagerBase bmt = this.BindingContext[dgFTStatus.DataSource, dgFTStatus.DataMember];
				DataRowView curt = bmt.Current as DataRowView;

				// Get the FileTicket_ID to know which FileTicket to unlock
				string strFileTicketID = curt.Row["ID"].ToString();
				// Read from the hidden StateID column, not from the displayed Status text.
				string myFileTicketState = curt.Row["StateID"].ToString();
				string myFileName = curt.Row["File Name"].ToString();
 
				if (myFileTicketState.Equals("PWLOCKED"))
				{
					string sMsg = MultiLang.LocalizedStrings.ml_string(193, "This FileTicket is temporarily locked because too many invalid passwords were tried.") + 
						MultiLang.LocalizedStrings.ml_string(194, "Do you want to unlock this FileTicket to allow file transfers?");
					string sCaption =  MultiLang.LocalizedStrings.ml_string(195, "FileCourier - Unlock FileTicket");  
					MessageBoxButtons buttons =MessageBoxButtons.YesNoCancel;
					DialogResult result;

					// Displays the MessageBox.
					result = MessageBox.Show(
						this,     
						sMsg,
						sCaption, 
						buttons,
						MessageBoxIcon.Question, 
						MessageBoxDefaultButton.Button1); 
	
					if(result == DialogResult.Yes)	
					{
						try
						{
							tblFileTicket ft = new tblFileTicket(strconn, frmFTStatusInst.ApplicationInstanceID, Convert.ToInt32(strFileTicketID));  
							ft.FileTicketState_ID = "READY";  
							ft.InvalidPwdCount = 0;  
							ReLoadDataGrid();
						}
						catch (Exception ex)
						{
							FrmFCActivity.LogLine("FileTicket failed to unlock with the following exception:" + ex.ToString());  
							MessageBox.Show(MultiLang.LocalizedStrings.ml_string(196, "Sorry, cannot unlock this FileTicket"),
								MultiLang.LocalizedStrings.ml_string(197, "FileCourier - Unlock Error")); 
						}
					}
				}
				else
				{
					MessageBox.Show(MultiLang.LocalizedStrings.ml_string(198, "This FileTicket cannot be unlocked since it is currently not locked."),
						MultiLang.LocalizedStrings.ml_string(199, "FileCourier - Unlock")); 
					return;
				}  
			}
			catch (Exception ex)
			{
				FrmFCActivity.LogLine("FileTicket failed to unlock with the following exception:" + ex.ToString());  
				MessageBox.Show(MultiLang.LocalizedStrings.ml_string(196, "Sorry, cannot unlock this FileTicket"),
					MultiLang.LocalizedStrings.ml_string(197, "FileCourier - Unlock Error")); 
			}
		}

		private void mnuFTStatus_FTStatusHelp_Click(object sender, System.EventArgs e)
		{
			FileInfo fi = new FileInfo(Application.ExecutablePath);
            // The help file is expected next to the executable. The path is joined with a
            // backslash separator.
            string fcHelpPath=fi.DirectoryName + @"\" + FCHELPNAME;

			// Opens the given topic page inside the compiled help file.
			Help.ShowHelp(this, fcHelpPath, @"viewingyourfileticketsstatus.htm");
		}

		/// <summary>
		/// Uses the current row only, not the selected rows. Any failure in building the message or
		/// opening the mail client, including a non-numeric ID, ends in the single send error
		/// message.
		/// </summary>
		private void mnuFTStatus_Send_Click(object sender, System.EventArgs e)
		{
			try
			{
				BindingManagerBase bmt = this.BindingContext[dgFTStatus.DataSource, dgFTStatus.DataMember];
				DataRowView curt = bmt.Current as DataRowView;

				// Get the FileTicket_ID to know which FileTicket to send
				string strFileTicketID = curt.Row["ID"].ToString();   
                LaunchEmail(strFileTicketID); 
			}
			catch (Exception ex)
			{
				FrmFCActivity.LogLine("FileTicket failed to start email program.  Exception:" + ex.ToString());
				MessageBox.Show(MultiLang.LocalizedStrings.ml_string(200, "Sorry, cannot send this FileTicket"),
					MultiLang.LocalizedStrings.ml_string(201, "FileCourier - Send Error")); 
			}

		}

		/// <summary>
		/// Recomputed each time the Tools menu opens, from the current row and the whole table.
		/// With rows present: View is enabled, Cancel and Send only for READY, Unlock only for
		/// PWLOCKED, and Archive if any row is neither READY nor PWLOCKED. With no rows, everything
		/// except View is disabled, and View keeps its last state; ViewFile itself returns on an
		/// empty table.
		/// </summary>
		private void mnuFTStatus_Tools_Popup(object sender, System.EventArgs e)
		{
			// Validate if there is any filetickets to manage

			try
			{
				BindingManagerBase bmt = this.BindingContext[dgFTStatus.DataSource, dgFTStatus.DataMember];
				if (bmt.Count>0)
				{
					DataRowView curt = bmt.Current as DataRowView;
					string myFileTicketState = curt.Row["StateID"].ToString();  

					if (bmt.Position >= 0)
					{
						this.mnuFTStatus_View.Enabled=true;
						// Cancel is enabled from the current row's state, although the Cancel
						// handler filters the selected rows by state on its own.
						if (myFileTicketState.Equals("READY"))
						{
							this.mnuFTStatus_Cancel.Enabled=true;
							this.mnuFTStatus_Send.Enabled=true; 
						}
						else
						{
							this.mnuFTStatus_Cancel.Enabled=false;
							this.mnuFTStatus_Send.Enabled=false; 
						}
						if (myFileTicketState.Equals("PWLOCKED"))
							this.mnuFTStatus_Unlock.Enabled=true; 
						else
							this.mnuFTStatus_Unlock.Enabled=false; 
					}

					bool bArchiveEnabled=false;

					// Scans the full table, not the grid's view, and stops at the first match.
					// Example: states READY, PWLOCKED, CANCELED set the flag at index 2.
					for(int i=0;i < this.dsFTStatus.Tables["Status"].Rows.Count;i++)	
					{
						// The state is read by its column name, StateID, from GetAllStatus.
						if (this.dsFTStatus.Tables["Status"].Rows[i]["StateID"].ToString() != "READY" && 
							this.dsFTStatus.Tables["Status"].Rows[i]["StateID"].ToString() != "PWLOCKED")
						{
							bArchiveEnabled=true;
							break;
						}							
					}

					if (bArchiveEnabled)
						this.mnuFTStatus_Archive.Enabled = true;
					else
						this.mnuFTStatus_Archive.Enabled = false;
				}
				else
				{
					this.mnuFTStatus_Cancel.Enabled=false;
					this.mnuFTStatus_Send.Enabled=false; 
					this.mnuFTStatus_Unlock.Enabled=false;
					this.mnuFTStatus_Archive.Enabled=false;  
				}

			}
			catch (Exception ex)
			{
				FrmFCActivity.LogLine("The FileTicket status window menu threw exception:" + ex.ToString());
				MessageBox.Show(MultiLang.LocalizedStrings.ml_string(202, "Sorry, the FileTicket status window is having problems.  Please close the window and try again."),
					MultiLang.LocalizedStrings.ml_string(203, "FileCourier - FileTicket Status Window Error"));
			}
		}

#region "Grid Events"

        /// <summary>
        /// Does nothing unless bUpdating is true. When it is set, the rows are scanned for the ID
        /// of currentRowView and the position moves to the matching row, then the flag is cleared.
        /// The loop does not break, so with duplicate IDs the last match wins. An exception here
        /// closes the form.
        /// </summary>
        private void myDataTableCurrencyManager_ItemChanged(object sender,
            ItemChangedEventArgs args)
        {
            // we don't need to worry about deleting:
            // the binding manager for the data-bound control will do it for us
            // we wouldn't want to respond to our own updates

            try
            {
                if (!bUpdating)
                {
                    return;
                }
                else
                {

                    // we need to catch the changes in the data table and then
                    // change the grid to match this one
                    CurrencyManager dataTableCM = (CurrencyManager)
                        dgFTStatus.BindingContext[this.dsFTStatus.Tables["Status"]];

                    for (int i = 0; i < dataTableCM.Count; i++)
                    {
                        if (((DataRowView)dataTableCM.List[i]).Row["ID"].ToString().Equals(currentRowView["ID"].ToString()))
                            dataTableCM.Position = i;
                    }

                    // OK, all updates have been propagated so
                    // change the bupdating flag and return
                    bUpdating = false;
                } 
            }
            catch (Exception ex)
            {
                FrmFCActivity.LogLine("Exception in myDataTableCurrencyManager_ItemChanged(): " + ex.ToString());
                MessageBox.Show(MultiLang.LocalizedStrings.ml_string(173, "Sorry, an error occurred while processing your request.  Please try again later."),
                    MultiLang.LocalizedStrings.ml_string(174, "FileCourier - FTStatus Window Error"));
                this.Close();
            }
        }

        private void dgFTStatus_DataSourceChanged(object sender, EventArgs e)
        {
            // Mono raises this when the grid's window is made, before Load has read the tickets.
            if (this.dsFTStatus == null)
                return;
            // Mono's read-only grid edits the "new" row of an empty table when it gets focus, and fails: the table takes no new rows.
            this.dsFTStatus.Tables["Status"].DefaultView.AllowNew = false;
            // The old handler is removed while dataTableCM still points at the old manager.
            // Reassigning dataTableCM first would make the removal target the new one.
            if (OldItemChangedEventHandler != null)
                dataTableCM.ItemChanged -= OldItemChangedEventHandler;

            // Indexing the grid's BindingContext with the table returns the manager for that
            // table, the same one the grid uses.
            dataTableCM = (CurrencyManager)dgFTStatus.BindingContext[this.dsFTStatus.Tables["Status"]];
            OldItemChangedEventHandler = new ItemChangedEventHandler(myDataTableCurrencyManager_ItemChanged);
            dataTableCM.ItemChanged += OldItemChangedEventHandler;
        }

        

        /// <summary>
        /// Asks the courier web service to drop the cached copy of a cancelled ticket. The endpoint
        /// is read from the app setting "Lanvitra.CourierService".
        /// </summary>
        private void DeleteCachedFile(FileTicketIdentity ftID_)
        {
            // Read on every call, so a changed setting takes effect on the next cancellation.
            string svcURL = System.Configuration.ConfigurationSettings.AppSettings["Lanvitra.CourierService"];

            CourierService cs = new CourierService();
            cs.Url = svcURL;

            try
            {
                // Every exception from the call is ignored, so the caller carries on as though the
                // cache was dropped.
                cs.CancelCache(ftID_);
            }
            catch (Exception)
            { }                
        }

#endregion //"Grid Events"

	}
}
