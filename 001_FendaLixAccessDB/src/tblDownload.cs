/*
 * Keeps one row of an Access table, tblDownload, in private fields and reaches it through OLE DB.
 * One constructor inserts a new row in the "Started" state and reads back its identity; the other
 * loads an existing row by Download_ID. The static DeleteDownload removes a row by Download_ID.
 * The settable properties write through UpdateDownload, which also stamps UpdateDateTime and
 * UpdateInstance_ID, and change the cached field only after the database reports a changed row.
 */
using System;
using System.Data.OleDb;


namespace FendaLix.AccessDB
{
	public class tblDownload
	{
		// PRIVATE MEMBERS 
		private OleDbConnection conn = null;
		/// <summary>
		/// Written to CreateInstance_ID and UpdateInstance_ID for every row this object writes; the
		/// constructors reject 0.
		/// </summary>
		private int instID = 0;
		/// <summary>
		/// Cached column values, set by a constructor and afterwards only by a successful setter;
		/// updateDateTime and updateInstance_ID keep their construction values even after
		/// UpdateDownload writes new ones to the row.
		/// </summary>
		private int				download_ID;
		private string			downloadState_ID;
		private int				fileTicket_ID;
		private int				ticketHolder_ID;
		private int				invalidPasswords;
		private int				blocksSent;
		private decimal			bytesSent;
		private DateTime		createDateTime;
		private int				createInstance_ID;
		private DateTime		updateDateTime;
		private int				updateInstance_ID;

		/// <summary> constructor for new object</summary>
		/// <param name="strconn">"Provider=Microsoft.Jet.OLEDB.4.0;"+"Data Source=" + accessDbName</param>
		public tblDownload( string strconn, int instanceID, int iFileTicketID, int iTicketHolderID )
		{
			// Only null and zero are rejected; negative IDs pass these checks.
			if ( strconn == null )
				throw new ArgumentException( "AccessDB: strconn arg is null" );

			if ( instanceID == 0 )
				throw new ArgumentException( "AccessDB: instanceID arg is invalid" );

			if ( iFileTicketID == 0 )
				throw new ArgumentException( "AccessDB: iFileTicketID arg is invalid" );

			if ( iTicketHolderID == 0 )
				throw new ArgumentException( "AccessDB: iTicketHolderID arg is invalid" );

			conn = new OleDbConnection( strconn );
			instID = instanceID;

			///
			/// Save new Download record
			/// 
			string strSQL = "INSERT INTO tblDownload "
				+ "(DownloadState_ID, FileTicket_ID, TicketHolder_ID, "
				+ "CreateDateTime, CreateInstance_ID, UpdateDateTime, UpdateInstance_ID ) "
				+ "VALUES (?,?,?,?,?,?,?)";

			// Download_ID, InvalidPasswords, BlocksSent and BytesSent are not in the column list;
			// the constructor later sets the three counters to 0 in memory only.
			OleDbCommand cmd = new OleDbCommand( strSQL, conn );

			// OLE DB binds ? placeholders by position, so parameters must be added in the same
			// order as the column list; the names only serve the indexer lookups.
			cmd.Parameters.Add( new OleDbParameter( "DownloadState_ID", OleDbType.Char, 20 ) );
			string strDownloadState_ID = "Started";
			cmd.Parameters["DownloadState_ID"].Value = strDownloadState_ID;

			cmd.Parameters.Add( new OleDbParameter( "FileTicket_ID", OleDbType.Integer ) );
			cmd.Parameters["FileTicket_ID"].Value = iFileTicketID;

			cmd.Parameters.Add( new OleDbParameter( "TicketHolder_ID", OleDbType.Integer ) );
			cmd.Parameters["TicketHolder_ID"].Value = iTicketHolderID;

			// One timestamp feeds both the create and update columns and both cached fields, so
			// they start equal.
			DateTime createTime = DateTime.Now;
			cmd.Parameters.Add( new OleDbParameter( "CreateDateTime", OleDbType.DBTimeStamp ) );
			// The string keeps whole seconds only, so the stored time can differ from the cached
			// createTime by a fraction of a second.
			cmd.Parameters["CreateDateTime"].Value = createTime.ToString( "yyyy-MMM-dd HH:mm:ss" );

			cmd.Parameters.Add( new OleDbParameter( "CreateInstance_ID", OleDbType.Integer ) );
			cmd.Parameters["CreateInstance_ID"].Value = instID;

			cmd.Parameters.Add( new OleDbParameter( "UpdateDateTime", OleDbType.DBTimeStamp ) );
			cmd.Parameters["UpdateDateTime"].Value = createTime.ToString( "yyyy-MMM-dd HH:mm:ss" );

			cmd.Parameters.Add( new OleDbParameter( "UpdateInstance_ID", OleDbType.Integer ) );
			cmd.Parameters["UpdateInstance_ID"].Value = instID;

			cmd.CommandType = System.Data.CommandType.Text;
			cmd.UpdatedRowSource = System.Data.UpdateRowSource.OutputParameters;

			conn.Open();
			int rowsAdded = cmd.ExecuteNonQuery();
			// If no row was inserted, the connection is closed and an exception thrown, so no
			// object with a zero Download_ID is ever returned.
			if ( rowsAdded > 0 )
			{
				// The new row's Download_ID is the identity this connection's insert made; other
				// rows made in the same second do not share it.
				string strGetID = "SELECT @@IDENTITY";
				OleDbCommand cmdGetID = new OleDbCommand( strGetID, conn );
				cmdGetID.CommandType = System.Data.CommandType.Text;
				cmdGetID.UpdatedRowSource = System.Data.UpdateRowSource.OutputParameters;

				object oGetID = cmdGetID.ExecuteScalar();
				if ( oGetID != null )
				{
					// The cached fields are filled only once the new ID is known; any failure
					// before this throws instead.
					download_ID = Convert.ToInt32( oGetID );
					this.downloadState_ID = strDownloadState_ID;
					this.fileTicket_ID = iFileTicketID;
					this.ticketHolder_ID = iTicketHolderID;
					this.invalidPasswords = 0;
					this.blocksSent = 0;
					this.bytesSent = 0;
					this.createDateTime = createTime;
					this.createInstance_ID = instID;
					this.updateDateTime = createTime;
					this.updateInstance_ID = instID;
				}
				else
				{
					conn.Close();
					throw new ApplicationException( "Failed to obtain new Download_ID" );
				}
			}
			else
			{
				conn.Close();
				throw new ApplicationException( "Failed to create new Download record in database" );
			}
			conn.Close();
		}

		/// <summary> constructor for existing object </summary>
		/// <param name="strconn">"Provider=Microsoft.Jet.OLEDB.4.0;"+"Data Source=" + accessDbName</param>
		/// <param name="iDownloadID">Download_ID for record to open</param>
		public tblDownload( string strconn, int instanceID, int iDownloadID )
		{
			if ( strconn == null )
				throw new ArgumentException( "AccessDB: strconn arg is null" );

			if ( instanceID == 0 )
				throw new ArgumentException( "AccessDB: instanceID arg is invalid" );

			if ( iDownloadID == 0 )
				throw new ArgumentException( "AccessDB: iDownloadID arg is invalid" );

			conn = new OleDbConnection( strconn );
			instID = instanceID;

			/// 
			/// Get Download info from DB
			/// 
			string strSQL = 
				"SELECT " +
				"DownloadState_ID, FileTicket_ID, TicketHolder_ID, " +
				"InvalidPasswords, BlocksSent, BytesSent, " +
				"CreateDateTime, CreateInstance_ID, " +
				"UpdateDateTime, UpdateInstance_ID " +
				"FROM tblDownload " +
				" WHERE Download_ID=?";

			// Looks up the row by its Download_ID alone; instanceID is not part of the query.
			OleDbCommand cmd = new OleDbCommand( strSQL, conn );
			cmd.Parameters.Add( new OleDbParameter( "Download_ID", OleDbType.Integer ) );
			cmd.Parameters["Download_ID"].Value = iDownloadID;
			cmd.CommandType = System.Data.CommandType.Text;
			cmd.UpdatedRowSource = System.Data.UpdateRowSource.OutputParameters;

			conn.Open();
			OleDbDataReader rdr = cmd.ExecuteReader();


			// Only the first returned row is read; no row means the ID is unknown and construction
			// fails.
			if ( rdr.Read() )
			{
				this.download_ID = iDownloadID;
				// Ordinals follow the SELECT list order, so reordering that list means changing
				// every index here.
				this.downloadState_ID = rdr.GetString( 0 );
				this.fileTicket_ID = rdr.GetInt32( 1 );
				this.ticketHolder_ID = rdr.GetInt32( 2 );
				this.invalidPasswords = rdr.GetInt32( 3 );
				this.blocksSent = rdr.GetInt32( 4 );
				this.bytesSent = rdr.GetInt32( 5 );
				this.createDateTime	= rdr.GetDateTime( 6 );
				this.createInstance_ID = rdr.GetInt32( 7 );
				this.updateDateTime	= rdr.GetDateTime( 8 );
				this.updateInstance_ID = rdr.GetInt32( 9 );
			}
			else
			{
				conn.Close();
				throw new ApplicationException( "Could not find download record in database" );
			}
			conn.Close();
		}

		/// <summary> Delete DB record for iDownloadID </summary>
		public static void DeleteDownload( string strconn, int instanceID, int iDownloadID)
		{
			if ( strconn == null )
				throw new ArgumentException( "AccessDB: strconn arg is null" );

			if ( instanceID == 0 )
				throw new ArgumentException( "AccessDB: instanceID arg is invalid" );

			if ( iDownloadID == 0 )
				throw new ArgumentException( "AccessDB: iDownloadID arg is invalid" );

			// Static and separate from any instance, so it uses its own connection and never
			// touches an object's cached fields.
			OleDbConnection conn = new OleDbConnection( strconn );
			/// 
			/// Get Download FileTicket_ID
			/// 
			string strSQL = 
				"SELECT FileTicket_ID FROM tblDownload " +
				" WHERE Download_ID=?";

			OleDbCommand cmd = new OleDbCommand( strSQL, conn );
			cmd.Parameters.Add( new OleDbParameter( "Download_ID", OleDbType.Integer ) );
			cmd.Parameters["Download_ID"].Value = iDownloadID;
			cmd.CommandType = System.Data.CommandType.Text;
			cmd.UpdatedRowSource = System.Data.UpdateRowSource.OutputParameters;

			conn.Open();
			// The fetched FileTicket_ID is used only as an existence check; a null result means no
			// row matched and nothing is deleted.
			object oFileTicket_ID = cmd.ExecuteScalar();
			if ( oFileTicket_ID == null )
			{
				conn.Close();
				throw new ApplicationException( "Failed to delete download record" ); 
			}

			///
			/// Delete Download
			/// 
			string strDel = "DELETE from tblDownload where Download_ID=?";
			OleDbCommand cmdDel = new OleDbCommand( strDel, conn );
			cmdDel.Parameters.Add( new OleDbParameter( "Download_ID", OleDbType.Integer ) );
			cmdDel.Parameters["Download_ID"].Value = iDownloadID;
			cmdDel.CommandType = System.Data.CommandType.Text;
			cmdDel.UpdatedRowSource = System.Data.UpdateRowSource.None;

			int rows = cmdDel.ExecuteNonQuery();
			// Zero affected rows after a successful lookup is reported as its own failure.
			if ( rows < 1 )
			{
				conn.Close();
				throw new ApplicationException( "Failed to delete found Download_ID" );  
			}
			conn.Close();
		}

		/// <summary>
		/// Writes one column plus the update stamps for this row and returns false instead of
		/// throwing when the database rejects or misses the row. Example: ("BlocksSent", 5) builds
		/// "UPDATE tblDownload SET BlocksSent=?, UpdateDateTime=?, UpdateInstance_ID=? WHERE
		/// Download_ID=?" and binds 5, now, instID and download_ID in that order.
		/// </summary>
		private bool UpdateDownload( string strdbfield, object odbvalue)
		{
			bool rc = true;
			if ( strdbfield == null )
				throw new ArgumentException( "AccessDB: strdbfield arg is null" );

			if ( odbvalue == null )
				throw new ArgumentException( "AccessDB: odbvalue arg is null" );

			// The column name is spliced into the SQL text while the value goes in as a parameter,
			// so strdbfield must be an exact column name.
			string strUpd = "UPDATE tblDownload " + 
				" SET " + strdbfield + "=?, UpdateDateTime=?, UpdateInstance_ID=?" +
				" WHERE Download_ID=?";

			OleDbCommand cmdUp = new OleDbCommand( strUpd, conn );

			// Determine Parameter data type
			if ( odbvalue.GetType() == System.Type.GetType( "System.Boolean" ) )
			{
				cmdUp.Parameters.Add( 
					new OleDbParameter( strdbfield, OleDbType.Boolean ) );
				cmdUp.Parameters[strdbfield].Value = odbvalue;
			}
			else if ( odbvalue.GetType() == System.Type.GetType( "System.DateTime" ) )
			{
				cmdUp.Parameters.Add( 
					new OleDbParameter( strdbfield, OleDbType.DBTimeStamp ) );
				cmdUp.Parameters[strdbfield].Value = 
					((DateTime) odbvalue).ToString( "yyyy-MMM-dd HH:mm:ss" );
			}
			else
			{
				cmdUp.Parameters.Add( 
					new OleDbParameter( strdbfield, OleDbType.Variant ) );
				cmdUp.Parameters[strdbfield].Value = odbvalue;
			}

			// Added after the value parameter so the positional order matches the three remaining
			// placeholders.
			cmdUp.Parameters.Add( 
				new OleDbParameter( "UpdateDateTime", OleDbType.DBTimeStamp ) );
			DateTime mytime = DateTime.Now;
			cmdUp.Parameters["UpdateDateTime"].Value = mytime.ToString( "yyyy-MMM-dd HH:mm:ss" );
			
			cmdUp.Parameters.Add( 
				new OleDbParameter( "UpdateInstance_ID", OleDbType.Integer ) );
			cmdUp.Parameters["UpdateInstance_ID"].Value = instID;

			cmdUp.Parameters.Add( 
				new OleDbParameter( "Download_ID", OleDbType.Integer ) );
			// The row key comes from the constructor, so this only targets the row this object was
			// built for.
			cmdUp.Parameters["Download_ID"].Value = this.download_ID;

			cmdUp.CommandType = System.Data.CommandType.Text;
			cmdUp.UpdatedRowSource = System.Data.UpdateRowSource.None;

			conn.Open();
			int rowsAffected = 0;
			try
			{
				// Errors from executing the update are printed to the console and turned into a
				// false result rather than rethrown.
				rowsAffected = cmdUp.ExecuteNonQuery();
			}
			catch ( Exception ex )
			{
				System.Console.WriteLine( "{0}", ex.Message );
				conn.Close();
				rc = false;
			}
			// The catch block may already have closed the connection, so it is closed here only if
			// still open.
			if ( conn.State != System.Data.ConnectionState.Closed ) conn.Close();
			// A run that hits no row, such as one whose row was deleted meanwhile, also returns
			// false.
			if ( rowsAffected < 1 ) rc = false;

			return rc;
		}

		/// <summary>
		/// Either the identity read back after the insert or the ID the loading constructor was
		/// given.
		/// </summary>
		public int Download_ID
		{ 
			get { return this.download_ID; }
		}

		public string DownloadState_ID
		{ 
			get { return this.downloadState_ID; }
			set 
			{
				// An unchanged value skips the database write entirely; on failure the setter
				// throws and the cached value stays as it was.
				if ( this.downloadState_ID != value )
				{
					if ( UpdateDownload( "DownloadState_ID", value ) )
						this.downloadState_ID = value;
					else
						throw new ApplicationException( "Failed to update DownloadState_ID" );
				}
			}
		}

		public int FileTicket_ID
		{ 
			get { return this.fileTicket_ID; }
		}

		public int TicketHolder_ID
		{ 
			get { return this.ticketHolder_ID; }
		}

		public int InvalidPasswords
		{ 
			get { return this.invalidPasswords; }
			set 
			{
				if ( this.invalidPasswords != value )
				{
					// InvalidPasswords is inserted without a value, and this class sets it only
					// through this write.
					if ( UpdateDownload( "InvalidPasswords", value ) )
						this.invalidPasswords = value;
					else
						throw new ApplicationException( "Failed to update InvalidPasswords" );
				}
			}
		}

		public int BlocksSent
		{ 
			get { return this.blocksSent; }
			set 
			{
				if ( this.blocksSent != value )
				{
					// Same write-through pattern as the other setters: cache changes only after
					// one row is updated.
					if ( UpdateDownload( "BlocksSent", value ) )
						this.blocksSent = value;
					else
						throw new ApplicationException( "Failed to update BlocksSent" );
				}
			}
		}

		public decimal BytesSent
		{ 
			get { return this.bytesSent; }
			set 
			{
				// Same write-through pattern, with the column name held once so the update and the
				// error message agree.
				string strdbfield = "BytesSent";
				if ( this.bytesSent != value )
				{
					if ( UpdateDownload( strdbfield, value ) )
						this.bytesSent = value;
					else
						throw new ApplicationException( "Failed to update " + strdbfield );
				}
			}
		}

		public DateTime CreateDateTime
		{ 
			get { return this.createDateTime; }
		}

		public int CreateInstance_ID
		{ 
			get { return this.createInstance_ID; }
		}

		/// <summary>
		/// Returns the value from construction; setter writes update the row's column but not this
		/// field.
		/// </summary>
		public DateTime UpdateDateTime
		{ 
			get { return this.updateDateTime; }
		}

		public int UpdateInstance_ID
		{ 
			get { return this.updateInstance_ID; }
		}
	}
}
