/*
 * ListItem is the id/title pair shown in the combo boxes. Its title property trims address text
 * for display, and baseurl is derived from that trimmed title.
 */
using System;

namespace BelvoLor
{
	public class ListItem
	{
		private string _id;
		private string _title;
		private int _script;

		public ListItem()
		{
		}

		public string id
		{
			set { _id = value; }
			get { return _id; }
		}

		public string title
		{
			get {
				if (_title.IndexOf("http://") > -1) {
					string top_url = _title.Substring(7);
					if (top_url.IndexOf("www.") == 0) top_url = top_url.Substring(4);
					if (top_url.LastIndexOf("/") == top_url.Length - 1) {
						top_url = top_url.Substring(0, top_url.Length-1);
					}
					return top_url;
				} else return _title;
			}
			set { _title = value; }
		}

		public string origtitle
		{
			get { return _title; }
		}

		public string baseurl
		{
			get {
				string url = this.title;
				url = url.Substring(0, url.LastIndexOf("/")+1);
				if (url == "") url = this.title;
				if (url[url.Length-1] != '/') url += '/';
				if (_title.IndexOf("http://www.")==0) {
					return "http://www." + url;
				}
				return "http://" + url;
			}
		}

		public int script
		{
			get { return _script; }
			set { _script = value; }
		}
	 }
}
