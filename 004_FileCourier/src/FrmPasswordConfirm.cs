/*
 * A modal prompt that collects one password and exposes it through ConfirmPassword. OK stays
 * disabled while the box is blank after trimming, and pressing OK or Enter stores the text and
 * sets DialogResult to OK, which closes a dialog shown with ShowDialog; Cancel closes with
 * DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FileCourier
{
	/// <summary>
	/// Summary description for FrmPasswordConfirm.
	/// </summary>
	public class FrmPasswordConfirm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		protected string strPassword ;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmPasswordConfirm()
		{
			InitializeComponent();
		}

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
			this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Enabled = false;
            this.cmdOK.Location = new System.Drawing.Point(160, 48);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.TabIndex = 30;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(256, 48);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.TabIndex = 29;
            this.cmdCancel.Text = "Cancel";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Font = new System.Drawing.Font("Arial", 9F);
            this.lblPassword.Location = new System.Drawing.Point(8, 16);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(62, 14);
            this.lblPassword.TabIndex = 28;
            this.lblPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.AutoSize = false;
            this.txtPassword.BackColor = System.Drawing.SystemColors.Window;
            this.txtPassword.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtPassword.Location = new System.Drawing.Point(72, 13);
            this.txtPassword.MaxLength = 16;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(256, 20);
            this.txtPassword.TabIndex = 27;
            this.txtPassword.Text = "";
            this.txtPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPassword_KeyPress);
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            // 
            // FrmPasswordConfirm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(338, 80);
            this.ControlBox = false;
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPasswordConfirm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Please Confirm Password";
            this.ResumeLayout(false);

		}
		#endregion

		private void txtPassword_TextChanged(object sender, System.EventArgs e)
		{
			if ( txtPassword.Text.Trim().Length > 0  )  
			{
				cmdOK.Enabled = true ;
			}
			else
			{
				cmdOK.Enabled = false ;
			}

		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// Stores the text untrimmed, so surrounding spaces are kept even though only the
			// trimmed text enables OK.
			strPassword = txtPassword.Text ;
			this.DialogResult = DialogResult.OK ;
		}

		private void txtPassword_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r'   )  
			{
				if ( this.cmdOK.Enabled )  
				{
					e.Handled = true ;
					cmdOK_Click( sender , e ) ;
				}
			}

		}

		/// <summary>
		/// Null until OK has been used, so a cancelled dialog returns null.
		/// </summary>
		public string ConfirmPassword 
		{
			get 
			{
				return strPassword ;
			}
		}
	}
}
