/*
 * Loads the single row of tblFileCourier into fields when constructed and writes each changed
 * property back one column at a time. FileCourier_ID is held decrypted in memory and goes through
 * the Crypto class on every read and write. That applies both when it is stored as a value and
 * when it is used as the key in the WHERE clause of each UPDATE. Every update also stamps
 * UpdateDateTime and the instance ID given to the constructor. Cached fields change only after the
 * database write reports success.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using Common;

namespace FendaLix.AccessDB
{
	/// <summary>
	///		Summary description for tblFileCourier.
	/// </summary>
	public class tblFileCourier
	{
		private OleDbConnection  conn;
		private int instID;
		private string fileCourier_ID;
		private string customer_ID;
		private string courierServer;
		private string ticketHolderScript;
		private string browserPanelScript;
		private string emailSubject;
		private string emailBody;
		private string emailAttachment;
		private DateTime createDateTime;
		private int createInstance_ID;
		private DateTime updateDateTime;
		private int updateInstance_ID;
		private DateTime changeClientDateTime;
		private bool changeClientEnabled;
		/// <summary>
		/// Throws ArgumentException for a null connection string or a zero instance ID,
		/// FileNotFoundException if the database file is missing, and ApplicationException when the
		/// table has no rows. Only the first row is read, and all twelve columns are read without
		/// DBNull checks, so a null in any of them throws.
		/// </summary>
		public tblFileCourier (string strconn, int instanceID)
		{
			if (strconn == null) 
				throw new ArgumentException("AccessDB: strconn arg is null");
			if (instanceID == 0) 
				throw new ArgumentException("AccessDB: instanceID is invalid");

			// Create a new connection
			conn = new OleDbConnection(strconn);

			instID = instanceID;
			FileInfo f = new FileInfo(conn.DataSource);
			if (f.Exists)
			{
				//Specify a SELECT statement that selects all rows in the OleDbDataReader class.
				string SQL_SELECT_RECORD = "SELECT FileCourier_ID, Customer_ID, CourierServer, " +
					"TicketHolderScript, BrowserPanelScript, EmailSubject, EmailBody, EmailAttachment, " +
					"CreateDateTime, CreateInstance_ID, UpdateDateTime, UpdateInstance_ID " +
					" FROM tblFileCourier";
				OleDbCommand cmd = new OleDbCommand( SQL_SELECT_RECORD, conn );
				cmd.CommandType = CommandType.Text;
				cmd.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
				
				// Open the connection and use the ExecuteReader() method of the 
				// OleDbCommand Class to retrieve the row of the recordset.
				conn.Open();
				OleDbDataReader dr = cmd.ExecuteReader();
				if(dr.Read())	// If there is a record to read on data link
				{
					string str;

					// initialize and get namespace
					str = string.Empty;
					// The value passed to Crypto is a string's type name cut at its first dot.
					// UpdateFileCourier and the FileCourier_ID setter derive it the same way, so
					// decryption and encryption always receive the same value.
					string strNameSpace = str.GetType().ToString();
					strNameSpace = strNameSpace.Substring(0, strNameSpace.IndexOf( ".", 0, strNameSpace.Length ));
					// FileCourier_ID is stored encrypted in the database
					Crypto cryptDB = new Crypto(Crypto.SymmProvEnum.Rijndael);

					// Column 0 holds the encrypted ID; the field keeps the decrypted form.
					fileCourier_ID = cryptDB.Decrypting(dr.GetString(0), strNameSpace);
					customer_ID = dr.GetString(1);
					courierServer = dr.GetString(2);
					ticketHolderScript = dr.GetString(3);
					browserPanelScript = dr.GetString(4);
					emailSubject = dr.GetString(5);
					emailBody = dr.GetString(6);
					emailAttachment = dr.GetString(7);
					createDateTime = dr.GetDateTime(8);
					createInstance_ID = dr.GetInt32(9);
					updateDateTime = dr.GetDateTime(10);
					updateInstance_ID = dr.GetInt32(11);
				}
				else	// Else there is NO record to read on data link
				{
					// The connection is closed here because this branch leaves the constructor by
					// throwing.
					conn.Close();
					throw new System.ApplicationException("FileCourier data not found in database");
				}
				// ChangeClientDateTime and ChangeClientEnabled are read from the same first row.
				OleDbCommand cmdChange = new OleDbCommand("SELECT ChangeClientDateTime, ChangeClientEnabled FROM tblFileCourier", conn);
				cmdChange.CommandType = CommandType.Text;
				cmdChange.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
				dr = cmdChange.ExecuteReader();
				if (dr.Read())
				{
					changeClientDateTime = dr.GetDateTime(0);
					changeClientEnabled = dr.GetBoolean(1);
				}
				// Both columns are read without DBNull checks; a null in either throws before this
				// close is reached.
				conn.Close();
			} 
			else
			{
				FileNotFoundException f1 = new FileNotFoundException("Database file was not found", conn.DataSource);
				throw f1;
			}
    		
		}
		#region Private Methods

		/// <summary>
		/// Uses the same scheme as the user preference update. strdbfield is spliced into the SQL
		/// as the column name, and parameters follow the ? order: value, UpdateDateTime,
		/// UpdateInstance_ID, key. The result is true only when the command ran without throwing
		/// and changed at least one row.
		/// </summary>
		private bool UpdateFileCourier(string strdbfield, object odbvalue )
		{
			if (strdbfield == null) 
				throw new ArgumentException("AccessDB: strdbfield arg is null");
			if (odbvalue == null) 
				throw new ArgumentException("AccessDB: odbvalue arg is null");

			bool errorState = true;
			
			string SQL_UPDATE_RECORD = "UPDATE tblFileCourier SET " + strdbfield + "=?, UpdateDateTime=?, UpdateInstance_ID=? WHERE FileCourier_ID=?";
			//Create a new instance of the OleDbCommand class and use its methods to update the data source.
			OleDbCommand cmd = new OleDbCommand(SQL_UPDATE_RECORD, conn);
			// For ODBC type fields are passed using the "?" character in the SQL string. This type 
			// of passing parameters requires that the Parameter objects of the OleDbCommnad object
			// (cmd) must be in the exact order listed in the SQL statement (strSQL above)

			// process strdbfield field
			if (odbvalue.GetType() == Type.GetType("System.Boolean"))
			{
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
			cmd.Parameters.Add (new OleDbParameter("UpdateDateTime", OleDbType.DBTimeStamp));
			DateTime ModDateTime = System.DateTime.Now;
			cmd.Parameters["UpdateDateTime"].Value = ModDateTime.ToString("yyyy-MMM-dd HH:mm:ss");
			cmd.Parameters.Add(new OleDbParameter("UpdateInstance_ID", OleDbType.Integer));
			cmd.Parameters["UpdateInstance_ID"].Value = instID;
			cmd.Parameters.Add(new OleDbParameter("orgFileCourier_ID", OleDbType.Char, 255));
			string str;

			// initialize and get namespace
			str = string.Empty;
			string strNameSpace = str.GetType().ToString();
			strNameSpace = strNameSpace.Substring(0, strNameSpace.IndexOf( ".", 0, strNameSpace.Length ));
			// FileCourier_ID is stored encrypted in the database
			Crypto cryptDB = new Crypto(Crypto.SymmProvEnum.Rijndael);

			// The WHERE value is the cached plain ID encrypted again, so a row matches only if
			// Encrypting reproduces the stored text. fileCourier_ID is replaced only after a
			// successful update, so this is the old ID even when the FileCourier_ID setter is
			// changing it.
			cmd.Parameters["orgFileCourier_ID"].Value = cryptDB.Encrypting (this.fileCourier_ID, strNameSpace);
   		
			cmd.CommandType = CommandType.Text;
			cmd.UpdatedRowSource = UpdateRowSource.None;
			conn.Open();

			int rowsAffected = 0;
			try 
			{
				rowsAffected = cmd.ExecuteNonQuery();
				updateDateTime = ModDateTime;
				updateInstance_ID = instID;
			} 
			catch (Exception ex)
			{
				Console.WriteLine("{0}", ex.Message );
				conn.Close();
				errorState = false;
			}
			// The catch block has already closed the connection; this closes it after a command
			// that did not throw.
			if (conn.State != ConnectionState.Closed)
				conn.Close();
			if (rowsAffected < 1)
				errorState = false;
			return errorState;
		}
		#endregion
		// Properties
		public string FileCourier_ID 
		{ 
			get 
			{ 
				return fileCourier_ID;
			}
			// The new ID is encrypted before it is written, matching how the constructor decrypts
			// column 0, while the old ID still locates the row.
			set 
			{
				string str = "FileCourier_ID";
				if (fileCourier_ID != value) 
				{
					string strNameSpace, str1;
					str1 = string.Empty;
					strNameSpace = str1.GetType().ToString();
					strNameSpace = strNameSpace.Substring(0, strNameSpace.IndexOf( ".", 0, strNameSpace.Length ));
					// FileCourier_ID is stored encrypted in the database
					Crypto cryptDB = new Crypto(Crypto.SymmProvEnum.Rijndael);

					if (UpdateFileCourier (str, cryptDB.Encrypting (value, strNameSpace)))
						fileCourier_ID = value;
					else
						throw new System.ApplicationException("Failed to update " + str);
				}
			}
		}
		/// <summary>
		/// Read-only: no member of this class writes Customer_ID back.
		/// </summary>
		public string Customer_ID
		{
			get 
			{ 
				return customer_ID;
			}
		}
		public string CourierServer
		{
			get			{ return courierServer; }
			set 
			{
				// Each setter skips the write when the value is unchanged, and throws
				// ApplicationException if UpdateFileCourier returns false, leaving the field as it
				// was.
				if (courierServer != value)
				{
					if (UpdateFileCourier("CourierServer", value))
						courierServer = value;
					else
						throw new System.ApplicationException("Failed to update CourierServer");
				}

			}
		}

		public string TicketHolderScript 
		{
			get 			{ return ticketHolderScript; }
			set 
			{
				if (ticketHolderScript != value)
				{
					if (UpdateFileCourier("TicketHolderScript", value))
						ticketHolderScript = value;
					else
						throw new System.ApplicationException("Failed to update TicketHolderScript");
				}

			}
		}

		public string BrowserPanelScript 
		{ 
			get { return browserPanelScript;}
			set 
			{
				if (browserPanelScript != value)
				{
					if (UpdateFileCourier("BrowserPanelScript", value))
						browserPanelScript = value;
					else
						throw new System.ApplicationException("Failed to update BrowserPanelScript");
				}

			}
		}

		public string EmailSubject 
		{ 
			get { return emailSubject;}
			set 
			{
				if (emailSubject != value)
				{
					string str = "EmailSubject";

					if (UpdateFileCourier(str, value))
						emailSubject = value;
					else
						throw new System.ApplicationException("Failed to update " + str);
				}
			}
		}

		public string EmailBody 
		{ 
			get { return emailBody;}
			set 
			{
				if (emailBody != value)
				{
					string str = "EmailBody";

					if (UpdateFileCourier(str, value))
						emailBody = value;
					else
						throw new System.ApplicationException("Failed to update " + str);
				}
			}
		}

		public string EmailAttachment 
		{ 
			get { return emailAttachment;}
			set 
			{
				if (emailAttachment != value)
				{
					string str = "EmailAttachment";

					if (UpdateFileCourier(str, value))
						emailAttachment = value;
					else
						throw new System.ApplicationException("Failed to update " + str);
				}
			}
		}
		public DateTime ChangeClientDateTime 
		{ 
			get { return changeClientDateTime;}
			set 
			{
				// A DateTime value takes the DBTimeStamp branch of UpdateFileCourier.
				if (changeClientDateTime != value)
				{
					string str = "ChangeClientDateTime";

					if (UpdateFileCourier(str, value))
						changeClientDateTime = value;
					else
						throw new System.ApplicationException("Failed to update " + str);
				}
			}
		}

		/// <summary>
		/// Only loaded by the constructor; nothing in this class writes it.
		/// </summary>
		public bool ChangeClientEnabled 
		{ 
			get { return changeClientEnabled;}
		}
		public DateTime CreateDateTime 
		{ 
			get { return createDateTime; }
		}

		public int CreateInstance_ID 
		{ 
			get { return createInstance_ID; }
		}

		/// <summary>
		/// Both hold the values loaded at construction until an update through this object runs
		/// without throwing, which replaces them with the time and instance of that update.
		/// </summary>
		public DateTime UpdateDateTime { get { return updateDateTime; } }

		public int UpdateInstance_ID { get { return updateInstance_ID; } }

	}
}
