/*
 * Loads the first row of tblCustomer from an OLE DB database file into memory, then writes each
 * change of Customer_ID or AccountBalance back through UpdateCustomer. The constructor reads once
 * and closes the connection. Each setter reopens that same connection for one UPDATE and closes it
 * again. A field changes only after the UPDATE reports an affected row. That UPDATE also stamps
 * UpdateDateTime and UpdateInstance_ID with the current time and this object's instance ID.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace FendaLix.AccessDB
{
	public class tblCustomer
	{
		private OleDbConnection conn;
		/// <summary>
		/// Written into UpdateInstance_ID on every update; the constructor rejects zero but accepts
		/// any other value, negatives included.
		/// </summary>
		private int instID;

		private string customer_ID;
		private decimal accountBalance;
		private DateTime createDateTime;
		private int createInstance_ID;
		private DateTime updateDateTime;
		private int updateInstance_ID;
	
		public tblCustomer(string strconn,int instanceID)
		{
			if (strconn == null)
			{
				ArgumentException e = new ArgumentException("AccessDB: strconn arg is null");
				throw e;
			}

			if (instanceID == 0)
			{
				ArgumentException e = new ArgumentException("AccessDB: instanceID is invalid");
				throw e;
			}

			conn = new OleDbConnection(strconn);
			instID = instanceID;

			// DataSource is the database path from the connection string, so a missing database
			// raises FileNotFoundException before the provider is asked to open it.
			System.IO.FileInfo fInfo = new System.IO.FileInfo(conn.DataSource);
			if (fInfo.Exists)
			{
				//Connect an get record
				string strSel = "SELECT Customer_ID, AccountBalance, CreateDateTime, CreateInstance_ID, UpdateDateTime, UpdateInstance_ID  FROM tblCustomer";
				OleDbCommand cmd = new OleDbCommand(strSel, conn);
				cmd.CommandType = CommandType.Text;
				cmd.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
				conn.Open();

				OleDbDataReader dbReader = cmd.ExecuteReader();

				// Only the first row returned is read; an empty table closes the connection and
				// throws ApplicationException.
				if (dbReader.Read())
				{
					customer_ID =  dbReader.GetString(0);
					accountBalance =  dbReader.GetDecimal(1);
					createDateTime = dbReader.GetDateTime(2);
					createInstance_ID = dbReader.GetInt32(3);
					updateDateTime = dbReader.GetDateTime(4);
					updateInstance_ID = dbReader.GetInt32(5);
				}
				else
				{
					conn.Close();
					ApplicationException e1 = new ApplicationException("Customer data not found in database");
					throw e1;
				}
			
				conn.Close();
			}
			else
			{
				System.IO.FileNotFoundException efnf = new System.IO.FileNotFoundException("Database file was not found",conn.DataSource);
				throw efnf;
			}
		}

		/// <summary>
		/// Returns true only when the statement ran and touched at least one row. The SQL has no
		/// WHERE clause, so it sets the column on every row of tblCustomer. The column name goes
		/// into the SQL text, while the value and the audit fields are bound as ? parameters, which
		/// OLE DB matches by position, so they are added in placeholder order.
		/// </summary>
		private bool UpdateCustomer(string strdbfield,object odbvalue)
		{
			bool vsuccess = true;

			if (strdbfield == null)
			{
				ArgumentException e = new ArgumentException("AccessDB: strdbfield arg is null");
				throw e;
			}

			if (odbvalue == null)
			{
				ArgumentException e = new ArgumentException("AccessDB: odbvalue arg is null");
				throw e;
			}

			//Create update command
			string strUpd = "UPDATE tblCustomer SET " +
				strdbfield + "=?, UpdateDateTime=?, UpdateInstance_ID=? ";

			OleDbCommand cmd = new OleDbCommand(strUpd,conn);

			// bool and DateTime get explicit types, and DateTime is sent as text to the second;
			// anything else, such as the decimal balance or a string ID, goes as Variant.
			if (odbvalue.GetType() == (typeof(bool)))
			{
				cmd.Parameters.Add(new OleDbParameter(strdbfield,OleDbType.Boolean));
				cmd.Parameters[strdbfield].Value = odbvalue;
			}
			else if (odbvalue.GetType() == (typeof(DateTime)))
			{
				cmd.Parameters.Add(new OleDbParameter(strdbfield,OleDbType.DBTimeStamp));
				cmd.Parameters[strdbfield].Value = ((DateTime) odbvalue).ToString("yyyy-MMM-dd HH:mm:ss");
			}
			else
			{
				cmd.Parameters.Add(new OleDbParameter(strdbfield,OleDbType.Variant));
				cmd.Parameters[strdbfield].Value = odbvalue;
			}
			cmd.Parameters.Add(new OleDbParameter("UpdateDateTime",OleDbType.DBTimeStamp));
			DateTime dtTemp = DateTime.Now;
			cmd.Parameters["UpdateDateTime"].Value = dtTemp.ToString("yyyy-MMM-dd HH:mm:ss");
			cmd.Parameters.Add(new OleDbParameter("UpdateInstance_ID",OleDbType.Integer));
			cmd.Parameters["UpdateInstance_ID"].Value = instID;
			cmd.CommandType = CommandType.Text;
			cmd.UpdatedRowSource = UpdateRowSource.None;
			conn.Open();
			int iaff = 0;
			try
			{
				iaff = cmd.ExecuteNonQuery();
				updateDateTime = dtTemp;
				updateInstance_ID = instID;
			}
			catch (Exception ex)
			{
				Console.WriteLine("{0}",ex.Message);
				conn.Close();
				vsuccess = false;
			}

			if (conn.State != ConnectionState.Closed) conn.Close();

			if (iaff < 1) vsuccess = false;
			return vsuccess;
		}

		public string Customer_ID
		{
			get {return customer_ID;}
			set
			{
				// Assigning the current value makes no database call; a failed write leaves the
				// field unchanged and throws ApplicationException.
				if (customer_ID != value)
				{
					if (UpdateCustomer("Customer_ID",value))
						customer_ID = value;
					else
					{
						ApplicationException ae = new ApplicationException("Failed to update Customer_ID");
						throw ae;
					}
				}
			}
		}

		public decimal AccountBalance
		{
			get {return accountBalance;}
			set
			{
				if (accountBalance != value)
				{
					if (UpdateCustomer("AccountBalance",value))
						accountBalance = value;
					else
					{
						ApplicationException ae = new ApplicationException("Failed to update AccountBalance");
						throw ae;
					}
				}
			}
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
	}
}
