/*
 * Static regex checks that the edit-site form runs on its email and url fields before saving.
 */
using System.Text.RegularExpressions;

namespace BelvoLor 
{
	internal class Valid
	{
		public Valid()
		{
		}

		public static bool Email(string email)
		{
			// Anchored at both ends: a local part, @, then a bracketed four-number address or
			// dotted labels ending in at least two letters.
			string pattern = @"^(([^<>()[\]\\.,;:\s@\""]+"+
				@"(\.[^<>()[\]\\.,;:\s@\""]+)*)|(\"".+\""))@"+
				@"((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}"+
				@"\.[0-9]{1,3}\])|(([a-zA-Z\-0-9]+\.)+"+
				@"[a-zA-Z]{2,}))$";
			Regex regex = new Regex(pattern);
			return regex.IsMatch(email);
		}

		public static bool Url(string url)
		{
			// Anchored at both ends like Email, and the address part is required, so a url with a
			// space or other stray character in it is refused.
			string pattern = @"^(([a-zA-Z][0-9a-zA-Z+\-\.]*:)?/{0,2}"+
				@"[0-9a-zA-Z;/?:@&=+$\.\-_!~*'()%]+)"+
				@"(#[0-9a-zA-Z;/?:@&=+$\.\-_!~*'()%]+)?$";
			Regex regex = new Regex(pattern);
			return regex.IsMatch(url);
		}
	}
}
