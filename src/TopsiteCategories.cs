/*
 * Holds one site's id, url, category list and a combo box for those categories. The title property
 * gives a short display name derived from the url.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace BelvoLor
{
	/// <summary>
	/// Summary description for TopsiteCategories.
	/// </summary>
	internal class TopsiteCategories
	{
		private int _id;
		private ArrayList _categories;
		private ComboBox _catlist;

		private string _url;

		public TopsiteCategories()
		{
		}

		public int id
		{
			get { return _id; } 
			set { _id = value; } 
		}
		public ArrayList categories
		{
			get { return _categories; } 
			set { _categories = value; } 
		}
		public string url
		{
			get { return _url; } 
			set { _url = value; } 
		}
		public string title
		{
			get
			{
				if (url.IndexOf("http://") > -1)
				{
					string www = url.Substring(7);
					if (www.IndexOf("www.") > -1)
					{
						www = www.Substring(4);
					}
					if (www.LastIndexOf("/") == www.Length-1)
					{
						www = www.Substring(0, (www.Length-1));
					}
					return www;
				}
				return url;
				 
			}
		}

		public ComboBox catlist
		{
			get { return _catlist; } 
			set { _catlist = value; } 
		}




	}
}
