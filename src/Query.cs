/*
 * Carries one SQL command text and its ordered Parameter list for DB's Execute methods; table
 * returns "table" when it is unset or empty.
 */
using System.Collections;

namespace BelvoLor
{
	public class Query
	{
		private string _command;
		private string _table;
		/// <summary>
		/// Every element must be a Parameter, because DB casts each one while binding.
		/// </summary>
		private ArrayList _parameters = new ArrayList();

		public Query()
		{

		}

		public string command
		{
			get
			{
				return _command;
			}

			set
			{
				_command = value;
			}
		}

		public string table
		{
			get
			{
				if(_table == "" || _table == null)
				{
					return "table";
				}

				return _table;
			}

			set
			{
				_table = value;
			}
		}

		public ArrayList parameters
		{
			get
			{
				return _parameters;
			}

			set
			{
				_parameters = value;
			}

		}

		/// <summary>
		/// Appends to the list, so parameters bind in the order of these calls.
		/// </summary>
		public void AddParameter(string name, object value)
		{
			_parameters.Add(new Parameter(name,value));
		}

	}
}
