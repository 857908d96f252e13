/*
 * Wraps the application's Access database. It builds a Jet connection string to a database file
 * beside the executable, opens per-application table objects at construction, and exposes them
 * together with update helpers. UpdateCourierServer points the stored browser panel script URL at
 * a new server while keeping the script's scheme and its path after /FC/. FTValidate copies file
 * and ticket data into a request's header, writes EXPIRED, MAXSENT or READY transitions back to
 * the ticket, and maps the resulting state to an error code.
 */
using System;
using FendaLix.AccessDB ;
using System.IO ;
using System.Windows.Forms ;
using System.Text.RegularExpressions ; 

namespace FileCourier
{
	/// <summary>
	/// Summary description for FTDataBase.
	/// </summary>
	public class FTDataBase
	{
		public const string THISAPP = "FCAdmin" ;
		/// <summary>
		/// Time after the last invalid password after which FTValidate clears the invalid-password
		/// count and lifts a PWLOCKED state; the comparison reads its Minutes component, 30 here.
		/// </summary>
		public static TimeSpan PWLOCKOUTTIME = TimeSpan.FromMinutes ( 30 ) ;
		public static TimeSpan PWLOCKWINDOW = TimeSpan.FromMinutes ( 20 ) ;

		private const string DBNAME =  "CFC.mdb" ;
		
		public  const int PWLOCKOUTCOUNT = 6  ;
		
		private string strconn ;

		private tblApplInstance thisAppInstance ;
		private tblUserPref thisUserPref ;
		private tblFileCourier thisFileCourier ;
		
		public FTDataBase()
		{
			// The application instance must be loaded first, because its ApplicationInstanceID
			// keys the user preference and courier objects opened next.
			this.strconn = GetStrConn() ;
			thisAppInstance = new tblApplInstance( strconn , THISAPP ) ;
			thisUserPref    = new tblUserPref( strconn , thisAppInstance.ApplicationInstanceID ) ;
			thisFileCourier = new tblFileCourier( strconn , thisAppInstance.ApplicationInstanceID ) ;
		}

		/// <summary>
		/// Static, so the connection can be built without an instance. Share Deny None lets other
		/// connections open the file at the same time, and Jet locking mode 1 selects row-level
		/// locking.
		/// </summary>
		public static string GetStrConn() 
		{

			FileInfo fi = new FileInfo (Application.ExecutablePath ) ;
			string dbPath = fi.DirectoryName + "\\" + DBNAME ;
			
			string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0" +
			                          ";Data Source=" + dbPath +
									  ";Mode=Share Deny None;Jet OLEDB:Database Locking Mode=1;" ;
			return connectionString ;

		}
		public tblApplInstance ThisAppInstance 
		{
			get 
			{
				return thisAppInstance;
			}
		}
		public tblUserPref ThisUserPref 
		{
			
			get 
			{
				return thisUserPref;
			}
		}
		public tblFileCourier ThisFileCourier 
		{
			
			get 
			{
				return thisFileCourier;
			}
		}

		public long GetFileCourierID() 
		{
			// Converts the courier ID held by the courier table object; a non-numeric value makes
			// Convert throw FormatException.
			return Convert.ToInt64( thisFileCourier.FileCourier_ID  );
		}

		public bool UpdateFileCourierID( long NewID )
		{
			// Returns false if storing the ID or rebuilding the preferences throws; the preference
			// object is replaced by a fresh one for the same application instance.
			try
			{
				thisFileCourier.FileCourier_ID = NewID.ToString() ;
				thisUserPref    = new tblUserPref( strconn , thisAppInstance.ApplicationInstanceID)  ;
			}
			catch
			{
				return false ;
			}
			return true ;
		}

		public void UpdateUserInfo(string strFirstName , string strLastName , string strEmail , string strAccountPwd )
		{

			thisUserPref.FirstName =  strFirstName ;
			thisUserPref.LastName  =  strLastName ;
			thisUserPref.W_FirstName =  strFirstName ;
			thisUserPref.W_LastName  =  strLastName ;
			thisUserPref.Email     =  strEmail ;


		}

		public void UpdateCourierServer( string CourierServer )
		{
			// The trailing slash lets FC/ be appended directly when the script URL is rebuilt
			// below.
			if(!CourierServer.EndsWith("/"))
				CourierServer += "/";

			thisFileCourier.CourierServer = CourierServer ;
			Regex re ;
			Match theMatch ;
			bool    isMatch = false ;
			string  newURL = "" ;
			string  ourUrl = "" ;
			try
			{
				// Group 2 takes everything after the first /FC/, because the lazy first group
				// stops at the earliest match; a script without /FC/ leaves isMatch false and the
				// script unchanged.
				re = new Regex(@"^(.+?)/FC/(.+?)$", RegexOptions.Singleline |RegexOptions.Compiled | RegexOptions.IgnoreCase ) ;
				if ( re.IsMatch(thisFileCourier.BrowserPanelScript ) ) 
				{
					theMatch = re.Match( thisFileCourier.BrowserPanelScript );
					ourUrl = theMatch.Groups[2].Value;
					theMatch = null;
					isMatch = true;
				}
				re = null ;
			}
			catch
			{
				isMatch = false ;
			}

			if( isMatch )
			{
				string serverPrefix = "";
				if( CourierServer.StartsWith("https:") )
					serverPrefix = "https://" ;
				else
					serverPrefix = "http://";
  
				string scriptPrefix = "" ;
				if( thisFileCourier.BrowserPanelScript.StartsWith("https:") )
					scriptPrefix = "https://" ;
				else
					scriptPrefix = "http://";
				newURL = scriptPrefix + CourierServer.Substring( serverPrefix.Length ) + "FC/"+ourUrl ;
				thisFileCourier.BrowserPanelScript = newURL;
			}
		}


		public int InsertDownloadRecord(FCRequest ftData_) 
		{
			try 
			{
				// Creating the tblDownload object is the whole operation and the instance is not
				// kept; any exception, including a FileID that does not convert to int, yields -1
				// instead of 0.
				new tblDownload (strconn,thisAppInstance.ApplicationInstanceID,Convert.ToInt32(ftData_.m_fHeader.FileTicketID.FileID) ,0 );

			}
			catch
			{
				return -1  ;
			}
			
			return 0 ;

		}
		
   		public bool FTLogBeginDownload(FCRequest ftData_) 
		{
			return true ;
		}
		public bool FTLogUnSuccessfulDownload(FCRequest ftData_) 
		{
			return true;
		}
		
		public bool FTLogSuccessfulDownload(FCRequest ftData_) 
		{
			FrmFCActivity.LogLine ( "FileTicket: " + ftData_.m_tblFileTicket.FileTicket_ID.ToString() + " was successfully downloaded and billed." ) ;
			return true;
		}
		
		
		
		public bool FTLogSuccessfulCacheDownload(FCRequest ftData_) 
		{
			FrmFCActivity.LogLine ( "Cached FileTicket: " + ftData_.m_tblFileTicket.FileTicket_ID.ToString() + " was successfully downloaded and billed." ) ;
			return true;
		}


        public Common.ErrorCodes    FTValidate(FCRequest ftData_, int blockSize_) //read initial
		{
			if (ftData_.m_tblFileTicket == null) // no fileticket put wrong fileticket code in request response file
				return Common.ErrorCodes.FT_NOTFOUND ;

			// Header fields come from the file and ticket rows already attached to the request.
			ftData_.m_fHeader.Name            =ftData_.m_tblFile.NameExt    ;
			ftData_.m_fHeader.Description     =ftData_.m_tblFileTicket.Description ;
			ftData_.m_fHeader.Size            =ftData_.m_tblFile.FileSize;

			// Rounds the block count up: a size of 10000 with a block size of 4096 gives
			// 10000/4096 = 2, remainder 1808, so 3 blocks.
			ftData_.m_fHeader.NumberOfBlocks  =ftData_.m_fHeader.Size/blockSize_;
			if (ftData_.m_fHeader.Size%blockSize_>0)
				ftData_.m_fHeader.NumberOfBlocks = ftData_.m_fHeader.NumberOfBlocks+1;

			// Only an exact, case-sensitive "Live" selects the live header version.
			if ( ftData_.m_tblFile.FileType.Equals("Live")) //live file
				ftData_.m_fHeader.FileHeaderVersion = (int)Common.FileHeaderVersion.LIVE_FILE_HEADER  ;
			else
				ftData_.m_fHeader.FileHeaderVersion = (int)Common.FileHeaderVersion.ORIGINAL_FILE_HEADER  ;

			ftData_.m_fHeader.Signature       =ftData_.m_tblFileTicket.FirstName + " " + ftData_.m_tblFileTicket.LastName  ;
			ftData_.m_fHeader.ExpirationDate  =ftData_.m_tblFileTicket.ExpiryDateTime ;
			if (ftData_.m_tblFileTicket.DownloadPassword.Length>0)
				ftData_.m_fHeader.IsPasswordProtected = true ;
			else
				ftData_.m_fHeader.IsPasswordProtected = false ;

			
			FrmFCActivity.LogLine(   ftData_.m_fHeader.Name + ftData_.m_fHeader.Size ) ;
		
			// States already stored on the ticket end validation here, before any update is
			// written.
			switch (ftData_.m_tblFileTicket.FileTicketState_ID)
			{
				case "CANCELED": return Common.ErrorCodes.FT_CANCELED ;  //cancelled

				case "EXPIRED" : return Common.ErrorCodes.FT_EXPIRED ;  //expired
				
				case "MAXSENT" : return Common.ErrorCodes.FT_MAXED ; //maxsent
			
			}
			
			// Check if FileTicket was expired by delivery time
			if (ftData_.m_tblFileTicket.ExpiryDateTime < DateTime.Now)
			{
				// A failed state write returns FT_EXPIRED at once; a successful one is picked up
				// by the final switch, unless the limit check below overwrites it with MAXSENT.
				try
				{
					ftData_.m_tblFileTicket.FileTicketState_ID = "EXPIRED" ;
				}
				catch
				{
					return Common.ErrorCodes.FT_EXPIRED ;  //expired
				}

			}
			// Check if FileTicket Download limit was hit

			if (ftData_.m_tblFileTicket.MaxDownloads <= ftData_.m_tblFileTicket.DownloadsCompleted)
			{
				try
				{
					ftData_.m_tblFileTicket.FileTicketState_ID = "MAXSENT" ;
				}
				catch
				{
					return Common.ErrorCodes.FT_MAXED ;  //maxsent
				}
			}
			// Check if FileTicket Download limit was hit due to Invalid Passwords.

			TimeSpan sinceInvalidPwd = DateTime.Now.Subtract( ftData_.m_tblFileTicket.InvalidPwdDateTime ) ;


			
			// The reset clears the count and moves only a PWLOCKED ticket to READY; EXPIRED and
			// MAXSENT states are left as they are.
			if ( sinceInvalidPwd.TotalMinutes >= FTDataBase.PWLOCKOUTTIME.Minutes  ) //Lockout has expired and should be reset.
			{
				try
				{
					ftData_.m_tblFileTicket.InvalidPwdCount = 0;
					if ( ftData_.m_tblFileTicket.FileTicketState_ID == "PWLOCKED" )
						ftData_.m_tblFileTicket.FileTicketState_ID ="READY" ;

				}
				catch
				{
					return Common.ErrorCodes.FT_READY ;  //generic error for now.
				}
			}


					

			
			// Reads the state again after the updates above. Every other state, READY included,
			// falls through to FT_READY.
			switch (ftData_.m_tblFileTicket.FileTicketState_ID)
			{
				case "EXPIRED" : return Common.ErrorCodes.FT_EXPIRED ;  //expired
				
				case "MAXSENT" : return Common.ErrorCodes.FT_MAXED ; //maxsent
					
				case "PWLOCKED" : return Common.ErrorCodes.FT_PWLOCKED ; //FileTicket has been PW Locked.

				default    : 
				
					return  Common.ErrorCodes.FT_READY;



			}

		}




	}
}
