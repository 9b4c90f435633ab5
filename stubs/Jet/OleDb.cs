/*
 * Stand-in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0), which does not exist off Windows
 * and whose System.Data.OleDb types only throw under Mono. It holds just the members DB.cs calls
 * and hands the work to SQLite through Mono.Data.Sqlite, keeping the Jet behaviour the code relies
 * on: @name placeholders bind by position (extra parameters are ignored), whole numbers come back
 * as Int32, a missing Data Source file fails to open, and failures are OleDbExceptions carrying the
 * engine's message. The SQL runs as written, but for the bare column name transaction, which
 * SQLite reserves and so gets quoted.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbException : Exception
	{
		public OleDbException(string message) : base(message)
		{
		}
	}

	public class OleDbParameter
	{
		public string ParameterName;
		public object Value;

		public OleDbParameter(string name, object value)
		{
			ParameterName = name;
			Value = value;
		}
	}

	public class OleDbConnection
	{
		private string file;
		internal SqliteConnection engine;

		public OleDbConnection(string connectionString)
		{
			file = Regex.Match(connectionString, @"Data Source=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value.Trim();
		}

		public void Open()
		{
			// Jet opens an existing file only; SQLite would make an empty database instead.
			if (!File.Exists(file))
			{
				throw new OleDbException("Could not find file '" + Path.GetFullPath(file) + "'.");
			}
			engine = new SqliteConnection("Data Source=" + file + ";Version=3;Default Timeout=30");
			engine.Open();
		}

		public void Close()
		{
			if (engine != null)
			{
				engine.Close();
				engine = null;
			}
		}
	}

	public class OleDbCommand
	{
		private string text;
		private OleDbConnection connection;
		public CommandType CommandType;
		public List<OleDbParameter> Parameters = new List<OleDbParameter>();

		public OleDbCommand(string text, OleDbConnection connection)
		{
			this.text = text;
			this.connection = connection;
		}

		/// <summary>
		/// Each @name in the text takes the next parameter in the list, as Jet binds them.
		/// </summary>
		internal SqliteCommand Prepare()
		{
			SqliteCommand command = connection.engine.CreateCommand();
			int position = 0;
			string sql = Regex.Replace(text, @"@\w+", match =>
			{
				string name = "@p" + position;
				command.Parameters.Add(new SqliteParameter(name, position < Parameters.Count ? Parameters[position].Value : DBNull.Value));
				position++;
				return name;
			});
			command.CommandText = Regex.Replace(sql, @"(?<=[\s,])transaction(?=\s*(,|from\b))", "[transaction]", RegexOptions.IgnoreCase);
			return command;
		}

		/// <summary>
		/// Jet's Long Integer comes back as Int32; SQLite gives Int64.
		/// </summary>
		internal static object Jet(object value)
		{
			return value is long ? (object)Convert.ToInt32(value) : value;
		}

		public int ExecuteNonQuery()
		{
			try
			{
				return Prepare().ExecuteNonQuery();
			}
			catch (SqliteException e)
			{
				throw new OleDbException(e.Message);
			}
		}

		public object ExecuteScalar()
		{
			try
			{
				return Jet(Prepare().ExecuteScalar());
			}
			catch (SqliteException e)
			{
				throw new OleDbException(e.Message);
			}
		}
	}

	public class OleDbDataAdapter
	{
		private OleDbCommand command;

		public OleDbDataAdapter(OleDbCommand command)
		{
			this.command = command;
		}

		public int Fill(DataSet dataSet)
		{
			DataTable table = new DataTable("Table");
			try
			{
				using (SqliteDataReader reader = command.Prepare().ExecuteReader())
				{
					if (reader.FieldCount == 0)
					{
						return 0;
					}
					for (int i = 0; i < reader.FieldCount; i++)
					{
						Type type = reader.GetFieldType(i);
						table.Columns.Add(reader.GetName(i), type == typeof(long) ? typeof(int) : type);
					}
					while (reader.Read())
					{
						object[] values = new object[reader.FieldCount];
						for (int i = 0; i < values.Length; i++)
						{
							values[i] = OleDbCommand.Jet(reader.GetValue(i));
						}
						table.Rows.Add(values);
					}
				}
			}
			catch (SqliteException e)
			{
				throw new OleDbException(e.Message);
			}
			dataSet.Tables.Add(table);
			return table.Rows.Count;
		}
	}
}
