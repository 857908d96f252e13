/*
 * Wraps one row of the tblFileTicket table in an Access database reached through OleDb, and offers
 * static operations over the whole table. An instance comes from either loading an existing row by
 * its ID or inserting a new row under a random key, after which the database-filled counters and
 * state are read back and a download argument and link are built and written. Each settable
 * property writes its single column through UpdateFileTicket, which opens and closes the
 * instance's connection around one UPDATE and stamps the update time and instance ID. The static
 * methods each open their own connection: deleting a ticket by ID or by link also removes its
 * tblFile row and disk copy once no other ticket refers to that file, UpdateFileTicketState moves
 * READY tickets to MAXSENT or EXPIRED, ArchiveInactiveFileTickets writes finished tickets to a
 * text file before deleting them, and the Increment methods add 1 to a counter inside the
 * database.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Security.Cryptography;

using Common;

namespace FendaLix.AccessDB
{
	//
	// CLASS: tblFileTicket
	// Purpose: Encapsulate the tblFileTicket table of the FileShare
	//          database. This class supports either instantiating
	//          an existing file ticket, or instantiating a new file ticket.
	//          
	// To instantiate an existing file ticket, the caller needs the database
	// connection string, the running instance ID, and the FileTicket_ID.
	// Calling this constructor will open a connection, retrieve the specified
	// file ticket, and then close the connection.
	//
	// To instantiate a new file ticket, the caller needs most of the file ticket
	// parameters.  The FileTicket_ID parameter will be automatically generated.
	//	
	public class tblFileTicket {
		/// <summary>
		/// Built from the connection string in either constructor and kept for the property
		/// setters, which open it for one UPDATE and close it again, so it is closed between calls.
		/// </summary>
		private OleDbConnection conn;
		// identify running instance();
		private int instID;
		private Random rndNewFT_ID;
		// private properties
		private int fileTicket_ID;
		private string description;
		private int file_ID;
		private int downloadsStarted;
		private int downloadsCompleted;
		private int maxDownloads;
		private string downloadPassword;
		private bool passwordMask;
		private int invalidPwdCount;
		/// <summary>
		/// A new ticket gets its creation time here.
		/// </summary>
		private DateTime invalidPwdDateTime;
		private DateTime expiryDateTime;
		private string firstName;
		private string lastName;
		private string downloadArg;
		private string downloadLink;
		/// <summary>
		/// State code; the static methods act on READY, PWLOCKED, EXPIRED and MAXSENT, and a new
		/// row gets whatever value the database fills in on insert.
		/// </summary>
		private string fileTicketState_ID;
		private DateTime createDateTime;
		private int createInstance_ID;
		private DateTime updateDateTime;
		private int updateInstance_ID;
		/// <summary>
		/// Only constructor #1 loads this and ftHolderPay, so a ticket built by constructor #2
		/// leaves both false.
		/// </summary>
		private bool ftHolderSign;
		private bool ftHolderPay;
		
		//
		// CONSTRUCTOR #1 -- Retrieve an existing file ticket record from
		// the database
		//
		public tblFileTicket(string strconn, int instanceID, int iFileTicketID) {
			// Zero is the only rejected ID; negative ticket or instance IDs pass these checks.
			if (null == strconn) throw new ArgumentException("AccessDB: strconn arg is null");
			if (0 == instanceID) throw new ArgumentException("AccessDB: instanceID arg is invalid");			
			if (0 == iFileTicketID) throw new ArgumentException("AccessDB: iFileTicketID arg is invalid");			
			conn = new OleDbConnection(strconn);
			instID = instanceID;
					
			// Column order in this SELECT fixes the ordinals 0 to 18 read below; adding or moving
			// a column means shifting every index after it.
			string strsql;
			strsql = "SELECT Description, File_ID, DownloadsStarted, ";
			strsql += "DownloadsCompleted, MaxDownloads, DownloadPassword, ";
			strsql += "PasswordMask, InvalidPwdCount, InvalidPwdDateTime, ExpiryDateTime, ";
			strsql += "FirstName, LastName, DownloadArg, DownloadLink, ";
			strsql += "FileTicketState_ID, CreateDateTime, CreateInstance_ID, ";
			strsql += "UpdateDateTime, UpdateInstance_ID ";
			strsql += "FROM tblFileTicket ";			
			strsql += " WHERE FileTicket_ID=?";
			OleDbCommand cmd = new OleDbCommand(strsql, conn);
			// The ? placeholder is positional in OleDb, so this single parameter binds to it
			// whatever its name.
			cmd.Parameters.Add(new OleDbParameter("FileTicket_ID",OleDbType.Integer));
			cmd.Parameters["FileTicket_ID"].Value = iFileTicketID;
			cmd.CommandType = CommandType.Text;
			cmd.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;					
			conn.Open();
			OleDbDataReader or = cmd.ExecuteReader();
			if (or.Read() == true) {	
				fileTicket_ID = iFileTicketID;
				// Each typed getter throws on a NULL column, so all 19 columns must hold a value
				// for the load to succeed.
				description = or.GetString(0);
				file_ID = or.GetInt32(1);
				downloadsStarted = or.GetInt32(2);
				downloadsCompleted = or.GetInt32(3);
				maxDownloads = or.GetInt32(4);
				downloadPassword = or.GetString(5);
				passwordMask = or.GetBoolean(6);
				invalidPwdCount = or.GetInt32(7);
				invalidPwdDateTime = or.GetDateTime(8);
				expiryDateTime = or.GetDateTime(9);									
				firstName = or.GetString(10);				
				lastName = or.GetString(11);				
				downloadArg = or.GetString(12);
				downloadLink = or.GetString(13);
				fileTicketState_ID = or.GetString(14);
				createDateTime = or.GetDateTime(15);
				createInstance_ID = or.GetInt32(16);
				updateDateTime = or.GetDateTime(17);
				updateInstance_ID = or.GetInt32(18);
			}
			else {
				// Cleanup code
				or.Close();
				conn.Close();				
				// Now throw exception...
				ApplicationException appe = new	ApplicationException("Could not find fileticket record in database");
				throw(appe);
			}
			// The first reader must be closed before the next command runs, since an OleDb
			// connection allows only one open reader.
			or.Close();
			// FTHolderSign and FTHolderPay are read from the same row.
			OleDbCommand cmdHolder = new OleDbCommand("SELECT FTHolderSign, FTHolderPay FROM tblFileTicket WHERE FileTicket_ID=?", conn);
			cmdHolder.Parameters.Add(new OleDbParameter("FileTicket_ID",OleDbType.Integer));
			cmdHolder.Parameters["FileTicket_ID"].Value = iFileTicketID;
			cmdHolder.CommandType = CommandType.Text;
			cmdHolder.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
			or = cmdHolder.ExecuteReader();
			// If this query finds no row, both flags stay at their default of false.
			if (or.Read() == true) {
				ftHolderSign = or.GetBoolean(0);
				ftHolderPay = or.GetBoolean(1);
			}
			or.Close();
			conn.Close();
		}		
		
		//
		// CONSTRUCTOR #2 -- Add a new file ticket to the database
		//
		public tblFileTicket(string strconn, int instanceID, tblFile otblFile,
							 string strDescription,
							 int iMaxDownloads, DateTime dtExpiry,
							 string strPassword, bool blPasswordMask,
							 string strFirstName, string strLastName) {							
			// Zero MaxDownloads and a DateTime.MinValue expiry are the sentinels rejected here;
			// negative limits and past expiry dates are accepted.
			if (null == strconn) throw new ArgumentException("AccessDB: strconn arg is null");
			if (0 == instanceID) throw new ArgumentException("AccessDB: instanceID arg is invalid");			
			if (null == otblFile) throw new ArgumentException("AccessDB: otblFile arg is null");			
			if (null == strDescription) throw new ArgumentException("AccessDB: strDescription arg is null");						
			if (0 == iMaxDownloads) throw new ArgumentException("AccessDB: iMaxDownloads arg is invalid");									
			if (DateTime.MinValue == dtExpiry) throw new ArgumentException("AccessDB: dtExpiry arg is invalid");												
			if (null == strPassword) throw new ArgumentException("AccessDB: strPassword arg is null");						
			conn = new OleDbConnection(strconn);
			instID = instanceID;
			if (null == strDescription) throw new ApplicationException("strDescription is null.");
			// A description of only spaces, such as "   ", trims to length 0 and is refused, while
			// the stored value keeps any surrounding spaces.
			if (strDescription.Trim().Length == 0) throw new ApplicationException("strDescription is blank.");
			// Missing names are stored as empty strings rather than NULL, which keeps constructor
			// #1's GetString calls on FirstName and LastName from failing later.
			if (null == strFirstName) strFirstName = "";
			if (null == strLastName) strLastName = "";
			// First candidate key; the retry loop below replaces it if the insert collides.
			int iNewFT_ID = NextFileTicketID();

			// Supplies the courier ID for the download key and the server and script parts of the
			// link; it is built before the insert, so anything it throws happens before a row
			// exists.
			tblFileCourier otblFileCourier = new tblFileCourier(strconn, instID);
									
			string strsql;
			// Counters, state, DownloadArg and DownloadLink are left out of the INSERT; counters
			// and state are read back afterwards, and argument and link are written by a later
			// UPDATE once the key is known.
			strsql = "INSERT INTO tblFileTicket ";
			strsql += "(FileTicket_ID, Description, File_ID, DownloadPassword, ";
			strsql += "PasswordMask, MaxDownloads, InvalidPwdDateTime, ExpiryDateTime, ";
			strsql += "FirstName, LastName, CreateDateTime, CreateInstance_ID, ";
			strsql += "UpdateDateTime, UpdateInstance_ID ) ";
			strsql += "VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
			OleDbCommand cmd = new OleDbCommand(strsql, conn);
			// Parameters are added in the same order as the column list, since OleDb binds ?
			// placeholders by position.
			cmd.Parameters.Add(new OleDbParameter("FileTicket_ID",OleDbType.Integer));
			cmd.Parameters["FileTicket_ID"].Value = iNewFT_ID;							
			cmd.Parameters.Add(new OleDbParameter("Description",OleDbType.Char, 255));
			cmd.Parameters["Description"].Value = strDescription;
			cmd.Parameters.Add(new OleDbParameter("File_ID",OleDbType.Integer));
			cmd.Parameters["File_ID"].Value = otblFile.File_ID;
			cmd.Parameters.Add(new OleDbParameter("DownloadPassword",OleDbType.Char, 50));
			cmd.Parameters["DownloadPassword"].Value = strPassword;			
			cmd.Parameters.Add(new OleDbParameter("PasswordMask",OleDbType.Boolean));
			cmd.Parameters["PasswordMask"].Value = blPasswordMask;			
			cmd.Parameters.Add(new OleDbParameter("MaxDownloads",OleDbType.Integer));
			cmd.Parameters["MaxDownloads"].Value = iMaxDownloads;										
			DateTime dtNow;
			// One timestamp serves InvalidPwdDateTime, CreateDateTime and UpdateDateTime, so all
			// three match exactly on a new row.
			dtNow = DateTime.Now;
			cmd.Parameters.Add(new OleDbParameter("InvalidPwdDateTime",OleDbType.DBTimeStamp));
			// Dates go in as text in yyyy-MMM-dd HH:mm:ss form, with the abbreviated month name
			// taken from the current culture and fractions of a second dropped.
			cmd.Parameters["InvalidPwdDateTime"].Value = dtNow.ToString("yyyy-MMM-dd HH:mm:ss");
			cmd.Parameters.Add(new OleDbParameter("ExpiryDateTime",OleDbType.DBTimeStamp));
			cmd.Parameters["ExpiryDateTime"].Value = dtExpiry.ToString("yyyy-MMM-dd HH:mm:ss");			
			cmd.Parameters.Add(new OleDbParameter("FirstName",OleDbType.Char, 32));
			cmd.Parameters["FirstName"].Value = strFirstName;			
			cmd.Parameters.Add(new OleDbParameter("LastName",OleDbType.Char, 32));
			cmd.Parameters["LastName"].Value = strLastName;						
			cmd.Parameters.Add(new OleDbParameter("CreateDateTime",OleDbType.DBTimeStamp));
			cmd.Parameters["CreateDateTime"].Value = dtNow.ToString("yyyy-MMM-dd HH:mm:ss");						
			cmd.Parameters.Add(new OleDbParameter("CreateInstance_ID",OleDbType.Integer));
			cmd.Parameters["CreateInstance_ID"].Value = instID;												
			cmd.Parameters.Add(new OleDbParameter("UpdateDateTime",OleDbType.DBTimeStamp));
			cmd.Parameters["UpdateDateTime"].Value = dtNow.ToString("yyyy-MMM-dd HH:mm:ss");													
			cmd.Parameters.Add(new OleDbParameter("UpdateInstance_ID",OleDbType.Integer));
			cmd.Parameters["UpdateInstance_ID"].Value = instID;								
			cmd.CommandType = CommandType.Text;
			cmd.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;					
			// The connection stays open through the insert, read-back and link update that follow.
			conn.Open();
			int iResult=0;
			// Up to 500 insert attempts: a duplicate-key error swaps in a fresh random ID and
			// retries, while success, any other OleDb error or any other exception ends the loop.
			for(int iTryNo=0;iTryNo<500;iTryNo++) {
				try {
					iResult = cmd.ExecuteNonQuery();
				}
				catch(OleDbException oledbe) {
					// Only the first error in the collection is inspected; its SQLState alone
					// decides between retrying and giving up.
					if (oledbe.Errors[0].SQLState=="3022") {
						// Access DB detected duplicate value so generate
						// another primary key vlaue and retry.
						iNewFT_ID = NextFileTicketID();
						// Changing the parameter value in place is enough because the same command
						// object runs again on the next pass.
						cmd.Parameters["FileTicket_ID"].Value = iNewFT_ID;
					}
					else
					{
						// Not a primary key problem so cause
						// code to exit retry loop.
						break;
					}
					// Skips the break below so the loop retries with the new ID.
					continue;
				}
				catch(Exception e) {
					// A non-OleDb exception is only printed; control then reaches the break with
					// iResult still 0, so the constructor throws the add-failure exception below.
					Console.WriteLine("{0}",e.Message);
				}
				// Reached after a successful insert or a printed non-OleDb exception; both end the
				// retry loop.
				break;
			}
			// iResult holds the rows inserted: 1 on success, 0 when every attempt failed or the
			// loop stopped on an error.
			if (iResult > 0) {
				// New record was created so retrieve back as read back
                // to determine state, and counters
				string strsql2;
				// Reads back the columns the INSERT left to the database; a NULL in any of them
				// makes its typed getter throw.
				strsql2 = "SELECT FileTicket_ID, DownloadsStarted, ";
				strsql2 += "DownloadsCompleted, InvalidPwdCount, FileTicketState_ID ";
				strsql2 += "FROM tblFileTicket ";
				strsql2 += "WHERE FileTicket_ID=?";				
				OleDbCommand cmd2 = new OleDbCommand(strsql2, conn);
				cmd2.Parameters.Add(new OleDbParameter("FileTicket_ID",OleDbType.Integer));
				cmd2.Parameters["FileTicket_ID"].Value = iNewFT_ID;				
				cmd2.CommandType = CommandType.Text;
				cmd2.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;					
				OleDbDataReader or = cmd2.ExecuteReader();
				if (or.Read() == true) {
					fileTicket_ID = or.GetInt32(0);
					downloadsStarted = or.GetInt32(1);
					downloadsCompleted = or.GetInt32(2);
					invalidPwdCount = or.GetInt32(3);
					fileTicketState_ID = or.GetString(4);
					// Closed before the UPDATE below, which runs on the same connection.
					or.Close();					
					// Both IDs are widened to unsigned 64-bit values; the ticket ID is never
					// negative because NextFileTicketID clears its sign bit.
					FileTicketKey ftk = new FileTicketKey(Convert.ToUInt64(otblFileCourier.FileCourier_ID),
													      Convert.ToUInt64(fileTicket_ID));
                    // This replaces the original technique where the downloadArg was
                    // based only on the primary key of the fileTicket row.
                    // This technique is less likely to lead to people guessing valid DownloadArgs
					downloadArg = ftk.KeyString;
					// The link is a plain concatenation of courier server, ticket-holder script
					// and argument with no separator added here, so any slash or query marker must
					// already be in the courier values.
					downloadLink = otblFileCourier.CourierServer +
								   otblFileCourier.TicketHolderScript +
								   downloadArg;					
                    // Writes argument and link back to the new row; parameters follow the ? order,
                    // with the ID last.
                    string strsql3 = "UPDATE tblFileTicket SET downloadArg=?, ";
                    strsql3 += "downloadLink=? ";
					strsql3 += " WHERE FileTicket_ID=?";
					OleDbCommand cmd3 = new OleDbCommand(strsql3, conn);
                    cmd3.Parameters.Add(new OleDbParameter("DownloadArg",
                        OleDbType.Char, 255));
                    cmd3.Parameters["DownloadArg"].Value = downloadArg;
                    cmd3.Parameters.Add(new OleDbParameter("DownloadLink",
                        OleDbType.Char, 255));
                    cmd3.Parameters["DownloadLink"].Value = downloadLink;
					cmd3.Parameters.Add(new OleDbParameter("FileTicket_ID",OleDbType.Integer));
					cmd3.Parameters["FileTicket_ID"].Value = fileTicket_ID;					
					cmd3.CommandType = CommandType.Text;
					cmd3.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;												
					iResult = cmd3.ExecuteNonQuery();
					// A count below 1 means the freshly inserted row was not updated; the
					// constructor throws while that row stays in the table.
					if (iResult < 1) {
						conn.Close();
                        ApplicationException appe = new ApplicationException("Failed to update FileTicket URL");
						throw(appe);
					}
					// Update internal values here
					description = strDescription;
					file_ID = otblFile.File_ID;
					downloadPassword = strPassword;
					passwordMask = blPasswordMask;
					maxDownloads = iMaxDownloads;
					invalidPwdDateTime = dtNow;
					expiryDateTime = dtExpiry;
					firstName = strFirstName;
					lastName = strLastName;
					createDateTime = dtNow;
					createInstance_ID = instanceID;
					updateDateTime = dtNow;
					updateInstance_ID = instanceID;
				}
				else {
					// Reached when the row just inserted cannot be read back by its ID.
					conn.Close();										
					ApplicationException appe = new
						ApplicationException("Failed to obtain new FileTicket ID");
					throw(appe);
				}
			}
			else {
				// Reached when the retry loop ended without inserting a row.
				conn.Close();								
				ApplicationException appe = new
					ApplicationException("Failed to add new FileTicket record to database");
				throw(appe);
			}
			conn.Close();
			otblFileCourier = null;
		}

		//
		// NextFileTicketID() -- generate a non-negative random primary key value
		//
		private static int NextFileTicketID() {
			// Four bytes from the cryptographic generator form one Int32, and AND with
			// Int32.MaxValue clears the sign bit, so the result lies in 0 to 2147483647. On a
			// little-endian machine the bytes FB FF FF FF read as -5, and masking turns that into
			// 2147483643.
			byte[] buf = new byte[4];
			new RNGCryptoServiceProvider().GetBytes(buf);
			return BitConverter.ToInt32(buf, 0) & Int32.MaxValue;
		}

		//
		// One way to delete a ticket...
		// static, no need to instantiate an object
		// caller needs to know the FileTicket_ID
		//
		static public void DeleteFileTicket(string strconn, int instanceID, int iFileTicketID) {
			// Same zero checks as the loading constructor; the instance ID is used only to build a
			// tblFile when the file needs cleaning up.
			if (null == strconn) throw new ArgumentException("AccessDB: strconn arg is null");
			if (0 == instanceID) throw new ArgumentException("AccessDB: instanceID arg is invalid");			
			if (0 == iFileTicketID) throw new ArgumentException("AccessDB: iFileTicketID arg is invalid");			
			OleDbConnection conn = new OleDbConnection(strconn);

			string strsql;
			// ExecuteScalar returns null when the query yields no rows, so any download row for
			// the ticket blocks deletion before anything is changed.
			strsql = "SELECT Download_ID FROM tblDownload ";			
			strsql += " WHERE FileTicket_ID=?";
			OleDbCommand cmd = new OleDbCommand(strsql, conn);
			cmd.Parameters.Add(new OleDbParameter("FileTicket_ID",OleDbType.Integer));
			cmd.Parameters["FileTicket_ID"].Value = iFileTicketID;									
			cmd.CommandType = CommandType.Text;
			cmd.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;											
			conn.Open();
			object oDownloadID = cmd.ExecuteScalar();
			if (oDownloadID != null) {
				// Download records exist!
				// do not delete this ticket
				conn.Close();
				ApplicationException appe = new
					ApplicationException("Failed to delete FileTicket.  Corresponding download records still in database");				
				throw(appe);
			}

			// Reading File_ID before the DELETE keeps it available for the orphan check once the
			// ticket row is gone; a null result means the ticket does not exist.
			strsql = "SELECT File_ID FROM tblFileTicket ";			
			strsql += " WHERE FileTicket_ID=?";
			OleDbCommand cmd2 = new OleDbCommand(strsql, conn);
			cmd2.Parameters.Add(new OleDbParameter("FileTicket_ID",OleDbType.Integer));
			cmd2.Parameters["FileTicket_ID"].Value = iFileTicketID;									
			cmd2.CommandType = CommandType.Text;
			cmd2.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;											
			object oFileID = cmd2.ExecuteScalar();
			if (oFileID == null) {
				conn.Close();
				ApplicationException appe = new
					ApplicationException("FileTicket not found.");				
				throw(appe);
			}
				
			string strsql3;
			strsql3 = "DELETE from tblFileTicket ";
			strsql3 += "WHERE FileTicket_ID=?";
			OleDbCommand cmd3 = new OleDbCommand(strsql3, conn);
			cmd3.Parameters.Add(new OleDbParameter("FileTicket_ID",OleDbType.Integer));
			cmd3.Parameters["FileTicket_ID"].Value = iFileTicketID;												
			cmd3.CommandType = CommandType.Text;
			cmd3.UpdatedRowSource = UpdateRowSource.None;	
			int iReturn = cmd3.ExecuteNonQuery();
			// ExecuteNonQuery reports rows removed; 0 means the row was gone between the lookup
			// and the delete.
			if (iReturn < 1) {
				conn.Close();
				ApplicationException appe = new
					ApplicationException("Failed to delete FileTicket record");				
				throw(appe);
			}

			// Now, easy tip-toe around if File object is orphaned 
			strsql = "SELECT FileTicket_ID FROM tblFileTicket ";			
			strsql += " WHERE File_ID=?";
			OleDbCommand cmd4 = new OleDbCommand(strsql, conn);
			cmd4.Parameters.Add(new OleDbParameter("File_ID",OleDbType.Integer));
			// oFileID is the File_ID of the ticket just deleted. It is checked against the tickets
			// that remain, so the file is removed only when no other ticket points at it.
			cmd4.Parameters["File_ID"].Value = Convert.ToInt32(oFileID);			
			cmd4.CommandType = CommandType.Text;
			cmd4.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;											
			// Any remaining ticket with the same File_ID keeps the file row and disk copy in
			// place.
			object oOtherTicketID = cmd4.ExecuteScalar();
			if (oOtherTicketID != null) {
				// Some other FileTicket row is using the File bit of data
				// Leave it alone.
				conn.Close();
			}
			else {
				// No other FileTicket is using the File
				// Clean it up!
				// Start by getting the path to the file
				string strselect = "SELECT SavedName from tblFile WHERE File_ID=?";
				OleDbCommand ocmd = new OleDbCommand(strselect, conn);
				ocmd.Parameters.Add(new OleDbParameter("File_ID",OleDbType.Integer));
				ocmd.Parameters["File_ID"].Value = Convert.ToInt32(oFileID);									
				ocmd.CommandType = CommandType.Text;
				ocmd.UpdatedRowSource = UpdateRowSource.None;	
				object oResultFilePath = ocmd.ExecuteScalar();
				// A null SavedName means no tblFile row matched, and the method throws with the
				// ticket row already deleted.
				if (oResultFilePath == null) {
					conn.Close();
					ApplicationException appe = new
						ApplicationException("Failed to retrieve attachment file name");				
					throw(appe);
				}
				// The file type is read through a tblFile built from the same connection string
				// before its row is deleted, since it cannot be read afterwards.
				string fileType = new tblFile(strconn, instanceID, Convert.ToInt32(oFileID)).FileType;
				// else, execute sql to delete from database
				string strsqldelFile = "DELETE from tblFile WHERE File_ID=?";
				OleDbCommand odcmd = new OleDbCommand(strsqldelFile, conn);
				odcmd.Parameters.Add(new OleDbParameter("File_ID",OleDbType.Integer));
				odcmd.Parameters["File_ID"].Value = Convert.ToInt32(oFileID);
				odcmd.CommandType = CommandType.Text;
				odcmd.UpdatedRowSource = UpdateRowSource.None;	
				int iFileDelSqlResult = odcmd.ExecuteNonQuery();
				// Fewer than one deleted row stops the cleanup before the disk copy is touched.
				if (iFileDelSqlResult < 1) {
					conn.Close();
					ApplicationException appe = new ApplicationException("Failed to clean up attachment database");				
					throw(appe);
				}
				// else, we deleted the records from the database
				// Now, let's see if we can delete the actual file.				
				try {
					// As in the delete by DownloadLink, only a "File" row has a copy of its own,
					// and that copy is read-only.
					if (fileType == "File") {
						// Attributes are reset before File.Delete because File.Delete fails on a
						// read-only file; any exception from either call is discarded, so a
						// missing disk file still ends in a normal return.
						System.IO.File.SetAttributes(Convert.ToString(oResultFilePath),
							System.IO.FileAttributes.Normal);
						System.IO.File.Delete(Convert.ToString(oResultFilePath));
					}
				}
				catch {
                    // ignore error...
				}
			}
			conn.Close();
		}
		
		//
		// Another way to delete a ticket
		// static, no need to instantiate an object
		// caller just needs to know the DownloadLink
		//
		static public void DeleteFileTicket(string strconn, int instanceID, string DownloadLink) {
			if (null == strconn) throw new ArgumentException("AccessDB: strconn arg is null");
			if (0 == instanceID) throw new ArgumentException("AccessDB: instanceID arg is invalid");			
			// A link of only spaces trims to length 0 and is rejected.
			if (DownloadLink == string.Empty | DownloadLink.Trim().Length == 0) throw new ArgumentException("AccessDB: DownloadLink arg is invalid");			
			OleDbConnection conn = new OleDbConnection(strconn);
			string strsql;
			// Matches the stored DownloadLink exactly; if several rows share a link, only the
			// first one read is deleted.
			strsql = "SELECT FileTicket_ID, File_ID FROM tblFileTicket ";
			strsql += "WHERE DownloadLink=?";
			OleDbCommand cmd = new OleDbCommand(strsql, conn);
			cmd.Parameters.Add(new OleDbParameter("DownloadLink",OleDbType.Char, 255));
			cmd.Parameters["DownloadLink"].Value = DownloadLink;									
			cmd.CommandType = CommandType.Text;
			cmd.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;											
			conn.Open();			
			OleDbDataReader or = cmd.ExecuteReader();
			// Both IDs are carried as strings, and an empty sTicketID afterwards means no row
			// matched.
			string sTicketID="";
			string sFileID="";			
			if (or.Read()==true) {
				sTicketID = or.GetInt32(0).ToString();
				sFileID = or.GetInt32(1).ToString();
			}
			or.Close();
			// Not-found is reported as ArgumentException here, whereas the ID overload raises
			// ApplicationException.
			if (sTicketID == "") {
				ArgumentException ae = new
					ArgumentException("AccessDB: FileTicket was not found.");
				conn.Close();
				throw(ae);
			}
			// else, delete the actual ticket record...
			string strsql2;
			strsql2 = "DELETE FROM tblFileTicket ";
			strsql2 += " WHERE FileTicket_ID=?";
			OleDbCommand cmd2 = new OleDbCommand(strsql2, conn);
			// The ID goes in as a text parameter holding the decimal digits of the key read above.
			cmd2.Parameters.Add(new OleDbParameter("FileTicket_ID",OleDbType.Char, 255));
			cmd2.Parameters["FileTicket_ID"].Value = sTicketID;												
			cmd2.CommandType = CommandType.Text;
			cmd2.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;	
			int iReturn = cmd2.ExecuteNonQuery();
			if (iReturn == 0) {
				conn.Close();
				ApplicationException appe = new
					ApplicationException("AccessDB: Failed to delete FileTicket.  DownloadLink not found.");				
				throw(appe);
			}
			// Now, easy tip-toe around if File object is orphaned 
			string strsql3;
			strsql3 = "SELECT FileTicket_ID FROM tblFileTicket ";			
			strsql3 += " WHERE File_ID=?";
			OleDbCommand cmd3 = new OleDbCommand(strsql3, conn);
			cmd3.Parameters.Add(new OleDbParameter("File_ID",OleDbType.Char, 255));
			cmd3.Parameters["File_ID"].Value = sFileID;
			cmd3.CommandType = CommandType.Text;
			cmd3.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;																			
			object oOtherTicketID = cmd3.ExecuteScalar();
			// Another ticket still points at the file, so the tblFile row and disk copy are kept.
			if (oOtherTicketID != null) {
				// Some other FileTicket row is using the File bit of data
				// Leave it alone.
			}
			else {
				// No other FileTicket is using the File
				// Clean it up!
				// Start by getting the path to the file
				string strselect = "SELECT SavedName, FileType from tblFile WHERE File_ID=?";
				OleDbCommand ocmd = new OleDbCommand(strselect, conn);
				ocmd.Parameters.Add(new OleDbParameter("File_ID",OleDbType.Char, 255));
				ocmd.Parameters["File_ID"].Value = sFileID;
				ocmd.CommandType = CommandType.Text;
				ocmd.UpdatedRowSource = UpdateRowSource.None;	
				or = ocmd.ExecuteReader();
				string fileSavedName="";
				string fileType="";
				if (or.Read() == true) {
					fileSavedName = or.GetString(0);
					fileType = or.GetString(1);
				}
				or.Close();
				// An empty name stands for no matching tblFile row, and the method throws after
				// the ticket row is already gone.
				if (fileSavedName == "") {
					conn.Close();
					ApplicationException appe = new
						ApplicationException("AccessDB: Failed to retrieve attachment file name during DB cleanup.");				
					throw(appe);
				}
				// else, execute sql to delete from database
				string strsqldelFile = "DELETE from tblFile WHERE File_ID=?";
				OleDbCommand odcmd = new OleDbCommand(strsqldelFile, conn);
				odcmd.Parameters.Add(new OleDbParameter("File_ID",OleDbType.Char, 255));
				odcmd.Parameters["File_ID"].Value = sFileID;
				odcmd.CommandType = CommandType.Text;
				odcmd.UpdatedRowSource = UpdateRowSource.None;	
				int iFileDelSqlResult = odcmd.ExecuteNonQuery();

				if (iFileDelSqlResult < 1) {
					conn.Close();
					ApplicationException appe = new
						ApplicationException("AccessDB: Failed to clean up attachment database");				
					throw(appe);
				}
				// else, we deleted the records from the database
				// Now, let's see if we can delete the actual file.				
				try {
					// Only FileType "File" entries have a disk copy removed; other types leave the
					// file system alone.
					if (fileType == "File") {
						//
						// Ensure the file is not read-only	
						//
						System.IO.File.SetAttributes(fileSavedName,
							System.IO.FileAttributes.Normal);
						System.IO.File.Delete(fileSavedName);
					}
				}
				catch(Exception e){
					// Disk-delete failures are printed rather than thrown, so the call completes
					// once the database rows are gone.
					Console.WriteLine("{0}",e.Message);
				}
			}
			conn.Close();
		}
		
		//
		// UpdateFileTicketState() -- sync up internal state for tickets.
		// Certain file tickets will be moved into a non-READY type state
		// if the time expired on the ticket or if the max downloads
		// have completed.
		//
		static public int UpdateFileTicketState(string strconn, int instanceID) {
			if (null == strconn) throw new ArgumentException("AccessDB: strconn arg is null");
			if (0 == instanceID) throw new ArgumentException("AccessDB: instanceID arg is invalid");			
			// The connection is opened only inside the try below, so each database failure there
			// is turned into ApplicationException.
			OleDbConnection conn = new OleDbConnection(strconn);
			int iReturn=0;
			string exprdticketsql;
			// READY tickets past their expiry become EXPIRED; this statement leaves UpdateDateTime
			// and UpdateInstance_ID as they were.
			exprdticketsql = "UPDATE tblFileTicket ";
			exprdticketsql += "SET FileTicketState_ID='EXPIRED' ";
			exprdticketsql += "WHERE (ExpiryDateTime<Now() AND FileTicketState_ID='READY')";
			string maxsentticketsql;
			// READY tickets whose completed downloads reach the limit become MAXSENT with the
			// current time and instance stamped; MaxDownloads 3 with DownloadsCompleted 3
			// qualifies.
			maxsentticketsql = "UPDATE tblFileTicket ";
			maxsentticketsql += "SET FileTicketState_ID='MAXSENT', UpdateDateTime=@timenow, UpdateInstance_ID=@instID ";
			maxsentticketsql += "WHERE (DownloadsCompleted>=MaxDownloads AND FileTicketState_ID='READY')";				
			string sCount;
			// Counts tickets still READY plus non-READY ones whose UpdateDateTime falls within the
			// last 8 days by the database clock; an EXPIRED ticket keeps its old UpdateDateTime,
			// so it counts only if it was updated in that window.
			sCount = "SELECT COUNT(*) ";
			sCount += "FROM tblFileTicket ";
			sCount += "WHERE (((tblFileTicket.UpdateDateTime)>=(DateAdd('d',-8,Now())) ";
			sCount += "AND tblFileTicket.FileTicketState_ID<>'READY') OR (FileTicketState_ID='READY'))";
			OleDbCommand cmd = new OleDbCommand(maxsentticketsql, conn);
			OleDbCommand cmd2 = new OleDbCommand(exprdticketsql, conn);
			OleDbCommand cmd3 = new OleDbCommand(sCount, conn);
			try {
				conn.Open();
				OleDbParameter now = new OleDbParameter("@timenow",OleDbType.DBTimeStamp);
				now.Value = DateTime.Now.ToString("yyyy-MMM-dd HH:mm:ss");				
				OleDbParameter instanceid = new OleDbParameter("@instID",OleDbType.Integer);
				instanceid.Value = instanceID;
				// Added in the order @timenow then @instID appear in the SQL, since OleDb binds
				// them by position.
				cmd.Parameters.Add(now);
				cmd.Parameters.Add(instanceid);
				// MAXSENT runs before EXPIRED and each touches only READY rows, so a ticket both
				// at its limit and past expiry ends up MAXSENT.
				cmd.ExecuteNonQuery();						
				cmd2.ExecuteNonQuery();
				// The COUNT(*) result becomes the return value.
				iReturn = Convert.ToInt32(cmd3.ExecuteScalar());
			}
			catch(Exception e){
				conn.Close();
				Console.WriteLine("{0}",e.Message);
				ApplicationException appe = new
					ApplicationException("Failed to delete FileTicket record");				
				throw(appe);
			}
			conn.Close();
			return iReturn;
		}
				
		//
		// GetAllStatus() -- get all status records as a DataSet
		//
		static public DataSet GetAllStatus(string strconn) {
			DataSet dsStatus = new DataSet();
			// No connection is opened here; Fill opens the closed connection for the query and
			// closes it again.
			if (null == strconn) throw new ArgumentException("AccessDB: strconn arg is null");						
			OleDbConnection conn = new OleDbConnection(strconn);
			string sql;
			// Inner joins mean a ticket appears only when its File_ID and FileTicketState_ID both
			// match rows in tblFile and tblValidFileTicketState. File Name takes NameExt for
			// FileType 'File' and OriginalName otherwise, and Password shows as many asterisks as
			// it has characters when PasswordMask is set, so a 6-character password appears as
			// ******.
			sql = "SELECT tblFileTicket.FileTicket_ID AS [ID], tblFileTicket.Description, IIf(tblFile.FileType='File',[tblFile.NameExt],[tblFile.OriginalName]) AS [File Name], tblFileTicket.CreateDateTime AS [Created], IIf([tblFileTicket.PasswordMask],String(Len(tblFileTicket.DownloadPassword),\"*\"),[tblFileTicket.DownloadPassword]) AS [Password], tblFileTicket.ExpiryDateTime AS [Expiry], tblFileTicket.MaxDownloads, tblFileTicket.DownloadsStarted AS [Attempts], tblFileTicket.DownloadsCompleted AS [Completed], tblFileTicket.FileTicketState_ID AS [StateID], tblValidFileTicketState.Description AS [Status]FROM tblFile INNER JOIN (tblValidFileTicketState INNER JOIN tblFileTicket ON tblValidFileTicketState.FileTicketState_ID=tblFileTicket.FileTicketState_ID) ON tblFile.File_ID=tblFileTicket.File_ID";
			OleDbCommand cmd = new OleDbCommand(sql, conn);
			OleDbDataAdapter oda = new OleDbDataAdapter();
			// Maps the adapter's default result name "Table" so the DataSet's table is named
			// Status.
			oda.TableMappings.Add("Table", "Status");
			oda.SelectCommand = cmd;
			oda.Fill(dsStatus);
			return dsStatus;
		}

		// Archive file tickets which are no longer active
		// Read them from the database, then write text field
		// version to file ticket archive file, then delete them from db.
		static public void ArchiveInactiveFileTickets(string strconn, int instanceID, string strArchiveFile) {
			if (null == strconn) throw new ArgumentException("AccessDB: strconn arg is null");
			if (0 == instanceID) throw new ArgumentException("AccessDB: instanceID arg is invalid");			
			// Only the directory has to exist; CreateText below creates the archive file or
			// overwrites an existing one.
			FileInfo fiArchve = new FileInfo(strArchiveFile);
			System.IO.DirectoryInfo did = new DirectoryInfo(fiArchve.DirectoryName);
			if (false == did.Exists) {
				System.IO.DirectoryNotFoundException odnfe = new
					System.IO.DirectoryNotFoundException("Archive Directory was not found.");
				throw(odnfe);
			}
			System.IO.FileInfo fi = new FileInfo(strArchiveFile);
			System.IO.StreamWriter sw = fi.CreateText();
			OleDbConnection conn = new OleDbConnection(strconn);
			string sSELECT;
			// Same joins and masking as GetAllStatus plus names and URL, limited to tickets whose
			// state is neither READY nor PWLOCKED; those same states are deleted afterwards.
			sSELECT = "SELECT tblFileTicket.FileTicket_ID AS [ID], tblFileTicket.Description, IIf(tblFile.FileType='File',[tblFile.NameExt],[tblFile.OriginalName]) AS [File Name], tblFileTicket.CreateDateTime AS [Created], IIf([tblFileTicket.PasswordMask],String(Len(tblFileTicket.DownloadPassword),\"*\"),[tblFileTicket.DownloadPassword]) AS [Password], tblFileTicket.ExpiryDateTime AS [Expiry], tblFileTicket.MaxDownloads, tblFileTicket.DownloadsStarted AS [Attempts], tblFileTicket.DownloadsCompleted AS [Completed], tblFileTicket.FirstName AS [First Name], tblFileTicket.LastName AS [Last Name], tblFileTicket.DownloadLink AS [URL], tblValidFileTicketState.Description AS [Status]FROM tblFile INNER JOIN (tblValidFileTicketState INNER JOIN tblFileTicket ON tblValidFileTicketState.FileTicketState_ID=tblFileTicket.FileTicketState_ID) ON tblFile.File_ID=tblFileTicket.File_ID WHERE (tblFileTicket.FileTicketState_ID <>'READY' AND tblFileTicket.FileTicketState_ID <>'PWLOCKED')";
			OleDbCommand cmd = new OleDbCommand(sSELECT, conn);
			conn.Open();
			OleDbDataReader or = cmd.ExecuteReader();
			while (or.Read())
			{ 
				// Each ticket becomes one line of 13 comma-joined fields in the SELECT's column
				// order; dates and numbers go through Convert.ToString with the current culture,
				// and a NULL column makes its getter throw.
				sw.WriteLine(Convert.ToString(or.GetInt32(0)) + "," +
							 or.GetString(1) + "," +
							 or.GetString(2) + "," +
							 Convert.ToString(or.GetDateTime(3)) + "," +
							 or.GetString(4) + "," +
							 Convert.ToString(or.GetDateTime(5)) + "," +
							 Convert.ToString(or.GetInt32(6)) + "," +
							 Convert.ToString(or.GetInt32(7)) + "," +
							 Convert.ToString(or.GetInt32(8)) + "," +
							 or.GetString(9) + "," +
							 or.GetString(10) + "," +
							 or.GetString(11) + "," +
							 or.GetString(12));
							
			}
			// The archive is complete on disk before any row is deleted.
			sw.Close();
			or.Close();
			// Now delete from DB
			string sDELFT = "DELETE FROM tblFileTicket " +
							"WHERE tblFileTicket.FileTicketState_ID<>'READY' " +
							"AND tblFileTicket.FileTicketState_ID<>'PWLOCKED' ";
			cmd = new OleDbCommand(sDELFT, conn);
			cmd.ExecuteNonQuery();
			// Now, cleanup internal files that don't reference db
			string strselect = "SELECT tblFile.SavedName, tblFile.FileType FROM tblFile WHERE tblFile.File_ID NOT IN (SELECT File_ID from tblFileTicket)";
            cmd = new OleDbCommand(strselect, conn);
			or = cmd.ExecuteReader();
			string fileSavedName="";
			string fileType="";
			while (or.Read())
			{
				// The try sits inside the loop so one failing file does not stop the rest.
				try {
					fileSavedName = or.GetString(0);
					fileType = or.GetString(1);
					if (fileType == "File") {
						//
						// Ensure the file is not "read-only"
						//
						System.IO.File.SetAttributes(fileSavedName,
							System.IO.FileAttributes.Normal);
						//
						// Okay to delete now
						//
						System.IO.File.Delete(fileSavedName);				
					}
				}
				catch(Exception e){
					Console.WriteLine("{0}",e.Message);
				}
			}
			// Closed before the DELETE below runs on the same connection.
			or.Close();
			// Now cleanup db
			string strsqldelFile = "DELETE FROM tblFile WHERE tblFile.File_ID NOT IN (SELECT File_ID from tblFileTicket)";
            cmd = new OleDbCommand(strsqldelFile, conn);
			cmd.ExecuteNonQuery();
			conn.Close();
		}

        //
        // ThreadSafeCounterInc() -- Encapsulate thread safe counter increments
        //
		static private void ThreadSafeCounterInc (string strconn, int instanceID,
                int iFileTicketID, string strCountField)  {
			if (null == strconn) throw new ArgumentException("AccessDB: strconn arg is null");
			if (0 == instanceID) throw new ArgumentException("AccessDB: instanceID arg is invalid");			
			if (0 == iFileTicketID) throw new ArgumentException("AccessDB: iFileTicketID arg is invalid");
            // The field name is spliced into the SQL, so it must be one of these three columns;
            // the combined test is true only when none of the three comparisons matches.
            if (strCountField != "DownloadsStarted" &
                strCountField != "DownloadsCompleted" &
                strCountField != "InvalidPwdCount")
                throw new ArgumentException(
                    "AccessDB: strCountField arg must be DownloadsStarted, DownloadsCompleted, or InvalidPwdCount");

		    OleDbConnection conn = new OleDbConnection(strconn);
            // The increment happens inside one UPDATE as column=column+1, rather than by reading,
            // adding and writing back a value from this process; the update time comes from the
            // database's Now().
            string strsql = "UPDATE tblFileTicket SET tblFileTicket."
                            + strCountField + "=tblFileTicket."
                            + strCountField + "+1, tblFileTicket.UpdateDateTime=Now(), "
                            + "tblFileTicket.UpdateInstance_ID=?"
                            + " WHERE tblFileTicket.FileTicket_ID=?";
			OleDbCommand cmd = new OleDbCommand(strsql, conn);
			// UpdateInstance_ID comes first and FileTicket_ID second, matching the two ?
			// placeholders.
			cmd.Parameters.Add(new OleDbParameter("UpdateInstance_ID",OleDbType.Integer));
			cmd.Parameters["UpdateInstance_ID"].Value = instanceID;
			cmd.Parameters.Add(new OleDbParameter("FileTicket_ID",OleDbType.Integer));
			cmd.Parameters["FileTicket_ID"].Value = iFileTicketID;
			try {				
				conn.Open();
                // The affected-row count is not examined, so an ID that matches no row returns
                // normally.
                cmd.ExecuteNonQuery();
			} catch {
				// Any failure, including one from Open, closes the connection and is rethrown as
				// ApplicationException naming the field and ticket.
				conn.Close();								
				ApplicationException appe = new
					ApplicationException("Failed to increment " + strCountField
                    + " for FileTicket_ID=" + iFileTicketID.ToString());
				throw(appe);
            }
            conn.Close();
		}

        // increment values with database locking
		static public void IncrementDownloadsStarted (string strconn, int instanceID, int iFileTicketID)  {
			ThreadSafeCounterInc(strconn, instanceID, iFileTicketID, "DownloadsStarted");
		}
		static public void IncrementDownloadsCompleted (string strconn, int instanceID, int iFileTicketID) {
			ThreadSafeCounterInc(strconn, instanceID, iFileTicketID, "DownloadsCompleted");
		}
		static public void IncrementInvalidPwdCount (string strconn, int instanceID, int iFileTicketID) {
			ThreadSafeCounterInc(strconn, instanceID, iFileTicketID, "InvalidPwdCount");
		}
		/// <summary>
		/// Instance forms pass this ticket's ID; only the InvalidPwdCount form adjusts its cached
		/// field, so DownloadsStarted and DownloadsCompleted here keep the values from
		/// construction.
		/// </summary>
		public void IncrementDownloadsStarted (string strconn, int instanceID)  {
			IncrementDownloadsStarted(strconn, instanceID, this.FileTicket_ID);
		}
		public void IncrementDownloadsCompleted (string strconn, int instanceID) {
			IncrementDownloadsCompleted(strconn, instanceID, this.FileTicket_ID);
		}
		public void IncrementInvalidPwdCount (string strconn, int instanceID) {
			IncrementInvalidPwdCount(strconn, instanceID, this.FileTicket_ID);
			// Keeps this object in step, since HandleFTRequest reads the count right after.
			invalidPwdCount++;
		}

		//
		// UpdateFileTicket() - internal private member function to encapsulate updates
		//
		private bool UpdateFileTicket(string strdbfield, object odbvalue) {
			// Returns true only when the UPDATE ran without exception and changed at least one
			// row.
			bool retstatus = true;
			if (null == strdbfield) throw new ArgumentException("AccessDB: strdbfield arg is null");
			// A null value is refused with ArgumentException, so setting a string property to null
			// throws that instead of the setters' ApplicationException.
			if (null == odbvalue) throw new ArgumentException("AccessDB: odbvalue arg is null");
			// strdbfield is concatenated into the SQL; the property setters pass only their own
			// fixed column names.
			string sql = "UPDATE tblFileTicket SET " + strdbfield + "=?, UpdateDateTime=?, UpdateInstance_ID=? WHERE FileTicket_ID=?";
			OleDbCommand cmd = new OleDbCommand(sql, conn);			
			// The parameter type follows the value's runtime type: bool maps to Boolean, DateTime
			// to a formatted timestamp string, and anything else, such as int or string, to
			// Variant.
			if (odbvalue.GetType() == Type.GetType("System.Boolean"))  {
				cmd.Parameters.Add(new OleDbParameter(strdbfield,OleDbType.Boolean));
				cmd.Parameters[strdbfield].Value = odbvalue;
			}
			else if (odbvalue.GetType() == Type.GetType("System.DateTime"))  {
				cmd.Parameters.Add(new OleDbParameter(strdbfield,OleDbType.DBTimeStamp));
				// transform value into format that allows us to
				// insert into Access database.  For some reason if we
				// just use the default convertion, it fails.
				string strDateTime;
				// Same text form as the insert, so seconds are kept and fractions of a second
				// dropped.
				strDateTime = ((DateTime)odbvalue).ToString("yyyy-MMM-dd HH:mm:ss");
				// set the value of the update field
				cmd.Parameters[strdbfield].Value = strDateTime;
			}
			else {
				cmd.Parameters.Add(new OleDbParameter(strdbfield,OleDbType.Variant));
				cmd.Parameters[strdbfield].Value = odbvalue;
			}
			// The remaining three parameters follow the value in placeholder order: update time,
			// instance ID, then the row's key.
			cmd.Parameters.Add(new OleDbParameter("UpdateDateTime",OleDbType.DBTimeStamp));
			DateTime dtNow = System.DateTime.Now;
			cmd.Parameters["UpdateDateTime"].Value = dtNow.ToString("yyyy-MMM-dd HH:mm:ss");
			cmd.Parameters.Add(new OleDbParameter("UpdateInstance_ID",OleDbType.Integer));
			cmd.Parameters["UpdateInstance_ID"].Value = instID;			
			cmd.Parameters.Add(new OleDbParameter("FileTicket_ID",OleDbType.Integer));
			cmd.Parameters["FileTicket_ID"].Value = fileTicket_ID;
			cmd.CommandType = CommandType.Text;
			cmd.UpdatedRowSource = UpdateRowSource.None;					
			// using the Access database and the OleDb driver
			// we need to open, then read back the return value to deduce the
			// status of the update.
			conn.Open();
			int iResult=0;
			try {
				iResult = cmd.ExecuteNonQuery();
				// The cached UpdateDateTime and UpdateInstance_ID are set once the statement runs
				// without error, even if it matched no row and the method goes on to return false.
				updateDateTime = dtNow;
				updateInstance_ID = instID;
			}
			catch(Exception e)
			{
				Console.WriteLine("{0}",e.Message);
				conn.Close();				
				retstatus = false;
			}
			// Closes the connection unless the catch already did, leaving it closed for the next
			// setter.
			if (conn.State.ToString() != "Closed")
				conn.Close();
			// Zero rows matched, such as when the ID no longer exists, also counts as failure.
			if (iResult < 1)
				retstatus = false;
			return retstatus;
		}

		//
		// PUBLIC ACCESSOR METHODS THAT ARE READ ONLY
		//
		public int FileTicket_ID {
			// Has no setter; UpdateFileTicket locates the row by this value.
			get { return fileTicket_ID;	}
		}

		//
		// PUBLIC ACCESSOR METHODS THAT ARE READ/WRITE
		//
		public string Description {
			get { return description; }
			// Every setter follows this pattern: no database call when the value is unchanged, the
			// cached field changes only after UpdateFileTicket succeeds, and a failed update
			// throws with the cached value left as it was.
			set {
				string strfieldname;
				strfieldname = "Description";
				if (description != value) {
					if (UpdateFileTicket(strfieldname, value))
						description = value;
					else {
						ApplicationException appe = new ApplicationException("Failed to update " + strfieldname);
						throw(appe);
					}
				}				
			}
		}

		public int File_ID {
			get { return file_ID; }
			set {
				string strfieldname;
				strfieldname = "File_ID";				
				if (file_ID != value) {
					// Writes the new File_ID without checking that a tblFile row exists for it.
					if (UpdateFileTicket(strfieldname, value))
						file_ID = value;
					else {
						ApplicationException appe = new ApplicationException("Failed to update " + strfieldname);
						throw(appe);
					}
				}				
			}
		}

		public int DownloadsStarted {
			get { return downloadsStarted; }
			set {
				string strfieldname;
				strfieldname = "DownloadsStarted";				
				if (downloadsStarted != value) {
					// Writes the absolute value from this object, unlike
					// IncrementDownloadsStarted, which adds 1 inside the database.
					if (UpdateFileTicket(strfieldname, value))
						downloadsStarted = value;
					else {
						ApplicationException appe = new ApplicationException("Failed to update " + strfieldname);
						throw(appe);
					}
				}				
			}
		}

		public int DownloadsCompleted {
			get { return downloadsCompleted; }
			set {
				string strfieldname;
				strfieldname = "DownloadsCompleted";				
				if (downloadsCompleted != value) {
					// Raising this to MaxDownloads or above lets the next UpdateFileTicketState
					// move a READY ticket to MAXSENT.
					if (UpdateFileTicket(strfieldname, value))
						downloadsCompleted = value;
					else {
						ApplicationException appe = new ApplicationException("Failed to update " + strfieldname);
						throw(appe);
					}
				}				
			}
		}

		public string DownloadPassword {
			get { return downloadPassword; }
			set {
				string strfieldname;
				strfieldname = "DownloadPassword";
				if (downloadPassword != value) {
					// Stored as entered, in the column that the status and archive queries replace
					// with asterisks when PasswordMask is set.
					if (UpdateFileTicket(strfieldname, value))
						downloadPassword = value;
					else {
						ApplicationException appe = new ApplicationException("Failed to update " + strfieldname);
						throw(appe);
					}
				}				
			}
		}

		public bool PasswordMask {
			get { return passwordMask; }
			set {
				string strfieldname;
				strfieldname = "PasswordMask";				
				if (passwordMask != value) {
					// A bool value takes the Boolean parameter branch in UpdateFileTicket.
					if (UpdateFileTicket(strfieldname, value))
						passwordMask = value;
					else {
						ApplicationException appe = new ApplicationException("Failed to update " + strfieldname);
						throw(appe);
					}
				}				
			}
		}

		public int MaxDownloads {
			get { return maxDownloads; }
			set {
				string strfieldname;
				strfieldname = "MaxDownloads";				
				if (maxDownloads != value) {
					// Lowering the limit to the completed count or below makes a READY ticket
					// eligible for MAXSENT on the next UpdateFileTicketState.
					if (UpdateFileTicket(strfieldname, value))
						maxDownloads = value;
					else {
						ApplicationException appe = new ApplicationException("Failed to update " + strfieldname);
						throw(appe);
					}
				}				
			}
		}

		public int InvalidPwdCount {
			get { return invalidPwdCount; }
			set {
				string strfieldname;
				strfieldname = "InvalidPwdCount";				
				if (invalidPwdCount != value) {
					// Writes an absolute count, whereas IncrementInvalidPwdCount adds 1 inside the
					// database.
					if (UpdateFileTicket(strfieldname, value))
						invalidPwdCount = value;
					else {
						ApplicationException appe = new ApplicationException("Failed to update " + strfieldname);
						throw(appe);
					}
				}				
			}
		}

		public DateTime InvalidPwdDateTime {
			get { return invalidPwdDateTime;}
			set {
				string strfieldname;
				strfieldname = "InvalidPwdDateTime";
				if (invalidPwdDateTime != value) {
					// DateTime values take the formatted timestamp branch, so the database drops
					// any fraction of a second while the cached field keeps it.
					if (UpdateFileTicket(strfieldname, value))
						invalidPwdDateTime = value;
					else {
						ApplicationException appe = new ApplicationException("Failed to update " + strfieldname);
						throw(appe);
					}
				}				
			}
		}
		
		public DateTime ExpiryDateTime {
			get { return expiryDateTime;}
			set {
				string strfieldname;
				strfieldname = "ExpiryDateTime";
				if (expiryDateTime != value) {					
					// Moving expiry into the past makes a READY ticket eligible for EXPIRED on the
					// next UpdateFileTicketState.
					if (UpdateFileTicket(strfieldname, value))
						expiryDateTime = value;
					else {
						ApplicationException appe = new ApplicationException("Failed to update " + strfieldname);
						throw(appe);
					}
				}				
			}
		}

		public string FirstName {
			get { return firstName; }
			set {
				string strfieldname;
				strfieldname = "FirstName";
				if (firstName != value) {
					// Null is rejected in UpdateFileTicket; an empty string is the stored form for
					// no name.
					if (UpdateFileTicket(strfieldname, value))
						firstName = value;
					else {
						ApplicationException appe = new ApplicationException("Failed to update " + strfieldname);
						throw(appe);
					}
				}				
			}
		}

		public string LastName {
			get { return lastName; }
			set {
				string strfieldname;
				strfieldname = "LastName";
				if (lastName != value) {
					if (UpdateFileTicket(strfieldname, value))
						lastName = value;
					else {
						ApplicationException appe = new ApplicationException("Failed to update " + strfieldname);
						throw(appe);
					}
				}				
			}
		}

		public string DownloadArg {
			get { return downloadArg; }
			set {
				string strfieldname;
				strfieldname = "DownloadArg";
				if (downloadArg != value) {
					// Changes only the stored argument; DownloadLink is not rebuilt to match it.
					if (UpdateFileTicket(strfieldname, value))
						downloadArg = value;
					else {
						ApplicationException appe = new ApplicationException("Failed to update " + strfieldname);
						throw(appe);
					}
				}				
			}
		}

		public string DownloadLink {
			get { return downloadLink; }
			set {
				string strfieldname;
				strfieldname = "DownloadLink";
				if (downloadLink != value) {
					// The link-based DeleteFileTicket finds rows by this exact value, so changing
					// it changes what that overload matches.
					if (UpdateFileTicket(strfieldname, value))
						downloadLink = value;
					else {
						ApplicationException appe = new ApplicationException("Failed to update " + strfieldname);
						throw(appe);
					}
				}				
			}
		}

		public string FileTicketState_ID {
			get { return fileTicketState_ID; }
			set {
				string strfieldname;
				strfieldname = "FileTicketState_ID";
				if (fileTicketState_ID != value) {
					// Any string is accepted here; the state codes the static methods test are not
					// enforced.
					if (UpdateFileTicket(strfieldname, value))
						fileTicketState_ID = value;
					else {
						ApplicationException appe = new ApplicationException("Failed to update " + strfieldname);
						throw(appe);
					}
				}				
			}
		}

		/// <summary>
		/// The create and update stamps are read-only; the cached update pair changes only through
		/// UpdateFileTicket, not through the Increment methods.
		/// </summary>
		public DateTime CreateDateTime  {
			get { return createDateTime;}
		}

		public int CreateInstance_ID {
			get { return createInstance_ID;}
		}
		
		public DateTime UpdateDateTime {
			get { return updateDateTime;}
		}

		public int UpdateInstance_ID {
			get { return updateInstance_ID;}
		}

		public bool FTHolderSign {
			get { return ftHolderSign;}
		}

		public bool FTHolderPay {
			get { return ftHolderPay;}
		}

	} // class tblFileTicket { ... }
}
