/*
 * Checks one topsite URL and records why it cannot be used. The constructor first reads the host's
 * robots.txt and stops if it names the BelvoLor user agent. It then fetches the page and tests
 * it against every page identifier in tbl_TopsiteTypes to find its script type. Any exception in
 * these steps becomes the message. For a known type it fetches that script's join page, notes
 * whether the captcha identifier appears and cuts the options of its category select box into
 * ListItems.
 */
using System;
using System.Collections;

namespace BelvoLor
{
	class	TopsiteStatus
	{
		public int id;
		/// <summary>
		/// Key of the matching tbl_TopsiteTypes row; 0 means no identifier matched.
		/// </summary>
		public int script;
		public string url;
		public bool hascaptcha;
		public ArrayList categories;
		public bool error = false;
		public string message;
		public bool add;

		public TopsiteStatus()
		{
		}

		public TopsiteStatus(string url)
		{
			id = 0;
			this.url = url;
			error = false;
			script = 0;
			hascaptcha = false;
			// Starts true so every flagged site shows up ticked in the CheckTopsites grid.
			add = true;
			Query query;
			string body, identifier, robotsurl, robots;
			Uri uri;

			// setup the object first
			try {
				// work out the url for robots.txt
				uri = new Uri(url);
				robotsurl = "http://" + uri.Host + "/robots.txt";
				// get the robots.txt page
				robots = Web.GetPage(robotsurl);

				// The text is lowercased first, so any capitalisation of the user-agent line
				// counts, and any mention at all blocks the site, whatever rules follow it.
				if (robots != "" && robots.ToLower().IndexOf("user-agent: belvolor") > -1) {
					error = true;
					message = "Blocked by robots.txt";
					return;
				}

				// if not, get topsite page
				body = Web.GetPage(url);
				query = new Query();
				query.command = "select autoid, pageidentifier from tbl_TopsiteTypes";
				System.Data.DataView table = DB.ExecuteReader(query);
				// Every row is tested and a later match overwrites an earlier one, so the last
				// matching type wins. The identifier is compared against the lowercased body, and
				// the second test swaps its spaces for CRLF to catch text wrapped across lines.
				foreach (System.Data.DataRowView row in table) {
					// get the script value
					identifier = (string)row["pageidentifier"];
					if (body.ToLower().IndexOf(identifier) > -1) {
						script = (int)row["autoid"];
					} else if (body.ToLower().IndexOf(identifier.Replace(" ", "\r\n")) > -1) {
						script = (int)row["autoid"];
					}
				}
				table.Dispose();
			} catch (Exception exception) {
				error = true;
				message = exception.Message;
				return;
			}

			// check it isn't zero
			if (script == 0) {
				// Reached only when no exception occurred and no identifier matched.
				error = true;
				message = "The page is not a known registration form.  Please check the support forum.";
				return;
			}

			query = new Query();
			query.command = "select captchaidentifier from tbl_TopsiteTypes where autoid=@id";
			query.AddParameter("@id", script);

			object captchaValue = DB.ExecuteScalar(query);
			string captcha = captchaValue == null ? "" : captchaValue.ToString();

			// collect the categories for updating later
			string selectbox, options;
			// Each case below appends its own join path to the stored URL. As above, an exception
			// in these fetches and substring steps becomes the message.
			this.categories = new ArrayList();
			// which script are we dealing with?
			try {
				switch (script) {
					case 1:
						// fill string array
						url += "/index.php?a=join";
						body = Web.GetPage(url);
						selectbox = "<select name=\"category\">";
						if (body.IndexOf(selectbox) > -1) {
							// With options like <option>Games</option><option>Music</option>, removing
							// the closing tags and the first "<" leaves "option>Games<option>Music".
							// Splitting on "<" gives one piece per option, and the label after ">" is
							// used as both id and title.
							options = body.Substring(body.IndexOf(selectbox) + selectbox.Length);
							options = options.Substring(0, options.IndexOf("</select>"));
							options = options.Replace("</option>", "").Trim();
							options = options.Substring(options.IndexOf("<") + 1);
							string[] strArr = options.Split('<');
							foreach (string str in strArr) {
								// use substring to get the label
								string category = str.Substring(str.IndexOf(">") + 1);
								ListItem item = new ListItem();
								item.id = category.Trim();
								item.title = category.Trim();
								this.categories.Add(item);
							}
						}
						break;
					case 2:
						// fill string array
						url += "/index.php?register";
						body = Web.GetPage(url);
						selectbox = "<select name=\"catid\" >";
						if (body.IndexOf(selectbox) > -1) {
							options = body.Substring(body.IndexOf(selectbox) + selectbox.Length);
							options = options.Substring(0, options.IndexOf("</select>"));
							options = options.Replace("</option>", "");
							options = options.Substring(options.IndexOf("<") + 1);
							string[] strArr = options.Split('<');
							foreach (string str in strArr) {
								// use substring to get the label
								string catid = str.Substring(str.IndexOf("\"") + 1);
								catid = catid.Substring(0, catid.IndexOf("\""));
								string title = str.Substring(str.IndexOf(">") + 1);
								ListItem item = new ListItem();
								item.id = catid.Trim();
								item.title = title.Trim();
								this.categories.Add(item);
							}
						}
						break;
					case 3:
						// fill string array
						url += "/index.php?page=join";
						body = Web.GetPage(url);
						// Matches the first select box anywhere on the page, whatever its name.
						selectbox = "<select";
						if (body.IndexOf(selectbox) > -1) {
							options = body.Substring(body.IndexOf(selectbox) + selectbox.Length);
							options = options.Substring(0, options.IndexOf("</select>"));
							options = options.Replace("</option>", "");
							options = options.Substring(options.IndexOf("<") + 1);
							string[] strArr = options.Split('<');
							foreach (string str in strArr) {
								// use substring to get the catid
								string catid = str.Substring(str.IndexOf("\"") + 1);
								catid = catid.Substring(0, catid.IndexOf("\""));
								string title = str.Substring(str.IndexOf(">") + 1);
								ListItem item = new ListItem();
								item.id = catid.Trim();
								item.title = title.Trim();
								this.categories.Add(item);
							}
						}
						break;
					case 4:
						// fill string array
						url += "/add.php";
						body = Web.GetPage(url);
						selectbox = "<select name=category>";
						if (body.IndexOf(selectbox) > -1) {
							options = body.Substring(body.IndexOf(selectbox) + selectbox.Length);
							options = options.Substring(0, options.IndexOf("</select>"));
							options = options.Replace("</option>", "");
							options = options.Replace("<BR>", "");
							options = options.Substring(options.IndexOf("<") + 1);
							string[] strArr = options.Split('<');
							foreach (string str in strArr) {
								// use substring to get the catid
								string catid = str.Substring(str.IndexOf("=") + 1);
								catid = catid.Substring(0, catid.IndexOf(">")).Trim();
								string title = str.Substring(str.IndexOf(">") + 1).Trim();
								ListItem item = new ListItem();
								item.id = catid.Trim();
								item.title = title.Trim();
								this.categories.Add(item);
							}
						}
						break;
				}
				// Every case has fetched its join page, where a captcha shows by its identifier.
				hascaptcha = captcha != "" && body.IndexOf(captcha) > -1;
			} catch (Exception exception) {
				error = true;
				message = exception.Message;
			}
		}
	}
}
