// Stand-in for System.Data.OleDb.OleDbCommand, OleDbParameter, OleDbParameterCollection and OleDbType
// as the Microsoft Jet 4.0 provider ran them. Mono's OleDb throws NotImplementedException; these hand
// the statement on to Mono.Data.Sqlite after doing what Jet did for the given SQL:
// "?" and "@name" markers bind by position, a DBTimeStamp given as "yyyy-MMM-dd HH:mm:ss" text is
// stored as that date, "[table.column]" means table.column, UPDATE may name its SET columns with
// their table, and @@IDENTITY is the key of the connection's last insert. Only the members the tbl*
// classes call.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	internal enum OleDbType { Boolean, Char, DBTimeStamp, Integer, Variant }

	internal class OleDbParameter
	{
		public OleDbParameter(string name, OleDbType dbType)
		{
			ParameterName = name;
			OleDbType = dbType;
		}

		public OleDbParameter(string name, OleDbType dbType, int size) : this(name, dbType)
		{
		}

		internal string ParameterName { get; private set; }

		internal OleDbType OleDbType { get; private set; }

		public object Value { get; set; }

		/// <summary>The value as the database stores it: dates as sortable text, booleans as 1/0.</summary>
		internal object Stored()
		{
			if (Value == null)
				return DBNull.Value;
			if (OleDbType == OleDbType.DBTimeStamp)
			{
				// The code formats dates with the current culture's month names; Jet read them back.
				DateTime date = Value is string
					? DateTime.ParseExact((string)Value, "yyyy-MMM-dd HH:mm:ss", CultureInfo.CurrentCulture)
					: Convert.ToDateTime(Value);
				return JetFunctions.ToText(date);
			}
			if (Value is bool)
				return (bool)Value ? 1 : 0;
			return Value;
		}
	}

	internal class OleDbParameterCollection
	{
		private readonly List<OleDbParameter> list = new List<OleDbParameter>();

		public OleDbParameter Add(OleDbParameter parameter)
		{
			list.Add(parameter);
			return parameter;
		}

		public OleDbParameter this[string name]
		{
			get
			{
				OleDbParameter found = list.Find(p => p.ParameterName == name);
				if (found == null)
					throw new IndexOutOfRangeException("An OleDbParameter with ParameterName '" + name + "' is not contained by this OleDbParameterCollection.");
				return found;
			}
		}

		internal int Count
		{
			get { return list.Count; }
		}

		internal OleDbParameter At(int index)
		{
			return list[index];
		}
	}

	internal class OleDbCommand
	{
		private static readonly Regex BracketedColumn = new Regex(@"\[(\w+)\.(\w+)\]");
		private static readonly Regex QualifiedSetColumn = new Regex(@"(\bSET\s+|,\s*)\w+\.(\w+)(\s*=)", RegexOptions.IgnoreCase);

		private readonly string commandText;
		private readonly OleDbConnection connection;
		private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

		public OleDbCommand(string commandText, OleDbConnection connection)
		{
			this.commandText = commandText;
			this.connection = connection;
		}

		public OleDbParameterCollection Parameters
		{
			get { return parameters; }
		}

		public CommandType CommandType { get; set; }

		public UpdateRowSource UpdatedRowSource { get; set; }

		internal OleDbConnection Connection
		{
			get { return connection; }
		}

		public int ExecuteNonQuery()
		{
			using (SqliteCommand command = ToSqlite())
			{
				try
				{
					return command.ExecuteNonQuery();
				}
				catch (SqliteException e)
				{
					throw new OleDbException(e);
				}
			}
		}

		/// <summary>The first column of the first row, or null when there is no row.</summary>
		public object ExecuteScalar()
		{
			OleDbDataReader reader = ExecuteReader();
			try
			{
				return reader.Read() ? reader.GetValue(0) : null;
			}
			finally
			{
				reader.Close();
			}
		}

		public OleDbDataReader ExecuteReader()
		{
			SqliteCommand command = ToSqlite();
			try
			{
				OleDbDataReader reader = new OleDbDataReader(command, command.ExecuteReader());
				connection.Track(reader);
				return reader;
			}
			catch (SqliteException e)
			{
				command.Dispose();
				throw new OleDbException(e);
			}
		}

		/// <summary>
		/// The statement in SQLite's words, with its markers renamed @p0, @p1... in the order they
		/// appear and bound to the parameters in the order they were added. Jet ignored parameters
		/// beyond the markers and refused too few.
		/// </summary>
		private SqliteCommand ToSqlite()
		{
			string sql = BracketedColumn.Replace(commandText, "$1.$2").Replace("@@IDENTITY", "last_insert_rowid()");
			if (sql.TrimStart().StartsWith("UPDATE", StringComparison.OrdinalIgnoreCase))
			{
				int where = sql.IndexOf(" WHERE ", StringComparison.OrdinalIgnoreCase);
				if (where < 0)
					where = sql.Length;
				sql = QualifiedSetColumn.Replace(sql.Substring(0, where), "$1$2$3") + sql.Substring(where);
			}

			StringBuilder text = new StringBuilder();
			int markers = 0;
			char quote = '\0';
			for (int i = 0; i < sql.Length; i++)
			{
				char c = sql[i];
				if (quote != '\0')
				{
					if (c == quote)
						quote = '\0';
					text.Append(c);
				}
				else if (c == '\'' || c == '"')
				{
					quote = c;
					text.Append(c);
				}
				else if (c == '[')
				{
					quote = ']';
					text.Append(c);
				}
				else if (c == '?' || (c == '@' && i + 1 < sql.Length && (char.IsLetterOrDigit(sql[i + 1]) || sql[i + 1] == '_')))
				{
					if (c == '@')
						while (i + 1 < sql.Length && (char.IsLetterOrDigit(sql[i + 1]) || sql[i + 1] == '_'))
							i++;
					text.Append("@p").Append(markers++);
				}
				else
					text.Append(c);
			}
			if (markers > parameters.Count)
				throw new OleDbException("No value given for one or more required parameters.", "07002");

			SqliteCommand command = new SqliteCommand(text.ToString(), connection.Sqlite);
			for (int i = 0; i < markers; i++)
				command.Parameters.Add(new SqliteParameter("@p" + i, parameters.At(i).Stored()));
			return command;
		}
	}
}
