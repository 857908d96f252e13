using System;
using System.Data;
using System.Threading;

namespace FileCourier
{
	/// <summary>
	/// Raised to refresh a view of the activity set.
	/// </summary>
	public delegate void DelegateActivity(object sender, LockedDataSet lds);

	/// <summary>
	/// The table "Activity" of active transfers, shared by the transfer threads and the
	/// activity window. Every change and every copy is made under one lock.
	/// </summary>
	public class LockedDataSet
	{
		private DataSet dsFCActivity;
		private object m_lock = new object();

		public LockedDataSet(string strName)
		{
			dsFCActivity = MakeDataSet(strName);
		}

		/// <summary>
		/// Columns in the order ActivityAdd gives its values: GUID, ID, File, Description,
		/// Status, the transfer Thread and ReceiverEmail.
		/// </summary>
		public static DataSet MakeDataSet(string strName)
		{
			DataSet ds = new DataSet(strName);
			DataTable dt = ds.Tables.Add("Activity");
			dt.Columns.Add("GUID", typeof(string));
			dt.Columns.Add("ID", typeof(string));
			dt.Columns.Add("File", typeof(string));
			dt.Columns.Add("Description", typeof(string));
			dt.Columns.Add("Status", typeof(string));
			dt.Columns.Add("Thread", typeof(Thread));
			dt.Columns.Add("ReceiverEmail", typeof(string));
			return ds;
		}

		public static object[] MakeBlankRow(string strGUID, string strID, string strFile, string strDescription, string strStatus, Thread thrDownload, string strReceiverEmail)
		{
			return new object[] {strGUID, strID, strFile, strDescription, strStatus, thrDownload, strReceiverEmail};
		}

		public DataSet DsFCActivity
		{
			get {return dsFCActivity;}
		}

		public DataSet GetCopy()
		{
			lock (m_lock)
			{
				return dsFCActivity.Copy();
			}
		}

		public void AddRow(object[] rowValues)
		{
			lock (m_lock)
			{
				dsFCActivity.Tables["Activity"].Rows.Add(rowValues);
			}
		}

		/// <summary>
		/// Removes the transfer's row; with killThread its thread is aborted as well.
		/// </summary>
		public void RemoveRow(string strGUID, bool killThread)
		{
			Thread thrDownload = null;
			lock (m_lock)
			{
				DataRow[] rows = Rows("GUID", strGUID);
				foreach (DataRow row in rows)
				{
					if (killThread && row["Thread"] != DBNull.Value)
						thrDownload = (Thread)row["Thread"];
					row.Delete();
				}
				dsFCActivity.Tables["Activity"].AcceptChanges();
			}
			if (thrDownload != null && thrDownload != Thread.CurrentThread)
				thrDownload.Abort();
		}

		public void UpdateRow(string strGUID, decimal dPercentSent)
		{
			lock (m_lock)
			{
				foreach (DataRow row in Rows("GUID", strGUID))
					row["Status"] = Decimal.Round(dPercentSent, 0).ToString() + "%";
			}
		}

		/// <summary>
		/// A copy holding only the rows of one FileTicket, in a table named "Activity".
		/// </summary>
		public DataSet GetActiveDownloads(string strFileTicket_ID)
		{
			lock (m_lock)
			{
				DataSet ds = MakeDataSet(dsFCActivity.DataSetName);
				foreach (DataRow row in Rows("ID", strFileTicket_ID))
					ds.Tables["Activity"].Rows.Add(row.ItemArray);
				return ds;
			}
		}

		private DataRow[] Rows(string strColumn, string strValue)
		{
			return dsFCActivity.Tables["Activity"].Select(strColumn + "='" + strValue.Replace("'", "''") + "'");
		}

		public int Count()
		{
			lock (m_lock)
			{
				return dsFCActivity.Tables["Activity"].Rows.Count;
			}
		}
	}
}
