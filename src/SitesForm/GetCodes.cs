/*
 * Builds copy-ready HTML for putting ranking-directory vote links on a chosen site. The
 * constructor fills the site and group dropdowns from Data, each with a placeholder at index 0
 * that every handler treats as nothing selected. Picking a group reloads the site list, picking a
 * site reloads the directory list with every entry checked, and changing the site, the output mode
 * or a list entry reruns GenerateCodes. GenerateCodes writes either plain link markup for each
 * checked directory, or a script that shows a random subset and rotates it, followed by a noscript
 * block holding every checked link.
 */
using System;
using System.Text;

namespace BelvoLor.SitesForm
{
	/// <summary>
	/// Summary description for GetCodes.
	/// </summary>
	public partial class GetCodes : Sites
	{
		public GetCodes()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			//load sites
			System.Collections.ArrayList sites = Data.Sites();
			// The placeholder with id "0" goes in first so that index 0 always means no site,
			// which LoadSite and GenerateCodes both test for.
			ListItem firstitem = new ListItem();
			firstitem.id = "0";
			firstitem.title = "Select site";
			SiteCombo.Items.Add(firstitem);
			foreach(ListItem site in sites)
			{
				SiteCombo.Items.Add(site);
			}

			//load groups
			System.Collections.ArrayList groups = Data.Groups();
			// The "All Groups" entry takes index 0, which FilterByGroup ignores.
			ListItem allgroupsitem = new ListItem();
			allgroupsitem.id = "0";
			allgroupsitem.title = "All Groups";
			GroupCombo.Items.Add(allgroupsitem);
			foreach(ListItem group in groups)
			{
				GroupCombo.Items.Add(group);
			}
			
			// Setting these indexes raises SelectedIndexChanged, but both handlers return at once
			// on index 0, so no directories are loaded and no code is generated yet.
			SiteCombo.SelectedIndex = 0;
			GroupCombo.SelectedIndex = 0;
			// Setting Checked in code does not raise Click, so GenerateCodes does not run here and
			// the text box simply starts empty.
			BasicCodes.Checked = true;
			HTMLCode.Text = "";
		}

		///<summary>
		///Event handler that filters by group
		///</summary>
		private void FilterByGroup(object sender, System.EventArgs e)
		{
			// Returning on "All Groups" leaves whichever site list is already loaded in place.
			if(GroupCombo.SelectedIndex == 0)
			{
				return;
			}

			ListItem item = (ListItem)GroupCombo.SelectedItem;
			int group_id = Convert.ToInt32(item.id);

			// The list is rebuilt with the placeholder first so that index 0 keeps meaning no
			// site.
			SiteCombo.Items.Clear();
			//load sites
			System.Collections.ArrayList sites = Data.Sites(group_id);
			ListItem firstitem = new ListItem();
			firstitem.id = "0";
			firstitem.title = "Select site";
			SiteCombo.Items.Add(firstitem);
			foreach(ListItem site in sites)
			{
				SiteCombo.Items.Add(site);
			}

			// Resetting to the placeholder fires LoadSite, which returns early, so the directory
			// list and HTML keep their previous contents until a site is picked.
			SiteCombo.SelectedIndex = 0;
		}

		///<summary>
		///Event handler that loads site details on site change
		///</summary>
		private void LoadSite(object sender, System.EventArgs e)
		{
			// On the placeholder nothing is reloaded, so the directory list and the HTML stay as
			// they were.
			if(SiteCombo.SelectedIndex == 0)
			{
				return;
			}

			ListItem item = (ListItem)SiteCombo.SelectedItem;
			int site_id = Convert.ToInt32(item.id);

			//load topsites
			TopsiteListBox.Items.Clear();
			System.Collections.ArrayList topsites = Data.TopsitesBySite(site_id);
			foreach(ListItem topsite in topsites)
			{
				// Every directory is added already checked, so a newly chosen site starts with all
				// of its directories in the output.
				TopsiteListBox.Items.Add(topsite, true);
			}

			// GenerateCodes ignores its sender and arguments, so passing nulls gives the same
			// result as a user-triggered regeneration.
			GenerateCodes(null, null);
		}

		///<summary>
		///Select text
		///</summary>
		private void SelectText(object sender, System.EventArgs e)
		{
			// Selecting everything on click lets the user copy the whole generated block in one
			// step.
			HTMLCode.SelectAll();
		}

		///<summary>
		///Check all
		///</summary>
		private void CheckAll(object sender, System.EventArgs e)
		{
			for(int i=0; i<TopsiteListBox.Items.Count; i++)
			{
				TopsiteListBox.SetItemChecked(i, true);
			}
			GenerateCodes(null, null);
		}

		///<summary>
		///Check none
		///</summary>
		private void CheckNone(object sender, System.EventArgs e)
		{
			for(int i=0; i<TopsiteListBox.Items.Count; i++)
			{
				TopsiteListBox.SetItemChecked(i, false);
			}
			GenerateCodes(null, null);
		}

		///<summary>
		///Invert checks
		///</summary>
		private void CheckInvert(object sender, System.EventArgs e)
		{
			for(int i=0; i<TopsiteListBox.Items.Count; i++)
			{
				// Each entry flips on its own: with entries 1 and 3 of 5 checked, the result has
				// 2, 4 and 5 checked.
				TopsiteListBox.SetItemChecked(i, !TopsiteListBox.GetItemChecked(i));
			}
			GenerateCodes(null, null);
		}

		///<summary>
		///Event handler that generates codes
		///</summary>
		private void GenerateCodes(object sender, System.EventArgs e)
		{
			// Both guards clear the output rather than leave stale code: without a site there is
			// no username or site id for the links, and with nothing checked there is nothing to
			// emit.
			if(SiteCombo.SelectedIndex == 0)
			{
				HTMLCode.Text = "";
				return;
			}

			if(TopsiteListBox.CheckedItems.Count == 0)
			{
				HTMLCode.Text = "";
				return;
			}

			ListItem site = (ListItem)SiteCombo.SelectedItem;
			int site_id = Convert.ToInt32(site.id);
			// The username goes into type 1 button images and into the rotator's tsa_u.
			string site_username = Data.SiteUsername(site_id);

			
			if(BasicCodes.Checked)
			{
				//basic code
				System.Text.StringBuilder sbCodes = new System.Text.StringBuilder();
				// Items are walked by index and unchecked ones are skipped, so the output follows
				// list order.
				for(int i=0; i<TopsiteListBox.Items.Count; i++)
				{
					if(TopsiteListBox.GetItemChecked(i))
					{
						ListItem item = (ListItem)TopsiteListBox.Items[i];
						// This id belongs to the pair of site and directory, and types 2 to 4
						// splice it into their URLs.
						string siteid = Data.SubmittedSiteReturnedId(site_id, Convert.ToInt32(item.id));
						// item.script picks one of four link formats, and any other value adds no
						// markup for that directory. With baseurl B and username U, type 1 gives
						// an anchor to B wrapping an image from B followed by button.php?u=U. Only
						// type 1 ends with a line break, so types 2 to 4 run on together.
						switch(item.script)
						{
							case 1: //button
								sbCodes.Append("<a href=\"" + item.baseurl + "\">");
								sbCodes.Append("<img src=\"" + item.baseurl + "button.php?u=" + site_username + "\" border=\"0\" alt=\"\">");
								sbCodes.Append("</a>\r\n");
								break;
							case 2:
								sbCodes.Append("<a href=\"" + item.baseurl + "\">");
								sbCodes.Append("<img src=\"" + item.baseurl + "tracker.php?do=in" + siteid + "\" alt=\"\" />");
								sbCodes.Append("</a>");
								break;
							case 3:
								sbCodes.Append("<a href=\"" + item.baseurl + "index.php?do=votes" + siteid +"\">");
								sbCodes.Append("<img src=\"" + item.baseurl + "tracker.php?do=in" + siteid +"\" alt=\"\" />");
								sbCodes.Append("</a>");
								break;
							case 4:
								sbCodes.Append("<a href=\"" + item.baseurl + "in.php?" + siteid +"\">");
								sbCodes.Append("<img src=\"" + item.baseurl + "index.php?page=button" + siteid +"\" alt=\"\" />");
								sbCodes.Append("</a>");
								break;
						}
					}
				}

				HTMLCode.Text = sbCodes.ToString();

			}

			
			else
			{
				
				//rotator code
				System.Text.StringBuilder sbRotatorCode = new System.Text.StringBuilder();
				// The first script block holds the settings: at most 10 links shown at once, a new
				// draw every 60000 ms, the container id, the username, and one template per script
				// type with {url}, {id} and {username} slots.
				sbRotatorCode.Append("<script type=\"text/javascript\">");
				sbRotatorCode.Append("\r\nvar tsa_m = 10; // number to display at once");
				sbRotatorCode.Append("\r\nvar tsa_t = 60000; // delay in milliseconds between rotation");
				sbRotatorCode.Append("\r\nvar tsa_c = \"tsa_topsites\"; // html container id links are going in");
				sbRotatorCode.Append("\r\nvar tsa_u = \"" + site_username + "\"");
				sbRotatorCode.Append("\r\nvar tsa_templates = new Array();");
				sbRotatorCode.Append("\r\ntsa_templates[1] = \"<a href='{url}'><img src='{url}button.php?u={username}' border='0' alt=''></a>\"");
				sbRotatorCode.Append("\r\ntsa_templates[2] = \"<a href='{url}'><img src='{url}tracker.php?do=in{id}' border='0' alt=''></a>\"");
				sbRotatorCode.Append("\r\ntsa_templates[3] = \"<a href='{url}index.php?do=votes{id}'><img src='{url}tracker.php?do=in{id}' border='0' alt=''></a>\"");
				sbRotatorCode.Append("\r\ntsa_templates[4] = \"<a href='{url}in.php?{id}'><img src='{url}index.php?page=button{id}' border='0' alt=''></a>\"");
				sbRotatorCode.Append("\r\n</script>");
				// The container's starting content stays visible until tsa_r overwrites its
				// innerHTML.
				sbRotatorCode.Append("\r\n<div id=\"tsa_topsites\"><a href=\"http://www.link-rotator.example/\">BelvoLor</a></div>");
				sbRotatorCode.Append("\r\n<script type=\"text/javascript\">");
				sbRotatorCode.Append("\r\nvar tsa_s = new Array();\r\n");

				//noscript tag code
				System.Text.StringBuilder sbNoScriptCode = new System.Text.StringBuilder();
				sbNoScriptCode.Append("<noscript>\r\n");

				// n counts only checked items, so tsa_s indexes stay contiguous from 0, which the
				// script's random pick over tsa_s.length relies on. Checked items at list
				// positions 0, 3 and 4 become tsa_s[0], tsa_s[1] and tsa_s[2].
				int n = 0;
				for(int i=0; i<TopsiteListBox.Items.Count; i++)
				{
					if(TopsiteListBox.GetItemChecked(i))
					{
						ListItem item = (ListItem)TopsiteListBox.Items[i];
						string siteid = Data.SubmittedSiteReturnedId(site_id, Convert.ToInt32(item.id));
						// Each entry is [baseurl, type, siteid]. The type is written unquoted so
						// that it can index tsa_templates directly.
						sbRotatorCode.Append("\r\ntsa_s[" + n + "] = [\"" + item.baseurl + "\", " + item.script + ",\"" + siteid + "\"];");
						// The noscript copy gets every checked directory rather than a subset,
						// since a browser without scripts can't rotate them.
						switch(item.script)
						{
							case 1: //button
								sbNoScriptCode.Append("\r\n<a href=\"" + item.baseurl + "\">");
								sbNoScriptCode.Append("\r\n<img src=\"" + item.baseurl + "button.php?u=" + site_username + "\" border=\"0\" alt=\"\">");
								sbNoScriptCode.Append("\r\n</a>");
								break;
							case 2:
								sbNoScriptCode.Append("\r\n<a href=\"" + item.baseurl + "\">");
								sbNoScriptCode.Append("\r\n<img src=\"" + item.baseurl + "tracker.php?do=in" + siteid + "\" alt=\"\" />");
								sbNoScriptCode.Append("\r\n</a>");
								break;
							case 3:
								sbNoScriptCode.Append("\r\n<a href=\"" + item.baseurl + "index.php?do=votes" + siteid +"\">");
								sbNoScriptCode.Append("\r\n<img src=\"" + item.baseurl + "tracker.php?do=in" + siteid +"\" alt=\"\" />");
								sbNoScriptCode.Append("\r\n</a>");
								break;
							case 4:
								sbNoScriptCode.Append("\r\n<a href=\"" + item.baseurl + "in.php?" + siteid +"\">");
								sbNoScriptCode.Append("\r\n<img src=\"" + item.baseurl + "index.php?page=button" + siteid +"\" alt=\"\" />");
								sbNoScriptCode.Append("\r\n</a>");
								break;
						}

						n++;
					}
				}

				//add function to rotator code
				sbRotatorCode.Append("\r\nfunction tsa_r()");
				sbRotatorCode.Append("\r\n{");
				// tsa_r draws random indexes and rejects repeats until it has min(count, tsa_m)
				// distinct ones, then fills each template and writes the result into the
				// container. With 4 entries all 4 appear in random order, and with 15 entries 10
				// of them appear.
				sbRotatorCode.Append("\r\n\tvar tsa_max = (tsa_s.length > tsa_m) ? tsa_m : tsa_s.length;");
				sbRotatorCode.Append("\r\n\tvar tsa_d = new Array();");
				sbRotatorCode.Append("\r\n");
				sbRotatorCode.Append("\r\n\twhile(tsa_d.length < tsa_max)");
				sbRotatorCode.Append("\r\n\t{");
				sbRotatorCode.Append("\r\n\t\tvar r = Math.floor(Math.random() * tsa_s.length);");
				sbRotatorCode.Append("\r\n\t\tvar a = true;");
				sbRotatorCode.Append("\r\n\t\tif(tsa_d.length > 0)");
				sbRotatorCode.Append("\r\n\t\t\tfor(var i=0; i<tsa_d.length; i++)");
				sbRotatorCode.Append("\r\n\t\t\t\tif(tsa_d[i] == r)");
				sbRotatorCode.Append("\r\n\t\t\t\t\ta = false;");
				sbRotatorCode.Append("\r\n");
				sbRotatorCode.Append("\r\n\t\tif(a)");
				sbRotatorCode.Append("\r\n\t\t\ttsa_d[tsa_d.length] = r;");
				sbRotatorCode.Append("\r\n\t}");
				sbRotatorCode.Append("\r\n");
				sbRotatorCode.Append("\r\n");
				sbRotatorCode.Append("\r\n\tvar output = \"\";");
				sbRotatorCode.Append("\r\n\tfor(var i=0; i<tsa_d.length; i++)");
				sbRotatorCode.Append("\r\n\t{");
				sbRotatorCode.Append("\r\n\t\tvar n = tsa_d[i];");
				sbRotatorCode.Append("\r\n\t\tvar url = tsa_s[n][0];");
				sbRotatorCode.Append("\r\n\t\tvar script = tsa_s[n][1]");
				sbRotatorCode.Append("\r\n\t\tvar id = tsa_s[n][2]");
				sbRotatorCode.Append("\r\n\t\tvar linkcode = tsa_templates[script]");
				sbRotatorCode.Append("\r\n\t\tlinkcode = fullreplace(linkcode, '{url}', url);");
				sbRotatorCode.Append("\r\n\t\tlinkcode = fullreplace(linkcode, '{id}', id);");
				sbRotatorCode.Append("\r\n\t\tlinkcode = fullreplace(linkcode, '{username}', tsa_u);");
				sbRotatorCode.Append("\r\n\t\toutput += linkcode + '\\r\\n';");
				sbRotatorCode.Append("\r\n\t}");
				sbRotatorCode.Append("\r\n");
				sbRotatorCode.Append("\r\n\tdocument.getElementById(tsa_c).innerHTML = output;");
				sbRotatorCode.Append("\r\n}");
				sbRotatorCode.Append("\r\nfunction fullreplace(linkcode, tag, val)");
				sbRotatorCode.Append("\r\n{");
				// The loop is needed because replace with a string pattern changes only the first
				// match, and the templates repeat {url} and {id}.
				sbRotatorCode.Append("\r\n\tif(linkcode.indexOf(tag) > -1)");
				sbRotatorCode.Append("\r\n\t\twhile(linkcode.indexOf(tag) > -1)");
				sbRotatorCode.Append("\r\n\t\t\tlinkcode = linkcode.replace(tag, val);");
				sbRotatorCode.Append("\r\n\treturn linkcode;");
				sbRotatorCode.Append("\r\n}");
				sbRotatorCode.Append("\r\n");

				//add logic for update of rotator and firing off of rotator code
				sbRotatorCode.Append("\r\nif(tsa_s.length > tsa_m)");
				sbRotatorCode.Append("\r\n\rsetInterval(tsa_r, tsa_t);");
				sbRotatorCode.Append("\r\ntsa_r();");
				
				//close off block of rotator code
				sbRotatorCode.Append("</script>");


				sbNoScriptCode.Append("</noscript>");

				// The two script blocks come first, then a line break, then the noscript block.
				HTMLCode.Text = sbRotatorCode.ToString() + "\r\n" + sbNoScriptCode.ToString();
			}

		}

	}
}
