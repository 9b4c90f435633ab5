/*
 * Runs SQL text against the Jet database file through three static methods. Each one opens its own
 * connection, binds the Query's Parameter list in order, runs the command and closes the
 * connection in a finally block. Any exception is caught and handed to LogError, so callers
 * receive every failure as a plain Exception carrying the message.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace BelvoLor
{
	public class DB
	{
		/// <summary>
		/// The Data Source is a bare file name, so tsa.mdb is looked for relative to the process's
		/// current directory.
		/// </summary>
		private static string connstring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=tsa.mdb;User Id=admin;Password=;";
		
		public DB()
		{

		}

		public static DataView ExecuteReader(Query q)
		{
			OleDbConnection conn = new OleDbConnection(connstring);
			OleDbCommand comm = new OleDbCommand(q.command,conn);
			comm.CommandType = CommandType.Text;

			// OLE DB binds parameters by position, not by name, so the order of AddParameter calls
			// must match the order of the placeholders in the command.
			foreach(Parameter param in q.parameters)
			{
				comm.Parameters.Add(new OleDbParameter(param.name,param.value));
			}

			DataView data = new DataView();
						
			try
			{
				conn.Open();
				
				OleDbDataAdapter adapter = new OleDbDataAdapter(comm); 
				DataSet dset = new DataSet();
				
				// Fill copies the rows into memory, so the returned view stays usable after the
				// connection is closed.
				adapter.Fill(dset);        

				// Only the first result table is kept; a command that returns no result set makes
				// Tables[0] throw, and the general catch handles it.
				data = dset.Tables[0].DefaultView;
			}
			catch(OleDbException e)
			{
				LogError("Oopsie, something went horribly wrong in ExecuteReader - " + e.Message);
			}
			catch(Exception e)
			{
				LogError("Oopsie, something went horribly wrong in ExecuteReader - " + e.Message);
			}
			finally
			{
				conn.Close();
			}

			return data;
		}

		public static void ExecuteNonQuery(Query q)
		{
			OleDbConnection conn = new OleDbConnection(connstring);
			OleDbCommand comm = new OleDbCommand(q.command,conn);
			comm.CommandType = CommandType.Text;

			foreach(Parameter param in q.parameters)
			{
				comm.Parameters.Add(new OleDbParameter(param.name,param.value));
			}

			try
			{
				conn.Open();

				comm.ExecuteNonQuery();
			}
			catch(OleDbException e)
			{
				LogError("Oopsie, something went horribly wrong in ExecuteNonQuery -\r\n " + q.command + "\r\n" + e.Message);
			}
			catch(Exception e)
			{
				LogError("Oopsie, something went horribly wrong in ExecuteNonQuery - \r\n" + q.command + "\r\n" + e.Message);
			}
			finally
			{
				conn.Close();
			}
		}

		public static object ExecuteScalar(Query q)
		{
			OleDbConnection conn = new OleDbConnection(connstring);
			OleDbCommand comm = new OleDbCommand(q.command,conn);
			comm.CommandType = CommandType.Text;

			foreach(Parameter param in q.parameters)
			{
				comm.Parameters.Add(new OleDbParameter(param.name,param.value));
			}

			object value = new object();

			try
			{
				conn.Open();

				value = comm.ExecuteScalar();
			}
			catch(OleDbException e)
			{
				LogError("Oopsie, something went horribly wrong in ExecuteScalar - " + e.Message);
			}
			catch(Exception e)
			{
				LogError("Oopsie, something went horribly wrong in ExecuteScalar - " + e.Message);
			}
			finally
			{
				conn.Close();
			}

			return value;
		}

		/// <summary>
		/// Always throws, so the connection is closed by the caller's finally block as the
		/// exception leaves.
		/// </summary>
		private static void LogError(string error)
		{
			throw new Exception(error);
		}

	}


}
