// Stand-in for System.Data.OleDb.OleDbDataAdapter over the Microsoft Jet 4.0 provider. Mono's OleDb
// throws NotImplementedException; Fill reads through the OleDbCommand stand-in (Mono.Data.Sqlite) into
// the DataTable that TableMappings names for the source table "Table". Only the members the tbl*
// classes call.
using System;
using System.Data;
using System.Data.Common;

namespace System.Data.OleDb
{
	internal class OleDbDataAdapter
	{
		private readonly DataTableMappingCollection tableMappings = new DataTableMappingCollection();

		public OleDbCommand SelectCommand { get; set; }

		public DataTableMappingCollection TableMappings
		{
			get { return tableMappings; }
		}

		/// <summary>
		/// Adds the mapped table with the rows of SelectCommand, opening and closing the connection
		/// when it was closed, and returns the number of rows added.
		/// </summary>
		public int Fill(DataSet dataSet)
		{
			string name = tableMappings.Contains("Table") ? tableMappings["Table"].DataSetTable : "Table";
			OleDbConnection connection = SelectCommand.Connection;
			bool opened = connection.State == ConnectionState.Closed;
			if (opened)
				connection.Open();
			OleDbDataReader reader = SelectCommand.ExecuteReader();
			DataTable table = dataSet.Tables.Add(name);
			for (int i = 0; i < reader.FieldCount; i++)
				table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
			int rows = 0;
			while (reader.Read())
			{
				object[] values = new object[reader.FieldCount];
				for (int i = 0; i < values.Length; i++)
					values[i] = reader.GetValue(i);
				table.Rows.Add(values);
				rows++;
			}
			reader.Close();
			if (opened)
				connection.Close();
			return rows;
		}
	}
}
