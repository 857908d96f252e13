/*
 * Part of the install wizard form. WizardPanel pairs one wizard page panel with a flag saying
 * whether its input is complete, and the handlers here keep that flag and the Next button in step
 * as the user types. Enter in the text boxes acts as a click on Next when Next is enabled, and
 * closing the form reports OK only after an account was created on the Finish step.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32 ;
using System.Web;
using System.Xml.Serialization;
using MultiLang ;

namespace FileCourier
{
	/// <summary>
	/// Summary description for FrmInstall.
	/// </summary>
	public partial class FrmInstall : System.Windows.Forms.Form
	{
		public class WizardPanel 
		{
			public System.Windows.Forms.Panel pnl;
			/// <summary>
			/// Starts false with the one-argument constructor, so a page counts as incomplete until
			/// a handler marks it.
			/// </summary>
			bool isValid ;
			
			public bool IsValid 
			{
				get 
				{
					return isValid;
				}
				set 
				{
					isValid = value ;
				}
			}

			
			public WizardPanel( System.Windows.Forms.Panel inputpanel )  
			{
				pnl = inputpanel ;
				isValid = false  ;
				
			}

			public WizardPanel( System.Windows.Forms.Panel inputpanel , bool inputpanelvalid )  
			{
				pnl = inputpanel ;
				isValid = inputpanelvalid  ;
				
			}
		}

		/// <summary>
		/// Static, so the value is shared by every FrmInstall instance in the process.
		/// </summary>
		static bool accountcreated = false ;
		static bool setupcanceled = false ;
		
		private void txtEmail_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Setting Handled drops the keystroke, so these characters never reach the email box.
			if (e.KeyChar ==' ' || e.KeyChar == (char)12 || e.KeyChar == (char)11)  // 12 is for ctrl+L AND 11 IS FOR ALT+K
				e.Handled = true ;
		
			if (e.KeyChar == '\"' || e.KeyChar == '['  || e.KeyChar == ']'  || e.KeyChar == '{'|| e.KeyChar == '}'  || e.KeyChar == '<'  || e.KeyChar == '>')
				e.Handled = true ;
		
			if (e.KeyChar == '\r'  )  
			{
				if ( this.cmdNext.Enabled )  
				{
					e.Handled = true ;
					cmdNext_Click( sender , e ) ;
				}
			}
		}

       

		private void txtPassword_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r'   )  
			{
				if ( this.cmdNext.Enabled )  
				{
					e.Handled = true ;
					cmdNext_Click( sender , e ) ;
				}
			}
		}
		
		
		private void txtReminder_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r'   )  
			{
				if ( this.cmdNext.Enabled )  
				{
					e.Handled = true ;
					cmdNext_Click( sender , e ) ;
				}
			}
		}

		private void FrmInstall_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.cmdEnter.Tag.ToString().Equals("Finish") && accountcreated )  
			{
				this.DialogResult = DialogResult.OK ;
			}
		}

		private void txtConfirmPassword_TextChanged(object sender, System.EventArgs e)
		{
			// Next and the current page's validity both require all four fields to be non-blank
			// after trimming.
			if ( this.txtEmail.Text.Trim().Length > 0  &
				this.txtPassword.Text.Trim().Length > 0 &
				this.txtConfirmPassword.Text.Trim().Length > 0 &
				this.txtReminder.Text.Trim().Length > 0  )  
			{
				cmdNext.Enabled = true ;
				panels[curpanel].IsValid = true ;
			}
			else
			{
				cmdNext.Enabled = false ;
				panels[curpanel].IsValid = false ;
			}
		}

		private void lbl1b_Click(object sender, System.EventArgs e)
		{
		
		}

		private void IamAlreadyregistered_CheckedChanged(object sender, System.EventArgs e)
		{
			FILECOURIER_PREREG = IamAlreadyregistered.Checked ;
		}

	}
}
