namespace FileTicket_Wizard
{
	public partial class FrmFileTicket
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel0 = new System.Windows.Forms.Panel();
			this.lbl0Title = new System.Windows.Forms.Label();
			this.lbl0a = new System.Windows.Forms.Label();
			this.lbl0b = new System.Windows.Forms.Label();
			this.lbl0c = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lbl1Title = new System.Windows.Forms.Label();
			this.lbl1a = new System.Windows.Forms.Label();
			this.txtFileName = new System.Windows.Forms.TextBox();
			this.cmdFile = new System.Windows.Forms.Button();
			this.lbl1b = new System.Windows.Forms.Label();
			this.lbl1c = new System.Windows.Forms.Label();
			this.lblFileSize = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lbl2Title = new System.Windows.Forms.Label();
			this.lbl2a = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.lbl2b = new System.Windows.Forms.Label();
			this.lbl2c = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.lbl3Title = new System.Windows.Forms.Label();
			this.lbl3a = new System.Windows.Forms.Label();
			this.rbDefault = new System.Windows.Forms.RadioButton();
			this.rbAdvanced = new System.Windows.Forms.RadioButton();
			this.lbl3b = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.lbl4Title = new System.Windows.Forms.Label();
			this.lbl4a = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.chkPasswordMask = new System.Windows.Forms.CheckBox();
			this.lbl4b = new System.Windows.Forms.Label();
			this.lbl4c = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.lbl5Title = new System.Windows.Forms.Label();
			this.lbl5a = new System.Windows.Forms.Label();
			this.nudMaxDownloads = new System.Windows.Forms.NumericUpDown();
			this.lbl5b = new System.Windows.Forms.Label();
			this.lbl5c = new System.Windows.Forms.Label();
			this.panel6 = new System.Windows.Forms.Panel();
			this.lbl6Title = new System.Windows.Forms.Label();
			this.lbl6a = new System.Windows.Forms.Label();
			this.rbRegAttachment = new System.Windows.Forms.RadioButton();
			this.lbl6b = new System.Windows.Forms.Label();
			this.rbLiveAttachment = new System.Windows.Forms.RadioButton();
			this.lbl6c = new System.Windows.Forms.Label();
			this.panel7 = new System.Windows.Forms.Panel();
			this.lbl7Title = new System.Windows.Forms.Label();
			this.lbl7a = new System.Windows.Forms.Label();
			this.lbl7b = new System.Windows.Forms.Label();
			this.dtpExpDate = new System.Windows.Forms.DateTimePicker();
			this.lbl7c = new System.Windows.Forms.Label();
			this.dtpExpTime = new System.Windows.Forms.DateTimePicker();
			this.lbl7d = new System.Windows.Forms.Label();
			this.lbl7e = new System.Windows.Forms.Label();
			this.panel8 = new System.Windows.Forms.Panel();
			this.lbl8Title = new System.Windows.Forms.Label();
			this.lbl8a = new System.Windows.Forms.Label();
			this.lbl8b = new System.Windows.Forms.Label();
			this.txtFirstName = new System.Windows.Forms.TextBox();
			this.lbl8c = new System.Windows.Forms.Label();
			this.txtLastName = new System.Windows.Forms.TextBox();
			this.lbl8d = new System.Windows.Forms.Label();
			this.panel9 = new System.Windows.Forms.Panel();
			this.lbl9Title = new System.Windows.Forms.Label();
			this.lbl9a = new System.Windows.Forms.Label();
			this.pbarWait = new System.Windows.Forms.ProgressBar();
			this.panel10 = new System.Windows.Forms.Panel();
			this.lbl10Title = new System.Windows.Forms.Label();
			this.lbl10a = new System.Windows.Forms.Label();
			this.pbFCIcon = new System.Windows.Forms.PictureBox();
			this.pbDnDTicket = new System.Windows.Forms.PictureBox();
			this.cmdSend = new System.Windows.Forms.Button();
			this.lbl10b = new System.Windows.Forms.Label();
			this.lbl10c = new System.Windows.Forms.Label();
			this.lbl10d = new System.Windows.Forms.Label();
			this.lbl10e = new System.Windows.Forms.Label();
			this.lbl10f = new System.Windows.Forms.Label();
			this.lblHotmailWarning = new System.Windows.Forms.Label();
			this.panel100 = new System.Windows.Forms.Panel();
			this.lbl100Title = new System.Windows.Forms.Label();
			this.lbl100a = new System.Windows.Forms.Label();
			this.lblErrorText = new System.Windows.Forms.Label();
			this.lbl100b = new System.Windows.Forms.Label();
			this.panButtons = new System.Windows.Forms.Panel();
			this.cmdHelp = new System.Windows.Forms.Button();
			this.cmdPrev = new System.Windows.Forms.Button();
			this.cmdNext = new System.Windows.Forms.Button();
			this.cmdEnter = new System.Windows.Forms.Button();
			this.browserPanel1 = new FendaLix.HTML.BrowserPanel();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.nudMaxDownloads)).BeginInit();
			this.panel0.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel8.SuspendLayout();
			this.panel9.SuspendLayout();
			this.panel10.SuspendLayout();
			this.panel100.SuspendLayout();
			this.panButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel0
			// 
			this.panel0.Controls.Add(this.lbl0Title);
			this.panel0.Controls.Add(this.lbl0a);
			this.panel0.Controls.Add(this.lbl0b);
			this.panel0.Controls.Add(this.lbl0c);
			this.panel0.Location = new System.Drawing.Point(208, 8);
			this.panel0.Name = "panel0";
			this.panel0.Size = new System.Drawing.Size(440, 328);
			this.panel0.TabIndex = 0;
			// 
			// lbl0Title
			// 
			this.lbl0Title.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.lbl0Title.Location = new System.Drawing.Point(8, 8);
			this.lbl0Title.Name = "lbl0Title";
			this.lbl0Title.Size = new System.Drawing.Size(424, 24);
			this.lbl0Title.TabIndex = 0;
			this.lbl0Title.Text = "Welcome to the FileTicket Wizard";
			// 
			// lbl0a
			// 
			this.lbl0a.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl0a.Location = new System.Drawing.Point(8, 48);
			this.lbl0a.Name = "lbl0a";
			this.lbl0a.Size = new System.Drawing.Size(424, 48);
			this.lbl0a.TabIndex = 1;
			this.lbl0a.Text = "This wizard makes a FileTicket: a link that lets the people you send it to fetch one of your files through FileCourier.";
			// 
			// lbl0b
			// 
			this.lbl0b.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl0b.Location = new System.Drawing.Point(8, 104);
			this.lbl0b.Name = "lbl0b";
			this.lbl0b.Size = new System.Drawing.Size(424, 64);
			this.lbl0b.TabIndex = 2;
			this.lbl0b.Text = "You choose the file, describe it, and either take the default options or set the number of transfers, the expiry, a password and the attachment type yourself.";
			// 
			// lbl0c
			// 
			this.lbl0c.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl0c.Location = new System.Drawing.Point(8, 176);
			this.lbl0c.Name = "lbl0c";
			this.lbl0c.Size = new System.Drawing.Size(424, 32);
			this.lbl0c.TabIndex = 3;
			this.lbl0c.Text = "Click Next to continue.";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lbl1Title);
			this.panel1.Controls.Add(this.lbl1a);
			this.panel1.Controls.Add(this.txtFileName);
			this.panel1.Controls.Add(this.cmdFile);
			this.panel1.Controls.Add(this.lbl1b);
			this.panel1.Controls.Add(this.lbl1c);
			this.panel1.Controls.Add(this.lblFileSize);
			this.panel1.Location = new System.Drawing.Point(208, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(440, 328);
			this.panel1.TabIndex = 1;
			// 
			// lbl1Title
			// 
			this.lbl1Title.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.lbl1Title.Location = new System.Drawing.Point(8, 8);
			this.lbl1Title.Name = "lbl1Title";
			this.lbl1Title.Size = new System.Drawing.Size(424, 24);
			this.lbl1Title.TabIndex = 0;
			this.lbl1Title.Text = "Choose a File";
			// 
			// lbl1a
			// 
			this.lbl1a.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl1a.Location = new System.Drawing.Point(8, 48);
			this.lbl1a.Name = "lbl1a";
			this.lbl1a.Size = new System.Drawing.Size(424, 32);
			this.lbl1a.TabIndex = 1;
			this.lbl1a.Text = "Which file do you want to send?";
			// 
			// txtFileName
			// 
			this.txtFileName.AllowDrop = true;
			this.txtFileName.BackColor = System.Drawing.SystemColors.Window;
			this.txtFileName.Font = new System.Drawing.Font("Arial", 9.75F);
			this.txtFileName.Location = new System.Drawing.Point(8, 88);
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.ReadOnly = true;
			this.txtFileName.Size = new System.Drawing.Size(328, 22);
			this.txtFileName.TabIndex = 2;
			this.txtFileName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtFileName_MouseDown);
			this.txtFileName.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtFileName_DragDrop);
			this.txtFileName.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtFileName_DragEnter);
			// 
			// cmdFile
			// 
			this.cmdFile.Location = new System.Drawing.Point(344, 87);
			this.cmdFile.Name = "cmdFile";
			this.cmdFile.Size = new System.Drawing.Size(88, 24);
			this.cmdFile.TabIndex = 3;
			this.cmdFile.Text = "Browse...";
			this.cmdFile.Click += new System.EventHandler(this.cmdFile_Click);
			// 
			// lbl1b
			// 
			this.lbl1b.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl1b.Location = new System.Drawing.Point(8, 120);
			this.lbl1b.Name = "lbl1b";
			this.lbl1b.Size = new System.Drawing.Size(424, 32);
			this.lbl1b.TabIndex = 4;
			this.lbl1b.Text = "Click Browse or the box above to pick a file, or drag a file onto the box.";
			// 
			// lbl1c
			// 
			this.lbl1c.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl1c.Location = new System.Drawing.Point(8, 160);
			this.lbl1c.Name = "lbl1c";
			this.lbl1c.Size = new System.Drawing.Size(72, 16);
			this.lbl1c.TabIndex = 5;
			this.lbl1c.Text = "File size:";
			this.lbl1c.Visible = false;
			// 
			// lblFileSize
			// 
			this.lblFileSize.Font = new System.Drawing.Font("Arial", 9F);
			this.lblFileSize.Location = new System.Drawing.Point(88, 160);
			this.lblFileSize.Name = "lblFileSize";
			this.lblFileSize.Size = new System.Drawing.Size(200, 16);
			this.lblFileSize.TabIndex = 6;
			this.lblFileSize.Text = "";
			this.lblFileSize.Visible = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.lbl2Title);
			this.panel2.Controls.Add(this.lbl2a);
			this.panel2.Controls.Add(this.txtDescription);
			this.panel2.Controls.Add(this.lbl2b);
			this.panel2.Controls.Add(this.lbl2c);
			this.panel2.Location = new System.Drawing.Point(208, 8);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(440, 328);
			this.panel2.TabIndex = 2;
			// 
			// lbl2Title
			// 
			this.lbl2Title.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.lbl2Title.Location = new System.Drawing.Point(8, 8);
			this.lbl2Title.Name = "lbl2Title";
			this.lbl2Title.Size = new System.Drawing.Size(424, 24);
			this.lbl2Title.TabIndex = 0;
			this.lbl2Title.Text = "Describe the File";
			// 
			// lbl2a
			// 
			this.lbl2a.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl2a.Location = new System.Drawing.Point(8, 48);
			this.lbl2a.Name = "lbl2a";
			this.lbl2a.Size = new System.Drawing.Size(424, 32);
			this.lbl2a.TabIndex = 1;
			this.lbl2a.Text = "Enter a short description of the file.";
			// 
			// txtDescription
			// 
			this.txtDescription.Font = new System.Drawing.Font("Arial", 9.75F);
			this.txtDescription.Location = new System.Drawing.Point(8, 88);
			this.txtDescription.MaxLength = 255;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(424, 22);
			this.txtDescription.TabIndex = 2;
			this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
			this.txtDescription.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDescription_KeyPress);
			// 
			// lbl2b
			// 
			this.lbl2b.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl2b.Location = new System.Drawing.Point(8, 120);
			this.lbl2b.Name = "lbl2b";
			this.lbl2b.Size = new System.Drawing.Size(424, 32);
			this.lbl2b.TabIndex = 3;
			this.lbl2b.Text = "The description goes into the email with the FileTicket and into the FileTicket Status window.";
			// 
			// lbl2c
			// 
			this.lbl2c.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl2c.Location = new System.Drawing.Point(8, 160);
			this.lbl2c.Name = "lbl2c";
			this.lbl2c.Size = new System.Drawing.Size(424, 32);
			this.lbl2c.TabIndex = 4;
			this.lbl2c.Text = "Next stays disabled until you enter a description.";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.lbl3Title);
			this.panel3.Controls.Add(this.lbl3a);
			this.panel3.Controls.Add(this.rbDefault);
			this.panel3.Controls.Add(this.rbAdvanced);
			this.panel3.Controls.Add(this.lbl3b);
			this.panel3.Location = new System.Drawing.Point(208, 8);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(440, 328);
			this.panel3.TabIndex = 3;
			// 
			// lbl3Title
			// 
			this.lbl3Title.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.lbl3Title.Location = new System.Drawing.Point(8, 8);
			this.lbl3Title.Name = "lbl3Title";
			this.lbl3Title.Size = new System.Drawing.Size(424, 24);
			this.lbl3Title.TabIndex = 0;
			this.lbl3Title.Text = "FileTicket Options";
			// 
			// lbl3a
			// 
			this.lbl3a.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl3a.Location = new System.Drawing.Point(8, 48);
			this.lbl3a.Name = "lbl3a";
			this.lbl3a.Size = new System.Drawing.Size(424, 32);
			this.lbl3a.TabIndex = 1;
			this.lbl3a.Text = "Do you want the default options or set them yourself?";
			// 
			// rbDefault
			// 
			this.rbDefault.Font = new System.Drawing.Font("Arial", 9F);
			this.rbDefault.Location = new System.Drawing.Point(16, 88);
			this.rbDefault.Name = "rbDefault";
			this.rbDefault.Size = new System.Drawing.Size(408, 24);
			this.rbDefault.TabIndex = 2;
			this.rbDefault.Text = "Default options";
			this.rbDefault.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rbDefault_KeyPress);
			this.rbDefault.CheckedChanged += new System.EventHandler(this.rbDefault_CheckedChanged);
			// 
			// rbAdvanced
			// 
			this.rbAdvanced.Font = new System.Drawing.Font("Arial", 9F);
			this.rbAdvanced.Location = new System.Drawing.Point(16, 120);
			this.rbAdvanced.Name = "rbAdvanced";
			this.rbAdvanced.Size = new System.Drawing.Size(408, 24);
			this.rbAdvanced.TabIndex = 3;
			this.rbAdvanced.Text = "Advanced options: password, maximum transfers, attachment type, expiry and sender name";
			this.rbAdvanced.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rbAdvanced_KeyPress);
			this.rbAdvanced.CheckedChanged += new System.EventHandler(this.rbAdvanced_CheckedChanged);
			// 
			// lbl3b
			// 
			this.lbl3b.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl3b.Location = new System.Drawing.Point(8, 160);
			this.lbl3b.Name = "lbl3b";
			this.lbl3b.Size = new System.Drawing.Size(424, 64);
			this.lbl3b.TabIndex = 4;
			this.lbl3b.Text = "The default options make a FileTicket without a password, with a copy of the file, up to 5 transfers and an expiry 14 days from today.";
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.lbl4Title);
			this.panel4.Controls.Add(this.lbl4a);
			this.panel4.Controls.Add(this.txtPassword);
			this.panel4.Controls.Add(this.chkPasswordMask);
			this.panel4.Controls.Add(this.lbl4b);
			this.panel4.Controls.Add(this.lbl4c);
			this.panel4.Location = new System.Drawing.Point(208, 8);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(440, 328);
			this.panel4.TabIndex = 4;
			// 
			// lbl4Title
			// 
			this.lbl4Title.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.lbl4Title.Location = new System.Drawing.Point(8, 8);
			this.lbl4Title.Name = "lbl4Title";
			this.lbl4Title.Size = new System.Drawing.Size(424, 24);
			this.lbl4Title.TabIndex = 0;
			this.lbl4Title.Text = "Password";
			// 
			// lbl4a
			// 
			this.lbl4a.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl4a.Location = new System.Drawing.Point(8, 48);
			this.lbl4a.Name = "lbl4a";
			this.lbl4a.Size = new System.Drawing.Size(424, 32);
			this.lbl4a.TabIndex = 1;
			this.lbl4a.Text = "Enter the password the recipient must give to fetch the file.";
			// 
			// txtPassword
			// 
			this.txtPassword.Font = new System.Drawing.Font("Arial", 9.75F);
			this.txtPassword.Location = new System.Drawing.Point(8, 88);
			this.txtPassword.MaxLength = 16;
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(256, 22);
			this.txtPassword.TabIndex = 2;
			this.txtPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPassword_KeyPress);
			// 
			// chkPasswordMask
			// 
			this.chkPasswordMask.Font = new System.Drawing.Font("Arial", 9F);
			this.chkPasswordMask.Location = new System.Drawing.Point(8, 120);
			this.chkPasswordMask.Name = "chkPasswordMask";
			this.chkPasswordMask.Size = new System.Drawing.Size(424, 24);
			this.chkPasswordMask.TabIndex = 3;
			this.chkPasswordMask.Text = "Hide the password (you will be asked to type it again)";
			this.chkPasswordMask.CheckedChanged += new System.EventHandler(this.chkPasswordMask_CheckedChanged);
			// 
			// lbl4b
			// 
			this.lbl4b.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl4b.Location = new System.Drawing.Point(8, 160);
			this.lbl4b.Name = "lbl4b";
			this.lbl4b.Size = new System.Drawing.Size(424, 32);
			this.lbl4b.TabIndex = 4;
			this.lbl4b.Text = "Leave the box empty for a FileTicket without a password.";
			// 
			// lbl4c
			// 
			this.lbl4c.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl4c.Location = new System.Drawing.Point(8, 200);
			this.lbl4c.Name = "lbl4c";
			this.lbl4c.Size = new System.Drawing.Size(424, 48);
			this.lbl4c.TabIndex = 5;
			this.lbl4c.Text = "After six wrong passwords the FileTicket is locked for 30 minutes.";
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.lbl5Title);
			this.panel5.Controls.Add(this.lbl5a);
			this.panel5.Controls.Add(this.nudMaxDownloads);
			this.panel5.Controls.Add(this.lbl5b);
			this.panel5.Controls.Add(this.lbl5c);
			this.panel5.Location = new System.Drawing.Point(208, 8);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(440, 328);
			this.panel5.TabIndex = 5;
			// 
			// lbl5Title
			// 
			this.lbl5Title.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.lbl5Title.Location = new System.Drawing.Point(8, 8);
			this.lbl5Title.Name = "lbl5Title";
			this.lbl5Title.Size = new System.Drawing.Size(424, 24);
			this.lbl5Title.TabIndex = 0;
			this.lbl5Title.Text = "Maximum Transfers";
			// 
			// lbl5a
			// 
			this.lbl5a.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl5a.Location = new System.Drawing.Point(8, 48);
			this.lbl5a.Name = "lbl5a";
			this.lbl5a.Size = new System.Drawing.Size(424, 32);
			this.lbl5a.TabIndex = 1;
			this.lbl5a.Text = "How many times may the file be fetched with this FileTicket?";
			// 
			// nudMaxDownloads
			// 
			this.nudMaxDownloads.Font = new System.Drawing.Font("Arial", 9.75F);
			this.nudMaxDownloads.Location = new System.Drawing.Point(8, 88);
			this.nudMaxDownloads.Maximum = new decimal(new int[] {9999, 0, 0, 0});
			this.nudMaxDownloads.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.nudMaxDownloads.Name = "nudMaxDownloads";
			this.nudMaxDownloads.Size = new System.Drawing.Size(80, 22);
			this.nudMaxDownloads.TabIndex = 2;
			this.nudMaxDownloads.Value = new decimal(new int[] {5, 0, 0, 0});
			this.nudMaxDownloads.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudMaxDownloads_KeyPress);
			this.nudMaxDownloads.ValueChanged += new System.EventHandler(this.nudMaxDownloads_ValueChanged);
			this.nudMaxDownloads.Leave += new System.EventHandler(this.nudMaxDownloads_Leave);
			// 
			// lbl5b
			// 
			this.lbl5b.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl5b.Location = new System.Drawing.Point(96, 91);
			this.lbl5b.Name = "lbl5b";
			this.lbl5b.Size = new System.Drawing.Size(120, 16);
			this.lbl5b.TabIndex = 3;
			this.lbl5b.Text = "transfers";
			// 
			// lbl5c
			// 
			this.lbl5c.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl5c.Location = new System.Drawing.Point(8, 128);
			this.lbl5c.Name = "lbl5c";
			this.lbl5c.Size = new System.Drawing.Size(424, 32);
			this.lbl5c.TabIndex = 4;
			this.lbl5c.Text = "Choose a number from 1 to 9999.";
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.lbl6Title);
			this.panel6.Controls.Add(this.lbl6a);
			this.panel6.Controls.Add(this.rbRegAttachment);
			this.panel6.Controls.Add(this.lbl6b);
			this.panel6.Controls.Add(this.rbLiveAttachment);
			this.panel6.Controls.Add(this.lbl6c);
			this.panel6.Location = new System.Drawing.Point(208, 8);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(440, 328);
			this.panel6.TabIndex = 6;
			// 
			// lbl6Title
			// 
			this.lbl6Title.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.lbl6Title.Location = new System.Drawing.Point(8, 8);
			this.lbl6Title.Name = "lbl6Title";
			this.lbl6Title.Size = new System.Drawing.Size(424, 24);
			this.lbl6Title.TabIndex = 0;
			this.lbl6Title.Text = "Attachment Type";
			// 
			// lbl6a
			// 
			this.lbl6a.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl6a.Location = new System.Drawing.Point(8, 48);
			this.lbl6a.Name = "lbl6a";
			this.lbl6a.Size = new System.Drawing.Size(424, 32);
			this.lbl6a.TabIndex = 1;
			this.lbl6a.Text = "Which version of the file should the recipient get?";
			// 
			// rbRegAttachment
			// 
			this.rbRegAttachment.Checked = true;
			this.rbRegAttachment.Font = new System.Drawing.Font("Arial", 9F);
			this.rbRegAttachment.Location = new System.Drawing.Point(16, 88);
			this.rbRegAttachment.Name = "rbRegAttachment";
			this.rbRegAttachment.Size = new System.Drawing.Size(408, 24);
			this.rbRegAttachment.TabIndex = 2;
			this.rbRegAttachment.TabStop = true;
			this.rbRegAttachment.Text = "A copy of the file as it is now";
			// 
			// lbl6b
			// 
			this.lbl6b.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl6b.Location = new System.Drawing.Point(40, 112);
			this.lbl6b.Name = "lbl6b";
			this.lbl6b.Size = new System.Drawing.Size(384, 32);
			this.lbl6b.TabIndex = 3;
			this.lbl6b.Text = "The wizard stores a copy in the attachment folder; later changes to the file are not sent.";
			// 
			// rbLiveAttachment
			// 
			this.rbLiveAttachment.Font = new System.Drawing.Font("Arial", 9F);
			this.rbLiveAttachment.Location = new System.Drawing.Point(16, 152);
			this.rbLiveAttachment.Name = "rbLiveAttachment";
			this.rbLiveAttachment.Size = new System.Drawing.Size(408, 24);
			this.rbLiveAttachment.TabIndex = 4;
			this.rbLiveAttachment.Text = "The live file as it is when fetched";
			// 
			// lbl6c
			// 
			this.lbl6c.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl6c.Location = new System.Drawing.Point(40, 176);
			this.lbl6c.Name = "lbl6c";
			this.lbl6c.Size = new System.Drawing.Size(384, 32);
			this.lbl6c.TabIndex = 5;
			this.lbl6c.Text = "Nothing is copied; the file must stay where it is until the FileTicket ends.";
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.lbl7Title);
			this.panel7.Controls.Add(this.lbl7a);
			this.panel7.Controls.Add(this.lbl7b);
			this.panel7.Controls.Add(this.dtpExpDate);
			this.panel7.Controls.Add(this.lbl7c);
			this.panel7.Controls.Add(this.dtpExpTime);
			this.panel7.Controls.Add(this.lbl7d);
			this.panel7.Controls.Add(this.lbl7e);
			this.panel7.Location = new System.Drawing.Point(208, 8);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(440, 328);
			this.panel7.TabIndex = 7;
			// 
			// lbl7Title
			// 
			this.lbl7Title.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.lbl7Title.Location = new System.Drawing.Point(8, 8);
			this.lbl7Title.Name = "lbl7Title";
			this.lbl7Title.Size = new System.Drawing.Size(424, 24);
			this.lbl7Title.TabIndex = 0;
			this.lbl7Title.Text = "Expiry";
			// 
			// lbl7a
			// 
			this.lbl7a.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl7a.Location = new System.Drawing.Point(8, 48);
			this.lbl7a.Name = "lbl7a";
			this.lbl7a.Size = new System.Drawing.Size(424, 32);
			this.lbl7a.TabIndex = 1;
			this.lbl7a.Text = "When should this FileTicket expire?";
			// 
			// lbl7b
			// 
			this.lbl7b.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl7b.Location = new System.Drawing.Point(8, 91);
			this.lbl7b.Name = "lbl7b";
			this.lbl7b.Size = new System.Drawing.Size(48, 16);
			this.lbl7b.TabIndex = 2;
			this.lbl7b.Text = "Date:";
			// 
			// dtpExpDate
			// 
			this.dtpExpDate.Font = new System.Drawing.Font("Arial", 9.75F);
			this.dtpExpDate.Format = System.Windows.Forms.DateTimePickerFormat.Long;
			this.dtpExpDate.Location = new System.Drawing.Point(64, 88);
			this.dtpExpDate.Name = "dtpExpDate";
			this.dtpExpDate.Size = new System.Drawing.Size(232, 22);
			this.dtpExpDate.TabIndex = 3;
			this.dtpExpDate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dtpExpDate_KeyPress);
			this.dtpExpDate.ValueChanged += new System.EventHandler(this.dtpExpDate_ValueChanged);
			// 
			// lbl7c
			// 
			this.lbl7c.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl7c.Location = new System.Drawing.Point(8, 123);
			this.lbl7c.Name = "lbl7c";
			this.lbl7c.Size = new System.Drawing.Size(48, 16);
			this.lbl7c.TabIndex = 4;
			this.lbl7c.Text = "Time:";
			// 
			// dtpExpTime
			// 
			this.dtpExpTime.Font = new System.Drawing.Font("Arial", 9.75F);
			this.dtpExpTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtpExpTime.Location = new System.Drawing.Point(64, 120);
			this.dtpExpTime.Name = "dtpExpTime";
			this.dtpExpTime.ShowUpDown = true;
			this.dtpExpTime.Size = new System.Drawing.Size(120, 22);
			this.dtpExpTime.TabIndex = 5;
			this.dtpExpTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dtpExpTime_KeyPress);
			this.dtpExpTime.ValueChanged += new System.EventHandler(this.dtpExpTime_ValueChanged);
			this.dtpExpTime.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dtpExpTime_MouseUp);
			// 
			// lbl7d
			// 
			this.lbl7d.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl7d.Location = new System.Drawing.Point(8, 160);
			this.lbl7d.Name = "lbl7d";
			this.lbl7d.Size = new System.Drawing.Size(424, 32);
			this.lbl7d.TabIndex = 6;
			this.lbl7d.Text = "The expiry must be at least one hour from now.";
			// 
			// lbl7e
			// 
			this.lbl7e.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl7e.Location = new System.Drawing.Point(8, 200);
			this.lbl7e.Name = "lbl7e";
			this.lbl7e.Size = new System.Drawing.Size(424, 32);
			this.lbl7e.TabIndex = 7;
			this.lbl7e.Text = "After it expires the FileTicket no longer gives the file.";
			// 
			// panel8
			// 
			this.panel8.Controls.Add(this.lbl8Title);
			this.panel8.Controls.Add(this.lbl8a);
			this.panel8.Controls.Add(this.lbl8b);
			this.panel8.Controls.Add(this.txtFirstName);
			this.panel8.Controls.Add(this.lbl8c);
			this.panel8.Controls.Add(this.txtLastName);
			this.panel8.Controls.Add(this.lbl8d);
			this.panel8.Location = new System.Drawing.Point(208, 8);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(440, 328);
			this.panel8.TabIndex = 8;
			// 
			// lbl8Title
			// 
			this.lbl8Title.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.lbl8Title.Location = new System.Drawing.Point(8, 8);
			this.lbl8Title.Name = "lbl8Title";
			this.lbl8Title.Size = new System.Drawing.Size(424, 24);
			this.lbl8Title.TabIndex = 0;
			this.lbl8Title.Text = "Your Name";
			// 
			// lbl8a
			// 
			this.lbl8a.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl8a.Location = new System.Drawing.Point(8, 48);
			this.lbl8a.Name = "lbl8a";
			this.lbl8a.Size = new System.Drawing.Size(424, 32);
			this.lbl8a.TabIndex = 1;
			this.lbl8a.Text = "Enter your name as the recipient should see it.";
			// 
			// lbl8b
			// 
			this.lbl8b.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl8b.Location = new System.Drawing.Point(8, 91);
			this.lbl8b.Name = "lbl8b";
			this.lbl8b.Size = new System.Drawing.Size(80, 16);
			this.lbl8b.TabIndex = 2;
			this.lbl8b.Text = "First name:";
			// 
			// txtFirstName
			// 
			this.txtFirstName.Font = new System.Drawing.Font("Arial", 9.75F);
			this.txtFirstName.Location = new System.Drawing.Point(96, 88);
			this.txtFirstName.MaxLength = 50;
			this.txtFirstName.Name = "txtFirstName";
			this.txtFirstName.Size = new System.Drawing.Size(200, 22);
			this.txtFirstName.TabIndex = 3;
			this.txtFirstName.Validating += new System.ComponentModel.CancelEventHandler(this.tbFirstName_Validating);
			// 
			// lbl8c
			// 
			this.lbl8c.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl8c.Location = new System.Drawing.Point(8, 123);
			this.lbl8c.Name = "lbl8c";
			this.lbl8c.Size = new System.Drawing.Size(80, 16);
			this.lbl8c.TabIndex = 4;
			this.lbl8c.Text = "Last name:";
			// 
			// txtLastName
			// 
			this.txtLastName.Font = new System.Drawing.Font("Arial", 9.75F);
			this.txtLastName.Location = new System.Drawing.Point(96, 120);
			this.txtLastName.MaxLength = 50;
			this.txtLastName.Name = "txtLastName";
			this.txtLastName.Size = new System.Drawing.Size(200, 22);
			this.txtLastName.TabIndex = 5;
			this.txtLastName.Validating += new System.ComponentModel.CancelEventHandler(this.tbLastName_Validating);
			// 
			// lbl8d
			// 
			this.lbl8d.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl8d.Location = new System.Drawing.Point(8, 160);
			this.lbl8d.Name = "lbl8d";
			this.lbl8d.Size = new System.Drawing.Size(424, 32);
			this.lbl8d.TabIndex = 6;
			this.lbl8d.Text = "Click Next to create the FileTicket.";
			// 
			// panel9
			// 
			this.panel9.Controls.Add(this.lbl9Title);
			this.panel9.Controls.Add(this.lbl9a);
			this.panel9.Controls.Add(this.pbarWait);
			this.panel9.Location = new System.Drawing.Point(208, 8);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(440, 328);
			this.panel9.TabIndex = 9;
			// 
			// lbl9Title
			// 
			this.lbl9Title.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.lbl9Title.Location = new System.Drawing.Point(8, 8);
			this.lbl9Title.Name = "lbl9Title";
			this.lbl9Title.Size = new System.Drawing.Size(424, 24);
			this.lbl9Title.TabIndex = 0;
			this.lbl9Title.Text = "Creating Your FileTicket";
			// 
			// lbl9a
			// 
			this.lbl9a.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl9a.Location = new System.Drawing.Point(8, 48);
			this.lbl9a.Name = "lbl9a";
			this.lbl9a.Size = new System.Drawing.Size(424, 32);
			this.lbl9a.TabIndex = 1;
			this.lbl9a.Text = "Please wait while the wizard creates your FileTicket...";
			// 
			// pbarWait
			// 
			this.pbarWait.Location = new System.Drawing.Point(8, 88);
			this.pbarWait.Name = "pbarWait";
			this.pbarWait.Size = new System.Drawing.Size(424, 20);
			this.pbarWait.TabIndex = 2;
			this.pbarWait.Step = 10;
			// 
			// panel10
			// 
			this.panel10.Controls.Add(this.lbl10Title);
			this.panel10.Controls.Add(this.lbl10a);
			this.panel10.Controls.Add(this.pbFCIcon);
			this.panel10.Controls.Add(this.pbDnDTicket);
			this.panel10.Controls.Add(this.cmdSend);
			this.panel10.Controls.Add(this.lbl10b);
			this.panel10.Controls.Add(this.lbl10c);
			this.panel10.Controls.Add(this.lbl10d);
			this.panel10.Controls.Add(this.lbl10e);
			this.panel10.Controls.Add(this.lbl10f);
			this.panel10.Controls.Add(this.lblHotmailWarning);
			this.panel10.Location = new System.Drawing.Point(208, 8);
			this.panel10.Name = "panel10";
			this.panel10.Size = new System.Drawing.Size(440, 328);
			this.panel10.TabIndex = 10;
			// 
			// lbl10Title
			// 
			this.lbl10Title.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.lbl10Title.Location = new System.Drawing.Point(8, 8);
			this.lbl10Title.Name = "lbl10Title";
			this.lbl10Title.Size = new System.Drawing.Size(424, 24);
			this.lbl10Title.TabIndex = 0;
			this.lbl10Title.Text = "Your FileTicket Is Ready";
			// 
			// lbl10a
			// 
			this.lbl10a.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl10a.Location = new System.Drawing.Point(8, 40);
			this.lbl10a.Name = "lbl10a";
			this.lbl10a.Size = new System.Drawing.Size(424, 32);
			this.lbl10a.TabIndex = 1;
			this.lbl10a.Text = "The wizard has created your FileTicket.";
			// 
			// pbFCIcon
			// 
			this.pbFCIcon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbFCIcon.Location = new System.Drawing.Point(8, 80);
			this.pbFCIcon.Name = "pbFCIcon";
			this.pbFCIcon.Size = new System.Drawing.Size(48, 48);
			this.pbFCIcon.TabIndex = 2;
			// 
			// pbDnDTicket
			// 
			this.pbDnDTicket.BackColor = System.Drawing.Color.White;
			this.pbDnDTicket.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbDnDTicket.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbDnDTicket.Location = new System.Drawing.Point(64, 80);
			this.pbDnDTicket.Name = "pbDnDTicket";
			this.pbDnDTicket.Size = new System.Drawing.Size(272, 80);
			this.pbDnDTicket.TabIndex = 3;
			this.pbDnDTicket.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbDnDTicket_MouseDown);
			// 
			// cmdSend
			// 
			this.cmdSend.Location = new System.Drawing.Point(344, 80);
			this.cmdSend.Name = "cmdSend";
			this.cmdSend.Size = new System.Drawing.Size(88, 24);
			this.cmdSend.TabIndex = 4;
			this.cmdSend.Text = "Send";
			this.cmdSend.Click += new System.EventHandler(this.cmdSend_Click);
			// 
			// lbl10b
			// 
			this.lbl10b.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl10b.Location = new System.Drawing.Point(8, 168);
			this.lbl10b.Name = "lbl10b";
			this.lbl10b.Size = new System.Drawing.Size(424, 20);
			this.lbl10b.TabIndex = 5;
			this.lbl10b.Text = "Click Send to put the FileTicket into an email,";
			// 
			// lbl10c
			// 
			this.lbl10c.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl10c.Location = new System.Drawing.Point(8, 188);
			this.lbl10c.Name = "lbl10c";
			this.lbl10c.Size = new System.Drawing.Size(424, 20);
			this.lbl10c.TabIndex = 6;
			this.lbl10c.Text = "or drag the FileTicket off the ticket image into your email or document.";
			// 
			// lbl10d
			// 
			this.lbl10d.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl10d.Location = new System.Drawing.Point(8, 216);
			this.lbl10d.Name = "lbl10d";
			this.lbl10d.Size = new System.Drawing.Size(424, 20);
			this.lbl10d.TabIndex = 7;
			this.lbl10d.Text = "The recipient fetches the file while FileCourier runs on this computer.";
			// 
			// lbl10e
			// 
			this.lbl10e.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl10e.Location = new System.Drawing.Point(8, 244);
			this.lbl10e.Name = "lbl10e";
			this.lbl10e.Size = new System.Drawing.Size(424, 20);
			this.lbl10e.TabIndex = 8;
			this.lbl10e.Text = "You can follow your FileTickets in FileCourier's FileTicket Status window.";
			// 
			// lbl10f
			// 
			this.lbl10f.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl10f.Location = new System.Drawing.Point(8, 268);
			this.lbl10f.Name = "lbl10f";
			this.lbl10f.Size = new System.Drawing.Size(424, 20);
			this.lbl10f.TabIndex = 9;
			this.lbl10f.Text = "Click Finish to close the wizard.";
			// 
			// lblHotmailWarning
			// 
			this.lblHotmailWarning.Font = new System.Drawing.Font("Arial", 9F);
			this.lblHotmailWarning.Location = new System.Drawing.Point(8, 292);
			this.lblHotmailWarning.Name = "lblHotmailWarning";
			this.lblHotmailWarning.Size = new System.Drawing.Size(424, 32);
			this.lblHotmailWarning.TabIndex = 10;
			this.lblHotmailWarning.Text = "";
			this.lblHotmailWarning.Visible = false;
			// 
			// panel100
			// 
			this.panel100.Controls.Add(this.lbl100Title);
			this.panel100.Controls.Add(this.lbl100a);
			this.panel100.Controls.Add(this.lblErrorText);
			this.panel100.Controls.Add(this.lbl100b);
			this.panel100.Location = new System.Drawing.Point(208, 8);
			this.panel100.Name = "panel100";
			this.panel100.Size = new System.Drawing.Size(440, 328);
			this.panel100.TabIndex = 11;
			// 
			// lbl100Title
			// 
			this.lbl100Title.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.lbl100Title.Location = new System.Drawing.Point(8, 8);
			this.lbl100Title.Name = "lbl100Title";
			this.lbl100Title.Size = new System.Drawing.Size(424, 24);
			this.lbl100Title.TabIndex = 0;
			this.lbl100Title.Text = "FileTicket Wizard Error";
			// 
			// lbl100a
			// 
			this.lbl100a.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl100a.Location = new System.Drawing.Point(8, 48);
			this.lbl100a.Name = "lbl100a";
			this.lbl100a.Size = new System.Drawing.Size(424, 32);
			this.lbl100a.TabIndex = 1;
			this.lbl100a.Text = "The wizard could not create your FileTicket:";
			// 
			// lblErrorText
			// 
			this.lblErrorText.Font = new System.Drawing.Font("Arial", 9F);
			this.lblErrorText.Location = new System.Drawing.Point(8, 88);
			this.lblErrorText.Name = "lblErrorText";
			this.lblErrorText.Size = new System.Drawing.Size(424, 64);
			this.lblErrorText.TabIndex = 2;
			this.lblErrorText.Text = "";
			// 
			// lbl100b
			// 
			this.lbl100b.Font = new System.Drawing.Font("Arial", 9F);
			this.lbl100b.Location = new System.Drawing.Point(8, 160);
			this.lbl100b.Name = "lbl100b";
			this.lbl100b.Size = new System.Drawing.Size(424, 32);
			this.lbl100b.TabIndex = 3;
			this.lbl100b.Text = "Click Close to end the wizard.";
			// 
			// panButtons
			// 
			this.panButtons.Controls.Add(this.cmdHelp);
			this.panButtons.Controls.Add(this.cmdPrev);
			this.panButtons.Controls.Add(this.cmdNext);
			this.panButtons.Controls.Add(this.cmdEnter);
			this.panButtons.Location = new System.Drawing.Point(200, 344);
			this.panButtons.Name = "panButtons";
			this.panButtons.Size = new System.Drawing.Size(456, 40);
			this.panButtons.TabIndex = 12;
			// 
			// cmdHelp
			// 
			this.cmdHelp.Location = new System.Drawing.Point(8, 8);
			this.cmdHelp.Name = "cmdHelp";
			this.cmdHelp.Size = new System.Drawing.Size(75, 24);
			this.cmdHelp.TabIndex = 0;
			this.cmdHelp.Text = "Help";
			this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
			// 
			// cmdPrev
			// 
			this.cmdPrev.Enabled = false;
			this.cmdPrev.Location = new System.Drawing.Point(200, 8);
			this.cmdPrev.Name = "cmdPrev";
			this.cmdPrev.Size = new System.Drawing.Size(75, 24);
			this.cmdPrev.TabIndex = 1;
			this.cmdPrev.Text = "< Back";
			this.cmdPrev.Click += new System.EventHandler(this.cmdPrev_Click);
			// 
			// cmdNext
			// 
			this.cmdNext.Location = new System.Drawing.Point(280, 8);
			this.cmdNext.Name = "cmdNext";
			this.cmdNext.Size = new System.Drawing.Size(75, 24);
			this.cmdNext.TabIndex = 2;
			this.cmdNext.Text = "Next >";
			this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
			// 
			// cmdEnter
			// 
			this.cmdEnter.Location = new System.Drawing.Point(368, 8);
			this.cmdEnter.Name = "cmdEnter";
			this.cmdEnter.Size = new System.Drawing.Size(75, 24);
			this.cmdEnter.TabIndex = 3;
			this.cmdEnter.Tag = "Cancel";
			this.cmdEnter.Text = "Cancel";
			this.cmdEnter.Click += new System.EventHandler(this.cmdEnter_Click);
			// 
			// browserPanel1
			// 
			this.browserPanel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.browserPanel1.Location = new System.Drawing.Point(0, 0);
			this.browserPanel1.Name = "browserPanel1";
			this.browserPanel1.Size = new System.Drawing.Size(200, 384);
			this.browserPanel1.TabIndex = 13;
			// 
			// FrmFileTicket
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(656, 384);
			this.Controls.Add(this.panel0);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.panel6);
			this.Controls.Add(this.panel7);
			this.Controls.Add(this.panel8);
			this.Controls.Add(this.panel9);
			this.Controls.Add(this.panel10);
			this.Controls.Add(this.panel100);
			this.Controls.Add(this.panButtons);
			this.Controls.Add(this.browserPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "FrmFileTicket";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FileTicket Wizard";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmFileTicket_Closing);
			this.Load += new System.EventHandler(this.FrmFileTicket_Load);
			((System.ComponentModel.ISupportInitialize)(this.nudMaxDownloads)).EndInit();
			this.panel0.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panel8.ResumeLayout(false);
			this.panel9.ResumeLayout(false);
			this.panel10.ResumeLayout(false);
			this.panel100.ResumeLayout(false);
			this.panButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
