/*
 * Drives the six-panel install wizard. Next and Prev move the curpanel index, and text-change
 * handlers set each panel's IsValid flag, which gates Next. Arriving at panel 3 checks the email
 * and passwords and fills display names. Arriving at panel 4 can repoint service URLs for an
 * enterprise install, then starts a monitor thread that runs CreateAccount on its own thread
 * against the license web service. When that ends, cmdNext_Click runs again, moves to the last
 * panel and reads the shared result fields (accountcreated, bNoLSReturn, setupcanceled, bRetry and
 * the messages) to show success, failure or a return to panel 2.
 */
using System;
using System.Windows.Forms;

namespace FileCourier
{
	/// <summary>
	/// Summary description for FrmInstall
	/// </summary>
	public partial class FrmInstall : System.Windows.Forms.Form
	{
		#region Private Methods
		/// <summary>
		/// Makes panel i the only visible one; an index outside 0..Length-1 hides them all. Every
		/// navigation path ends here once curpanel is settled.
		/// </summary>
		private static void ShowPanel(int i, WizardPanel[] panels)
		{
			int ii;
			for(ii = 0;ii < panels.Length;ii++)
				if(ii == i)
					panels[ii].pnl.Visible = true;
				else
					panels[ii].pnl.Visible = false;
		}
		
		/// <summary>
		/// Runs from the form's Load handler and sets up the state that cmdNext_Click,
		/// cmdPrev_Click and the TextChanged handlers index into: the panel table, curpanel at the
		/// welcome panel and lastpanel as the result panel.
		/// </summary>
		private void WizardInit()
		{
			panels = new WizardPanel[TOTALPANELS];
			panels[0] = new WizardPanel(panel0,true);
			panels[1] = new WizardPanel(panel1,false);
			panels[2] = new WizardPanel(panel2,false);
			panels[3] = new WizardPanel(panel3,false);
			panels[4] = new WizardPanel(panel4,false);
			panels[5] = new WizardPanel(panel5, false);
			curpanel = 0;
			// With six panels filled this is 5, the result panel that cmdNext_Click clamps to and
			// where the outcome is shown.
			lastpanel = panels.Length - 1;
			// The welcome panel has no inputs, so it is valid from the start and Next is usable at
			// once.
			panels[0].IsValid = true;
			DialogResult = DialogResult.None;
			ShowPanel(curpanel,panels);

			//Create the directory for file attachments
			System.IO.FileInfo fi = new System.IO.FileInfo(System.Windows.Forms.Application.ExecutablePath);
			// The folder sits beside the running executable, e.g. a program in C:\App gives
			// C:\App\FileTicketAttachments\.
			string strTargetDir = fi.DirectoryName + @"\FileTicketAttachments\";
			System.IO.DirectoryInfo d = new System.IO.DirectoryInfo(strTargetDir);
			// Only a newly created folder is made hidden; an existing one keeps its attributes.
			if(!d.Exists)
			{
				d.Create();
				// Mono keeps the state read before Create and refuses attributes on a folder it
				// thinks is missing, so the state is read again first.
				d.Refresh();
				d.Attributes = System.IO.FileAttributes.Hidden;
			}
			// The storage path is recorded on every init, whether or not the folder was just
			// created.
			m_ftDataBase.ThisUserPref.FileStorageDir = strTargetDir;

			lbl0b.Text = LBL_WELCOME2;
			lbl0c.Text = LBL_WELCOME3;
			lbl2a.Text = LBL_CREATE1;
			lbl2b.Text = LBL_CREATE2;

		}
		
		/// <summary>
		/// Returns the validator's result unchanged; its second argument is passed as true.
		/// </summary>
		private bool validateEmail(string Email)
		{
			if(EmailSyntaxValidator.Valid(Email,true))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// Accepts only "T" or "TRUE" after trimming and upper-casing, so " true " and "t" give
		/// true, while "1", "yes" or an empty string give false. CreateAccount uses it to read the
		/// retry flags that FrmFCActivity supplies as text.
		/// </summary>
		private bool String2Bool(string convertme)
		{
			if (convertme == null) return false;

			bool toRet = false;
			string tmpbefore = null;
			tmpbefore = convertme.Trim().ToUpper();
			int strlen = tmpbefore.Length;
			if (strlen < 1)
				toRet = false;
			else if (strlen == 1)
				toRet = tmpbefore.Equals("T") ? true : false;
			else if (strlen == 4) //TRUE
				toRet = tmpbefore.Equals("TRUE") ? true : false;
			else
				toRet = false;
			return toRet;
		}
		
		
		/// <summary>
		/// Runs on a thread started by WorkerThreadFunction. It reports only through form fields
		/// (accountcreated, bNoLSReturn, bRetry, strFailureMessage and the status, contact and
		/// registration messages), which cmdNext_Click reads after the thread ends.
		/// </summary>
		private void CreateAccount()
		{
			MilaZo.RegisterRequest license = new MilaZo.AffiliatedRegisterRequest();
			MilaZo.AffiliatedRegisterRequest preregLicense = (MilaZo.AffiliatedRegisterRequest) license;
			preregLicense.AffiliationLabel = FILECOURIER_AFFILIATION_LABEL;
			preregLicense.PreRegistered = FILECOURIER_PREREG;
			preregLicense.ClientVersion = System.Windows.Forms.Application.ProductVersion;
			MilaZo.LicenseWebService LSWS = new MilaZo.LicenseWebService();
			LSWS.Timeout = 215000; //Timeout after less than 4 min
			license.FirstName = txtFirstName.Text;
			license.LastName = txtLastName.Text;
			// The email is sent lowercased, while UpdateUserInfo later stores txtEmail.Text as
			// typed.
			license.Email = txtEmail.Text.ToLower();
			license.Password = txtPassword.Text;
			license.PasswordReminderPhrase = txtReminder.Text;

			macInfo macGrabber = new macInfo();

			license.IssuerIPAddress = macInfo.m_IP;

			// Up to three attempts, each with a freshly generated issuer ID. SUCCESS and the
			// specific account errors return at once. GENERAL_ERROR, any other status and any
			// exception fall through to the next try, so after three such failures the fields hold
			// the last attempt's outcome.
			for(int i = 0; i < 3; i++)
			{
				// Try again
				long GeneratedIssuerID = macGrabber.GenerateNewIssuerID();
				license.MacAddress = GeneratedIssuerID;

				try
				{
					MilaZo.IssuerRequestStatus returnstatus = LSWS.FirstTimeRegister(license);
					// A status came back, so an earlier attempt's transport failure no longer holds.
					bNoLSReturn = false;
					switch(returnstatus)
					{
						case MilaZo.IssuerRequestStatus.SUCCESS:
						FrmFCActivity.LogLine("Account creation received SUCCESS on try " + i.ToString());
						accountcreated = true;
						// The ID that worked is kept in a static field so cmdNext_Click can store
						// it with UpdateFileCourierID on the result panel.
						macInfo.m_ValidatedIssuerId = GeneratedIssuerID;
						statusmessage = FrmFCActivity.LSMSG_SUCCESS;
						contactmessage = FrmFCActivity.LSMSG_SUCCESS_C;
						regmessage = FrmFCActivity.LSMSG_SUCCESS_REG;
						return;
						
						case MilaZo.IssuerRequestStatus.GENERAL_ERROR:
						FrmFCActivity.LogLine("Account creation received GENERAL_ERROR error on try " + i.ToString());
						accountcreated = false;
						statusmessage = FrmFCActivity.LSMSG_GENERAL_ERROR;
						contactmessage = FrmFCActivity.LSMSG_GENERAL_ERROR_C;
						// bRetry decides, on the result panel, whether the user is sent back to
						// panel 2 or shown a final failure.
						bRetry = String2Bool(FrmFCActivity.LSMSG_GENERAL_ERROR_RETRY);
						break;
						
						case MilaZo.IssuerRequestStatus.ISSUER_NOT_FOUND:
						FrmFCActivity.LogLine("Account creation received ISSUER_NOT_FOUND error on try " + i.ToString());
						accountcreated = false;
						statusmessage = FrmFCActivity.LSMSG_ISSUER_NOT_FOUND;
						contactmessage = FrmFCActivity.LSMSG_ISSUER_NOT_FOUND_C;
						bRetry = String2Bool(FrmFCActivity.LSMSG_ISSUER_NOT_FOUND_RETRY);
						return;
						
						case MilaZo.IssuerRequestStatus.MORE_THAN_ALLOWED_ISSUERS_REGISTERED:
						FrmFCActivity.LogLine("Account creation received MORE_THAN_ALLOWED_ISSUERS_REGISTERED error on try " + i.ToString());
						accountcreated = false;
						statusmessage = FrmFCActivity.LSMSG_MAX_REGISTERED;
						contactmessage = FrmFCActivity.LSMSG_MAX_REGISTERED_C;
						bRetry = String2Bool(FrmFCActivity.LSMSG_MAX_REGISTERED_RETRY);
						return;
						
						case MilaZo.IssuerRequestStatus.PASSWORD_NOT_MATCH:
						FrmFCActivity.LogLine("Account creation received PASSWORD_NOT_MATCH error on try " + i.ToString());
						accountcreated = false;
						statusmessage = FrmFCActivity.LSMSG_PASSWORD_NOT_MATCH;
						contactmessage = FrmFCActivity.LSMSG_PASSWORD_NOT_MATCH_C;
						bRetry = String2Bool(FrmFCActivity.LSMSG_PASSWORD_NOT_MATCH_RETRY);
						return;
						
						case MilaZo.IssuerRequestStatus.USER_ACCOUNT_LOCKED:
						FrmFCActivity.LogLine("Account creation received USER_ACCOUNT_LOCKED error on try " + i.ToString());
						accountcreated = false;
						statusmessage = FrmFCActivity.LSMSG_USER_ACCOUNT_LOCKED;
						contactmessage = FrmFCActivity.LSMSG_USER_ACCOUNT_LOCKED_C;
						bRetry = String2Bool(FrmFCActivity.LSMSG_USER_ACCOUNT_LOCKED_RETRY);
						return;
						
						case MilaZo.IssuerRequestStatus.EMAIL_NOT_FOUND:
						FrmFCActivity.LogLine("Account creation received EMAIL_NOT_FOUND error on try " + i.ToString());
						accountcreated = false;
						statusmessage = FrmFCActivity.LSMSG_EMAIL_NOT_FOUND;
						contactmessage = FrmFCActivity.LSMSG_EMAIL_NOT_FOUND_C;
						bRetry = String2Bool(FrmFCActivity.LSMSG_EMAIL_NOT_FOUND_RETRY);
						return;
						
						default:
						FrmFCActivity.LogLine("Account creation failed with the following exception: " + returnstatus);
						accountcreated = false;
						statusmessage = FrmFCActivity.LSMSG_DEFAULT;
						contactmessage = FrmFCActivity.LSMSG_DEFAULT_C;
						// Unknown statuses never offer a retry, but the loop still makes its
						// remaining attempts.
						bRetry = false;
						break;
					}//End switch
				}
				catch (System.Net.WebException wx)
				{
					// A refused connection gets the fixed LICENSECONNECTFAIL text; other web
					// failures show the exception message.
					if(wx.Status == System.Net.WebExceptionStatus.ConnectFailure)
						strFailureMessage = LICENSECONNECTFAIL;
					else
						strFailureMessage = "Account creation failed with the following exception: " + wx.Message;
					FrmFCActivity.LogLine("Account creation failed with the following exception: " + wx.Message);
					accountcreated = false;
					// With bNoLSReturn true the result panel shows strFailureMessage instead of
					// the status messages; a later try that gets a status clears it again.
					bNoLSReturn = true;
				}
				catch (System.Exception x)
				{
					FrmFCActivity.LogLine("Account creation failed with the following exception: " + x.Message);
					strFailureMessage = "Account creation failed with the following exception: " + x.Message;
					accountcreated = false;
					bNoLSReturn = true;			
				}
			}//End for(each mac address by one)
		}
		
		/// <summary>
		/// Runs on its own thread. It starts CreateAccount on a second thread and polls it every
		/// 200 ms, passing progress updates to the UI thread through Invoke.
		/// </summary>
		private void WorkerThreadFunction()
		{
			System.Threading.Thread workerThread = new System.Threading.Thread(new System.Threading.ThreadStart(CreateAccount));
			workerThread.Name = "CreateAccount - LicenseServer";
			workerThread.Start();
			bool bFinished = false;
			int bigcap = 0;
			// The cap gives 1080 × 200 ms = 216 s, just over the 215 s web-service timeout set in
			// CreateAccount. Three slow attempts can take longer than that, in which case the
			// account thread is aborted below.
			while(!bFinished && bigcap < 1080)
			{
				bFinished = workerThread.Join(200); //wait
				System.Windows.Forms.Application.DoEvents();
				Invoke(m_DelegateUpdateProgress);
				bigcap++;
				// A zero-timeout check of the stop event, which cmdEnter_Click sets on a confirmed
				// cancel. m_EventThreadStopped is set before returning so the waiting cancel loop
				// can go on, and ThreadFinished is not invoked on this path.
				if(m_EventStopThread.WaitOne(0,true))
				{
					m_EventThreadStopped.Set();
					if(!bFinished) workerThread.Abort();
					return;
				}
			}
			if(!bFinished) workerThread.Abort();
			// Reached when the account thread ends or the cap runs out; ThreadFinished then
			// advances the wizard on the UI thread.
			Invoke(m_DelegateThreadFinished);
		}

		/// <summary>
		/// Called on the UI thread on every poll. Stepping to the maximum wraps the bar back to its
		/// minimum, so it cycles for as long as the wait lasts.
		/// </summary>
		private  void UpdateProgress()
		{
			pbarWait.PerformStep();
			if (pbarWait.Value >= pbarWait.Maximum)
				pbarWait.Value = pbarWait.Minimum;
		}
		
		
		/// <summary>
		/// Replays a Next click, so curpanel goes from 4 to lastpanel and cmdNext_Click shows the
		/// registration outcome.
		/// </summary>
		private void ThreadFinished()
		{
			cmdNext_Click(this,new EventArgs());
		}
		#endregion
		/// <summary>
		/// These read the text boxes directly, so callers see whatever the boxes hold when asked,
		/// for example after the dialog closes.
		/// </summary>
		public string FirstName
		{
			get{return txtFirstName.Text;}
		}
		
		public string LastName
		{
			get{return txtLastName.Text;}
		}
		
		public string Email
		{
			get{return txtEmail.Text;}
		}
		
		public string AccountPwd
		{
			get{return txtPassword.Text;}
		}
		
		public string DisplayFirstName
		{
			get{return txtDFirstName.Text;}
		}
		
		public string DisplayLastName
		{
			get{return txtDLastName.Text;}
		}
		
		#region Form Events
		/// <summary>
		/// The central navigation step. It increments curpanel, checks input on arrival at panel 3,
		/// starts registration on arrival at panel 4 and builds the result panel at lastpanel.
		/// ThreadFinished and cmdEnter_Click also call it, with curpanel already set.
		/// </summary>
		private void cmdNext_Click(object sender, System.EventArgs e)
		{
			object focusTarget = null;
			//If the first panel has been setup.
			if (curpanel == 0)
			{
				cmdPrev.Enabled = true;
				string licensewebservice = System.Configuration.ConfigurationSettings.AppSettings["Lanvitra.LicenseService"];
				// Without the license service setting the wizard jumps to the result panel; the
				// increment below is clamped back to lastpanel.
				if (licensewebservice == null)
				{
					strFailureMessage = "Sorry, an error in the configuration file has been detected.  Please reinstall FileCourier.";
					curpanel = lastpanel;
				}
				else
				{
					lblCorpURL.Visible = false;
					txtCorpURL.Visible = false;
					lblCorpdescription.Visible = false;
					// Convert.ToBoolean throws on text other than True or False, while a missing
					// setting reads as false. In both cases the corporate URL fields stay hidden.
					try
					{
						string bEnterpriseInstall = System.Configuration.ConfigurationSettings.AppSettings["Lanvitra.EnterpriseInstall"];
						if(System.Convert.ToBoolean(bEnterpriseInstall))
						{
							lblCorpURL.Visible = true;
							txtCorpURL.Visible = true;
							lblCorpdescription.Visible = true;
						}
						else
						{
							lblCorpURL.Visible = false;
							txtCorpURL.Visible = false;
							lblCorpdescription.Visible = false;
						}
					}
					catch
					{
					}
				}
			}
			
			curpanel++;
			if (curpanel > lastpanel) 
				curpanel = lastpanel;
			
			// Next follows the IsValid flag that the TextChanged handlers keep for the panel being
			// entered.
			if (panels[curpanel].IsValid)
				cmdNext.Enabled = true;
			else
				cmdNext.Enabled = false;
			
			string pwd;
			string pwdconfirm;
			string msg;
			string caption;
			
			MessageBoxButtons buttons;
			
			if (curpanel == 1)
				focusTarget = txtFirstName;
			if (curpanel == 2)
				focusTarget = txtEmail;
			// Panel 2's IsValid only requires non-blank fields, so the email format and password
			// match are checked here, on arrival at panel 3.
			if (curpanel == 3)
			{
				//Enforce some simple email address rules
				if(!validateEmail(txtEmail.Text))
				{
					System.Windows.Forms.MessageBox.Show("The email address you entered is not valid.  \n" +
						"Please enter in the form: yourname@yourdomain\n" +
						"Do not enter any brackets, spaces, or quotes.  Please try again.","Email Validation - Invalid Email Address");
					
					curpanel = 2;
					txtEmail.Focus();
					txtEmail.SelectAll();
					return;
				}
				//Validate password
				pwd = txtConfirmPassword.Text; //this is the verified password
				// The variable names are swapped relative to the boxes, but only equality is
				// tested, so the order has no effect.
				pwdconfirm = txtPassword.Text;
				if (pwd == pwdconfirm)
					cmdNext.Enabled = true; 
				else
				{
					System.Windows.Forms.MessageBox.Show("The passwords don't match.  Please try again.", "Password Confirmation");			
					// Back on panel 2 before the boxes are cleared, so their TextChanged handlers
					// mark panel 2 invalid and disable Next; as with the email check, the early
					// return keeps panel 2 shown.
					curpanel = 2;
					txtPassword.Text = "";
					txtConfirmPassword.Text = "";
					txtPassword.Focus();
					return;
				}
				// Outside pre-registration, empty display names default to the account names.
				// These assignments fire the display-name TextChanged handlers, which mark the
				// current panel, 3, as valid.
				if(!FILECOURIER_PREREG)
				{
					//Copy the personal information to the display information
					if (txtDFirstName.Text.Trim().Length == 0 &&
						txtDLastName.Text.Trim().Length == 0)
					{
						{
							//Default the display name to the pretty name
							txtDFirstName.Text = txtFirstName.Text;
							txtDLastName.Text = txtLastName.Text;
							cmdNext.Enabled = true;
						}
					}
					focusTarget = cmdNext;
				}
				else
				{//Prereg
					// In pre-registration nothing is copied, and Next needs at least one non-blank
					// display name, the same rule the display-name handlers apply.
					if (txtDFirstName.Text.Trim().Length > 0 ||
						txtDLastName.Text.Trim().Length > 0)
					{
						cmdNext.Enabled = true;
					}
					else
					{
						cmdNext.Enabled = false;
					}
					focusTarget = txtDFirstName;
				}
			}
			// Both buttons are locked while registration runs; the result-panel code sets them
			// again.
			if (curpanel == 4)
			{
				//Create the license
				cmdNext.Enabled = false;
				cmdPrev.Enabled = false;

				//Set corporate version bits
				try
				{
					string bEnterpriseInstall = System.Configuration.ConfigurationSettings.AppSettings["Lanvitra.EnterpriseInstall"];
					if(System.Convert.ToBoolean(bEnterpriseInstall))
					{
						string strCorpURL = txtCorpURL.Text.ToString();
						//Trim User input, should have valid http URL to their server
						//Fully qualified URLs
						if(strCorpURL.Trim().Length > 0)
						{
							string modifyMe = strCorpURL.Trim() + "/D/CourierService.asmx";
							FrmConfig.UpdateConfig("Lanvitra.CourierService", modifyMe);
							string modifyLicense = strCorpURL.Trim() + "/MilaZo/LicenseWebService.asmx";
							FrmConfig.UpdateConfig("Lanvitra.LicenseService", modifyLicense);
							FTDataBase DataBase = new FTDataBase();
							DataBase.UpdateCourierServer(strCorpURL.Trim());

							//Resolve the host in strCorpURL
							System.Net.IPHostEntry IPHE = new System.Net.IPHostEntry();
							System.Uri pingMe = null;
							try
							{
								pingMe = new Uri(strCorpURL.Trim());
								// Resolution is used as a reachability check; a resolved name that
								// differs from the URL host is only logged.
								IPHE = System.Net.Dns.Resolve(pingMe.Host);
								if (pingMe.Host != IPHE.HostName)
								{
									FrmFCActivity.LogLine("Warning: FileCourier hostname doesn't match config value exactly: '" + pingMe.Host + "' != '" + IPHE.HostName + "'.");
								}
							}
							catch (System.UriFormatException UFE)
							{
								strFailureMessage = "License Server URI is not formatted correctly.  Please reinstall FileCourier.";
								FrmFCActivity.LogLine("License Server URI is not formatted correctly.  Please reinstall FileCourier.");
								accountcreated = false;
								// No service was asked: the result panel shows strFailureMessage, and
								// with curpanel at lastpanel no registration is started below.
								bNoLSReturn = true;
								curpanel = lastpanel;
							}
							catch (System.Exception EX)
							{
								strFailureMessage = "Sorry, we can't find the FileCourier server.  Please make sure your computer is connected to the internet and then restart FileCourier.";
								FrmFCActivity.LogLine("Sorry, we can't find the FileCourier server.  Please make sure your computer is connected to the internet and then restart FileCourier.  Exception: " + EX.ToString());
								accountcreated = false;
								bNoLSReturn = true;
								curpanel = lastpanel;
							}

						}
					}
				}
				catch
				{
				}
				//Timed create or skip
				if (curpanel == 4)
				{
					// Both events are reset before each run so a signal left from an earlier
					// cancelled run cannot end this one at once.
					m_EventStopThread.Reset();
					m_EventThreadStopped.Reset();
					// Registration runs off the UI thread. This handler returns and the panel-4
					// progress bar keeps moving until ThreadFinished calls back in.
					m_WorkerThread = new System.Threading.Thread(new System.Threading.ThreadStart(WorkerThreadFunction));
					m_WorkerThread.Name = "CreateAccount";
					m_WorkerThread.Start();
				}
			}
			// Outcomes are checked in order: a created account, then no service reply
			// (bNoLSReturn), then a user cancel, then a retryable status, then a final failure.
			if(curpanel == lastpanel)
			{
				if(accountcreated)
				{
					// Local user info is written only after the new ID is saved. If saving fails,
					// the account exists on the server but this client shows a setup failure.
					if (m_ftDataBase.UpdateFileCourierID(macInfo.m_ValidatedIssuerId))
					{
						m_ftDataBase.UpdateUserInfo(txtDFirstName.Text, txtDLastName.Text,
							txtEmail.Text, txtPassword.Text);
						//success - new white label display strings
						lbl5a.Text = statusmessage;
						lbl5b.Text = regmessage;
						lbl5c.Text = contactmessage;
						lbl5b.Visible = true;
						lbl5c.Visible = true;
						cmdNext.Enabled = false;
						cmdPrev.Enabled = false;
						cmdEnter.Text = MultiLang.LocalizedStrings.ml_string(212, "Finish");  
						cmdEnter.Tag = "Finish";
						// HAVEREGISTERED is set only on this full success path.
						FrmConfig.UpdateConfig("HAVEREGISTERED", "True");
					}
					else
					{
						lbl5Title.Text = MultiLang.LocalizedStrings.ml_string(213, "Setup Failed!");
						lbl5a.Text = MultiLang.LocalizedStrings.ml_string(214, "Although you account was created successfully, your FileCourier failed to update.");  
						lbl5b.Visible = false;
						lbl5c.Text = MultiLang.LocalizedStrings.ml_string(215, "You may have to reregister.");  
						picTrayIcon.Visible = false;
						lbl5d.Visible = false;
						cmdEnter.Text = MultiLang.LocalizedStrings.ml_string(3, "Close");  
						cmdEnter.Tag = "Close";
						cmdNext.Enabled = false;
						cmdPrev.Enabled = false;
					}
				}
				else
				{
					if(bNoLSReturn)
					{
						lbl5Title.Text = MultiLang.LocalizedStrings.ml_string(213, "Setup Failed!");
						lbl5a.Text = MultiLang.LocalizedStrings.ml_string(216, "Sorry, your account was not created successfully.");  
						lbl5b.Visible = false;
						lbl5c.Text = strFailureMessage;
						picTrayIcon.Visible = false;
						lbl5d.Visible = false;
						cmdEnter.Text = MultiLang.LocalizedStrings.ml_string(3, "Close");  
						cmdEnter.Tag = "Close";
						cmdNext.Enabled = false;
						cmdPrev.Enabled = false;
					}
					else
					{
						if(setupcanceled)
						{
							lbl5Title.Text = MultiLang.LocalizedStrings.ml_string(217, "Setup Canceled");
							strFailureMessage = MultiLang.LocalizedStrings.ml_string(218, "You can complete your setup by starting FileCourier from the Programs folder or by rebooting your computer.");
							lbl5a.Text = MultiLang.LocalizedStrings.ml_string(219, "Your account was not created.");  
							lbl5b.Visible = false;
							lbl5c.Text = strFailureMessage;
							picTrayIcon.Visible = false;
							lbl5d.Visible = false;
							cmdEnter.Text = MultiLang.LocalizedStrings.ml_string(3, "Close");  
							cmdEnter.Tag = "Close";
							cmdNext.Enabled = false;
							cmdPrev.Enabled = false;
						}
						else
						{
							// After the warning, curpanel is 2 and ShowPanel below shows the
							// credentials panel. Clearing the password and reminder empties
							// required fields, so panel 2 is marked invalid and Next stays off
							// until they are typed again.
							if(bRetry)
							{
								msg = statusmessage + "\n" + contactmessage;
								caption = MultiLang.LocalizedStrings.ml_string(220, "FileCourier - Registration Error");
								buttons = MessageBoxButtons.OK;
								System.Windows.Forms.MessageBox.Show(this, msg, caption, buttons,System.Windows.Forms.MessageBoxIcon.Warning);
								curpanel = 2;
								txtPassword.Text = "";
								txtReminder.Text = "";
								pbarWait.Value = pbarWait.Minimum;
								cmdPrev.Enabled = true;
							}
							else
							{
								lbl5Title.Text = MultiLang.LocalizedStrings.ml_string(213, "Setup Failed!");
								lbl5a.Text = statusmessage;
								lbl5a.Visible = true;
								lbl5b.Visible = false;
								lbl5c.Text = contactmessage;		
								lbl5c.Visible = true;
								picTrayIcon.Visible = false;
								lbl5d.Visible = false;
								cmdEnter.Text = MultiLang.LocalizedStrings.ml_string(3, "Close");  
								cmdEnter.Tag = "Close";
								cmdNext.Enabled = false;
								cmdPrev.Enabled = false;
							}
						}
					}
				}
			}
			// ShowPanel runs after every curpanel change above, so a jump to lastpanel or back to
			// 2 is what gets shown.
			ShowPanel(curpanel,panels);
			if (focusTarget != null)
			{
				// Focus is set only when the target's runtime type name is exactly TextBox or
				// Button; a subclass would not match and gets no focus.
				if(focusTarget.GetType().ToString().Equals("System.Windows.Forms.TextBox"))
				{
					((System.Windows.Forms.TextBox) focusTarget).Focus();
					focusTarget = null;
				}
				else if(focusTarget.GetType().ToString().Equals("System.Windows.Forms.Button"))
				{
					((System.Windows.Forms.Button) focusTarget).Focus();
					focusTarget = null;
				}
			}
		}
		
		/// <summary>
		/// Steps back one panel. Leaving the result panel first turns the Enter button back into
		/// Cancel.
		/// </summary>
		private void cmdPrev_Click(object sender, System.EventArgs e)
		{
			object focusTarget = null;
			if (curpanel == lastpanel)
			{
				cmdEnter.Text = MultiLang.LocalizedStrings.ml_string(27, "Cancel"); 
				cmdEnter.Tag = "Cancel";
			}
			
			curpanel--;
			
			// In pre-registration the names panel, 1, is skipped on the way back, landing on the
			// welcome panel.
			if(FILECOURIER_PREREG)
			{
				if (curpanel == 1)
					curpanel--;
			}
			if (panels[curpanel].IsValid)
				cmdNext.Enabled = true;
			else
				cmdNext.Enabled = false;
			// Prev is disabled on the welcome panel, so curpanel cannot go below 0.
			if (curpanel == 0)
				cmdPrev.Enabled = false;
			if (curpanel == 1)
				focusTarget = txtFirstName;
			if (curpanel == 2)
				focusTarget = txtEmail;
			ShowPanel(curpanel,panels);
			
			if (focusTarget != null)
			{
				if(focusTarget.GetType().ToString().Equals("System.Windows.Forms.TextBox"))
				{
					((System.Windows.Forms.TextBox) focusTarget).Focus();
					focusTarget = null;
				}
				else if(focusTarget.GetType().ToString().Equals("System.Windows.Forms.Button"))
				{
					((System.Windows.Forms.Button) focusTarget).Focus();
					focusTarget = null;
				}
			}
		}
		
		/// <summary>
		/// WizardInit must run before any navigation or TextChanged handler, since they all index
		/// panels by curpanel.
		/// </summary>
		private void FrmInstall_Load(object sender, System.EventArgs e)
		{
			WizardInit();
		}
		
		/// <summary>
		/// Both name handlers share one rule: Next and IsValid need non-blank first and last names.
		/// They mark whichever panel is current, not necessarily the panel that owns the box.
		/// </summary>
		private void txtFirstName_TextChanged(object sender, System.EventArgs e)
		{
			if (txtFirstName.Text.Trim().Length > 0 && txtLastName.Text.Trim().Length > 0)
			{
				cmdNext.Enabled = true;
				panels[curpanel].IsValid = true;
			}
			else
			{
				cmdNext.Enabled = false;
				panels[curpanel].IsValid = false;
			}
		}
		
		private void txtLastName_TextChanged(object sender, System.EventArgs e)
		{
			if (txtFirstName.Text.Trim().Length > 0 && txtLastName.Text.Trim().Length > 0)
			{
				cmdNext.Enabled = true;
				panels[curpanel].IsValid = true;
			}
			else
			{
				cmdNext.Enabled = false;
				panels[curpanel].IsValid = false;
			}
		}
		
		/// <summary>
		/// Both display-name handlers pass when either name is non-blank after trimming.
		/// </summary>
		private void txtDFirstName_TextChanged(object sender, System.EventArgs e)
		{
			if (txtDFirstName.Text.Trim().Length == 0 &&
				txtDLastName.Text.Trim().Length == 0)
			{
				cmdNext.Enabled = false;
				panels[curpanel].IsValid = false;
			}
			else
			{
				cmdNext.Enabled = true;
				panels[curpanel].IsValid = true;
			}
		}
		
		private void txtDLastName_TextChanged(object sender, System.EventArgs e)
		{
			if (txtDFirstName.Text.Trim().Length == 0 &&
				txtDLastName.Text.Trim().Length == 0)
			{
				cmdNext.Enabled = false;
				panels[curpanel].IsValid = false;
			}
			else
			{
				cmdNext.Enabled = true;
				panels[curpanel].IsValid = true;
			}
		}
		
		/// <summary>
		/// The three handlers share one rule: email, password, confirmation and reminder must all
		/// be non-blank after trimming.
		/// </summary>
		private void txtEmail_TextChanged(object sender, System.EventArgs e)
		{
			if (txtEmail.Text.Trim().Length > 0 &&
				txtPassword.Text.Trim().Length > 0 &&
				txtConfirmPassword.Text.Trim().Length > 0 &&
				txtReminder.Text.Trim().Length > 0)
			{
				cmdNext.Enabled = true;
				panels[curpanel].IsValid = true;
			}
			else
			{
				cmdNext.Enabled = false;
				panels[curpanel].IsValid = false;
			}
		}
		
		private void txtPassword_TextChanged(object sender, System.EventArgs e)
		{
			if (txtEmail.Text.Trim().Length > 0 &&
				txtPassword.Text.Trim().Length > 0 &&
				txtConfirmPassword.Text.Trim().Length > 0 &&
				txtReminder.Text.Trim().Length > 0)
			{
				cmdNext.Enabled = true;
				panels[curpanel].IsValid = true;
			}
			else
			{
				cmdNext.Enabled = false;
				panels[curpanel].IsValid = false;
			}
		}
		
		private void txtReminder_TextChanged(object sender, System.EventArgs e)
		{
			if (txtEmail.Text.Trim().Length > 0 &&
				txtPassword.Text.Trim().Length > 0 &&
				txtConfirmPassword.Text.Trim().Length > 0 &&
				txtReminder.Text.Trim().Length > 0)
			{
				cmdNext.Enabled = true;
				panels[curpanel].IsValid = true;
			}
			else
			{
				cmdNext.Enabled = false;
				panels[curpanel].IsValid = false;
			}
		}
		
		/// <summary>
		/// Tag holds the button's role: "Cancel" asks for confirmation, "Close" ends with
		/// DialogResult.Cancel, and anything else, such as "Finish", ends with OK.
		/// </summary>
		private void cmdEnter_Click(object sender, System.EventArgs e)
		{
			// Cancel sets setupcanceled only once the user answers Yes, so a registration that
			// goes on after No shows its own outcome.
			if (cmdEnter.Tag.ToString().Equals("Cancel"))
			{
				DialogResult = DialogResult.None;
				string msg = MultiLang.LocalizedStrings.ml_string(221, "FileCourier setup is not complete.  Are you sure you want to quit?");  
				string caption = MultiLang.LocalizedStrings.ml_string(222, "FileCourier - Cancel");
				MessageBoxButtons buttons = MessageBoxButtons.YesNo;
				System.Windows.Forms.DialogResult result;
				result = System.Windows.Forms.MessageBox.Show(this, msg, caption, buttons,System.Windows.Forms.MessageBoxIcon.Warning);
				
				if (result == System.Windows.Forms.DialogResult.Yes)
				{
					setupcanceled = true;
					//Join or timeout - wait for output
					if(curpanel == 4 && m_WorkerThread != null && m_WorkerThread.IsAlive)
					{
						m_EventStopThread.Set();
						while(m_WorkerThread.IsAlive)
						{
							//wait for reply
							if(System.Threading.WaitHandle.WaitAll(new System.Threading.ManualResetEvent[] {m_EventThreadStopped}, 100, true))
							{
								break;
							}
							System.Windows.Forms.Application.DoEvents();
						}
					}
					
					//Set for completion & quit
					curpanel = lastpanel;
					// cmdNext_Click increments and clamps, so curpanel stays at lastpanel. Unless
					// an account was already created or no reply came, the canceled branch builds
					// the result panel.
					cmdNext_Click(this,new EventArgs());
				}  
			}
			else if (cmdEnter.Tag.ToString().Equals("Close"))
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
			else
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}
		
		/// <summary>
		/// In each name field, Return acts as Next only while Next is enabled, and Handled stops
		/// the text box from processing the key.
		/// </summary>
		private void txtFirstName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Is the character a RETURN.
			if (e.KeyChar == (char) Keys.Return)
			{
				if (cmdNext.Enabled)
				{
					e.Handled = true;
					cmdNext_Click(sender,e);
				}
			}
		}
		
		private void txtLastName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Is the character a RETURN.
			if (e.KeyChar == (char) Keys.Return)
			{
				if (cmdNext.Enabled)
				{
					e.Handled = true;
					cmdNext_Click(sender,e);
				}
			}
		}
		
		private void txtDFirstName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Is the character a RETURN.
			if (e.KeyChar == (char) Keys.Return)
			{
				if (cmdNext.Enabled)
				{
					e.Handled = true;
					cmdNext_Click(sender,e);
				}
			}
		}
		
		private void txtDLastName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Is the character a RETURN.
			if (e.KeyChar == (char) Keys.Return)
			{
				if (cmdNext.Enabled)
				{
					e.Handled = true;
					cmdNext_Click(sender,e);
				}
			}
		}
		#endregion
	}//End FrmInstall
}
