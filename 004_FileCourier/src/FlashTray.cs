/*
 * Drives the tray animation from a background thread that the constructor starts. Callers set
 * flags through makeFlash and the enabled property. HandleFlash polls those flags once a second
 * and calls the FrmFCActivity blink methods to show offline, a flash sequence or idle. The loop
 * runs while ListenForFTRequest.m_keeplistening is true, or until KillHandleFlash aborts the
 * thread.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace FileCourier
{
	/// <summary>
	/// Provides visual reference of whether it is online or offline
	/// to the tray icon in the FileCourier notification system.
	/// </summary>
	public class FlashTray
	{
		private System.Threading.Thread flashThread;
        /// <summary>
        /// Set by makeFlash and the enabled setter and cleared by the loop; the loop redraws only
        /// on a pass where this is true.
        /// </summary>
        private bool m_stateChanged=false;
        private bool m_flashFlag=false;
        private bool m_enabledFlag=false;
		
		public FlashTray()
		{
			try
			{			
				flashThread = new Thread(new ThreadStart(HandleFlash));
				flashThread.Start();
			}
			catch(System.SystemException sex)
			{
				MessageBox.Show(sex.Message,MultiLang.LocalizedStrings.ml_string(161,"Error"),MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		
        public void HandleFlash()
		{
            for (;ListenForFTRequest.m_keeplistening;) 
			{                  
                if (m_stateChanged)
				{
                    m_stateChanged = false;
                    if (m_enabledFlag == false)
                        FrmFCActivity.BlinkOffLine();
                    else
					{
                        if (m_flashFlag) 
						{
							//Flash the ANI...
                            m_flashFlag = false;
                            // Set again so that the next pass, with m_flashFlag now false, returns
                            // the icon to idle.
                            m_stateChanged = true;
							FrmFCActivity.BlinkFOn();
							// Three F/C alternations at 500 ms each hold the loop for 3 seconds
							// before the 1 second sleep below.
							System.Threading.Thread.Sleep(500);
							FrmFCActivity.BlinkCOn();
							System.Threading.Thread.Sleep(500);
							FrmFCActivity.BlinkFOn();
							System.Threading.Thread.Sleep(500);
							FrmFCActivity.BlinkCOn();
							System.Threading.Thread.Sleep(500);
							FrmFCActivity.BlinkFOn();
							System.Threading.Thread.Sleep(500);
							FrmFCActivity.BlinkCOn();
							System.Threading.Thread.Sleep(500);
                        }
                        else
						{
                            //Return to idle...
							FrmFCActivity.BlinkIdle();
                        }
                    }
                }
				// A change is noticed up to a second after it is made.
				System.Threading.Thread.Sleep(1000);
            }
        }
		
        public void makeFlash() 
		{
            // A call while a flash is still pending is ignored; after the loop has cleared
            // m_flashFlag, a new call queues another flash.
            if (!m_flashFlag) 
			{
                m_stateChanged = true;
                m_flashFlag = true;
            }
        }
		
		//To terminate the thread... call this only when we close down the app...
        public void KillHandleFlash() 
		{
            flashThread.Abort();
        }
		
        public bool enabled 
		{
            get
			{
               return m_enabledFlag;
			}
            set
			{
                // Any assignment, even of the same value, makes the loop redraw.
                m_stateChanged = true;
                m_enabledFlag = value;
            }
        }
    }
}
