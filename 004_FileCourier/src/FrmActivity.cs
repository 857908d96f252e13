/*
 * Shows the calling form's shared transfer activity in a read-only grid. On Load it subscribes to
 * the change events of the currency manager for the caller's LDSActivity data set. It then builds
 * a local data set holding an idle row, applies a column style and fills the grid once. Each later
 * change posts populateDataGrid through BeginInvoke, and that method rebuilds the grid from
 * GetCopy. Dispose removes the handlers. frmCallingForm must be an FrmFCActivity, because Load,
 * Dispose and the handlers cast it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace FileCourier
{
	public class FrmActivity : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Form frmCallingFormRef;
		/// <summary>
		/// Shared by all instances. The constructor keeps an existing instance while it is still
		/// created and restores it to Normal state; otherwise the field points at the new one.
		/// </summary>
		public static Form thewindowref;
		private System.Windows.Forms.DataGrid dgActivity;
        private DelegateActivity onActivity;
		private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Data.DataSet dsDownloadActivity;
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Placeholder row of seven values. Load adds it to the local data set, and
        /// populateDataGrid adds it when the shared Activity table has no rows.
        /// </summary>
        private object[] IDLEROWOBJ = LockedDataSet.MakeBlankRow("0", "-", "-", "<idle>", "-", null, "-");
        
		public FrmActivity(System.Windows.Forms.Form frmCallingForm)
		{
			InitializeComponent();

            //To provide interprocess activity readouts to the GUI
            onActivity = new DelegateActivity(this.populateDataGrid); 

            // Kept for the casts to FrmFCActivity in Load, Dispose and ItemChanged.
            this.frmCallingFormRef = frmCallingForm;
			
			//SET THE STATIC REF TO CURRENT FORM...
			if (null == thewindowref) 
				thewindowref = this;
            else if (thewindowref.Created)
                thewindowref.WindowState = FormWindowState.Normal;
			else
				thewindowref = this; //this instance is close by the user...
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// The shared activity data outlives this window: its change events no longer
				// reach it.
				System.Windows.Forms.CurrencyManager cm = (System.Windows.Forms.CurrencyManager) this.BindingContext[((FrmFCActivity)frmCallingFormRef).LDSActivity.DsFCActivity, "Activity"];
				cm.ItemChanged -= new ItemChangedEventHandler(this.ItemChanged);
				cm.ListChanged -= new System.ComponentModel.ListChangedEventHandler(this.ListChanged);
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmActivity));
			this.dgActivity = new System.Windows.Forms.DataGrid();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			((System.ComponentModel.ISupportInitialize)(this.dgActivity)).BeginInit();
			this.SuspendLayout();
			// 
			// dgActivity
			// 
			this.dgActivity.AccessibleDescription = resources.GetString("dgActivity.AccessibleDescription");
			this.dgActivity.AccessibleName = resources.GetString("dgActivity.AccessibleName");
			this.dgActivity.AllowNavigation = false;
			this.dgActivity.AllowSorting = false;
			this.dgActivity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dgActivity.Anchor")));
			this.dgActivity.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dgActivity.BackgroundImage")));
			this.dgActivity.CaptionFont = ((System.Drawing.Font)(resources.GetObject("dgActivity.CaptionFont")));
			this.dgActivity.CaptionText = resources.GetString("dgActivity.CaptionText");
			this.dgActivity.DataMember = "";
			this.dgActivity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dgActivity.Dock")));
			this.dgActivity.Enabled = ((bool)(resources.GetObject("dgActivity.Enabled")));
			this.dgActivity.Font = ((System.Drawing.Font)(resources.GetObject("dgActivity.Font")));
			this.dgActivity.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.helpProvider1.SetHelpKeyword(this.dgActivity, resources.GetString("dgActivity.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.dgActivity, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dgActivity.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.dgActivity, resources.GetString("dgActivity.HelpString"));
			this.dgActivity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dgActivity.ImeMode")));
			this.dgActivity.Location = ((System.Drawing.Point)(resources.GetObject("dgActivity.Location")));
			this.dgActivity.Name = "dgActivity";
			this.dgActivity.ReadOnly = true;
			this.dgActivity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dgActivity.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.dgActivity, ((bool)(resources.GetObject("dgActivity.ShowHelp"))));
			this.dgActivity.Size = ((System.Drawing.Size)(resources.GetObject("dgActivity.Size")));
			this.dgActivity.TabIndex = ((int)(resources.GetObject("dgActivity.TabIndex")));
			this.dgActivity.Visible = ((bool)(resources.GetObject("dgActivity.Visible")));
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = resources.GetString("helpProvider1.HelpNamespace");
			// 
			// FrmActivity
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.dgActivity);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.HelpButton = true;
			this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "FrmActivity";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.FrmActivity_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgActivity)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// This method populates the activity window...
		/// </summary>
		private void populateDataGrid(object sender,LockedDataSet lds)
		{
            // When the returned Activity table is empty, the idle row is added so that the grid
            // shows one placeholder row instead of nothing.
            DataSet activityCopy= lds.GetCopy();
            if (activityCopy.Tables["Activity"].Rows.Count == 0)
                activityCopy.Tables["Activity"].Rows.Add(this.IDLEROWOBJ);
            
            this.dsDownloadActivity.Clear();
            
			//Draw the datagrid...
            for (int f=0;f<activityCopy.Tables["Activity"].Rows.Count;f++)
            {
                // Copies the first seven columns of each row by position, so the Activity table
                // needs at least seven columns.
                object[] rowobj=new object[]{activityCopy.Tables["Activity"].Rows[f][0],
                                                activityCopy.Tables["Activity"].Rows[f][1],
                                                activityCopy.Tables["Activity"].Rows[f][2],
                                                activityCopy.Tables["Activity"].Rows[f][3],
                                                activityCopy.Tables["Activity"].Rows[f][4],
                                                activityCopy.Tables["Activity"].Rows[f][5],
                                                activityCopy.Tables["Activity"].Rows[f][6]};
                this.dsDownloadActivity.Tables["Activity"].Rows.Add(rowobj);
            }

            // The grid is rebound to the activityCopy table between BeginInit and EndInit.
            this.dgActivity.BeginInit();
            this.dgActivity.DataSource = activityCopy.Tables["Activity"];
            this.dgActivity.EndInit();
        }
		#region Form Events
		private void FrmActivity_Load(object sender, System.EventArgs e)
		{
            //Add a local event handling to the lds...
            System.Windows.Forms.CurrencyManager cm = (System.Windows.Forms.CurrencyManager) this.BindingContext[((FrmFCActivity)frmCallingFormRef).LDSActivity.DsFCActivity, "Activity"];
            // Change events come from the calling form's shared data set, until Dispose. The handler
            // only posts a refresh.
            cm.ItemChanged += new ItemChangedEventHandler(this.ItemChanged);
            // Mono raises ItemChanged for a changed percent only while the row is being edited: ListChanged tells of it.
            cm.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.ListChanged);
	
            // The local data set gets the idle row before it is bound, so the grid has content
            // even before the first populate.
            this.dsDownloadActivity = LockedDataSet.MakeDataSet("DsActivityForm");
		    this.dsDownloadActivity.Tables["Activity"].Rows.Add(this.IDLEROWOBJ); 
            this.dgActivity.DataSource = this.dsDownloadActivity.Tables["Activity"];
            
            // The style is added before populating. Its Activity mapping then applies to whichever
            // table named Activity is bound, and the grid shows only the five styled columns.
            this.CreateGridStyle(this.dgActivity);
            // Passes Load's sender, which populateDataGrid does not use.
            this.populateDataGrid(sender,((FrmFCActivity)frmCallingFormRef).LDSActivity);
		}
		#endregion

        private void ItemChanged(object sender,ItemChangedEventArgs e)
        {
            // Change events can be raised off the window's thread. The refresh is therefore posted
            // with BeginInvoke and later reads the current LDSActivity. e is unused, which lets
            // ListChanged pass null.
            this.BeginInvoke(onActivity,new object[]{this,((FrmFCActivity)frmCallingFormRef).LDSActivity});
        }

        private void ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // Only item changes lead to a refresh. Adds, deletes and resets reported here do not.
            if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemChanged)
                this.ItemChanged(sender, null);
        }

        private void CreateGridStyle(DataGrid dg)
        {
            // Checking the mapping name keeps a second call from adding a duplicate Activity
            // style.
            if (!dg.TableStyles.Contains("Activity")) 
			{
                DataGridTableStyle gts1 = new DataGridTableStyle();
                gts1.MappingName="Activity";

                gts1.PreferredRowHeight = 22;
                gts1.AlternatingBackColor = Color.LightGray;

                System.Windows.Forms.DataGridTextBoxColumn dgIDCol = new System.Windows.Forms.DataGridTextBoxColumn();
                dgIDCol.HeaderText = "ID";
                // Each MappingName must match a column name in the Activity table for that column
                // to appear.
                dgIDCol.MappingName = "ID";
                dgIDCol.NullText = string.Empty;
                // The five column widths add up to 406 pixels: 40, 118, 148, 60 and 40.
                dgIDCol.Width=40;
                dgIDCol.Alignment = HorizontalAlignment.Center;

                DataGridTextBoxColumn dgFileCol = new DataGridTextBoxColumn();
                dgFileCol.HeaderText = "File Name";
                dgFileCol.MappingName = "File";
                dgFileCol.NullText = string.Empty;
                dgFileCol.Width=118;

                System.Windows.Forms.DataGridTextBoxColumn dgDescCol = new System.Windows.Forms.DataGridTextBoxColumn();
                dgDescCol.HeaderText = "Description";
                dgDescCol.MappingName = "Description";
                dgDescCol.NullText = string.Empty;
                dgDescCol.Width=148;

                System.Windows.Forms.DataGridTextBoxColumn dgReceiverCol = new System.Windows.Forms.DataGridTextBoxColumn();
                dgReceiverCol.HeaderText = "Receiver";
                dgReceiverCol.MappingName = "ReceiverEmail";
                // A null receiver is shown as unknown, while null values in the other columns are
                // shown as blank.
                dgReceiverCol.NullText = "unknown";
                dgReceiverCol.Width=60;

                System.Windows.Forms.DataGridTextBoxColumn dgStatusCol = new System.Windows.Forms.DataGridTextBoxColumn();
                dgStatusCol.HeaderText = "Status";
                dgStatusCol.MappingName = "Status";
                dgStatusCol.NullText = string.Empty;
                dgStatusCol.Width=40;

                gts1.GridColumnStyles.AddRange(
                    new DataGridColumnStyle[] { dgIDCol,
                                                  dgFileCol,
                                                  dgDescCol,
                                                  dgReceiverCol,
                                                  dgStatusCol});
                dg.TableStyles.Add(gts1);
            }
        }
	}
}
