/*
 * Registers attachment files in tblFile and reads them back. A "File" entry points at a read-only
 * hidden copy in a storage directory, and a source whose name, last-write time and size match an
 * existing "File" row reuses that row and copy. A "Live" entry points at the source path itself
 * and always gets a new row. The first constructor finds or creates the row, copying and inserting
 * as needed. The second loads a row by File_ID, and DeleteFile removes a row and then its copy
 * once no row still names it.
 */
namespace FendaLix.AccessDB
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	
	public class tblFile
	{
		/// <summary>
		/// Opened and closed inside the constructors only; no other member uses it.
		/// </summary>
		private OleDbConnection conn;
		private int instID;

		private int file_ID;
		private string nameExt;
		private string savedName;
		private string originalName;
		private string fileType;
		private DateTime dateLastModified;
		private long fileSize;
		private int checkSum;
		private DateTime createDateTime;
		private int createInstance_ID;
		private DateTime updateDateTime;
		private int updateInstance_ID;

		#region Constructors and Destructors
		//Constructor for tblFile
		public tblFile(string strconn,int instanceID
			,string strFileStorageDir,string strFileName,string strFileType)
		{
			if (strconn == null)
			{
				ArgumentException e = new ArgumentException("AccessDB: strconn argument is null");
				throw e;
			}

			if (instanceID == 0)
			{
				ArgumentException e = new ArgumentException("AccessDB: instanceID argument is null");
				throw e;
			}

			if (strFileStorageDir == null)
			{
				ArgumentException e = new ArgumentException("AccessDB: strFileStorageDir argument is null");
				throw e;
			}

			if (strFileName == null)
			{
				ArgumentException e = new ArgumentException("AccessDB: strFileName argument is null");
				throw e;
			}

			if (strFileType == null)
			{
				ArgumentException e = new ArgumentException("AccessDB: strFileType argument is null");
				throw e;
			}

			// Only the exact, case-sensitive strings "File" and "Live" pass.
			if (strFileType != "Live" & strFileType != "File")
			{
				ArgumentException e = new ArgumentException("AccessDB: strFileType argument must be either 'File' or 'Live'");
				throw e;
			}

			conn = new OleDbConnection(strconn);
			instID = instanceID;

			// One generator per object supplies the first File_ID and every retry value.
			Random rd = new Random();

			bool bLiveFile;
			if (strFileType == "Live") bLiveFile = true;		else bLiveFile = false;

			bool bCopyFile = false;
			// Stays the source path for Live entries, so their SavedName is the user's own file;
			// for a newly copied File entry it becomes the copy's path.
			string strTemp = strFileName;
			bool bFileInDatabase = false;

			System.IO.FileInfo fileInfo = new System.IO.FileInfo(strFileName);
			// The source must exist for either type, and this is checked before the connection is
			// opened.
			if (!fileInfo.Exists)
			{
				System.IO.FileNotFoundException efnf = new System.IO.FileNotFoundException("Source file was not found",strFileName);
				throw efnf;
			}

			//Look for file record
			conn.Open();
			
			if (!bLiveFile)
			{
				//Check for File already existing.
				string strSel = "SELECT File_ID,NameExt,SavedName,OriginalName,FileType,DateLastModified,FileSize,CheckSum,CreateDateTime,CreateInstance_ID,UpdateDateTime,UpdateInstance_ID FROM tblFile WHERE NameExt=? AND DateLastModified=? AND FileSize=? AND FileType='File'";

				OleDbCommand cmd = new OleDbCommand(strSel,conn);

				cmd.Parameters.Add(new OleDbParameter("NameExt",OleDbType.Char,255));
				cmd.Parameters["NameExt"].Value = fileInfo.Name;
				cmd.Parameters.Add(new OleDbParameter("DateLastModified",OleDbType.DBTimeStamp));
				cmd.Parameters["DateLastModified"].Value = fileInfo.LastWriteTime.ToString("yyyy-MMM-dd HH:mm:ss");
				cmd.Parameters.Add(new OleDbParameter("FileSize",OleDbType.Integer));
				cmd.Parameters["FileSize"].Value = fileInfo.Length;
				cmd.CommandType = CommandType.Text;
				cmd.UpdatedRowSource = UpdateRowSource.None;

				OleDbDataReader dbReader = cmd.ExecuteReader();

				if (dbReader.Read())
				{
					bFileInDatabase = true;
					file_ID =  dbReader.GetInt32(0);
					nameExt =  dbReader.GetString(1);
					savedName =  dbReader.GetString(2);
					originalName =  dbReader.GetString(3);
					fileType =  dbReader.GetString(4);
					dateLastModified =  dbReader.GetDateTime(5);
					// The getters must match the column types: FileSize is read as Double and
					// converted, and CheckSum is read as Int16.
					fileSize =  System.Convert.ToInt64(dbReader.GetDouble(6));
					checkSum =  dbReader.GetInt16(7);
					createDateTime =  dbReader.GetDateTime(8);
					createInstance_ID =  dbReader.GetInt32(9);
					updateDateTime =  dbReader.GetDateTime(10);
					updateInstance_ID =  dbReader.GetInt32(11);
				}
				else
				{
					// The reader is closed here because the INSERT below needs the connection free
					// of an open reader.
					dbReader.Close();
					//No files or has event changed, check storage directory and make copy to there
					System.IO.DirectoryInfo dirStor = new System.IO.DirectoryInfo(strFileStorageDir);
					if (!dirStor.Exists)
					{
						conn.Close();
						System.IO.DirectoryNotFoundException edfnf = new System.IO.DirectoryNotFoundException("Storage directory was not found");
						throw edfnf;
					}
						
					strTemp = strFileStorageDir;
					if (!strFileStorageDir.EndsWith("\\")) strTemp += "\\";
					// The tick count has 18 digits, and keeping the first 12 drops the last 6. The
					// name therefore changes only every million ticks, a tenth of a second, so two
					// copies within that window reach the fallback below.
					strTemp = strTemp + System.DateTime.Now.Ticks.ToString().Substring(0,12) + fileInfo.Extension;
					System.IO.FileInfo newFile = new System.IO.FileInfo(strTemp);
					// The second try takes the whole tick count, so it does not meet the same
					// truncated name again.
					if (newFile.Exists) 
					{
						//temp name exists
						strTemp = strFileStorageDir;
						if (!strFileStorageDir.EndsWith("\\")) strTemp += "\\";
						strTemp = strTemp + System.DateTime.Now.Ticks.ToString() + fileInfo.Extension;
						newFile = new System.IO.FileInfo(strTemp);
						if (newFile.Exists) 
						{
							conn.Close();
							ApplicationException ea = new ApplicationException("Cannot package attachment file.  File name exists error");
							throw ea;
						}
					}
				
					try
					{
						// Overwrite is false, so the copy fails if the target appeared after the
						// check; any failure closes the connection and rethrows.
						System.IO.File.Copy(strFileName,strTemp,false);

						System.IO.FileInfo checkFile = new System.IO.FileInfo(strTemp);
						checkFile.Attributes = System.IO.FileAttributes.ReadOnly | System.IO.FileAttributes.Hidden;
					}
					catch (Exception ec)
					{
						conn.Close();
						throw ec;
					}

					// Records that a copy now exists, so a failed insert below removes it.
					bCopyFile = true;
				}							
				if (dbReader.IsClosed == false) dbReader.Close();
			}

			// Reached for every Live entry and for a File entry with no matching row.
			if (!bFileInDatabase)
			{
				//Create new database record
				int iRandNumber = rd.Next(0,System.Int32.MaxValue);
				string strIns = "INSERT INTO tblFile (File_ID, "
					+ "NameExt, SavedName, OriginalName, "
					+ "FileType, DateLastModified, FileSize, CheckSum, "
					+ "CreateDateTime, CreateInstance_ID, "
					+ "UpdateDateTime, UpdateInstance_ID "
					+ ") VALUES (?,?,?,?,?,?,?,?,?,?,?,?)";
				OleDbCommand cmd = new OleDbCommand(strIns,conn);
				cmd.Parameters.Add(new OleDbParameter("File_ID",OleDbType.Integer));
				cmd.Parameters["File_ID"].Value = iRandNumber;
				cmd.Parameters.Add(new OleDbParameter("NameExt",OleDbType.Char,255));
				cmd.Parameters["NameExt"].Value = fileInfo.Name;
				cmd.Parameters.Add(new OleDbParameter("SavedName",OleDbType.Char,255));
				cmd.Parameters["SavedName"].Value = strTemp;
				cmd.Parameters.Add(new OleDbParameter("OriginalName",OleDbType.Char,255));
				cmd.Parameters["OriginalName"].Value = strFileName;
				cmd.Parameters.Add(new OleDbParameter("FileType",OleDbType.Char,255));
				cmd.Parameters["FileType"].Value = strFileType;
				cmd.Parameters.Add(new OleDbParameter("DateLastModified",OleDbType.DBTimeStamp));
				cmd.Parameters["DateLastModified"].Value = fileInfo.LastWriteTime.ToString("yyyy-MMM-dd HH:mm:ss");
				cmd.Parameters.Add(new OleDbParameter("FileSize",OleDbType.Integer));
				cmd.Parameters["FileSize"].Value = fileInfo.Length;
				cmd.Parameters.Add(new OleDbParameter("CheckSum",OleDbType.Integer));
				//Not currently using cksum for files
				int icksum = 0;
				cmd.Parameters["CheckSum"].Value = icksum;
				//Create recordDateTime 
				DateTime dtTemp = DateTime.Now;
				cmd.Parameters.Add(new OleDbParameter("CreateDateTime",OleDbType.DBTimeStamp));
				cmd.Parameters["CreateDateTime"].Value = dtTemp.ToString("yyyy-MMM-dd HH:mm:ss");
				cmd.Parameters.Add(new OleDbParameter("CreateInstance_ID",OleDbType.Integer));
				cmd.Parameters["CreateInstance_ID"].Value = instID;
				cmd.Parameters.Add(new OleDbParameter("UpdateDateTime",OleDbType.DBTimeStamp));
				cmd.Parameters["UpdateDateTime"].Value = dtTemp.ToString("yyyy-MMM-dd HH:mm:ss");
				cmd.Parameters.Add(new OleDbParameter("UpdateInstance_ID",OleDbType.Integer));
				cmd.Parameters["UpdateInstance_ID"].Value = instID;

				cmd.CommandType = CommandType.Text;
				cmd.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
				int aff = 0;

				// Up to 500 attempts. An OleDbException whose first error has SQLState "3022"
				// draws a new File_ID and tries again. Any other OleDbException leaves the loop
				// with aff still 0. Any other exception is printed and also ends the loop, and
				// success ends it at once.
				for (int i = 0; i < 500; i++)
				{
					try
					{
						aff = cmd.ExecuteNonQuery();
					}
					catch(OleDbException oex)
					{
						if(oex.Errors[0].SQLState == "3022")
						{
							iRandNumber =  rd.Next(0,System.Int32.MaxValue);
							cmd.Parameters["File_ID"].Value = iRandNumber;
						}
						else break;
						continue;
					}
					catch(Exception ex)
					{
						Console.WriteLine("{0}",ex.Message);
					}
		
					break;
				}

				// The fields come from local values, not a re-read, so the in-memory times keep
				// the fractions of a second that the stored text dropped.
				if (aff > 0)
				{
					//success, fill variables
					file_ID =  iRandNumber;
					nameExt =  fileInfo.Name;
					savedName =  strTemp;
					originalName =  strFileName;
					fileType =  strFileType;
					dateLastModified =  fileInfo.LastWriteTime;
					fileSize =  fileInfo.Length;
					checkSum =  icksum;
					createDateTime =  dtTemp;
					createInstance_ID = instID;
					updateDateTime =  dtTemp;
					updateInstance_ID = instID;
				}
				else
				{
					//failure, remove file if appropriate, close conn, throw exception
					if (bCopyFile)
					{
						// Only a copy made by this call is removed, and deletion errors are
						// swallowed so the caller sees the ApplicationException below.
						try
						{
							// The copy was made read-only, which File.Delete refuses.
							System.IO.File.SetAttributes(strTemp, System.IO.FileAttributes.Normal);
							System.IO.File.Delete(strTemp);
						}
						catch{}
					}

					conn.Close();					
					ApplicationException ea = new ApplicationException("Failed to add attachment to database");
					throw ea;
				}			
			}

			//close db
			conn.Close();
		}

		//Constructor for tblFile
		public tblFile(string strconn,int instanceID,int iFileID)
		{
			if (strconn == null)
			{
				ArgumentException e = new ArgumentException("AccessDB: strconn arg is null");
				throw e;
			}

			if (instanceID == 0)
			{
				ArgumentException e = new ArgumentException("AccessDB: strconn arg is null");
				throw e;
			}

			if (iFileID == 0)
			{
				ArgumentException e = new ArgumentException("AccessDB: iFileID arg is invalid");
				throw e;
			}
			conn = new OleDbConnection(strconn);
			instID = instanceID;

			string strSel = "SELECT NameExt, SavedName, OriginalName, FileType, DateLastModified, FileSize, CheckSum, CreateDateTime, CreateInstance_ID, UpdateDateTime, UpdateInstance_ID FROM tblFile "
				+ " WHERE File_ID=?";
			OleDbCommand cmd = new OleDbCommand(strSel,conn);
			cmd.Parameters.Add(new OleDbParameter("File_ID",OleDbType.Integer));
			cmd.Parameters["File_ID"].Value = iFileID;
			cmd.CommandType = CommandType.Text;
			cmd.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;

			// Loads exactly one row by File_ID; if no row matches, the connection is closed and
			// ApplicationException is thrown.
			conn.Open();
			OleDbDataReader dbReader = cmd.ExecuteReader();
			if (dbReader.Read())
			{
				file_ID =  iFileID;
				nameExt =  dbReader.GetString(0);
				savedName =  dbReader.GetString(1);
				originalName =  dbReader.GetString(2);
				fileType =  dbReader.GetString(3);
				dateLastModified =  dbReader.GetDateTime(4);
				fileSize =  System.Convert.ToInt64(dbReader.GetDouble(5));
				checkSum =  dbReader.GetInt16(6);
				createDateTime =  dbReader.GetDateTime(7);
				createInstance_ID =  dbReader.GetInt32(8);
				updateDateTime =  dbReader.GetDateTime(9);
				updateInstance_ID =  dbReader.GetInt32(10);
			}
			else
			{
				conn.Close();

				ApplicationException ef = new ApplicationException("Could not find file record in database");
				throw ef;
			}
			
			conn.Close();

			//Save file information in object for live files.  
			if (fileType == "Live")
			{
				// For a Live entry, size and write time come from the source file when it still
				// exists, so they follow later edits; if it is gone, the stored values remain.
				System.IO.FileInfo fileInfo = new System.IO.FileInfo(originalName);
				if (fileInfo.Exists)
				{
					dateLastModified =  fileInfo.LastWriteTime;
					fileSize =  fileInfo.Length;
					checkSum =  0;
				}
			}
		}

		#endregion Constructors and Destructors

		#region Public Methods

		/// <summary>
		/// Deletes the record, then deletes the stored copy only when no other record still names
		/// the same SavedName, so shared copies survive until their last record goes. A "Live"
		/// record's SavedName is the user's own file, which is never deleted.
		/// </summary>
		public static void DeleteFile(string strconn,int instanceID,int iFileID)
		{
			if (strconn == null)
			{
				ArgumentException e = new ArgumentException("AccessDB: strconn arg is null");
				throw e;
			}

			if (instanceID == 0)
			{
				ArgumentException e = new ArgumentException("AccessDB: instanceID arg is invalid");
				throw e;
			}

			OleDbConnection conn1 = new OleDbConnection(strconn);
			string strSel = "SELECT SavedName FROM tblFile "
				+ " WHERE File_ID=?";
			OleDbCommand cmd1 = new OleDbCommand(strSel,conn1);
			cmd1.Parameters.Add(new OleDbParameter("File_ID",OleDbType.Integer));
			cmd1.Parameters["File_ID"].Value = iFileID;
			cmd1.CommandType = CommandType.Text;
			cmd1.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;

			conn1.Open();
			object oSavedName = cmd1.ExecuteScalar();
			// An ID with no row makes ExecuteScalar return null, so the method throws before
			// deleting anything.
			if (oSavedName == null)
			{
				conn1.Close();
				ApplicationException ee = new ApplicationException("Failed to delete file record");
				throw ee;
			}
			// Builds a whole tblFile only to read FileType; that constructor opens its own
			// connection while conn1 stays open, and it throws when iFileID is 0.
			string fileType = new tblFile(strconn, instanceID, iFileID).FileType;

			string strDel = "DELETE from tblFile where File_ID=?";
			OleDbCommand cmd = new OleDbCommand(strDel,conn1);
			cmd.Parameters.Add(new OleDbParameter("File_ID",OleDbType.Integer));
			cmd.Parameters["File_ID"].Value = iFileID;

			cmd.CommandType = CommandType.Text;
			cmd.UpdatedRowSource = UpdateRowSource.None;
			int iaff = cmd.ExecuteNonQuery();			
			if (iaff < 1)
			{
				conn1.Close();
				ApplicationException eex = new ApplicationException("Failed to delete found File_ID");
				throw eex;
			}

			//Now check to see if another record exists and delete file if none exists

			//Look for file record
			strSel = "SELECT File_ID FROM tblFile "
				+ " WHERE SavedName=?";
			OleDbCommand cmd2 = new OleDbCommand(strSel,conn1);
			cmd2.Parameters.Add(new OleDbParameter("SavedName",OleDbType.Char,255));
			cmd2.Parameters["SavedName"].Value = oSavedName.ToString();
			cmd2.CommandType = CommandType.Text;
			cmd2.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;

			// The record is already deleted at this point, so any hit is a different row that
			// shares the same copy.
			object oOtherFileID = cmd2.ExecuteScalar();
			if (oOtherFileID == null && fileType == "File" && System.IO.File.Exists(oSavedName.ToString()))
			{
				// The copy was made read-only, which File.Delete refuses.
				System.IO.File.SetAttributes(oSavedName.ToString(), System.IO.FileAttributes.Normal);
				System.IO.File.Delete(oSavedName.ToString());
			}
			conn1.Close();
		}

		#endregion Public Methods

		#region Public Properties

		public int File_ID
		{
			get {return file_ID;}
		}

		public string NameExt
		{
			get {return nameExt;}
		}

		public string OriginalName
		{
			get {return originalName;}
		}

		public string SavedName
		{
			get {return savedName;}
		}

		/// <summary>
		/// Either "File" or "Live" for rows this class creates.
		/// </summary>
		public string FileType
		{
			get {return fileType;}
		}

		/// <summary>
		/// For a Live entry loaded by File_ID, this and FileSize reflect the source file on disk
		/// whenever it exists.
		/// </summary>
		public DateTime DateLastModified
		{
			get {return dateLastModified;}
		}

		public long FileSize
		{
			get {return fileSize;}
		}

		/// <summary>
		/// Zero for every row this class inserts and for Live entries loaded by ID.
		/// </summary>
		public int CheckSum
		{
			get {return checkSum;}
		}

		public DateTime CreateDateTime
		{
			get
			{
				return createDateTime;
			}
		}

		public int CreateInstance_ID
		{
			get
			{
				return createInstance_ID;
			}
		}

		/// <summary>
		/// Set once at creation or load; this class never updates a tblFile row.
		/// </summary>
		public DateTime UpdateDateTime
		{
			get
			{
				return updateDateTime;
			}
		}

		public int UpdateInstance_ID
		{
			get
			{
				return updateInstance_ID;
			}
		}
		#endregion			
	}
}
