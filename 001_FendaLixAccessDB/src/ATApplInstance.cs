/*
 * Keeps two kinds of records in an Access database reached through OleDb. tblApplInstance finds or
 * inserts a row in tblApplicationInstance for the current process ID and thread hash code, keeps
 * that row's identity fields, and deletes the row when disposed. tblUserPref loads the single row
 * of tblUserPref in its constructor; if the table is empty, it first creates that row from the
 * first FileCourier_ID in tblFileCourier. Each changed property is then written back one column at
 * a time through UpdateUserPref, which also stamps UpdateDateTime and the instance ID given at
 * construction. Both classes open their connection only while their commands run and close it
 * afterwards.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace FendaLix.AccessDB
{
	/// <summary>
	///		Registers the running application instance in tblApplicationInstance.
	/// </summary>
	public class tblApplInstance : IDisposable
	{
		/// <summary>
		/// Primary key of the row this object found or inserted; freeState deletes by this value.
		/// </summary>
		private int applicationInstance_ID;
		private string validApplication_ID;
		private int process_ID;
		private int thread_ID;
		private string threadName;
		private DateTime createDateTime;
		/// <summary>
		/// Owned connection, kept closed between uses; the constructor opens it for the lookup and
		/// insert, and freeState reopens it for the delete.
		/// </summary>
		private OleDbConnection conn;
		/// <summary>
		/// Set to true once the constructor holds a row key, and only then does freeState issue the
		/// delete. It is set whether a new row was inserted or an existing row for the same process
		/// and thread was reused, so Dispose deletes the reused row as well.
		/// </summary>
		private bool reccreated;
		/// <summary>
		/// Throws ArgumentException for a null argument and FileNotFoundException when the
		/// connection's data source file does not exist, so any instance that finishes construction
		/// has its row key set.
		/// </summary>
		public tblApplInstance(string strconn, string strapplID)
		{
			if (strconn == null) 
				throw new ArgumentException("AccessDB: AccessDB: strconn argument is null");
			if (strapplID == null) 
				throw new ArgumentException("AccessDB: strApplID argument is null");

			Process procInfo = new Process();
			// Get the current process
			procInfo = Process.GetCurrentProcess();

			// A thread's Name can be assigned only once, so it is set only while still unset; the
			// name is the process ID, an underscore and the hash code, e.g. process 4120 with hash
			// 12 gives "4120_12".
			if (Thread.CurrentThread.Name == null) 
			{
				Thread.CurrentThread.Name = procInfo.Id.ToString() + "_" + Thread.CurrentThread.GetHashCode().ToString();
			}
			reccreated = false;
			conn = new OleDbConnection(strconn);

			// DataSource is the file path taken from the connection string; checking it first
			// raises FileNotFoundException naming that path before any command runs.
			FileInfo f = new FileInfo(conn.DataSource);
			if (f.Exists)
			{
				string SQL_INSERT_RECORD = "INSERT INTO tblApplicationInstance(ValidApplication_ID, Process_ID, Thread_ID, ThreadName ) VALUES ( ?, ?, ?, ? )";

				//Create a new instance of the OleDbCommand class and use its
				//methods to update the data source.
				OleDbCommand cmd = new OleDbCommand(SQL_INSERT_RECORD, conn);
				// Parameters bind by position to the ? markers, so the order of these Add calls
				// must match the column list in the INSERT.
				cmd.Parameters.Add(new OleDbParameter("ValidApplication_ID", OleDbType.Char, 20 ));
				cmd.Parameters["ValidApplication_ID"].Value = strapplID;
				cmd.Parameters.Add(new OleDbParameter("Process_ID", OleDbType.Integer ));
				cmd.Parameters["Process_ID"].Value = procInfo.Id;
				cmd.Parameters.Add(new OleDbParameter("Thread_ID", OleDbType.Integer ));
				// The thread's hash code is used as the thread ID; the same value feeds the lookup
				// below and is stored in thread_ID.
				cmd.Parameters["Thread_ID"].Value = Thread.CurrentThread.GetHashCode();
				cmd.Parameters.Add(new OleDbParameter("ThreadName", OleDbType.Char, 50 ));
				cmd.Parameters["ThreadName"].Value = Thread.CurrentThread.Name;
				threadName = Thread.CurrentThread.Name;
				cmd.Parameters.Add(new OleDbParameter("CreateDateTime", OleDbType.DBTimeStamp));
				// Local time formatted as "yyyy-MMM-dd HH:mm:ss"; the same crtime value is kept in
				// createDateTime.
				DateTime crtime = System.DateTime.Now;
				cmd.Parameters["CreateDateTime"].Value = crtime.ToString("yyyy-MMM-dd HH:mm:ss");
				cmd.CommandType = CommandType.Text;
				cmd.UpdatedRowSource = UpdateRowSource.None;
				OleDbCommand cmd2;
				// Lookup by process and thread, used first to detect an existing row and again
				// after the insert to read back the ApplicationInstance_ID the database assigned.
				cmd2 = new OleDbCommand("SELECT ApplicationInstance_ID FROM tblApplicationInstance WHERE Process_ID=? AND Thread_ID=?", conn);

				cmd2.CommandType = CommandType.Text;
				cmd2.Parameters.Add(new OleDbParameter("Process_ID", OleDbType.Integer ));
				// The values are copied from the insert command so the lookup matches exactly the
				// row that the insert writes.
				cmd2.Parameters["Process_ID"].Value = cmd.Parameters["Process_ID"].Value;
				cmd2.Parameters.Add(new OleDbParameter("Thread_ID", OleDbType.Integer ));
				cmd2.Parameters["Thread_ID"].Value = cmd.Parameters["Thread_ID"].Value;
				cmd2.CommandType = CommandType.Text;
				cmd2.UpdatedRowSource = UpdateRowSource.None;

				Object result2;
				result2 = null;
				// One open covers both the lookup and the insert; the finally block closes the
				// connection even when a command throws.
				conn.Open();
				try
				{
					// test to see if there is alreday an instance row for this process and
					// application instance
					result2 = cmd2.ExecuteScalar();
					// if NO rows existed, then insert a new row and then read it
					if (result2 == null)
					{
						// ExecuteScalar returns null when no row matches, so the insert runs only
						// in that case; the lookup is then repeated to fetch the new key.
						cmd.ExecuteNonQuery();
						result2 = cmd2.ExecuteScalar();
					}
				}
				finally
				{
					conn.Close();
				}

				// result2 is the first column of the first matching row, unboxed to int.
				applicationInstance_ID = (int)result2;
				validApplication_ID = strapplID;
				process_ID = procInfo.Id;
				thread_ID = Thread.CurrentThread.GetHashCode();
				threadName = Thread.CurrentThread.Name;
				createDateTime = crtime;
				// Set last, after every field has been filled.
				reccreated = true;
			}
			else
			{
				FileNotFoundException f1 = new FileNotFoundException("Database file was not found", conn.DataSource);
				throw f1;
			}
		}
		public int ApplicationInstanceID
		{
			get {return this.applicationInstance_ID;}
		}
		public string ValidApplication_ID
		{
			get {return this.validApplication_ID; }
		}

		public int Process_ID
		{
			get {return this.process_ID; }
		}
		public int Thread_ID
		{
			get {return this.thread_ID;}
		}

		public string ThreadName
		{
			get {return this.threadName;}
		}

		public DateTime CreateDateTime
		{
			get {return this.createDateTime;}
		}
		private bool disposed = false;

		/// <summary>
		/// Runs its body at most once because of the disposed flag. When a row is recorded, it
		/// opens the connection, deletes the row by its key and closes the connection. The key is
		/// an int, so the concatenated SQL reads e.g. "DELETE FROM tblApplicationInstance WHERE
		/// ApplicationInstance_ID=57".
		/// </summary>
		private void freeState()
		{
			if (!(disposed))
			{
				if (this.reccreated)
				{
					string SQL_DELETE_RECORD;
					
					SQL_DELETE_RECORD = "DELETE FROM tblApplicationInstance WHERE ApplicationInstance_ID=" + this.applicationInstance_ID.ToString();
					//Create a new instance of the OleDbCommand class and use its methods to update the data source.
					OleDbCommand cmd = new OleDbCommand (SQL_DELETE_RECORD, conn);
					cmd.CommandType = CommandType.Text;
					cmd.UpdatedRowSource = UpdateRowSource.None;

					conn.Open();
					// The delete runs only when Open actually left the connection open.
					if (conn.State == ConnectionState.Open)
					{
						int rowsaffected = cmd.ExecuteNonQuery();
						conn.Close();
					}
					
					
				}
				// Marked disposed even when no row was recorded, so later calls do nothing.
				disposed = true;
			}
		}
		/// <summary>
		/// Deletes the instance row through freeState, then suppresses finalization; a second call
		/// does nothing because freeState has already set disposed.
		/// </summary>
		public void Dispose()
		{
			freeState();

			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// The finalizer body is empty, so the row is removed only by an explicit Dispose.
		/// </summary>
		~tblApplInstance()
		{
		}

	}

	/// <summary>
	/// Mirrors the single row of tblUserPref. The constructor loads every column into fields and
	/// the getters return those cached values. Each setter writes one column through UpdateUserPref
	/// and changes its field only after that write succeeds.
	/// </summary>
	public class tblUserPref
	{
		private OleDbConnection conn;
		/// <summary>
		/// Instance ID written to CreateInstance_ID and UpdateInstance_ID on insert, and to
		/// UpdateInstance_ID on every update.
		/// </summary>
		private int instID;
		/// <summary>
		/// Used as the WHERE key of every update UpdateUserPref issues.
		/// </summary>
		private string fileCourier_ID;
		private string fileStorageDir;
		private string firstName;
		private string lastName;
		private string email;
		private string accountPwd;
		private int maxSimDownloads;
		private Boolean w_DefaultOptions;
		private string w_FirstName;
		private string w_LastName;
		private string w_LastPath;
		private Boolean w_MaskPassword;
		private string menuText;
		private string menuURL;
		private DateTime createDateTime;
		private int createInstance_ID;
		private DateTime updateDateTime;
		private int updateInstance_ID;
		/// <summary>
		/// Throws ArgumentException for a null strconn or a zero instanceID, and
		/// FileNotFoundException when the database file is missing. Only the first row returned is
		/// read; any further rows are ignored.
		/// </summary>
		public tblUserPref (string strconn, int instanceID)
		{
			if (strconn == null) 
				throw new ArgumentException("AccessDB: strconn argument is null");

			if (instanceID == 0) 
				throw new ArgumentException("AccessDB: instanceID argument is invalid");

			// store instance ID in private member variable for late use
			instID = instanceID;

			// Create connection
			conn = new OleDbConnection(strconn);

			FileInfo f = new FileInfo(conn.DataSource);
			if (f.Exists)
			{
				//Specify a SELECT statement that selects all rows in the OleDbDataReader class.
				string SQL_SELECT_RECORD = "SELECT FileCourier_ID, FileStorageDir, FirstName, LastName, Email, " +
					"AccountPwd, MaxSimDownloads, W_DefaultOptions, W_FirstName, W_LastName, W_LastPath, " +
					"W_MaskPassword, CreateDateTime, CreateInstance_ID, UpdateDateTime, UpdateInstance_ID FROM tblUserPref";
				OleDbCommand cmd = new OleDbCommand( SQL_SELECT_RECORD, conn );
				cmd.CommandType = CommandType.Text;
				cmd.UpdatedRowSource = UpdateRowSource.None;

				
				// Open the connection and use the ExecuteReader() method of the 
				// OleDbCommand Class to retrieve the row of the recordset.
				conn.Open();
				OleDbDataReader dr = cmd.ExecuteReader();
				// Columns 0, 1, 6, 7 and 11 to 15 are read without a DBNull check, so a null in
				// any of them throws; the other text columns fall back to "".
				if(dr.Read())	// If there is a record to read on data link
				{
					fileCourier_ID = dr.GetString(0);
					fileStorageDir = dr.GetString(1);
					if (dr.IsDBNull(2))
						firstName = "";
					else
						firstName = dr.GetString(2);
					if (dr.IsDBNull(3))
						lastName = "";
					else
						lastName = dr.GetString(3);
					if (dr.IsDBNull(4))	
						email = "";
					else
						email = dr.GetString(4);
					if (dr.IsDBNull(5))	
						accountPwd = "";
					else
						accountPwd = dr.GetString(5);
					maxSimDownloads = dr.GetInt32(6);
					w_DefaultOptions = dr.GetBoolean(7);
					if (dr.IsDBNull(8))
						w_FirstName = "";
					else
						w_FirstName = dr.GetString(8);
					if (dr.IsDBNull(9))
						w_LastName = "";
					else
						w_LastName = dr.GetString(9);
					if (dr.IsDBNull(10))
						w_LastPath = "";
					else
						w_LastPath = dr.GetString(10);
					w_MaskPassword = dr.GetBoolean(11);
					createDateTime = dr.GetDateTime(12);
					createInstance_ID = dr.GetInt32(13);
					updateDateTime = dr.GetDateTime(14);
					updateInstance_ID = dr.GetInt32(15);
				}
				else	// Else there is NO record to read on data link
				{
					// The reader is closed before the next command runs on the same connection.
					dr.Close();
					// we made sure there was file courier info first in tblFileCourierClass
					// since tblUserPref gets a foreign key from tblFileCourier
					// let's insert some initiaiization values
					// insert into tblUserPref some values for FileCourier_ID
					string SQL_SELECT_FileCourier_ID = "SELECT FileCourier_ID from tblFileCourier ";
					OleDbCommand cmd2 = new OleDbCommand(SQL_SELECT_FileCourier_ID, conn);
					cmd2.CommandType = CommandType.Text;
					cmd2.UpdatedRowSource = UpdateRowSource.None;
					// ExecuteScalar gives the first column of the first tblFileCourier row, or
					// null for an empty table, which raises ApplicationException. The stored value
					// is used as is, without the Crypto step that tblFileCourier applies when it
					// reads this column.
					Object result = cmd2.ExecuteScalar();
					if (result == null)
						throw new System.ApplicationException("FileCourier data not found in database");
					else
						fileCourier_ID = result.ToString();

					// Only the key and the two instance IDs are supplied. The other columns get
					// whatever values the table gives a new row, and the reread below loads them
					// into the fields.
					string SQL_INSERT_RECORD = "INSERT INTO tblUserPref (FileCourier_ID, CreateInstance_ID, UpdateInstance_ID) VALUES (?,?,?)";

					//Create a new instance of the OleDbCommand class and use its
					//methods to update the data source.

					OleDbCommand cmdInsert = new OleDbCommand( SQL_INSERT_RECORD, conn );

					cmdInsert.Parameters.Add(new OleDbParameter("FileCourier_ID", OleDbType.Char, 255 ));
					cmdInsert.Parameters["FileCourier_ID"].Value = this.fileCourier_ID;
					cmdInsert.Parameters.Add(new OleDbParameter("CreateInstance_ID", OleDbType.Integer ));
					cmdInsert.Parameters["CreateInstance_ID"].Value = instID;
					cmdInsert.Parameters.Add(new OleDbParameter("UpdateInstance_ID", OleDbType.Integer ));
					cmdInsert.Parameters["UpdateInstance_ID"].Value = instID;


					cmdInsert.CommandType = CommandType.Text;
					cmdInsert.UpdatedRowSource = UpdateRowSource.None;

					int rowsAffected = cmdInsert.ExecuteNonQuery();
					// ExecuteNonQuery returns the number of rows inserted; fewer than one raises
					// the same error as missing courier data.
					if (rowsAffected < 1)
						throw new System.ApplicationException("FileCourier data not found in database");
					else
					{
						// now that the insert has succeeded, select these new rows again
						// there should be at least one row in this table, we did an insert ?
						dr = cmd.ExecuteReader();
						if (dr.Read())
						{
							fileCourier_ID = dr.GetString(0);
							fileStorageDir = dr.GetString(1);
							if (dr.IsDBNull(2))
								firstName = "";
							else
								firstName = dr.GetString(2);
							if (dr.IsDBNull(3))
								lastName = "";
							else
								lastName = dr.GetString(3);
							if (dr.IsDBNull(4))	
								email = "";
							else
								email = dr.GetString(4);
							if (dr.IsDBNull(5))	
								accountPwd = "";
							else
								accountPwd = dr.GetString(5);
							maxSimDownloads = dr.GetInt32(6);
							w_DefaultOptions = dr.GetBoolean(7);
							if (dr.IsDBNull(8))
								w_FirstName = "";
							else
								w_FirstName = dr.GetString(8);
							if (dr.IsDBNull(9))
								w_LastName = "";
							else
								w_LastName = dr.GetString(9);
							if (dr.IsDBNull(10))
								w_LastPath = "";
							else
								w_LastPath = dr.GetString(10);
							w_MaskPassword = dr.GetBoolean(11);
							createDateTime = dr.GetDateTime(12);
							createInstance_ID = dr.GetInt32(13);
							updateDateTime = dr.GetDateTime(14);
							updateInstance_ID = dr.GetInt32(15);
						}
					}
				}
				// MenuText and MenuURL are read from the same single row; null columns read as
				// empty strings.
				OleDbCommand cmdMenu = new OleDbCommand("SELECT MenuText, MenuURL FROM tblUserPref", conn);
				cmdMenu.CommandType = CommandType.Text;
				cmdMenu.UpdatedRowSource = UpdateRowSource.None;
				// Runs in both branches, after the row has been loaded or inserted and before the
				// connection closes.
				dr = cmdMenu.ExecuteReader();
				if (dr.Read())
				{
					if (dr.IsDBNull(0))
						menuText = "";
					else
						menuText = dr.GetString(0);
					if (dr.IsDBNull(1))
						menuURL = "";
					else
						menuURL = dr.GetString(1);
				}
				// The connection is closed here only on the path that completes; an exception
				// above leaves it open.
				conn.Close();
			} 
			else
			{
					FileNotFoundException f1 = new FileNotFoundException("Database file was not found", conn.DataSource);
					throw f1;
			}
		}

		// This method does not save nor does it set instance fields
  		public static int GetMaxSimDownloads(string strconn, int instanceID) 
		{
			// Opens its own connection and returns MaxSimDownloads from the first row of
			// tblUserPref. instanceID is only checked against zero and does not filter the query.
			// On an empty table ExecuteScalar returns null, which Convert.ToInt32 turns into 0.
			if (strconn == null) 
				throw new ArgumentException("AccessDB: strconn arg is null");

			if (instanceID == 0) 
				throw new ArgumentException("AccessDB: instanceID arg is invalid");
			
			// create connection
			OleDbConnection conn = new OleDbConnection(strconn);
			
			int maxSimDwnld = 8;
			// Specify a SELECT statement 
			string SQL_SELECT_RECORD = "SELECT tblUserPref.MaxSimDownloads FROM tblUserPref ";
			OleDbCommand cmd = new OleDbCommand( SQL_SELECT_RECORD, conn );
			cmd.CommandType = CommandType.Text;

			// Open the connection and use the ExecuteScalar() method of the 
			// OleDbCommand Class to retrieve the row of the recordset.
			conn.Open();
			try
			{
				maxSimDwnld = Convert.ToInt32(cmd.ExecuteScalar());
			}
			finally
			{
				conn.Close();
			}

			return maxSimDwnld;
		}

		public int GetDBMaxSimDownloads (string strconn, int ApplicationInstance_ID)
		{
			// Passes its arguments straight to the static method, which opens a connection from
			// strconn instead of using this object's connection.
			return tblUserPref.GetMaxSimDownloads(strconn, ApplicationInstance_ID);
		}

		/// <summary>
		/// Writes one column of the row keyed by the cached fileCourier_ID, together with
		/// UpdateDateTime and UpdateInstance_ID. strdbfield is spliced into the SQL text as the
		/// column name and also names the first parameter. Returns true only when the command ran
		/// without throwing and changed at least one row; exceptions are written to the console and
		/// reported as false.
		/// </summary>
		private bool UpdateUserPref(string strdbfield, object odbvalue )
		{
			if (strdbfield == null) 
				throw new ArgumentException("AccessDB: strdbfield arg is null");
			if (odbvalue == null) 
				throw new ArgumentException("AccessDB: odbvalue arg is null");

			bool errorState = true;
			
			string SQL_UPDATE_RECORD = "UPDATE tblUserPref SET " + strdbfield + "=?, UpdateDateTime=?, UpdateInstance_ID=? WHERE FileCourier_ID=?";
			//Create a new instance of the OleDbCommand class and use its methods to update the data source.
			OleDbCommand cmd = new OleDbCommand(SQL_UPDATE_RECORD, conn);
			// For ODBC type fields are passed using the "?" character in the SQL string. This type 
			// of passing parameters requires that the Parameter objects of the OleDbCommnad object
			// (cmd) must be in the exact order listed in the SQL statement (strSQL above)

			// process strdbfield field
			if (odbvalue.GetType() == Type.GetType("System.Boolean"))
			{
				// The OleDbType follows the runtime type of the value: bool maps to Boolean,
				// DateTime to DBTimeStamp, and anything else to Variant.
				cmd.Parameters.Add(new OleDbParameter(strdbfield, OleDbType.Boolean));
				cmd.Parameters[strdbfield].Value = odbvalue;
			}
			else if (odbvalue.GetType() == Type.GetType("System.DateTime"))
			{
				cmd.Parameters.Add(new OleDbParameter(strdbfield, OleDbType.DBTimeStamp));
				cmd.Parameters[strdbfield].Value = ((DateTime) odbvalue).ToString("yyyy-MMM-dd HH:mm:ss");
			}
			else
			{
				cmd.Parameters.Add(new OleDbParameter(strdbfield, OleDbType.Variant));
				cmd.Parameters[strdbfield].Value = odbvalue;
			}

			cmd.Parameters[strdbfield].Value = odbvalue;
			// The parameter order must match the ? order in the SQL: column value, UpdateDateTime,
			// UpdateInstance_ID, then the key.
			cmd.Parameters.Add (new OleDbParameter("UpdateDateTime", OleDbType.DBTimeStamp));
			DateTime ModDateTime = System.DateTime.Now;
			cmd.Parameters["UpdateDateTime"].Value = ModDateTime.ToString("yyyy-MMM-dd HH:mm:ss");
			cmd.Parameters.Add(new OleDbParameter("UpdateInstance_ID", OleDbType.Integer));
			cmd.Parameters["UpdateInstance_ID"].Value = instID;
			cmd.Parameters.Add(new OleDbParameter("orgFileCourier_ID", OleDbType.Char, 255));
			cmd.Parameters["orgFileCourier_ID"].Value = fileCourier_ID;
			cmd.CommandType = CommandType.Text;
			cmd.UpdatedRowSource = UpdateRowSource.None;
			conn.Open();

			// Stays 0 when ExecuteNonQuery throws, which also makes the result false.
			int rowsAffected = 0;
			try 
			{
				rowsAffected = cmd.ExecuteNonQuery();
				// The cached update time and instance change only when the command ran without throwing.
				updateDateTime = ModDateTime;
				updateInstance_ID = instID;
			} 
			catch (Exception ex)
			{
				Console.WriteLine("{0}", ex.Message );
				conn.Close();
				errorState = false;
			}
			// The catch block has already closed the connection; this closes it on the path where
			// no exception occurred.
			if (conn.State != ConnectionState.Closed)
				conn.Close();
			if (rowsAffected < 1)
				errorState = false;

			return errorState;
		}

		// properties
		public string FileCourier_ID
		{
			get{ return fileCourier_ID; }
		}

		public string FileStorageDir
		{
			get { return fileStorageDir; }
			set 
			{ 
				// Only changed values are written. The new path must name an existing directory,
				// or DirectoryNotFoundException is thrown; a failed write raises
				// ApplicationException and leaves the field unchanged.
				if (fileStorageDir != value)
				{
					DirectoryInfo d = new DirectoryInfo(value);
					if (d.Exists)
					{
						if (UpdateUserPref("FileStorageDir", value))
							fileStorageDir = value;
						else
							throw new System.ApplicationException("Failed to update FileStorageDir");
					} else
						throw new DirectoryNotFoundException("Error.  New attachment directory was not found");
				}
			}
		}

		public string FirstName 
		{ 
			get { return firstName; }
			set 
			{
				// The length limit is checked before the equality test, so 33 or more characters
				// throws even when nothing would be written; a null value fails at Length.
				if (value.Length > 32)
				{
					throw new System.ApplicationException("Name too long.  First name field cannot be longer than 32 characters.");
				}
				else if (firstName != value)
				{
					if (UpdateUserPref ("FirstName", value))
						firstName = value;
					else
						throw new System.ApplicationException("Failed to update FirstName");
				}
			}
		}

		public string LastName 
		{ 
			get { return lastName; }
			set 
			{
				if (value.Length > 32)
				{
					throw new System.ApplicationException("Name too long.  Last name field cannot be longer than 32 characters.");
				}
				else if (lastName != value)
				{
					if (UpdateUserPref ("LastName", value))
						lastName = value;
					else
						throw new System.ApplicationException("Failed to update LastName");
				}
			}
		}

		public string Email 
		{
			get { return email; }
			set
			{
				// Same pattern as the name setters, with a 64-character limit.
				if (value.Length > 64)
				{
					throw new System.ApplicationException("Email too long.  Email field cannot be longer than 64 characters.");
				}
				else if (email != value)
				{
					if (UpdateUserPref ("Email", value))
						email = value;
					else
						throw new System.ApplicationException("Failed to update Email");
				}
			}
		}

		public string AccountPwd 
		{
			get { return accountPwd; }
			set 
			{
				// Same pattern, with a 50-character limit.
				if (value.Length > 50)
				{
					throw new System.ApplicationException("Account password is too long.  AccountPwd field cannot be longer than 50 characters.");
				}
				else if (accountPwd != value)
				{
					if (UpdateUserPref ("AccountPwd", value))
						accountPwd = value;
					else
						throw new System.ApplicationException("Failed to update AccountPwd");
				}
			}
		}

		public int MaxSimDownloads 
		{
			get { return maxSimDownloads; }
			set 
			{
				// The int value is boxed and takes the Variant branch of UpdateUserPref.
				if (maxSimDownloads != value)
				{
					if (UpdateUserPref ("MaxSimDownloads", value))
						maxSimDownloads = value;
					else
						throw new System.ApplicationException("Failed to update MaxSimDownloads");
				}
			}
		}

		public Boolean W_DefaultOptions
		{
			get { return w_DefaultOptions; }
			set 
			{
				if (w_DefaultOptions != value)
				{
					// A bool value takes the Boolean parameter branch of UpdateUserPref.
					if (UpdateUserPref ("W_DefaultOptions", value))
						w_DefaultOptions = value;
					else
						throw new System.ApplicationException("Failed to update W_DefaultOptions");
				}
			}
		}

		public string W_FirstName 
		{ 
			get { return w_FirstName; }
			set
			{
				string str = "W_FirstName";
				// Assigning null when the field holds a value passes the inequality test, and
				// UpdateUserPref then throws ArgumentException.
				if (w_FirstName != value)
				{
					if (UpdateUserPref(str, value))
						w_FirstName = value;
					else
						throw new System.ApplicationException("Failed to update " + str);
				}
			}
		}

		public string W_LastName 
		{ 
			get { return w_LastName; }
			set
			{
				string str = "W_LastName";
				if (w_LastName != value)
				{
					if (UpdateUserPref(str, value))
						w_LastName = value;
					else
						throw new System.ApplicationException("Failed to update " + str);
				}
			}
		}

		public string W_LastPath 
		{ 
			get { return w_LastPath; }
			set
			{
				string str = "W_LastPath";
				if (w_LastPath != value)
				{
					if (UpdateUserPref(str, value))
						w_LastPath = value;
					else
						throw new System.ApplicationException("Failed to update " + str);
				}
			}
		}

		public Boolean W_MaskPassword
		{ 
			get { return w_MaskPassword; }
			set 
			{
				if (w_MaskPassword != value)
				{
					if (UpdateUserPref ("W_MaskPassword", value))
						w_MaskPassword = value;
					else
						throw new System.ApplicationException("Failed to update W_MaskPassword");
				}
			}
		}

		public string MenuText 
		{ 
			get { return menuText; }
			set
			{
				string str = "MenuText";
				// MenuText is loaded by the separate menu query in the constructor but is written
				// through the same update path as every other column.
				if (menuText != value)
				{
					if (UpdateUserPref(str, value))
						menuText = value;
					else
						throw new System.ApplicationException("Failed to update " + str);
				}
			}
		}

		public string MenuURL 
		{ 
			get { return menuURL; }
			set
			{
				string str = "MenuURL";
				if (menuURL != value)
				{
					if (UpdateUserPref(str, value))
						menuURL = value;
					else
						throw new System.ApplicationException("Failed to update " + str);
				}
			}
		}

		public DateTime CreateDateTime 
		{ 
			get { return createDateTime; }
		}

		public int CreateInstance_ID 
		{ 
			get { return createInstance_ID; }
		}

		public DateTime UpdateDateTime 
		{ 
			get { return updateDateTime; }
		}

		public int UpdateInstance_ID 
		{ 
			get { return updateInstance_ID; }
		}
	}
}
