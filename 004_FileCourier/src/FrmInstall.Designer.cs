using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FileCourier
{
	public partial class FrmInstall : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every layout value loads from resources; Esc triggers cmdEnter, returning Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmInstall));
			this.cmdPrev = new System.Windows.Forms.Button();
			this.cmdNext = new System.Windows.Forms.Button();
			this.cmdEnter = new System.Windows.Forms.Button();
			this.pboxPanel = new System.Windows.Forms.PictureBox();
			this.panel0 = new System.Windows.Forms.Panel();
			this.lbl0d = new System.Windows.Forms.Label();
			this.lbl0c = new System.Windows.Forms.Label();
			this.lbl0b = new System.Windows.Forms.Label();
			this.lbl0Title = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblCorpdescription = new System.Windows.Forms.Label();
			this.lblCorpURL = new System.Windows.Forms.Label();
			this.txtCorpURL = new System.Windows.Forms.TextBox();
			this.lbl1e = new System.Windows.Forms.Label();
			this.lbl1d = new System.Windows.Forms.Label();
			this.lbl1c = new System.Windows.Forms.Label();
			this.txtLastName = new System.Windows.Forms.TextBox();
			this.txtFirstName = new System.Windows.Forms.TextBox();
			this.lbl1b = new System.Windows.Forms.Label();
			this.lbl1a = new System.Windows.Forms.Label();
			this.lbl1Title = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.IamAlreadyregistered = new System.Windows.Forms.CheckBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtConfirmPassword = new System.Windows.Forms.TextBox();
			this.lbl2e = new System.Windows.Forms.Label();
			this.txtReminder = new System.Windows.Forms.TextBox();
			this.lbl2d = new System.Windows.Forms.Label();
			this.lbl2c = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.lbl2b = new System.Windows.Forms.Label();
			this.lbl2a = new System.Windows.Forms.Label();
			this.lbl2Title = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.lbl3f = new System.Windows.Forms.Label();
			this.lbl3d = new System.Windows.Forms.Label();
			this.lbl3c = new System.Windows.Forms.Label();
			this.txtDLastName = new System.Windows.Forms.TextBox();
			this.txtDFirstName = new System.Windows.Forms.TextBox();
			this.lbl3e = new System.Windows.Forms.Label();
			this.lbl3b = new System.Windows.Forms.Label();
			this.lbl3a = new System.Windows.Forms.Label();
			this.lbl3Title = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.pbarWait = new System.Windows.Forms.ProgressBar();
			this.lbl4a = new System.Windows.Forms.Label();
			this.lbl4Title = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.lbl5d = new System.Windows.Forms.Label();
			this.picTrayIcon = new System.Windows.Forms.PictureBox();
			this.lbl5c = new System.Windows.Forms.Label();
			this.lbl5b = new System.Windows.Forms.Label();
			this.lbl5a = new System.Windows.Forms.Label();
			this.lbl5Title = new System.Windows.Forms.Label();
			this.panel0.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdPrev
			// 
			this.cmdPrev.AccessibleDescription = resources.GetString("cmdPrev.AccessibleDescription");
			this.cmdPrev.AccessibleName = resources.GetString("cmdPrev.AccessibleName");
			this.cmdPrev.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdPrev.Anchor")));
			this.cmdPrev.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdPrev.BackgroundImage")));
			this.cmdPrev.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdPrev.Dock")));
			this.cmdPrev.Enabled = ((bool)(resources.GetObject("cmdPrev.Enabled")));
			this.cmdPrev.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdPrev.FlatStyle")));
			this.cmdPrev.Font = ((System.Drawing.Font)(resources.GetObject("cmdPrev.Font")));
			this.cmdPrev.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrev.Image")));
			this.cmdPrev.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdPrev.ImageAlign")));
			this.cmdPrev.ImageIndex = ((int)(resources.GetObject("cmdPrev.ImageIndex")));
			this.cmdPrev.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdPrev.ImeMode")));
			this.cmdPrev.Location = ((System.Drawing.Point)(resources.GetObject("cmdPrev.Location")));
			this.cmdPrev.Name = "cmdPrev";
			this.cmdPrev.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdPrev.RightToLeft")));
			this.cmdPrev.Size = ((System.Drawing.Size)(resources.GetObject("cmdPrev.Size")));
			this.cmdPrev.TabIndex = ((int)(resources.GetObject("cmdPrev.TabIndex")));
			this.cmdPrev.Text = resources.GetString("cmdPrev.Text");
			this.cmdPrev.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdPrev.TextAlign")));
			this.cmdPrev.Visible = ((bool)(resources.GetObject("cmdPrev.Visible")));
			this.cmdPrev.Click += new System.EventHandler(this.cmdPrev_Click);
			// 
			// cmdNext
			// 
			this.cmdNext.AccessibleDescription = resources.GetString("cmdNext.AccessibleDescription");
			this.cmdNext.AccessibleName = resources.GetString("cmdNext.AccessibleName");
			this.cmdNext.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdNext.Anchor")));
			this.cmdNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdNext.BackgroundImage")));
			this.cmdNext.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdNext.Dock")));
			this.cmdNext.Enabled = ((bool)(resources.GetObject("cmdNext.Enabled")));
			this.cmdNext.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdNext.FlatStyle")));
			this.cmdNext.Font = ((System.Drawing.Font)(resources.GetObject("cmdNext.Font")));
			this.cmdNext.Image = ((System.Drawing.Image)(resources.GetObject("cmdNext.Image")));
			this.cmdNext.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdNext.ImageAlign")));
			this.cmdNext.ImageIndex = ((int)(resources.GetObject("cmdNext.ImageIndex")));
			this.cmdNext.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdNext.ImeMode")));
			this.cmdNext.Location = ((System.Drawing.Point)(resources.GetObject("cmdNext.Location")));
			this.cmdNext.Name = "cmdNext";
			this.cmdNext.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdNext.RightToLeft")));
			this.cmdNext.Size = ((System.Drawing.Size)(resources.GetObject("cmdNext.Size")));
			this.cmdNext.TabIndex = ((int)(resources.GetObject("cmdNext.TabIndex")));
			this.cmdNext.Text = resources.GetString("cmdNext.Text");
			this.cmdNext.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdNext.TextAlign")));
			this.cmdNext.Visible = ((bool)(resources.GetObject("cmdNext.Visible")));
			this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
			// 
			// cmdEnter
			// 
			this.cmdEnter.AccessibleDescription = resources.GetString("cmdEnter.AccessibleDescription");
			this.cmdEnter.AccessibleName = resources.GetString("cmdEnter.AccessibleName");
			this.cmdEnter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdEnter.Anchor")));
			this.cmdEnter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdEnter.BackgroundImage")));
			this.cmdEnter.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdEnter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdEnter.Dock")));
			this.cmdEnter.Enabled = ((bool)(resources.GetObject("cmdEnter.Enabled")));
			this.cmdEnter.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdEnter.FlatStyle")));
			this.cmdEnter.Font = ((System.Drawing.Font)(resources.GetObject("cmdEnter.Font")));
			this.cmdEnter.Image = ((System.Drawing.Image)(resources.GetObject("cmdEnter.Image")));
			this.cmdEnter.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdEnter.ImageAlign")));
			this.cmdEnter.ImageIndex = ((int)(resources.GetObject("cmdEnter.ImageIndex")));
			this.cmdEnter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdEnter.ImeMode")));
			this.cmdEnter.Location = ((System.Drawing.Point)(resources.GetObject("cmdEnter.Location")));
			this.cmdEnter.Name = "cmdEnter";
			this.cmdEnter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdEnter.RightToLeft")));
			this.cmdEnter.Size = ((System.Drawing.Size)(resources.GetObject("cmdEnter.Size")));
			this.cmdEnter.TabIndex = ((int)(resources.GetObject("cmdEnter.TabIndex")));
			this.cmdEnter.Tag = "Cancel";
			this.cmdEnter.Text = resources.GetString("cmdEnter.Text");
			this.cmdEnter.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdEnter.TextAlign")));
			this.cmdEnter.Visible = ((bool)(resources.GetObject("cmdEnter.Visible")));
			this.cmdEnter.Click += new System.EventHandler(this.cmdEnter_Click);
			// 
			// pboxPanel
			// 
			this.pboxPanel.AccessibleDescription = resources.GetString("pboxPanel.AccessibleDescription");
			this.pboxPanel.AccessibleName = resources.GetString("pboxPanel.AccessibleName");
			this.pboxPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pboxPanel.Anchor")));
			this.pboxPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pboxPanel.BackgroundImage")));
			this.pboxPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pboxPanel.Dock")));
			this.pboxPanel.Enabled = ((bool)(resources.GetObject("pboxPanel.Enabled")));
			this.pboxPanel.Font = ((System.Drawing.Font)(resources.GetObject("pboxPanel.Font")));
			this.pboxPanel.Image = ((System.Drawing.Image)(resources.GetObject("pboxPanel.Image")));
			this.pboxPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pboxPanel.ImeMode")));
			this.pboxPanel.Location = ((System.Drawing.Point)(resources.GetObject("pboxPanel.Location")));
			this.pboxPanel.Name = "pboxPanel";
			this.pboxPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pboxPanel.RightToLeft")));
			this.pboxPanel.Size = ((System.Drawing.Size)(resources.GetObject("pboxPanel.Size")));
			this.pboxPanel.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pboxPanel.SizeMode")));
			this.pboxPanel.TabIndex = ((int)(resources.GetObject("pboxPanel.TabIndex")));
			this.pboxPanel.TabStop = false;
			this.pboxPanel.Text = resources.GetString("pboxPanel.Text");
			this.pboxPanel.Visible = ((bool)(resources.GetObject("pboxPanel.Visible")));
			// 
			// panel0
			// 
			this.panel0.AccessibleDescription = resources.GetString("panel0.AccessibleDescription");
			this.panel0.AccessibleName = resources.GetString("panel0.AccessibleName");
			this.panel0.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel0.Anchor")));
			this.panel0.AutoScroll = ((bool)(resources.GetObject("panel0.AutoScroll")));
			this.panel0.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel0.AutoScrollMargin")));
			this.panel0.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel0.AutoScrollMinSize")));
			this.panel0.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel0.BackgroundImage")));
			this.panel0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel0.Controls.Add(this.lbl0d);
			this.panel0.Controls.Add(this.lbl0c);
			this.panel0.Controls.Add(this.lbl0b);
			this.panel0.Controls.Add(this.lbl0Title);
			this.panel0.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel0.Dock")));
			this.panel0.Enabled = ((bool)(resources.GetObject("panel0.Enabled")));
			this.panel0.Font = ((System.Drawing.Font)(resources.GetObject("panel0.Font")));
			this.panel0.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel0.ImeMode")));
			this.panel0.Location = ((System.Drawing.Point)(resources.GetObject("panel0.Location")));
			this.panel0.Name = "panel0";
			this.panel0.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel0.RightToLeft")));
			this.panel0.Size = ((System.Drawing.Size)(resources.GetObject("panel0.Size")));
			this.panel0.TabIndex = ((int)(resources.GetObject("panel0.TabIndex")));
			this.panel0.Text = resources.GetString("panel0.Text");
			this.panel0.Visible = ((bool)(resources.GetObject("panel0.Visible")));
			// 
			// lbl0d
			// 
			this.lbl0d.AccessibleDescription = resources.GetString("lbl0d.AccessibleDescription");
			this.lbl0d.AccessibleName = resources.GetString("lbl0d.AccessibleName");
			this.lbl0d.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl0d.Anchor")));
			this.lbl0d.AutoSize = ((bool)(resources.GetObject("lbl0d.AutoSize")));
			this.lbl0d.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl0d.Dock")));
			this.lbl0d.Enabled = ((bool)(resources.GetObject("lbl0d.Enabled")));
			this.lbl0d.Font = ((System.Drawing.Font)(resources.GetObject("lbl0d.Font")));
			this.lbl0d.Image = ((System.Drawing.Image)(resources.GetObject("lbl0d.Image")));
			this.lbl0d.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl0d.ImageAlign")));
			this.lbl0d.ImageIndex = ((int)(resources.GetObject("lbl0d.ImageIndex")));
			this.lbl0d.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl0d.ImeMode")));
			this.lbl0d.Location = ((System.Drawing.Point)(resources.GetObject("lbl0d.Location")));
			this.lbl0d.Name = "lbl0d";
			this.lbl0d.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl0d.RightToLeft")));
			this.lbl0d.Size = ((System.Drawing.Size)(resources.GetObject("lbl0d.Size")));
			this.lbl0d.TabIndex = ((int)(resources.GetObject("lbl0d.TabIndex")));
			this.lbl0d.Text = resources.GetString("lbl0d.Text");
			this.lbl0d.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl0d.TextAlign")));
			this.lbl0d.Visible = ((bool)(resources.GetObject("lbl0d.Visible")));
			// 
			// lbl0c
			// 
			this.lbl0c.AccessibleDescription = resources.GetString("lbl0c.AccessibleDescription");
			this.lbl0c.AccessibleName = resources.GetString("lbl0c.AccessibleName");
			this.lbl0c.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl0c.Anchor")));
			this.lbl0c.AutoSize = ((bool)(resources.GetObject("lbl0c.AutoSize")));
			this.lbl0c.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl0c.Dock")));
			this.lbl0c.Enabled = ((bool)(resources.GetObject("lbl0c.Enabled")));
			this.lbl0c.Font = ((System.Drawing.Font)(resources.GetObject("lbl0c.Font")));
			this.lbl0c.Image = ((System.Drawing.Image)(resources.GetObject("lbl0c.Image")));
			this.lbl0c.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl0c.ImageAlign")));
			this.lbl0c.ImageIndex = ((int)(resources.GetObject("lbl0c.ImageIndex")));
			this.lbl0c.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl0c.ImeMode")));
			this.lbl0c.Location = ((System.Drawing.Point)(resources.GetObject("lbl0c.Location")));
			this.lbl0c.Name = "lbl0c";
			this.lbl0c.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl0c.RightToLeft")));
			this.lbl0c.Size = ((System.Drawing.Size)(resources.GetObject("lbl0c.Size")));
			this.lbl0c.TabIndex = ((int)(resources.GetObject("lbl0c.TabIndex")));
			this.lbl0c.Text = resources.GetString("lbl0c.Text");
			this.lbl0c.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl0c.TextAlign")));
			this.lbl0c.Visible = ((bool)(resources.GetObject("lbl0c.Visible")));
			// 
			// lbl0b
			// 
			this.lbl0b.AccessibleDescription = resources.GetString("lbl0b.AccessibleDescription");
			this.lbl0b.AccessibleName = resources.GetString("lbl0b.AccessibleName");
			this.lbl0b.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl0b.Anchor")));
			this.lbl0b.AutoSize = ((bool)(resources.GetObject("lbl0b.AutoSize")));
			this.lbl0b.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl0b.Dock")));
			this.lbl0b.Enabled = ((bool)(resources.GetObject("lbl0b.Enabled")));
			this.lbl0b.Font = ((System.Drawing.Font)(resources.GetObject("lbl0b.Font")));
			this.lbl0b.Image = ((System.Drawing.Image)(resources.GetObject("lbl0b.Image")));
			this.lbl0b.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl0b.ImageAlign")));
			this.lbl0b.ImageIndex = ((int)(resources.GetObject("lbl0b.ImageIndex")));
			this.lbl0b.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl0b.ImeMode")));
			this.lbl0b.Location = ((System.Drawing.Point)(resources.GetObject("lbl0b.Location")));
			this.lbl0b.Name = "lbl0b";
			this.lbl0b.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl0b.RightToLeft")));
			this.lbl0b.Size = ((System.Drawing.Size)(resources.GetObject("lbl0b.Size")));
			this.lbl0b.TabIndex = ((int)(resources.GetObject("lbl0b.TabIndex")));
			this.lbl0b.Text = resources.GetString("lbl0b.Text");
			this.lbl0b.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl0b.TextAlign")));
			this.lbl0b.Visible = ((bool)(resources.GetObject("lbl0b.Visible")));
			// 
			// lbl0Title
			// 
			this.lbl0Title.AccessibleDescription = resources.GetString("lbl0Title.AccessibleDescription");
			this.lbl0Title.AccessibleName = resources.GetString("lbl0Title.AccessibleName");
			this.lbl0Title.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl0Title.Anchor")));
			this.lbl0Title.AutoSize = ((bool)(resources.GetObject("lbl0Title.AutoSize")));
			this.lbl0Title.BackColor = System.Drawing.Color.Transparent;
			this.lbl0Title.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl0Title.Dock")));
			this.lbl0Title.Enabled = ((bool)(resources.GetObject("lbl0Title.Enabled")));
			this.lbl0Title.Font = ((System.Drawing.Font)(resources.GetObject("lbl0Title.Font")));
			this.lbl0Title.Image = ((System.Drawing.Image)(resources.GetObject("lbl0Title.Image")));
			this.lbl0Title.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl0Title.ImageAlign")));
			this.lbl0Title.ImageIndex = ((int)(resources.GetObject("lbl0Title.ImageIndex")));
			this.lbl0Title.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl0Title.ImeMode")));
			this.lbl0Title.Location = ((System.Drawing.Point)(resources.GetObject("lbl0Title.Location")));
			this.lbl0Title.Name = "lbl0Title";
			this.lbl0Title.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl0Title.RightToLeft")));
			this.lbl0Title.Size = ((System.Drawing.Size)(resources.GetObject("lbl0Title.Size")));
			this.lbl0Title.TabIndex = ((int)(resources.GetObject("lbl0Title.TabIndex")));
			this.lbl0Title.Text = resources.GetString("lbl0Title.Text");
			this.lbl0Title.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl0Title.TextAlign")));
			this.lbl0Title.Visible = ((bool)(resources.GetObject("lbl0Title.Visible")));
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
			this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
			this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
			this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
			this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.lblCorpdescription);
			this.panel1.Controls.Add(this.lblCorpURL);
			this.panel1.Controls.Add(this.txtCorpURL);
			this.panel1.Controls.Add(this.lbl1e);
			this.panel1.Controls.Add(this.lbl1d);
			this.panel1.Controls.Add(this.lbl1c);
			this.panel1.Controls.Add(this.txtLastName);
			this.panel1.Controls.Add(this.txtFirstName);
			this.panel1.Controls.Add(this.lbl1b);
			this.panel1.Controls.Add(this.lbl1a);
			this.panel1.Controls.Add(this.lbl1Title);
			this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
			this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
			this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
			this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
			this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
			this.panel1.Name = "panel1";
			this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
			this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
			this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
			this.panel1.Text = resources.GetString("panel1.Text");
			this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
			// 
			// lblCorpdescription
			// 
			this.lblCorpdescription.AccessibleDescription = resources.GetString("lblCorpdescription.AccessibleDescription");
			this.lblCorpdescription.AccessibleName = resources.GetString("lblCorpdescription.AccessibleName");
			this.lblCorpdescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCorpdescription.Anchor")));
			this.lblCorpdescription.AutoSize = ((bool)(resources.GetObject("lblCorpdescription.AutoSize")));
			this.lblCorpdescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCorpdescription.Dock")));
			this.lblCorpdescription.Enabled = ((bool)(resources.GetObject("lblCorpdescription.Enabled")));
			this.lblCorpdescription.Font = ((System.Drawing.Font)(resources.GetObject("lblCorpdescription.Font")));
			this.lblCorpdescription.Image = ((System.Drawing.Image)(resources.GetObject("lblCorpdescription.Image")));
			this.lblCorpdescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCorpdescription.ImageAlign")));
			this.lblCorpdescription.ImageIndex = ((int)(resources.GetObject("lblCorpdescription.ImageIndex")));
			this.lblCorpdescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCorpdescription.ImeMode")));
			this.lblCorpdescription.Location = ((System.Drawing.Point)(resources.GetObject("lblCorpdescription.Location")));
			this.lblCorpdescription.Name = "lblCorpdescription";
			this.lblCorpdescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCorpdescription.RightToLeft")));
			this.lblCorpdescription.Size = ((System.Drawing.Size)(resources.GetObject("lblCorpdescription.Size")));
			this.lblCorpdescription.TabIndex = ((int)(resources.GetObject("lblCorpdescription.TabIndex")));
			this.lblCorpdescription.Text = resources.GetString("lblCorpdescription.Text");
			this.lblCorpdescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCorpdescription.TextAlign")));
			this.lblCorpdescription.Visible = ((bool)(resources.GetObject("lblCorpdescription.Visible")));
			// 
			// lblCorpURL
			// 
			this.lblCorpURL.AccessibleDescription = resources.GetString("lblCorpURL.AccessibleDescription");
			this.lblCorpURL.AccessibleName = resources.GetString("lblCorpURL.AccessibleName");
			this.lblCorpURL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCorpURL.Anchor")));
			this.lblCorpURL.AutoSize = ((bool)(resources.GetObject("lblCorpURL.AutoSize")));
			this.lblCorpURL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCorpURL.Dock")));
			this.lblCorpURL.Enabled = ((bool)(resources.GetObject("lblCorpURL.Enabled")));
			this.lblCorpURL.Font = ((System.Drawing.Font)(resources.GetObject("lblCorpURL.Font")));
			this.lblCorpURL.Image = ((System.Drawing.Image)(resources.GetObject("lblCorpURL.Image")));
			this.lblCorpURL.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCorpURL.ImageAlign")));
			this.lblCorpURL.ImageIndex = ((int)(resources.GetObject("lblCorpURL.ImageIndex")));
			this.lblCorpURL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCorpURL.ImeMode")));
			this.lblCorpURL.Location = ((System.Drawing.Point)(resources.GetObject("lblCorpURL.Location")));
			this.lblCorpURL.Name = "lblCorpURL";
			this.lblCorpURL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCorpURL.RightToLeft")));
			this.lblCorpURL.Size = ((System.Drawing.Size)(resources.GetObject("lblCorpURL.Size")));
			this.lblCorpURL.TabIndex = ((int)(resources.GetObject("lblCorpURL.TabIndex")));
			this.lblCorpURL.Text = resources.GetString("lblCorpURL.Text");
			this.lblCorpURL.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCorpURL.TextAlign")));
			this.lblCorpURL.Visible = ((bool)(resources.GetObject("lblCorpURL.Visible")));
			// 
			// txtCorpURL
			// 
			this.txtCorpURL.AccessibleDescription = resources.GetString("txtCorpURL.AccessibleDescription");
			this.txtCorpURL.AccessibleName = resources.GetString("txtCorpURL.AccessibleName");
			this.txtCorpURL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtCorpURL.Anchor")));
			this.txtCorpURL.AutoSize = ((bool)(resources.GetObject("txtCorpURL.AutoSize")));
			this.txtCorpURL.BackColor = System.Drawing.SystemColors.Window;
			this.txtCorpURL.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtCorpURL.BackgroundImage")));
			this.txtCorpURL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtCorpURL.Dock")));
			this.txtCorpURL.Enabled = ((bool)(resources.GetObject("txtCorpURL.Enabled")));
			this.txtCorpURL.Font = ((System.Drawing.Font)(resources.GetObject("txtCorpURL.Font")));
			this.txtCorpURL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtCorpURL.ImeMode")));
			this.txtCorpURL.Location = ((System.Drawing.Point)(resources.GetObject("txtCorpURL.Location")));
			this.txtCorpURL.MaxLength = ((int)(resources.GetObject("txtCorpURL.MaxLength")));
			this.txtCorpURL.Multiline = ((bool)(resources.GetObject("txtCorpURL.Multiline")));
			this.txtCorpURL.Name = "txtCorpURL";
			this.txtCorpURL.PasswordChar = ((char)(resources.GetObject("txtCorpURL.PasswordChar")));
			this.txtCorpURL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtCorpURL.RightToLeft")));
			this.txtCorpURL.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtCorpURL.ScrollBars")));
			this.txtCorpURL.Size = ((System.Drawing.Size)(resources.GetObject("txtCorpURL.Size")));
			this.txtCorpURL.TabIndex = ((int)(resources.GetObject("txtCorpURL.TabIndex")));
			this.txtCorpURL.Text = resources.GetString("txtCorpURL.Text");
			this.txtCorpURL.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtCorpURL.TextAlign")));
			this.txtCorpURL.Visible = ((bool)(resources.GetObject("txtCorpURL.Visible")));
			this.txtCorpURL.WordWrap = ((bool)(resources.GetObject("txtCorpURL.WordWrap")));
			// 
			// lbl1e
			// 
			this.lbl1e.AccessibleDescription = resources.GetString("lbl1e.AccessibleDescription");
			this.lbl1e.AccessibleName = resources.GetString("lbl1e.AccessibleName");
			this.lbl1e.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl1e.Anchor")));
			this.lbl1e.AutoSize = ((bool)(resources.GetObject("lbl1e.AutoSize")));
			this.lbl1e.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl1e.Dock")));
			this.lbl1e.Enabled = ((bool)(resources.GetObject("lbl1e.Enabled")));
			this.lbl1e.Font = ((System.Drawing.Font)(resources.GetObject("lbl1e.Font")));
			this.lbl1e.Image = ((System.Drawing.Image)(resources.GetObject("lbl1e.Image")));
			this.lbl1e.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1e.ImageAlign")));
			this.lbl1e.ImageIndex = ((int)(resources.GetObject("lbl1e.ImageIndex")));
			this.lbl1e.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl1e.ImeMode")));
			this.lbl1e.Location = ((System.Drawing.Point)(resources.GetObject("lbl1e.Location")));
			this.lbl1e.Name = "lbl1e";
			this.lbl1e.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl1e.RightToLeft")));
			this.lbl1e.Size = ((System.Drawing.Size)(resources.GetObject("lbl1e.Size")));
			this.lbl1e.TabIndex = ((int)(resources.GetObject("lbl1e.TabIndex")));
			this.lbl1e.Text = resources.GetString("lbl1e.Text");
			this.lbl1e.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1e.TextAlign")));
			this.lbl1e.Visible = ((bool)(resources.GetObject("lbl1e.Visible")));
			// 
			// lbl1d
			// 
			this.lbl1d.AccessibleDescription = resources.GetString("lbl1d.AccessibleDescription");
			this.lbl1d.AccessibleName = resources.GetString("lbl1d.AccessibleName");
			this.lbl1d.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl1d.Anchor")));
			this.lbl1d.AutoSize = ((bool)(resources.GetObject("lbl1d.AutoSize")));
			this.lbl1d.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl1d.Dock")));
			this.lbl1d.Enabled = ((bool)(resources.GetObject("lbl1d.Enabled")));
			this.lbl1d.Font = ((System.Drawing.Font)(resources.GetObject("lbl1d.Font")));
			this.lbl1d.Image = ((System.Drawing.Image)(resources.GetObject("lbl1d.Image")));
			this.lbl1d.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1d.ImageAlign")));
			this.lbl1d.ImageIndex = ((int)(resources.GetObject("lbl1d.ImageIndex")));
			this.lbl1d.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl1d.ImeMode")));
			this.lbl1d.Location = ((System.Drawing.Point)(resources.GetObject("lbl1d.Location")));
			this.lbl1d.Name = "lbl1d";
			this.lbl1d.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl1d.RightToLeft")));
			this.lbl1d.Size = ((System.Drawing.Size)(resources.GetObject("lbl1d.Size")));
			this.lbl1d.TabIndex = ((int)(resources.GetObject("lbl1d.TabIndex")));
			this.lbl1d.Text = resources.GetString("lbl1d.Text");
			this.lbl1d.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1d.TextAlign")));
			this.lbl1d.Visible = ((bool)(resources.GetObject("lbl1d.Visible")));
			// 
			// lbl1c
			// 
			this.lbl1c.AccessibleDescription = resources.GetString("lbl1c.AccessibleDescription");
			this.lbl1c.AccessibleName = resources.GetString("lbl1c.AccessibleName");
			this.lbl1c.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl1c.Anchor")));
			this.lbl1c.AutoSize = ((bool)(resources.GetObject("lbl1c.AutoSize")));
			this.lbl1c.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl1c.Dock")));
			this.lbl1c.Enabled = ((bool)(resources.GetObject("lbl1c.Enabled")));
			this.lbl1c.Font = ((System.Drawing.Font)(resources.GetObject("lbl1c.Font")));
			this.lbl1c.Image = ((System.Drawing.Image)(resources.GetObject("lbl1c.Image")));
			this.lbl1c.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1c.ImageAlign")));
			this.lbl1c.ImageIndex = ((int)(resources.GetObject("lbl1c.ImageIndex")));
			this.lbl1c.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl1c.ImeMode")));
			this.lbl1c.Location = ((System.Drawing.Point)(resources.GetObject("lbl1c.Location")));
			this.lbl1c.Name = "lbl1c";
			this.lbl1c.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl1c.RightToLeft")));
			this.lbl1c.Size = ((System.Drawing.Size)(resources.GetObject("lbl1c.Size")));
			this.lbl1c.TabIndex = ((int)(resources.GetObject("lbl1c.TabIndex")));
			this.lbl1c.Text = resources.GetString("lbl1c.Text");
			this.lbl1c.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1c.TextAlign")));
			this.lbl1c.Visible = ((bool)(resources.GetObject("lbl1c.Visible")));
			// 
			// txtLastName
			// 
			this.txtLastName.AccessibleDescription = resources.GetString("txtLastName.AccessibleDescription");
			this.txtLastName.AccessibleName = resources.GetString("txtLastName.AccessibleName");
			this.txtLastName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtLastName.Anchor")));
			this.txtLastName.AutoSize = ((bool)(resources.GetObject("txtLastName.AutoSize")));
			this.txtLastName.BackColor = System.Drawing.SystemColors.Window;
			this.txtLastName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtLastName.BackgroundImage")));
			this.txtLastName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtLastName.Dock")));
			this.txtLastName.Enabled = ((bool)(resources.GetObject("txtLastName.Enabled")));
			this.txtLastName.Font = ((System.Drawing.Font)(resources.GetObject("txtLastName.Font")));
			this.txtLastName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtLastName.ImeMode")));
			this.txtLastName.Location = ((System.Drawing.Point)(resources.GetObject("txtLastName.Location")));
			this.txtLastName.MaxLength = ((int)(resources.GetObject("txtLastName.MaxLength")));
			this.txtLastName.Multiline = ((bool)(resources.GetObject("txtLastName.Multiline")));
			this.txtLastName.Name = "txtLastName";
			this.txtLastName.PasswordChar = ((char)(resources.GetObject("txtLastName.PasswordChar")));
			this.txtLastName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtLastName.RightToLeft")));
			this.txtLastName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtLastName.ScrollBars")));
			this.txtLastName.Size = ((System.Drawing.Size)(resources.GetObject("txtLastName.Size")));
			this.txtLastName.TabIndex = ((int)(resources.GetObject("txtLastName.TabIndex")));
			this.txtLastName.Text = resources.GetString("txtLastName.Text");
			this.txtLastName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtLastName.TextAlign")));
			this.txtLastName.Visible = ((bool)(resources.GetObject("txtLastName.Visible")));
			this.txtLastName.WordWrap = ((bool)(resources.GetObject("txtLastName.WordWrap")));
			this.txtLastName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLastName_KeyPress);
			this.txtLastName.TextChanged += new System.EventHandler(this.txtLastName_TextChanged);
			// 
			// txtFirstName
			// 
			this.txtFirstName.AccessibleDescription = resources.GetString("txtFirstName.AccessibleDescription");
			this.txtFirstName.AccessibleName = resources.GetString("txtFirstName.AccessibleName");
			this.txtFirstName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtFirstName.Anchor")));
			this.txtFirstName.AutoSize = ((bool)(resources.GetObject("txtFirstName.AutoSize")));
			this.txtFirstName.BackColor = System.Drawing.SystemColors.Window;
			this.txtFirstName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtFirstName.BackgroundImage")));
			this.txtFirstName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtFirstName.Dock")));
			this.txtFirstName.Enabled = ((bool)(resources.GetObject("txtFirstName.Enabled")));
			this.txtFirstName.Font = ((System.Drawing.Font)(resources.GetObject("txtFirstName.Font")));
			this.txtFirstName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtFirstName.ImeMode")));
			this.txtFirstName.Location = ((System.Drawing.Point)(resources.GetObject("txtFirstName.Location")));
			this.txtFirstName.MaxLength = ((int)(resources.GetObject("txtFirstName.MaxLength")));
			this.txtFirstName.Multiline = ((bool)(resources.GetObject("txtFirstName.Multiline")));
			this.txtFirstName.Name = "txtFirstName";
			this.txtFirstName.PasswordChar = ((char)(resources.GetObject("txtFirstName.PasswordChar")));
			this.txtFirstName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtFirstName.RightToLeft")));
			this.txtFirstName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtFirstName.ScrollBars")));
			this.txtFirstName.Size = ((System.Drawing.Size)(resources.GetObject("txtFirstName.Size")));
			this.txtFirstName.TabIndex = ((int)(resources.GetObject("txtFirstName.TabIndex")));
			this.txtFirstName.Text = resources.GetString("txtFirstName.Text");
			this.txtFirstName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtFirstName.TextAlign")));
			this.txtFirstName.Visible = ((bool)(resources.GetObject("txtFirstName.Visible")));
			this.txtFirstName.WordWrap = ((bool)(resources.GetObject("txtFirstName.WordWrap")));
			this.txtFirstName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFirstName_KeyPress);
			this.txtFirstName.TextChanged += new System.EventHandler(this.txtFirstName_TextChanged);
			// 
			// lbl1b
			// 
			this.lbl1b.AccessibleDescription = resources.GetString("lbl1b.AccessibleDescription");
			this.lbl1b.AccessibleName = resources.GetString("lbl1b.AccessibleName");
			this.lbl1b.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl1b.Anchor")));
			this.lbl1b.AutoSize = ((bool)(resources.GetObject("lbl1b.AutoSize")));
			this.lbl1b.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl1b.Dock")));
			this.lbl1b.Enabled = ((bool)(resources.GetObject("lbl1b.Enabled")));
			this.lbl1b.Font = ((System.Drawing.Font)(resources.GetObject("lbl1b.Font")));
			this.lbl1b.Image = ((System.Drawing.Image)(resources.GetObject("lbl1b.Image")));
			this.lbl1b.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1b.ImageAlign")));
			this.lbl1b.ImageIndex = ((int)(resources.GetObject("lbl1b.ImageIndex")));
			this.lbl1b.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl1b.ImeMode")));
			this.lbl1b.Location = ((System.Drawing.Point)(resources.GetObject("lbl1b.Location")));
			this.lbl1b.Name = "lbl1b";
			this.lbl1b.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl1b.RightToLeft")));
			this.lbl1b.Size = ((System.Drawing.Size)(resources.GetObject("lbl1b.Size")));
			this.lbl1b.TabIndex = ((int)(resources.GetObject("lbl1b.TabIndex")));
			this.lbl1b.Text = resources.GetString("lbl1b.Text");
			this.lbl1b.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1b.TextAlign")));
			this.lbl1b.Visible = ((bool)(resources.GetObject("lbl1b.Visible")));
			this.lbl1b.Click += new System.EventHandler(this.lbl1b_Click);
			// 
			// lbl1a
			// 
			this.lbl1a.AccessibleDescription = resources.GetString("lbl1a.AccessibleDescription");
			this.lbl1a.AccessibleName = resources.GetString("lbl1a.AccessibleName");
			this.lbl1a.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl1a.Anchor")));
			this.lbl1a.AutoSize = ((bool)(resources.GetObject("lbl1a.AutoSize")));
			this.lbl1a.BackColor = System.Drawing.Color.Transparent;
			this.lbl1a.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl1a.Dock")));
			this.lbl1a.Enabled = ((bool)(resources.GetObject("lbl1a.Enabled")));
			this.lbl1a.Font = ((System.Drawing.Font)(resources.GetObject("lbl1a.Font")));
			this.lbl1a.Image = ((System.Drawing.Image)(resources.GetObject("lbl1a.Image")));
			this.lbl1a.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1a.ImageAlign")));
			this.lbl1a.ImageIndex = ((int)(resources.GetObject("lbl1a.ImageIndex")));
			this.lbl1a.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl1a.ImeMode")));
			this.lbl1a.Location = ((System.Drawing.Point)(resources.GetObject("lbl1a.Location")));
			this.lbl1a.Name = "lbl1a";
			this.lbl1a.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl1a.RightToLeft")));
			this.lbl1a.Size = ((System.Drawing.Size)(resources.GetObject("lbl1a.Size")));
			this.lbl1a.TabIndex = ((int)(resources.GetObject("lbl1a.TabIndex")));
			this.lbl1a.Text = resources.GetString("lbl1a.Text");
			this.lbl1a.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1a.TextAlign")));
			this.lbl1a.Visible = ((bool)(resources.GetObject("lbl1a.Visible")));
			// 
			// lbl1Title
			// 
			this.lbl1Title.AccessibleDescription = resources.GetString("lbl1Title.AccessibleDescription");
			this.lbl1Title.AccessibleName = resources.GetString("lbl1Title.AccessibleName");
			this.lbl1Title.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl1Title.Anchor")));
			this.lbl1Title.AutoSize = ((bool)(resources.GetObject("lbl1Title.AutoSize")));
			this.lbl1Title.BackColor = System.Drawing.Color.Transparent;
			this.lbl1Title.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl1Title.Dock")));
			this.lbl1Title.Enabled = ((bool)(resources.GetObject("lbl1Title.Enabled")));
			this.lbl1Title.Font = ((System.Drawing.Font)(resources.GetObject("lbl1Title.Font")));
			this.lbl1Title.Image = ((System.Drawing.Image)(resources.GetObject("lbl1Title.Image")));
			this.lbl1Title.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1Title.ImageAlign")));
			this.lbl1Title.ImageIndex = ((int)(resources.GetObject("lbl1Title.ImageIndex")));
			this.lbl1Title.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl1Title.ImeMode")));
			this.lbl1Title.Location = ((System.Drawing.Point)(resources.GetObject("lbl1Title.Location")));
			this.lbl1Title.Name = "lbl1Title";
			this.lbl1Title.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl1Title.RightToLeft")));
			this.lbl1Title.Size = ((System.Drawing.Size)(resources.GetObject("lbl1Title.Size")));
			this.lbl1Title.TabIndex = ((int)(resources.GetObject("lbl1Title.TabIndex")));
			this.lbl1Title.Text = resources.GetString("lbl1Title.Text");
			this.lbl1Title.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1Title.TextAlign")));
			this.lbl1Title.Visible = ((bool)(resources.GetObject("lbl1Title.Visible")));
			// 
			// panel2
			// 
			this.panel2.AccessibleDescription = resources.GetString("panel2.AccessibleDescription");
			this.panel2.AccessibleName = resources.GetString("panel2.AccessibleName");
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel2.Anchor")));
			this.panel2.AutoScroll = ((bool)(resources.GetObject("panel2.AutoScroll")));
			this.panel2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel2.AutoScrollMargin")));
			this.panel2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel2.AutoScrollMinSize")));
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.IamAlreadyregistered);
			this.panel2.Controls.Add(this.lblPassword);
			this.panel2.Controls.Add(this.txtConfirmPassword);
			this.panel2.Controls.Add(this.lbl2e);
			this.panel2.Controls.Add(this.txtReminder);
			this.panel2.Controls.Add(this.lbl2d);
			this.panel2.Controls.Add(this.lbl2c);
			this.panel2.Controls.Add(this.txtPassword);
			this.panel2.Controls.Add(this.txtEmail);
			this.panel2.Controls.Add(this.lbl2b);
			this.panel2.Controls.Add(this.lbl2a);
			this.panel2.Controls.Add(this.lbl2Title);
			this.panel2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel2.Dock")));
			this.panel2.Enabled = ((bool)(resources.GetObject("panel2.Enabled")));
			this.panel2.Font = ((System.Drawing.Font)(resources.GetObject("panel2.Font")));
			this.panel2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel2.ImeMode")));
			this.panel2.Location = ((System.Drawing.Point)(resources.GetObject("panel2.Location")));
			this.panel2.Name = "panel2";
			this.panel2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel2.RightToLeft")));
			this.panel2.Size = ((System.Drawing.Size)(resources.GetObject("panel2.Size")));
			this.panel2.TabIndex = ((int)(resources.GetObject("panel2.TabIndex")));
			this.panel2.Text = resources.GetString("panel2.Text");
			this.panel2.Visible = ((bool)(resources.GetObject("panel2.Visible")));
			// 
			// IamAlreadyregistered
			// 
			this.IamAlreadyregistered.AccessibleDescription = resources.GetString("IamAlreadyregistered.AccessibleDescription");
			this.IamAlreadyregistered.AccessibleName = resources.GetString("IamAlreadyregistered.AccessibleName");
			this.IamAlreadyregistered.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("IamAlreadyregistered.Anchor")));
			this.IamAlreadyregistered.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("IamAlreadyregistered.Appearance")));
			this.IamAlreadyregistered.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("IamAlreadyregistered.BackgroundImage")));
			this.IamAlreadyregistered.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("IamAlreadyregistered.CheckAlign")));
			this.IamAlreadyregistered.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("IamAlreadyregistered.Dock")));
			this.IamAlreadyregistered.Enabled = ((bool)(resources.GetObject("IamAlreadyregistered.Enabled")));
			this.IamAlreadyregistered.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("IamAlreadyregistered.FlatStyle")));
			this.IamAlreadyregistered.Font = ((System.Drawing.Font)(resources.GetObject("IamAlreadyregistered.Font")));
			this.IamAlreadyregistered.Image = ((System.Drawing.Image)(resources.GetObject("IamAlreadyregistered.Image")));
			this.IamAlreadyregistered.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("IamAlreadyregistered.ImageAlign")));
			this.IamAlreadyregistered.ImageIndex = ((int)(resources.GetObject("IamAlreadyregistered.ImageIndex")));
			this.IamAlreadyregistered.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("IamAlreadyregistered.ImeMode")));
			this.IamAlreadyregistered.Location = ((System.Drawing.Point)(resources.GetObject("IamAlreadyregistered.Location")));
			this.IamAlreadyregistered.Name = "IamAlreadyregistered";
			this.IamAlreadyregistered.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("IamAlreadyregistered.RightToLeft")));
			this.IamAlreadyregistered.Size = ((System.Drawing.Size)(resources.GetObject("IamAlreadyregistered.Size")));
			this.IamAlreadyregistered.TabIndex = ((int)(resources.GetObject("IamAlreadyregistered.TabIndex")));
			this.IamAlreadyregistered.Text = resources.GetString("IamAlreadyregistered.Text");
			this.IamAlreadyregistered.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("IamAlreadyregistered.TextAlign")));
			this.IamAlreadyregistered.Visible = ((bool)(resources.GetObject("IamAlreadyregistered.Visible")));
			this.IamAlreadyregistered.CheckedChanged += new System.EventHandler(this.IamAlreadyregistered_CheckedChanged);
			// 
			// lblPassword
			// 
			this.lblPassword.AccessibleDescription = resources.GetString("lblPassword.AccessibleDescription");
			this.lblPassword.AccessibleName = resources.GetString("lblPassword.AccessibleName");
			this.lblPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPassword.Anchor")));
			this.lblPassword.AutoSize = ((bool)(resources.GetObject("lblPassword.AutoSize")));
			this.lblPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPassword.Dock")));
			this.lblPassword.Enabled = ((bool)(resources.GetObject("lblPassword.Enabled")));
			this.lblPassword.Font = ((System.Drawing.Font)(resources.GetObject("lblPassword.Font")));
			this.lblPassword.Image = ((System.Drawing.Image)(resources.GetObject("lblPassword.Image")));
			this.lblPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPassword.ImageAlign")));
			this.lblPassword.ImageIndex = ((int)(resources.GetObject("lblPassword.ImageIndex")));
			this.lblPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPassword.ImeMode")));
			this.lblPassword.Location = ((System.Drawing.Point)(resources.GetObject("lblPassword.Location")));
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPassword.RightToLeft")));
			this.lblPassword.Size = ((System.Drawing.Size)(resources.GetObject("lblPassword.Size")));
			this.lblPassword.TabIndex = ((int)(resources.GetObject("lblPassword.TabIndex")));
			this.lblPassword.Text = resources.GetString("lblPassword.Text");
			this.lblPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPassword.TextAlign")));
			this.lblPassword.Visible = ((bool)(resources.GetObject("lblPassword.Visible")));
			// 
			// txtConfirmPassword
			// 
			this.txtConfirmPassword.AccessibleDescription = resources.GetString("txtConfirmPassword.AccessibleDescription");
			this.txtConfirmPassword.AccessibleName = resources.GetString("txtConfirmPassword.AccessibleName");
			this.txtConfirmPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtConfirmPassword.Anchor")));
			this.txtConfirmPassword.AutoSize = ((bool)(resources.GetObject("txtConfirmPassword.AutoSize")));
			this.txtConfirmPassword.BackColor = System.Drawing.SystemColors.Window;
			this.txtConfirmPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtConfirmPassword.BackgroundImage")));
			this.txtConfirmPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtConfirmPassword.Dock")));
			this.txtConfirmPassword.Enabled = ((bool)(resources.GetObject("txtConfirmPassword.Enabled")));
			this.txtConfirmPassword.Font = ((System.Drawing.Font)(resources.GetObject("txtConfirmPassword.Font")));
			this.txtConfirmPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtConfirmPassword.ImeMode")));
			this.txtConfirmPassword.Location = ((System.Drawing.Point)(resources.GetObject("txtConfirmPassword.Location")));
			this.txtConfirmPassword.MaxLength = ((int)(resources.GetObject("txtConfirmPassword.MaxLength")));
			this.txtConfirmPassword.Multiline = ((bool)(resources.GetObject("txtConfirmPassword.Multiline")));
			this.txtConfirmPassword.Name = "txtConfirmPassword";
			this.txtConfirmPassword.PasswordChar = ((char)(resources.GetObject("txtConfirmPassword.PasswordChar")));
			this.txtConfirmPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtConfirmPassword.RightToLeft")));
			this.txtConfirmPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtConfirmPassword.ScrollBars")));
			this.txtConfirmPassword.Size = ((System.Drawing.Size)(resources.GetObject("txtConfirmPassword.Size")));
			this.txtConfirmPassword.TabIndex = ((int)(resources.GetObject("txtConfirmPassword.TabIndex")));
			this.txtConfirmPassword.Text = resources.GetString("txtConfirmPassword.Text");
			this.txtConfirmPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtConfirmPassword.TextAlign")));
			this.txtConfirmPassword.Visible = ((bool)(resources.GetObject("txtConfirmPassword.Visible")));
			this.txtConfirmPassword.WordWrap = ((bool)(resources.GetObject("txtConfirmPassword.WordWrap")));
			this.txtConfirmPassword.TextChanged += new System.EventHandler(this.txtConfirmPassword_TextChanged);
			// 
			// lbl2e
			// 
			this.lbl2e.AccessibleDescription = resources.GetString("lbl2e.AccessibleDescription");
			this.lbl2e.AccessibleName = resources.GetString("lbl2e.AccessibleName");
			this.lbl2e.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl2e.Anchor")));
			this.lbl2e.AutoSize = ((bool)(resources.GetObject("lbl2e.AutoSize")));
			this.lbl2e.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl2e.Dock")));
			this.lbl2e.Enabled = ((bool)(resources.GetObject("lbl2e.Enabled")));
			this.lbl2e.Font = ((System.Drawing.Font)(resources.GetObject("lbl2e.Font")));
			this.lbl2e.Image = ((System.Drawing.Image)(resources.GetObject("lbl2e.Image")));
			this.lbl2e.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl2e.ImageAlign")));
			this.lbl2e.ImageIndex = ((int)(resources.GetObject("lbl2e.ImageIndex")));
			this.lbl2e.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl2e.ImeMode")));
			this.lbl2e.Location = ((System.Drawing.Point)(resources.GetObject("lbl2e.Location")));
			this.lbl2e.Name = "lbl2e";
			this.lbl2e.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl2e.RightToLeft")));
			this.lbl2e.Size = ((System.Drawing.Size)(resources.GetObject("lbl2e.Size")));
			this.lbl2e.TabIndex = ((int)(resources.GetObject("lbl2e.TabIndex")));
			this.lbl2e.Text = resources.GetString("lbl2e.Text");
			this.lbl2e.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl2e.TextAlign")));
			this.lbl2e.Visible = ((bool)(resources.GetObject("lbl2e.Visible")));
			// 
			// txtReminder
			// 
			this.txtReminder.AccessibleDescription = resources.GetString("txtReminder.AccessibleDescription");
			this.txtReminder.AccessibleName = resources.GetString("txtReminder.AccessibleName");
			this.txtReminder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtReminder.Anchor")));
			this.txtReminder.AutoSize = ((bool)(resources.GetObject("txtReminder.AutoSize")));
			this.txtReminder.BackColor = System.Drawing.SystemColors.Window;
			this.txtReminder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtReminder.BackgroundImage")));
			this.txtReminder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtReminder.Dock")));
			this.txtReminder.Enabled = ((bool)(resources.GetObject("txtReminder.Enabled")));
			this.txtReminder.Font = ((System.Drawing.Font)(resources.GetObject("txtReminder.Font")));
			this.txtReminder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtReminder.ImeMode")));
			this.txtReminder.Location = ((System.Drawing.Point)(resources.GetObject("txtReminder.Location")));
			this.txtReminder.MaxLength = ((int)(resources.GetObject("txtReminder.MaxLength")));
			this.txtReminder.Multiline = ((bool)(resources.GetObject("txtReminder.Multiline")));
			this.txtReminder.Name = "txtReminder";
			this.txtReminder.PasswordChar = ((char)(resources.GetObject("txtReminder.PasswordChar")));
			this.txtReminder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtReminder.RightToLeft")));
			this.txtReminder.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtReminder.ScrollBars")));
			this.txtReminder.Size = ((System.Drawing.Size)(resources.GetObject("txtReminder.Size")));
			this.txtReminder.TabIndex = ((int)(resources.GetObject("txtReminder.TabIndex")));
			this.txtReminder.Text = resources.GetString("txtReminder.Text");
			this.txtReminder.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtReminder.TextAlign")));
			this.txtReminder.Visible = ((bool)(resources.GetObject("txtReminder.Visible")));
			this.txtReminder.WordWrap = ((bool)(resources.GetObject("txtReminder.WordWrap")));
			this.txtReminder.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtReminder_KeyPress);
			this.txtReminder.TextChanged += new System.EventHandler(this.txtReminder_TextChanged);
			// 
			// lbl2d
			// 
			this.lbl2d.AccessibleDescription = resources.GetString("lbl2d.AccessibleDescription");
			this.lbl2d.AccessibleName = resources.GetString("lbl2d.AccessibleName");
			this.lbl2d.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl2d.Anchor")));
			this.lbl2d.AutoSize = ((bool)(resources.GetObject("lbl2d.AutoSize")));
			this.lbl2d.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl2d.Dock")));
			this.lbl2d.Enabled = ((bool)(resources.GetObject("lbl2d.Enabled")));
			this.lbl2d.Font = ((System.Drawing.Font)(resources.GetObject("lbl2d.Font")));
			this.lbl2d.Image = ((System.Drawing.Image)(resources.GetObject("lbl2d.Image")));
			this.lbl2d.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl2d.ImageAlign")));
			this.lbl2d.ImageIndex = ((int)(resources.GetObject("lbl2d.ImageIndex")));
			this.lbl2d.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl2d.ImeMode")));
			this.lbl2d.Location = ((System.Drawing.Point)(resources.GetObject("lbl2d.Location")));
			this.lbl2d.Name = "lbl2d";
			this.lbl2d.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl2d.RightToLeft")));
			this.lbl2d.Size = ((System.Drawing.Size)(resources.GetObject("lbl2d.Size")));
			this.lbl2d.TabIndex = ((int)(resources.GetObject("lbl2d.TabIndex")));
			this.lbl2d.Text = resources.GetString("lbl2d.Text");
			this.lbl2d.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl2d.TextAlign")));
			this.lbl2d.Visible = ((bool)(resources.GetObject("lbl2d.Visible")));
			// 
			// lbl2c
			// 
			this.lbl2c.AccessibleDescription = resources.GetString("lbl2c.AccessibleDescription");
			this.lbl2c.AccessibleName = resources.GetString("lbl2c.AccessibleName");
			this.lbl2c.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl2c.Anchor")));
			this.lbl2c.AutoSize = ((bool)(resources.GetObject("lbl2c.AutoSize")));
			this.lbl2c.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl2c.Dock")));
			this.lbl2c.Enabled = ((bool)(resources.GetObject("lbl2c.Enabled")));
			this.lbl2c.Font = ((System.Drawing.Font)(resources.GetObject("lbl2c.Font")));
			this.lbl2c.Image = ((System.Drawing.Image)(resources.GetObject("lbl2c.Image")));
			this.lbl2c.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl2c.ImageAlign")));
			this.lbl2c.ImageIndex = ((int)(resources.GetObject("lbl2c.ImageIndex")));
			this.lbl2c.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl2c.ImeMode")));
			this.lbl2c.Location = ((System.Drawing.Point)(resources.GetObject("lbl2c.Location")));
			this.lbl2c.Name = "lbl2c";
			this.lbl2c.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl2c.RightToLeft")));
			this.lbl2c.Size = ((System.Drawing.Size)(resources.GetObject("lbl2c.Size")));
			this.lbl2c.TabIndex = ((int)(resources.GetObject("lbl2c.TabIndex")));
			this.lbl2c.Text = resources.GetString("lbl2c.Text");
			this.lbl2c.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl2c.TextAlign")));
			this.lbl2c.Visible = ((bool)(resources.GetObject("lbl2c.Visible")));
			// 
			// txtPassword
			// 
			this.txtPassword.AccessibleDescription = resources.GetString("txtPassword.AccessibleDescription");
			this.txtPassword.AccessibleName = resources.GetString("txtPassword.AccessibleName");
			this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtPassword.Anchor")));
			this.txtPassword.AutoSize = ((bool)(resources.GetObject("txtPassword.AutoSize")));
			this.txtPassword.BackColor = System.Drawing.SystemColors.Window;
			this.txtPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtPassword.BackgroundImage")));
			this.txtPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtPassword.Dock")));
			this.txtPassword.Enabled = ((bool)(resources.GetObject("txtPassword.Enabled")));
			this.txtPassword.Font = ((System.Drawing.Font)(resources.GetObject("txtPassword.Font")));
			this.txtPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtPassword.ImeMode")));
			this.txtPassword.Location = ((System.Drawing.Point)(resources.GetObject("txtPassword.Location")));
			this.txtPassword.MaxLength = ((int)(resources.GetObject("txtPassword.MaxLength")));
			this.txtPassword.Multiline = ((bool)(resources.GetObject("txtPassword.Multiline")));
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = ((char)(resources.GetObject("txtPassword.PasswordChar")));
			this.txtPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtPassword.RightToLeft")));
			this.txtPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtPassword.ScrollBars")));
			this.txtPassword.Size = ((System.Drawing.Size)(resources.GetObject("txtPassword.Size")));
			this.txtPassword.TabIndex = ((int)(resources.GetObject("txtPassword.TabIndex")));
			this.txtPassword.Text = resources.GetString("txtPassword.Text");
			this.txtPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtPassword.TextAlign")));
			this.txtPassword.Visible = ((bool)(resources.GetObject("txtPassword.Visible")));
			this.txtPassword.WordWrap = ((bool)(resources.GetObject("txtPassword.WordWrap")));
			this.txtPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPassword_KeyPress);
			this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
			// 
			// txtEmail
			// 
			this.txtEmail.AccessibleDescription = resources.GetString("txtEmail.AccessibleDescription");
			this.txtEmail.AccessibleName = resources.GetString("txtEmail.AccessibleName");
			this.txtEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtEmail.Anchor")));
			this.txtEmail.AutoSize = ((bool)(resources.GetObject("txtEmail.AutoSize")));
			this.txtEmail.BackColor = System.Drawing.SystemColors.Window;
			this.txtEmail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtEmail.BackgroundImage")));
			this.txtEmail.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtEmail.Dock")));
			this.txtEmail.Enabled = ((bool)(resources.GetObject("txtEmail.Enabled")));
			this.txtEmail.Font = ((System.Drawing.Font)(resources.GetObject("txtEmail.Font")));
			this.txtEmail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtEmail.ImeMode")));
			this.txtEmail.Location = ((System.Drawing.Point)(resources.GetObject("txtEmail.Location")));
			this.txtEmail.MaxLength = ((int)(resources.GetObject("txtEmail.MaxLength")));
			this.txtEmail.Multiline = ((bool)(resources.GetObject("txtEmail.Multiline")));
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.PasswordChar = ((char)(resources.GetObject("txtEmail.PasswordChar")));
			this.txtEmail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtEmail.RightToLeft")));
			this.txtEmail.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtEmail.ScrollBars")));
			this.txtEmail.Size = ((System.Drawing.Size)(resources.GetObject("txtEmail.Size")));
			this.txtEmail.TabIndex = ((int)(resources.GetObject("txtEmail.TabIndex")));
			this.txtEmail.Text = resources.GetString("txtEmail.Text");
			this.txtEmail.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtEmail.TextAlign")));
			this.txtEmail.Visible = ((bool)(resources.GetObject("txtEmail.Visible")));
			this.txtEmail.WordWrap = ((bool)(resources.GetObject("txtEmail.WordWrap")));
			this.txtEmail.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEmail_KeyPress);
			this.txtEmail.TextChanged += new System.EventHandler(this.txtEmail_TextChanged);
			// 
			// lbl2b
			// 
			this.lbl2b.AccessibleDescription = resources.GetString("lbl2b.AccessibleDescription");
			this.lbl2b.AccessibleName = resources.GetString("lbl2b.AccessibleName");
			this.lbl2b.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl2b.Anchor")));
			this.lbl2b.AutoSize = ((bool)(resources.GetObject("lbl2b.AutoSize")));
			this.lbl2b.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl2b.Dock")));
			this.lbl2b.Enabled = ((bool)(resources.GetObject("lbl2b.Enabled")));
			this.lbl2b.Font = ((System.Drawing.Font)(resources.GetObject("lbl2b.Font")));
			this.lbl2b.Image = ((System.Drawing.Image)(resources.GetObject("lbl2b.Image")));
			this.lbl2b.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl2b.ImageAlign")));
			this.lbl2b.ImageIndex = ((int)(resources.GetObject("lbl2b.ImageIndex")));
			this.lbl2b.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl2b.ImeMode")));
			this.lbl2b.Location = ((System.Drawing.Point)(resources.GetObject("lbl2b.Location")));
			this.lbl2b.Name = "lbl2b";
			this.lbl2b.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl2b.RightToLeft")));
			this.lbl2b.Size = ((System.Drawing.Size)(resources.GetObject("lbl2b.Size")));
			this.lbl2b.TabIndex = ((int)(resources.GetObject("lbl2b.TabIndex")));
			this.lbl2b.Text = resources.GetString("lbl2b.Text");
			this.lbl2b.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl2b.TextAlign")));
			this.lbl2b.Visible = ((bool)(resources.GetObject("lbl2b.Visible")));
			// 
			// lbl2a
			// 
			this.lbl2a.AccessibleDescription = resources.GetString("lbl2a.AccessibleDescription");
			this.lbl2a.AccessibleName = resources.GetString("lbl2a.AccessibleName");
			this.lbl2a.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl2a.Anchor")));
			this.lbl2a.AutoSize = ((bool)(resources.GetObject("lbl2a.AutoSize")));
			this.lbl2a.BackColor = System.Drawing.Color.Transparent;
			this.lbl2a.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl2a.Dock")));
			this.lbl2a.Enabled = ((bool)(resources.GetObject("lbl2a.Enabled")));
			this.lbl2a.Font = ((System.Drawing.Font)(resources.GetObject("lbl2a.Font")));
			this.lbl2a.Image = ((System.Drawing.Image)(resources.GetObject("lbl2a.Image")));
			this.lbl2a.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl2a.ImageAlign")));
			this.lbl2a.ImageIndex = ((int)(resources.GetObject("lbl2a.ImageIndex")));
			this.lbl2a.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl2a.ImeMode")));
			this.lbl2a.Location = ((System.Drawing.Point)(resources.GetObject("lbl2a.Location")));
			this.lbl2a.Name = "lbl2a";
			this.lbl2a.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl2a.RightToLeft")));
			this.lbl2a.Size = ((System.Drawing.Size)(resources.GetObject("lbl2a.Size")));
			this.lbl2a.TabIndex = ((int)(resources.GetObject("lbl2a.TabIndex")));
			this.lbl2a.Text = resources.GetString("lbl2a.Text");
			this.lbl2a.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl2a.TextAlign")));
			this.lbl2a.Visible = ((bool)(resources.GetObject("lbl2a.Visible")));
			// 
			// lbl2Title
			// 
			this.lbl2Title.AccessibleDescription = resources.GetString("lbl2Title.AccessibleDescription");
			this.lbl2Title.AccessibleName = resources.GetString("lbl2Title.AccessibleName");
			this.lbl2Title.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl2Title.Anchor")));
			this.lbl2Title.AutoSize = ((bool)(resources.GetObject("lbl2Title.AutoSize")));
			this.lbl2Title.BackColor = System.Drawing.Color.Transparent;
			this.lbl2Title.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl2Title.Dock")));
			this.lbl2Title.Enabled = ((bool)(resources.GetObject("lbl2Title.Enabled")));
			this.lbl2Title.Font = ((System.Drawing.Font)(resources.GetObject("lbl2Title.Font")));
			this.lbl2Title.Image = ((System.Drawing.Image)(resources.GetObject("lbl2Title.Image")));
			this.lbl2Title.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl2Title.ImageAlign")));
			this.lbl2Title.ImageIndex = ((int)(resources.GetObject("lbl2Title.ImageIndex")));
			this.lbl2Title.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl2Title.ImeMode")));
			this.lbl2Title.Location = ((System.Drawing.Point)(resources.GetObject("lbl2Title.Location")));
			this.lbl2Title.Name = "lbl2Title";
			this.lbl2Title.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl2Title.RightToLeft")));
			this.lbl2Title.Size = ((System.Drawing.Size)(resources.GetObject("lbl2Title.Size")));
			this.lbl2Title.TabIndex = ((int)(resources.GetObject("lbl2Title.TabIndex")));
			this.lbl2Title.Text = resources.GetString("lbl2Title.Text");
			this.lbl2Title.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl2Title.TextAlign")));
			this.lbl2Title.Visible = ((bool)(resources.GetObject("lbl2Title.Visible")));
			// 
			// panel3
			// 
			this.panel3.AccessibleDescription = resources.GetString("panel3.AccessibleDescription");
			this.panel3.AccessibleName = resources.GetString("panel3.AccessibleName");
			this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel3.Anchor")));
			this.panel3.AutoScroll = ((bool)(resources.GetObject("panel3.AutoScroll")));
			this.panel3.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel3.AutoScrollMargin")));
			this.panel3.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel3.AutoScrollMinSize")));
			this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Controls.Add(this.lbl3f);
			this.panel3.Controls.Add(this.lbl3d);
			this.panel3.Controls.Add(this.lbl3c);
			this.panel3.Controls.Add(this.txtDLastName);
			this.panel3.Controls.Add(this.txtDFirstName);
			this.panel3.Controls.Add(this.lbl3e);
			this.panel3.Controls.Add(this.lbl3b);
			this.panel3.Controls.Add(this.lbl3a);
			this.panel3.Controls.Add(this.lbl3Title);
			this.panel3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel3.Dock")));
			this.panel3.Enabled = ((bool)(resources.GetObject("panel3.Enabled")));
			this.panel3.Font = ((System.Drawing.Font)(resources.GetObject("panel3.Font")));
			this.panel3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel3.ImeMode")));
			this.panel3.Location = ((System.Drawing.Point)(resources.GetObject("panel3.Location")));
			this.panel3.Name = "panel3";
			this.panel3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel3.RightToLeft")));
			this.panel3.Size = ((System.Drawing.Size)(resources.GetObject("panel3.Size")));
			this.panel3.TabIndex = ((int)(resources.GetObject("panel3.TabIndex")));
			this.panel3.Text = resources.GetString("panel3.Text");
			this.panel3.Visible = ((bool)(resources.GetObject("panel3.Visible")));
			// 
			// lbl3f
			// 
			this.lbl3f.AccessibleDescription = resources.GetString("lbl3f.AccessibleDescription");
			this.lbl3f.AccessibleName = resources.GetString("lbl3f.AccessibleName");
			this.lbl3f.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl3f.Anchor")));
			this.lbl3f.AutoSize = ((bool)(resources.GetObject("lbl3f.AutoSize")));
			this.lbl3f.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl3f.Dock")));
			this.lbl3f.Enabled = ((bool)(resources.GetObject("lbl3f.Enabled")));
			this.lbl3f.Font = ((System.Drawing.Font)(resources.GetObject("lbl3f.Font")));
			this.lbl3f.Image = ((System.Drawing.Image)(resources.GetObject("lbl3f.Image")));
			this.lbl3f.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl3f.ImageAlign")));
			this.lbl3f.ImageIndex = ((int)(resources.GetObject("lbl3f.ImageIndex")));
			this.lbl3f.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl3f.ImeMode")));
			this.lbl3f.Location = ((System.Drawing.Point)(resources.GetObject("lbl3f.Location")));
			this.lbl3f.Name = "lbl3f";
			this.lbl3f.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl3f.RightToLeft")));
			this.lbl3f.Size = ((System.Drawing.Size)(resources.GetObject("lbl3f.Size")));
			this.lbl3f.TabIndex = ((int)(resources.GetObject("lbl3f.TabIndex")));
			this.lbl3f.Text = resources.GetString("lbl3f.Text");
			this.lbl3f.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl3f.TextAlign")));
			this.lbl3f.Visible = ((bool)(resources.GetObject("lbl3f.Visible")));
			// 
			// lbl3d
			// 
			this.lbl3d.AccessibleDescription = resources.GetString("lbl3d.AccessibleDescription");
			this.lbl3d.AccessibleName = resources.GetString("lbl3d.AccessibleName");
			this.lbl3d.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl3d.Anchor")));
			this.lbl3d.AutoSize = ((bool)(resources.GetObject("lbl3d.AutoSize")));
			this.lbl3d.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl3d.Dock")));
			this.lbl3d.Enabled = ((bool)(resources.GetObject("lbl3d.Enabled")));
			this.lbl3d.Font = ((System.Drawing.Font)(resources.GetObject("lbl3d.Font")));
			this.lbl3d.Image = ((System.Drawing.Image)(resources.GetObject("lbl3d.Image")));
			this.lbl3d.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl3d.ImageAlign")));
			this.lbl3d.ImageIndex = ((int)(resources.GetObject("lbl3d.ImageIndex")));
			this.lbl3d.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl3d.ImeMode")));
			this.lbl3d.Location = ((System.Drawing.Point)(resources.GetObject("lbl3d.Location")));
			this.lbl3d.Name = "lbl3d";
			this.lbl3d.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl3d.RightToLeft")));
			this.lbl3d.Size = ((System.Drawing.Size)(resources.GetObject("lbl3d.Size")));
			this.lbl3d.TabIndex = ((int)(resources.GetObject("lbl3d.TabIndex")));
			this.lbl3d.Text = resources.GetString("lbl3d.Text");
			this.lbl3d.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl3d.TextAlign")));
			this.lbl3d.Visible = ((bool)(resources.GetObject("lbl3d.Visible")));
			// 
			// lbl3c
			// 
			this.lbl3c.AccessibleDescription = resources.GetString("lbl3c.AccessibleDescription");
			this.lbl3c.AccessibleName = resources.GetString("lbl3c.AccessibleName");
			this.lbl3c.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl3c.Anchor")));
			this.lbl3c.AutoSize = ((bool)(resources.GetObject("lbl3c.AutoSize")));
			this.lbl3c.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl3c.Dock")));
			this.lbl3c.Enabled = ((bool)(resources.GetObject("lbl3c.Enabled")));
			this.lbl3c.Font = ((System.Drawing.Font)(resources.GetObject("lbl3c.Font")));
			this.lbl3c.Image = ((System.Drawing.Image)(resources.GetObject("lbl3c.Image")));
			this.lbl3c.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl3c.ImageAlign")));
			this.lbl3c.ImageIndex = ((int)(resources.GetObject("lbl3c.ImageIndex")));
			this.lbl3c.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl3c.ImeMode")));
			this.lbl3c.Location = ((System.Drawing.Point)(resources.GetObject("lbl3c.Location")));
			this.lbl3c.Name = "lbl3c";
			this.lbl3c.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl3c.RightToLeft")));
			this.lbl3c.Size = ((System.Drawing.Size)(resources.GetObject("lbl3c.Size")));
			this.lbl3c.TabIndex = ((int)(resources.GetObject("lbl3c.TabIndex")));
			this.lbl3c.Text = resources.GetString("lbl3c.Text");
			this.lbl3c.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl3c.TextAlign")));
			this.lbl3c.Visible = ((bool)(resources.GetObject("lbl3c.Visible")));
			// 
			// txtDLastName
			// 
			this.txtDLastName.AccessibleDescription = resources.GetString("txtDLastName.AccessibleDescription");
			this.txtDLastName.AccessibleName = resources.GetString("txtDLastName.AccessibleName");
			this.txtDLastName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtDLastName.Anchor")));
			this.txtDLastName.AutoSize = ((bool)(resources.GetObject("txtDLastName.AutoSize")));
			this.txtDLastName.BackColor = System.Drawing.SystemColors.Window;
			this.txtDLastName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtDLastName.BackgroundImage")));
			this.txtDLastName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtDLastName.Dock")));
			this.txtDLastName.Enabled = ((bool)(resources.GetObject("txtDLastName.Enabled")));
			this.txtDLastName.Font = ((System.Drawing.Font)(resources.GetObject("txtDLastName.Font")));
			this.txtDLastName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtDLastName.ImeMode")));
			this.txtDLastName.Location = ((System.Drawing.Point)(resources.GetObject("txtDLastName.Location")));
			this.txtDLastName.MaxLength = ((int)(resources.GetObject("txtDLastName.MaxLength")));
			this.txtDLastName.Multiline = ((bool)(resources.GetObject("txtDLastName.Multiline")));
			this.txtDLastName.Name = "txtDLastName";
			this.txtDLastName.PasswordChar = ((char)(resources.GetObject("txtDLastName.PasswordChar")));
			this.txtDLastName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtDLastName.RightToLeft")));
			this.txtDLastName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtDLastName.ScrollBars")));
			this.txtDLastName.Size = ((System.Drawing.Size)(resources.GetObject("txtDLastName.Size")));
			this.txtDLastName.TabIndex = ((int)(resources.GetObject("txtDLastName.TabIndex")));
			this.txtDLastName.Text = resources.GetString("txtDLastName.Text");
			this.txtDLastName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtDLastName.TextAlign")));
			this.txtDLastName.Visible = ((bool)(resources.GetObject("txtDLastName.Visible")));
			this.txtDLastName.WordWrap = ((bool)(resources.GetObject("txtDLastName.WordWrap")));
			this.txtDLastName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDLastName_KeyPress);
			this.txtDLastName.TextChanged += new System.EventHandler(this.txtDLastName_TextChanged);
			// 
			// txtDFirstName
			// 
			this.txtDFirstName.AccessibleDescription = resources.GetString("txtDFirstName.AccessibleDescription");
			this.txtDFirstName.AccessibleName = resources.GetString("txtDFirstName.AccessibleName");
			this.txtDFirstName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtDFirstName.Anchor")));
			this.txtDFirstName.AutoSize = ((bool)(resources.GetObject("txtDFirstName.AutoSize")));
			this.txtDFirstName.BackColor = System.Drawing.SystemColors.Window;
			this.txtDFirstName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtDFirstName.BackgroundImage")));
			this.txtDFirstName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtDFirstName.Dock")));
			this.txtDFirstName.Enabled = ((bool)(resources.GetObject("txtDFirstName.Enabled")));
			this.txtDFirstName.Font = ((System.Drawing.Font)(resources.GetObject("txtDFirstName.Font")));
			this.txtDFirstName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtDFirstName.ImeMode")));
			this.txtDFirstName.Location = ((System.Drawing.Point)(resources.GetObject("txtDFirstName.Location")));
			this.txtDFirstName.MaxLength = ((int)(resources.GetObject("txtDFirstName.MaxLength")));
			this.txtDFirstName.Multiline = ((bool)(resources.GetObject("txtDFirstName.Multiline")));
			this.txtDFirstName.Name = "txtDFirstName";
			this.txtDFirstName.PasswordChar = ((char)(resources.GetObject("txtDFirstName.PasswordChar")));
			this.txtDFirstName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtDFirstName.RightToLeft")));
			this.txtDFirstName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtDFirstName.ScrollBars")));
			this.txtDFirstName.Size = ((System.Drawing.Size)(resources.GetObject("txtDFirstName.Size")));
			this.txtDFirstName.TabIndex = ((int)(resources.GetObject("txtDFirstName.TabIndex")));
			this.txtDFirstName.Text = resources.GetString("txtDFirstName.Text");
			this.txtDFirstName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtDFirstName.TextAlign")));
			this.txtDFirstName.Visible = ((bool)(resources.GetObject("txtDFirstName.Visible")));
			this.txtDFirstName.WordWrap = ((bool)(resources.GetObject("txtDFirstName.WordWrap")));
			this.txtDFirstName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDFirstName_KeyPress);
			this.txtDFirstName.TextChanged += new System.EventHandler(this.txtDFirstName_TextChanged);
			// 
			// lbl3e
			// 
			this.lbl3e.AccessibleDescription = resources.GetString("lbl3e.AccessibleDescription");
			this.lbl3e.AccessibleName = resources.GetString("lbl3e.AccessibleName");
			this.lbl3e.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl3e.Anchor")));
			this.lbl3e.AutoSize = ((bool)(resources.GetObject("lbl3e.AutoSize")));
			this.lbl3e.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl3e.Dock")));
			this.lbl3e.Enabled = ((bool)(resources.GetObject("lbl3e.Enabled")));
			this.lbl3e.Font = ((System.Drawing.Font)(resources.GetObject("lbl3e.Font")));
			this.lbl3e.Image = ((System.Drawing.Image)(resources.GetObject("lbl3e.Image")));
			this.lbl3e.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl3e.ImageAlign")));
			this.lbl3e.ImageIndex = ((int)(resources.GetObject("lbl3e.ImageIndex")));
			this.lbl3e.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl3e.ImeMode")));
			this.lbl3e.Location = ((System.Drawing.Point)(resources.GetObject("lbl3e.Location")));
			this.lbl3e.Name = "lbl3e";
			this.lbl3e.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl3e.RightToLeft")));
			this.lbl3e.Size = ((System.Drawing.Size)(resources.GetObject("lbl3e.Size")));
			this.lbl3e.TabIndex = ((int)(resources.GetObject("lbl3e.TabIndex")));
			this.lbl3e.Text = resources.GetString("lbl3e.Text");
			this.lbl3e.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl3e.TextAlign")));
			this.lbl3e.Visible = ((bool)(resources.GetObject("lbl3e.Visible")));
			// 
			// lbl3b
			// 
			this.lbl3b.AccessibleDescription = resources.GetString("lbl3b.AccessibleDescription");
			this.lbl3b.AccessibleName = resources.GetString("lbl3b.AccessibleName");
			this.lbl3b.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl3b.Anchor")));
			this.lbl3b.AutoSize = ((bool)(resources.GetObject("lbl3b.AutoSize")));
			this.lbl3b.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl3b.Dock")));
			this.lbl3b.Enabled = ((bool)(resources.GetObject("lbl3b.Enabled")));
			this.lbl3b.Font = ((System.Drawing.Font)(resources.GetObject("lbl3b.Font")));
			this.lbl3b.Image = ((System.Drawing.Image)(resources.GetObject("lbl3b.Image")));
			this.lbl3b.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl3b.ImageAlign")));
			this.lbl3b.ImageIndex = ((int)(resources.GetObject("lbl3b.ImageIndex")));
			this.lbl3b.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl3b.ImeMode")));
			this.lbl3b.Location = ((System.Drawing.Point)(resources.GetObject("lbl3b.Location")));
			this.lbl3b.Name = "lbl3b";
			this.lbl3b.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl3b.RightToLeft")));
			this.lbl3b.Size = ((System.Drawing.Size)(resources.GetObject("lbl3b.Size")));
			this.lbl3b.TabIndex = ((int)(resources.GetObject("lbl3b.TabIndex")));
			this.lbl3b.Text = resources.GetString("lbl3b.Text");
			this.lbl3b.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl3b.TextAlign")));
			this.lbl3b.Visible = ((bool)(resources.GetObject("lbl3b.Visible")));
			// 
			// lbl3a
			// 
			this.lbl3a.AccessibleDescription = resources.GetString("lbl3a.AccessibleDescription");
			this.lbl3a.AccessibleName = resources.GetString("lbl3a.AccessibleName");
			this.lbl3a.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl3a.Anchor")));
			this.lbl3a.AutoSize = ((bool)(resources.GetObject("lbl3a.AutoSize")));
			this.lbl3a.BackColor = System.Drawing.Color.Transparent;
			this.lbl3a.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl3a.Dock")));
			this.lbl3a.Enabled = ((bool)(resources.GetObject("lbl3a.Enabled")));
			this.lbl3a.Font = ((System.Drawing.Font)(resources.GetObject("lbl3a.Font")));
			this.lbl3a.Image = ((System.Drawing.Image)(resources.GetObject("lbl3a.Image")));
			this.lbl3a.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl3a.ImageAlign")));
			this.lbl3a.ImageIndex = ((int)(resources.GetObject("lbl3a.ImageIndex")));
			this.lbl3a.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl3a.ImeMode")));
			this.lbl3a.Location = ((System.Drawing.Point)(resources.GetObject("lbl3a.Location")));
			this.lbl3a.Name = "lbl3a";
			this.lbl3a.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl3a.RightToLeft")));
			this.lbl3a.Size = ((System.Drawing.Size)(resources.GetObject("lbl3a.Size")));
			this.lbl3a.TabIndex = ((int)(resources.GetObject("lbl3a.TabIndex")));
			this.lbl3a.Text = resources.GetString("lbl3a.Text");
			this.lbl3a.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl3a.TextAlign")));
			this.lbl3a.Visible = ((bool)(resources.GetObject("lbl3a.Visible")));
			// 
			// lbl3Title
			// 
			this.lbl3Title.AccessibleDescription = resources.GetString("lbl3Title.AccessibleDescription");
			this.lbl3Title.AccessibleName = resources.GetString("lbl3Title.AccessibleName");
			this.lbl3Title.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl3Title.Anchor")));
			this.lbl3Title.AutoSize = ((bool)(resources.GetObject("lbl3Title.AutoSize")));
			this.lbl3Title.BackColor = System.Drawing.Color.Transparent;
			this.lbl3Title.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl3Title.Dock")));
			this.lbl3Title.Enabled = ((bool)(resources.GetObject("lbl3Title.Enabled")));
			this.lbl3Title.Font = ((System.Drawing.Font)(resources.GetObject("lbl3Title.Font")));
			this.lbl3Title.Image = ((System.Drawing.Image)(resources.GetObject("lbl3Title.Image")));
			this.lbl3Title.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl3Title.ImageAlign")));
			this.lbl3Title.ImageIndex = ((int)(resources.GetObject("lbl3Title.ImageIndex")));
			this.lbl3Title.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl3Title.ImeMode")));
			this.lbl3Title.Location = ((System.Drawing.Point)(resources.GetObject("lbl3Title.Location")));
			this.lbl3Title.Name = "lbl3Title";
			this.lbl3Title.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl3Title.RightToLeft")));
			this.lbl3Title.Size = ((System.Drawing.Size)(resources.GetObject("lbl3Title.Size")));
			this.lbl3Title.TabIndex = ((int)(resources.GetObject("lbl3Title.TabIndex")));
			this.lbl3Title.Text = resources.GetString("lbl3Title.Text");
			this.lbl3Title.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl3Title.TextAlign")));
			this.lbl3Title.Visible = ((bool)(resources.GetObject("lbl3Title.Visible")));
			// 
			// panel4
			// 
			this.panel4.AccessibleDescription = resources.GetString("panel4.AccessibleDescription");
			this.panel4.AccessibleName = resources.GetString("panel4.AccessibleName");
			this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel4.Anchor")));
			this.panel4.AutoScroll = ((bool)(resources.GetObject("panel4.AutoScroll")));
			this.panel4.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel4.AutoScrollMargin")));
			this.panel4.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel4.AutoScrollMinSize")));
			this.panel4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel4.BackgroundImage")));
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel4.Controls.Add(this.pbarWait);
			this.panel4.Controls.Add(this.lbl4a);
			this.panel4.Controls.Add(this.lbl4Title);
			this.panel4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel4.Dock")));
			this.panel4.Enabled = ((bool)(resources.GetObject("panel4.Enabled")));
			this.panel4.Font = ((System.Drawing.Font)(resources.GetObject("panel4.Font")));
			this.panel4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel4.ImeMode")));
			this.panel4.Location = ((System.Drawing.Point)(resources.GetObject("panel4.Location")));
			this.panel4.Name = "panel4";
			this.panel4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel4.RightToLeft")));
			this.panel4.Size = ((System.Drawing.Size)(resources.GetObject("panel4.Size")));
			this.panel4.TabIndex = ((int)(resources.GetObject("panel4.TabIndex")));
			this.panel4.Text = resources.GetString("panel4.Text");
			this.panel4.Visible = ((bool)(resources.GetObject("panel4.Visible")));
			// 
			// pbarWait
			// 
			this.pbarWait.AccessibleDescription = resources.GetString("pbarWait.AccessibleDescription");
			this.pbarWait.AccessibleName = resources.GetString("pbarWait.AccessibleName");
			this.pbarWait.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pbarWait.Anchor")));
			this.pbarWait.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbarWait.BackgroundImage")));
			this.pbarWait.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pbarWait.Dock")));
			this.pbarWait.Enabled = ((bool)(resources.GetObject("pbarWait.Enabled")));
			this.pbarWait.Font = ((System.Drawing.Font)(resources.GetObject("pbarWait.Font")));
			this.pbarWait.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pbarWait.ImeMode")));
			this.pbarWait.Location = ((System.Drawing.Point)(resources.GetObject("pbarWait.Location")));
			this.pbarWait.Maximum = 1000;
			this.pbarWait.Name = "pbarWait";
			this.pbarWait.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbarWait.RightToLeft")));
			this.pbarWait.Size = ((System.Drawing.Size)(resources.GetObject("pbarWait.Size")));
			this.pbarWait.Step = 27;
			this.pbarWait.TabIndex = ((int)(resources.GetObject("pbarWait.TabIndex")));
			this.pbarWait.Text = resources.GetString("pbarWait.Text");
			this.pbarWait.Visible = ((bool)(resources.GetObject("pbarWait.Visible")));
			// 
			// lbl4a
			// 
			this.lbl4a.AccessibleDescription = resources.GetString("lbl4a.AccessibleDescription");
			this.lbl4a.AccessibleName = resources.GetString("lbl4a.AccessibleName");
			this.lbl4a.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl4a.Anchor")));
			this.lbl4a.AutoSize = ((bool)(resources.GetObject("lbl4a.AutoSize")));
			this.lbl4a.BackColor = System.Drawing.Color.Transparent;
			this.lbl4a.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl4a.Dock")));
			this.lbl4a.Enabled = ((bool)(resources.GetObject("lbl4a.Enabled")));
			this.lbl4a.Font = ((System.Drawing.Font)(resources.GetObject("lbl4a.Font")));
			this.lbl4a.Image = ((System.Drawing.Image)(resources.GetObject("lbl4a.Image")));
			this.lbl4a.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl4a.ImageAlign")));
			this.lbl4a.ImageIndex = ((int)(resources.GetObject("lbl4a.ImageIndex")));
			this.lbl4a.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl4a.ImeMode")));
			this.lbl4a.Location = ((System.Drawing.Point)(resources.GetObject("lbl4a.Location")));
			this.lbl4a.Name = "lbl4a";
			this.lbl4a.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl4a.RightToLeft")));
			this.lbl4a.Size = ((System.Drawing.Size)(resources.GetObject("lbl4a.Size")));
			this.lbl4a.TabIndex = ((int)(resources.GetObject("lbl4a.TabIndex")));
			this.lbl4a.Text = resources.GetString("lbl4a.Text");
			this.lbl4a.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl4a.TextAlign")));
			this.lbl4a.Visible = ((bool)(resources.GetObject("lbl4a.Visible")));
			// 
			// lbl4Title
			// 
			this.lbl4Title.AccessibleDescription = resources.GetString("lbl4Title.AccessibleDescription");
			this.lbl4Title.AccessibleName = resources.GetString("lbl4Title.AccessibleName");
			this.lbl4Title.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl4Title.Anchor")));
			this.lbl4Title.AutoSize = ((bool)(resources.GetObject("lbl4Title.AutoSize")));
			this.lbl4Title.BackColor = System.Drawing.Color.Transparent;
			this.lbl4Title.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl4Title.Dock")));
			this.lbl4Title.Enabled = ((bool)(resources.GetObject("lbl4Title.Enabled")));
			this.lbl4Title.Font = ((System.Drawing.Font)(resources.GetObject("lbl4Title.Font")));
			this.lbl4Title.Image = ((System.Drawing.Image)(resources.GetObject("lbl4Title.Image")));
			this.lbl4Title.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl4Title.ImageAlign")));
			this.lbl4Title.ImageIndex = ((int)(resources.GetObject("lbl4Title.ImageIndex")));
			this.lbl4Title.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl4Title.ImeMode")));
			this.lbl4Title.Location = ((System.Drawing.Point)(resources.GetObject("lbl4Title.Location")));
			this.lbl4Title.Name = "lbl4Title";
			this.lbl4Title.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl4Title.RightToLeft")));
			this.lbl4Title.Size = ((System.Drawing.Size)(resources.GetObject("lbl4Title.Size")));
			this.lbl4Title.TabIndex = ((int)(resources.GetObject("lbl4Title.TabIndex")));
			this.lbl4Title.Text = resources.GetString("lbl4Title.Text");
			this.lbl4Title.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl4Title.TextAlign")));
			this.lbl4Title.Visible = ((bool)(resources.GetObject("lbl4Title.Visible")));
			// 
			// panel5
			// 
			this.panel5.AccessibleDescription = resources.GetString("panel5.AccessibleDescription");
			this.panel5.AccessibleName = resources.GetString("panel5.AccessibleName");
			this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel5.Anchor")));
			this.panel5.AutoScroll = ((bool)(resources.GetObject("panel5.AutoScroll")));
			this.panel5.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel5.AutoScrollMargin")));
			this.panel5.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel5.AutoScrollMinSize")));
			this.panel5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel5.BackgroundImage")));
			this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel5.Controls.Add(this.lbl5d);
			this.panel5.Controls.Add(this.picTrayIcon);
			this.panel5.Controls.Add(this.lbl5c);
			this.panel5.Controls.Add(this.lbl5b);
			this.panel5.Controls.Add(this.lbl5a);
			this.panel5.Controls.Add(this.lbl5Title);
			this.panel5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel5.Dock")));
			this.panel5.Enabled = ((bool)(resources.GetObject("panel5.Enabled")));
			this.panel5.Font = ((System.Drawing.Font)(resources.GetObject("panel5.Font")));
			this.panel5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel5.ImeMode")));
			this.panel5.Location = ((System.Drawing.Point)(resources.GetObject("panel5.Location")));
			this.panel5.Name = "panel5";
			this.panel5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel5.RightToLeft")));
			this.panel5.Size = ((System.Drawing.Size)(resources.GetObject("panel5.Size")));
			this.panel5.TabIndex = ((int)(resources.GetObject("panel5.TabIndex")));
			this.panel5.Text = resources.GetString("panel5.Text");
			this.panel5.Visible = ((bool)(resources.GetObject("panel5.Visible")));
			// 
			// lbl5d
			// 
			this.lbl5d.AccessibleDescription = resources.GetString("lbl5d.AccessibleDescription");
			this.lbl5d.AccessibleName = resources.GetString("lbl5d.AccessibleName");
			this.lbl5d.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl5d.Anchor")));
			this.lbl5d.AutoSize = ((bool)(resources.GetObject("lbl5d.AutoSize")));
			this.lbl5d.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl5d.Dock")));
			this.lbl5d.Enabled = ((bool)(resources.GetObject("lbl5d.Enabled")));
			this.lbl5d.Font = ((System.Drawing.Font)(resources.GetObject("lbl5d.Font")));
			this.lbl5d.Image = ((System.Drawing.Image)(resources.GetObject("lbl5d.Image")));
			this.lbl5d.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl5d.ImageAlign")));
			this.lbl5d.ImageIndex = ((int)(resources.GetObject("lbl5d.ImageIndex")));
			this.lbl5d.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl5d.ImeMode")));
			this.lbl5d.Location = ((System.Drawing.Point)(resources.GetObject("lbl5d.Location")));
			this.lbl5d.Name = "lbl5d";
			this.lbl5d.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl5d.RightToLeft")));
			this.lbl5d.Size = ((System.Drawing.Size)(resources.GetObject("lbl5d.Size")));
			this.lbl5d.TabIndex = ((int)(resources.GetObject("lbl5d.TabIndex")));
			this.lbl5d.Text = resources.GetString("lbl5d.Text");
			this.lbl5d.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl5d.TextAlign")));
			this.lbl5d.Visible = ((bool)(resources.GetObject("lbl5d.Visible")));
			// 
			// picTrayIcon
			// 
			this.picTrayIcon.AccessibleDescription = resources.GetString("picTrayIcon.AccessibleDescription");
			this.picTrayIcon.AccessibleName = resources.GetString("picTrayIcon.AccessibleName");
			this.picTrayIcon.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picTrayIcon.Anchor")));
			this.picTrayIcon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picTrayIcon.BackgroundImage")));
			this.picTrayIcon.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picTrayIcon.Dock")));
			this.picTrayIcon.Enabled = ((bool)(resources.GetObject("picTrayIcon.Enabled")));
			this.picTrayIcon.Font = ((System.Drawing.Font)(resources.GetObject("picTrayIcon.Font")));
			this.picTrayIcon.Image = ((System.Drawing.Image)(resources.GetObject("picTrayIcon.Image")));
			this.picTrayIcon.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picTrayIcon.ImeMode")));
			this.picTrayIcon.Location = ((System.Drawing.Point)(resources.GetObject("picTrayIcon.Location")));
			this.picTrayIcon.Name = "picTrayIcon";
			this.picTrayIcon.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picTrayIcon.RightToLeft")));
			this.picTrayIcon.Size = ((System.Drawing.Size)(resources.GetObject("picTrayIcon.Size")));
			this.picTrayIcon.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picTrayIcon.SizeMode")));
			this.picTrayIcon.TabIndex = ((int)(resources.GetObject("picTrayIcon.TabIndex")));
			this.picTrayIcon.TabStop = false;
			this.picTrayIcon.Text = resources.GetString("picTrayIcon.Text");
			this.picTrayIcon.Visible = ((bool)(resources.GetObject("picTrayIcon.Visible")));
			// 
			// lbl5c
			// 
			this.lbl5c.AccessibleDescription = resources.GetString("lbl5c.AccessibleDescription");
			this.lbl5c.AccessibleName = resources.GetString("lbl5c.AccessibleName");
			this.lbl5c.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl5c.Anchor")));
			this.lbl5c.AutoSize = ((bool)(resources.GetObject("lbl5c.AutoSize")));
			this.lbl5c.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl5c.Dock")));
			this.lbl5c.Enabled = ((bool)(resources.GetObject("lbl5c.Enabled")));
			this.lbl5c.Font = ((System.Drawing.Font)(resources.GetObject("lbl5c.Font")));
			this.lbl5c.Image = ((System.Drawing.Image)(resources.GetObject("lbl5c.Image")));
			this.lbl5c.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl5c.ImageAlign")));
			this.lbl5c.ImageIndex = ((int)(resources.GetObject("lbl5c.ImageIndex")));
			this.lbl5c.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl5c.ImeMode")));
			this.lbl5c.Location = ((System.Drawing.Point)(resources.GetObject("lbl5c.Location")));
			this.lbl5c.Name = "lbl5c";
			this.lbl5c.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl5c.RightToLeft")));
			this.lbl5c.Size = ((System.Drawing.Size)(resources.GetObject("lbl5c.Size")));
			this.lbl5c.TabIndex = ((int)(resources.GetObject("lbl5c.TabIndex")));
			this.lbl5c.Text = resources.GetString("lbl5c.Text");
			this.lbl5c.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl5c.TextAlign")));
			this.lbl5c.Visible = ((bool)(resources.GetObject("lbl5c.Visible")));
			// 
			// lbl5b
			// 
			this.lbl5b.AccessibleDescription = resources.GetString("lbl5b.AccessibleDescription");
			this.lbl5b.AccessibleName = resources.GetString("lbl5b.AccessibleName");
			this.lbl5b.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl5b.Anchor")));
			this.lbl5b.AutoSize = ((bool)(resources.GetObject("lbl5b.AutoSize")));
			this.lbl5b.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl5b.Dock")));
			this.lbl5b.Enabled = ((bool)(resources.GetObject("lbl5b.Enabled")));
			this.lbl5b.Font = ((System.Drawing.Font)(resources.GetObject("lbl5b.Font")));
			this.lbl5b.Image = ((System.Drawing.Image)(resources.GetObject("lbl5b.Image")));
			this.lbl5b.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl5b.ImageAlign")));
			this.lbl5b.ImageIndex = ((int)(resources.GetObject("lbl5b.ImageIndex")));
			this.lbl5b.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl5b.ImeMode")));
			this.lbl5b.Location = ((System.Drawing.Point)(resources.GetObject("lbl5b.Location")));
			this.lbl5b.Name = "lbl5b";
			this.lbl5b.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl5b.RightToLeft")));
			this.lbl5b.Size = ((System.Drawing.Size)(resources.GetObject("lbl5b.Size")));
			this.lbl5b.TabIndex = ((int)(resources.GetObject("lbl5b.TabIndex")));
			this.lbl5b.Text = resources.GetString("lbl5b.Text");
			this.lbl5b.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl5b.TextAlign")));
			this.lbl5b.Visible = ((bool)(resources.GetObject("lbl5b.Visible")));
			// 
			// lbl5a
			// 
			this.lbl5a.AccessibleDescription = resources.GetString("lbl5a.AccessibleDescription");
			this.lbl5a.AccessibleName = resources.GetString("lbl5a.AccessibleName");
			this.lbl5a.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl5a.Anchor")));
			this.lbl5a.AutoSize = ((bool)(resources.GetObject("lbl5a.AutoSize")));
			this.lbl5a.BackColor = System.Drawing.Color.Transparent;
			this.lbl5a.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl5a.Dock")));
			this.lbl5a.Enabled = ((bool)(resources.GetObject("lbl5a.Enabled")));
			this.lbl5a.Font = ((System.Drawing.Font)(resources.GetObject("lbl5a.Font")));
			this.lbl5a.Image = ((System.Drawing.Image)(resources.GetObject("lbl5a.Image")));
			this.lbl5a.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl5a.ImageAlign")));
			this.lbl5a.ImageIndex = ((int)(resources.GetObject("lbl5a.ImageIndex")));
			this.lbl5a.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl5a.ImeMode")));
			this.lbl5a.Location = ((System.Drawing.Point)(resources.GetObject("lbl5a.Location")));
			this.lbl5a.Name = "lbl5a";
			this.lbl5a.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl5a.RightToLeft")));
			this.lbl5a.Size = ((System.Drawing.Size)(resources.GetObject("lbl5a.Size")));
			this.lbl5a.TabIndex = ((int)(resources.GetObject("lbl5a.TabIndex")));
			this.lbl5a.Text = resources.GetString("lbl5a.Text");
			this.lbl5a.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl5a.TextAlign")));
			this.lbl5a.Visible = ((bool)(resources.GetObject("lbl5a.Visible")));
			// 
			// lbl5Title
			// 
			this.lbl5Title.AccessibleDescription = resources.GetString("lbl5Title.AccessibleDescription");
			this.lbl5Title.AccessibleName = resources.GetString("lbl5Title.AccessibleName");
			this.lbl5Title.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl5Title.Anchor")));
			this.lbl5Title.AutoSize = ((bool)(resources.GetObject("lbl5Title.AutoSize")));
			this.lbl5Title.BackColor = System.Drawing.Color.Transparent;
			this.lbl5Title.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl5Title.Dock")));
			this.lbl5Title.Enabled = ((bool)(resources.GetObject("lbl5Title.Enabled")));
			this.lbl5Title.Font = ((System.Drawing.Font)(resources.GetObject("lbl5Title.Font")));
			this.lbl5Title.Image = ((System.Drawing.Image)(resources.GetObject("lbl5Title.Image")));
			this.lbl5Title.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl5Title.ImageAlign")));
			this.lbl5Title.ImageIndex = ((int)(resources.GetObject("lbl5Title.ImageIndex")));
			this.lbl5Title.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl5Title.ImeMode")));
			this.lbl5Title.Location = ((System.Drawing.Point)(resources.GetObject("lbl5Title.Location")));
			this.lbl5Title.Name = "lbl5Title";
			this.lbl5Title.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl5Title.RightToLeft")));
			this.lbl5Title.Size = ((System.Drawing.Size)(resources.GetObject("lbl5Title.Size")));
			this.lbl5Title.TabIndex = ((int)(resources.GetObject("lbl5Title.TabIndex")));
			this.lbl5Title.Text = resources.GetString("lbl5Title.Text");
			this.lbl5Title.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl5Title.TextAlign")));
			this.lbl5Title.Visible = ((bool)(resources.GetObject("lbl5Title.Visible")));
			// 
			// FrmInstall
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.cmdEnter;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.pboxPanel);
			this.Controls.Add(this.cmdPrev);
			this.Controls.Add(this.cmdNext);
			this.Controls.Add(this.cmdEnter);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel0);
			this.Controls.Add(this.panel3);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "FrmInstall";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmInstall_Closing);
			this.Load += new System.EventHandler(this.FrmInstall_Load);
			this.panel0.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
