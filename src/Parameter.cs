/*
 * Holds one name/value pair that DB turns into an OleDbParameter, bound by its position in the
 * Query's list.
 */
namespace BelvoLor
{
	public class Parameter
	{
		private string _name;
		private object _value;

		public Parameter(string n, object v)
		{
			_name = n;
			_value = v;
		}

		public string name
		{
			get
			{
				return _name;
			}

			set
			{
				_name = value;
			}
		}

		public object value
		{
			get
			{
				return _value;
			}

			set
			{
				_value = value;
			}
		}
	}
}
