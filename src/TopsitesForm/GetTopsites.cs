/*
 * Finds ranking-list sites for the user's keywords and lets the user file chosen ones into a
 * group. Search runs four search-engine queries on the UI thread, each pairing a quoted "powered
 * by" phrase with the keywords, and ScrapeGoogle collects new site roots into urls, skipping those
 * already in tbl_Topsites. A worker thread then builds a TopsiteStatus for each root and appends
 * good ones to results and resultsarray in step, while SetProgress marshals back to advance the
 * bar and reveal the grid once current reaches total. Save relies on grid row i matching
 * resultsarray[i] when it inserts checked sites and their categories.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;

namespace BelvoLor.TopsitesForm
{
	/// <summary>
	/// Summary description for GetTopsites.
	/// </summary>
	public class GetTopsites : TopsitesForm.Topsites
	{
		/// <summary>
		/// Keys are candidate site roots found by the search, and the values are empty strings. The
		/// key set drives the worker loop.
		/// </summary>
		private static Hashtable urls;
		/// <summary>
		/// TopsiteStatus objects kept in the same order as the rows in results, so index i in one
		/// matches index i in the other.
		/// </summary>
		private static ArrayList resultsarray;
		/// <summary>
		/// Grid data source. Its add column backs the Save checkbox and its url column backs the
		/// link column.
		/// </summary>
		private static DataTable results;
		private Thread processor;

		/// <summary>
		/// current counts sites checked so far and total is the number queued. SetProgress compares
		/// the two to decide when checking is finished.
		/// </summary>
		private static int current;
		private static int total;

		/// <summary>
		/// Parameterless delegate used to re-enter SetProgress on the UI thread.
		/// </summary>
		private delegate void SetProgressCallback();


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label GetTopsitesLabel;
		private System.Windows.Forms.ComboBox GroupCombo;
		private System.Windows.Forms.Label GroupLabel;
		private System.Windows.Forms.TextBox SearchTextBox;
		private System.Windows.Forms.Label ResultsLabel;
		private System.Windows.Forms.Button CheckInvertButton;
		private System.Windows.Forms.Button CheckNoneButton;
		private System.Windows.Forms.Button CheckAllButton;
		private System.Windows.Forms.Button SaveButton;
		private System.Windows.Forms.Button StopButton;
		private System.Windows.Forms.ProgressBar CheckingProgress;
		private System.Windows.Forms.Button CheckNowButton;
		private System.Windows.Forms.DataGridView SearchResults;


		private System.Windows.Forms.DataGridViewCheckBoxColumn SaveColumn;
		private System.Windows.Forms.DataGridViewLinkColumn Url;
		private System.Windows.Forms.DataGridViewTextBoxColumn script;
		private System.Windows.Forms.DataGridViewTextBoxColumn Captcha;
		private System.Windows.Forms.Label KeywordsLabel;
			




		public GetTopsites()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			ResetForm();

		}

		/// <summary>
		/// Fills the group list with a "Select group" placeholder at index 0 (id "0") followed by
		/// the saved groups, then hides every result control so only the search inputs show.
		/// </summary>
		private void ResetForm()
		{
			GroupCombo.Items.Clear();
			ArrayList groups = Data.TopsitesGroups();
			ListItem selbox = new ListItem();
			selbox.id = "0";
			selbox.title = "Select group";
			GroupCombo.Items.Add(selbox);
			foreach (ListItem li in groups)
			{
				GroupCombo.Items.Add(li);
			}
			GroupCombo.SelectedIndex = 0;


			CheckingProgress.Visible = false;
			StopButton.Visible = false;
			ResultsLabel.Visible = false;
			SearchResults.Visible = false;
			CheckAllButton.Visible = false;
			CheckNoneButton.Visible = false;
			CheckInvertButton.Visible = false;
			GroupCombo.Visible = false;
			GroupLabel.Visible = false;
			SaveButton.Visible = false;

		}

		/// <summary>
		/// Scraping runs synchronously here, so the form waits for the four page fetches and
		/// database lookups before the worker starts. The bar's maximum comes from the final url
		/// count.
		/// </summary>
		private void Search(object sender, System.EventArgs e)
		{
			if (SearchTextBox.Text.Trim() == "")
			{
				MessageBox.Show("Please enter some keywords.");
				return;
			}

			CheckingProgress.Visible = true;
			ResultsLabel.Visible = false;
			SearchResults.Visible = false;
			CheckAllButton.Visible = false;
			CheckNoneButton.Visible = false;
			CheckInvertButton.Visible = false;
			GroupCombo.Visible = false;
			GroupLabel.Visible = false;
			SaveButton.Visible = false;

			// Spaces become %20 so the keywords fit in the query string, e.g. "proxy list" becomes
			// "proxy%20list".
			string terms = SearchTextBox.Text.Trim().Replace(" ", "%20");

			// New collections are created for each search, so results from an earlier run are
			// dropped.
			urls = new Hashtable();
			results = new DataTable();
			resultsarray = new ArrayList();
			results.Columns.Add("add");
			results.Columns.Add("url");

			ScrapeGoogle("%22powered+by+aardvark+topsites%22+" + terms);
			ScrapeGoogle("%22powered+by+evotopsites%22+" + terms);
			ScrapeGoogle("%22powered+by+php+topsites%22+" + terms);
			ScrapeGoogle("%22powered+by+phpfaber+topsites%22+" + terms);

			total = urls.Count;
			current = 0;
			
			CheckingProgress.Minimum = 0;
			CheckingProgress.Maximum = total;
			CheckingProgress.Step = 1;
			// A new search starts from an empty bar, and Check Now waits until this one ends.
			CheckingProgress.Value = 0;

			StopButton.Visible = true;
			CheckNowButton.Enabled = false;

			processor = new Thread(new ThreadStart(ProcessSearch));
			processor.Start();

		}

		/// <summary>
		/// Fetches one result page and trims it to the part after the timing text and before the
		/// last "Similar Pages". It then splits that part on &lt;/table&gt; and takes the first
		/// quoted value in each chunk as a link.
		/// </summary>
		private void ScrapeGoogle(string qterms)
		{

			string url = "http://www.google.com/search?num=100&hl=en&lr=&safe=off&q=" + qterms + "&ts=" + DateTime.Now;
			string html = Web.GetPage(url);
			// Each trim runs only when its marker is present, so an unexpected page layout leaves
			// more text to scan instead of throwing.
			if (html.IndexOf("seconds") > -1)
			{
				html = html.Substring(html.IndexOf("seconds"));
			}
			if (html.IndexOf("<div><p class=g>") > -1)
			{
				// 16 is the length of the marker, so the cut starts just after it.
				html = html.Substring(html.IndexOf("<div><p class=g>") + 16);
			}
			if (html.IndexOf("Similar Pages") > -1)
			{
				html = html.Substring(0, html.LastIndexOf("Similar Pages"));
			}
			string[] tables = SplitByString(html, "</table>");

			foreach (string table in tables)
			{
				string href = table;
				if (href.IndexOf("\"") > -1)
				{
					href = table.Substring(href.IndexOf("\"") + 1);
					if (href.IndexOf("\"") > -1)
					{
						href = href.Substring(0, href.IndexOf("\""));
						if (href.IndexOf("http://") == 0)
						{
							string host = href.Substring(7);
							if (host.IndexOf("/") > -1)
							{
								host = host.Substring(0, host.IndexOf("/"));
							}

							href = "http://" + host;

							// A root is queued once per search, and only when tbl_Topsites has no
							// row with that url, so sites already saved are not offered again.
							if (!urls.Contains(href))
							{
								Query q = new Query();
								q.command = "select count(*) from tbl_Topsites where url=@url";
								q.AddParameter("@url", href);
								int c = (int)DB.ExecuteScalar(q);
								if (c <= 0)
								{
									urls.Add(href, "");
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs on the worker thread. Sites whose TopsiteStatus reports an error are left out of
		/// the results but still counted, so current keeps advancing toward total.
		/// </summary>
		private void ProcessSearch()
		{
			foreach (string url in urls.Keys)
			{
				TopsiteStatus ts = new TopsiteStatus(url);
				if (!ts.error)
				{
					// The status goes in before its row, so a Stop between the two never leaves a
					// row without its status.
					resultsarray.Add(ts);
					// Rows.Add() appends an empty row that is then filled. The add column holds
					// text, so true is stored as "True", which Save turns back into a bool with
					// Convert.ToBoolean.
					DataRow result = results.Rows.Add();
					result["add"] = true;
					result["url"] = ts.url;
				}

				current++;
				SetProgress();

			}
			// With nothing to check the loop never reports, so the finish is reported here.
			if (total == 0)
			{
				SetProgress();
			}
			
		}

		/// <summary>
		/// Stop button handler. It aborts the worker and shows the rows gathered so far, or keeps
		/// the result controls hidden if there are none.
		/// </summary>
		private void Stop(object sender, System.EventArgs e)
		{
			processor.Abort();
			processor = null;
			CheckingProgress.Visible = false;
			StopButton.Visible = false;
			CheckNowButton.Enabled = true;
			if (results.Rows.Count > 0)
			{
				ResultsLabel.Visible = true;
				SearchResults.Visible = true;
				SearchResults.DataSource = results;
				CheckAllButton.Visible = true;
				CheckNoneButton.Visible = true;
				CheckInvertButton.Visible = true;
				GroupCombo.Visible = true;
				GroupLabel.Visible = true;
				SaveButton.Visible = true;
			}
			else
			{
				ResultsLabel.Visible = false;
				SearchResults.Visible = false;
				CheckAllButton.Visible = false;
				CheckNoneButton.Visible = false;
				CheckInvertButton.Visible = false;
				GroupCombo.Visible = false;
				GroupLabel.Visible = false;
				SaveButton.Visible = false;
			}
		}

		/// <summary>
		/// Called by the worker after each site. Off the UI thread it re-invokes itself through
		/// Invoke, which holds the worker until the UI call returns.
		/// </summary>
		private void SetProgress()
		{
			if (CheckingProgress.InvokeRequired)
			{
				SetProgressCallback d = new SetProgressCallback(SetProgress);
				this.Invoke(d, new object[] {});
			}
			else
			{
				// Completion branch. For example, with total 3 the third call sees current 3 and
				// binds results to the grid instead of stepping the bar.
				if (current >= total)
				{
					// Stop may already have ended the run while this call was queued.
					if (processor == null)
					{
						return;
					}
					processor.Abort();
					processor = null;

					CheckingProgress.Visible = false;
					StopButton.Visible = false;
					CheckNowButton.Enabled = true;
					ResultsLabel.Visible = true;
					SearchResults.DataSource = results;
					SearchResults.Visible = true;
					CheckAllButton.Visible = true;
					CheckNoneButton.Visible = true;
					CheckInvertButton.Visible = true;
					GroupCombo.Visible = true;
					GroupLabel.Visible = true;
					SaveButton.Visible = true;
				}
				else
				{
					CheckingProgress.PerformStep();
				}
			}
		}

		/// <summary>
		/// Index 0 is the placeholder, so a real group must be chosen first. The checkbox is read
		/// from grid row i, but the site data comes from resultsarray[i].
		/// </summary>
		private void Save(object sender, System.EventArgs e)
		{
			if (GroupCombo.SelectedIndex <= 0)
			{
				MessageBox.Show("Please select a group to save results in.");
				return;
			}

			ListItem li = (ListItem)GroupCombo.SelectedItem;
			int groupid = Convert.ToInt32(li.id);
			for (int i = 0; i < SearchResults.Rows.Count; i++)
			{
				bool save = Convert.ToBoolean(SearchResults.Rows[i].Cells[0].Value);
				if (save)
				{
					
					TopsiteStatus status = (TopsiteStatus)resultsarray[i];
					Query q = new Query();
					q.command = "insert into tbl_Topsites([groupid], [url], [captcha], [type])values(@groupid, @url, @captcha, @type)";
					q.AddParameter("@groupid", groupid);
					q.AddParameter("@url", status.url);
					// Stores 1 when hascaptcha is true and 0 otherwise.
					q.AddParameter("@captcha", status.hascaptcha ? 1 : 0);
					q.AddParameter("@type", status.script);
					DB.ExecuteNonQuery(q);

					// The new row's autoid is looked up by url after the insert, so the category
					// rows can point at it.
					if (status.categories.Count > 0)
					{
						q = new Query();
						q.command = "select autoid from tbl_Topsites where [url]=@url";
						q.AddParameter("@url", status.url);
						int id = (int)DB.ExecuteScalar(q);
						foreach (ListItem cat in status.categories)
						{
							q = new Query();
							q.command = "insert into tbl_TopsitesCategories([topsiteid], [categoryvalue], [categorytext]) values(@topsiteid, @catval, @cattext)";
							q.AddParameter("@topsiteid", id);
							q.AddParameter("@catval", cat.id);
							q.AddParameter("@cattext", cat.origtitle);

							DB.ExecuteNonQuery(q);

						}
					}
				}
			}
			MessageBox.Show("Topsites have been added");

		}

		/// <summary>
		/// Sets the Save checkbox in column 0 of every row. CheckNone clears it, and CheckInvert
		/// flips it.
		/// </summary>
		private void CheckAll(object sender, System.EventArgs e)
		{
			for (int i = 0; i < SearchResults.Rows.Count; i++)
			{
				SearchResults.Rows[i].Cells[0].Value = true;
			}
		}

		private void CheckNone(object sender, System.EventArgs e)
		{
			for (int i = 0; i < SearchResults.Rows.Count; i++)
			{
				SearchResults.Rows[i].Cells[0].Value = false;
			}

		}

		private void CheckInvert(object sender, System.EventArgs e)
		{
			for (int i = 0; i < SearchResults.Rows.Count; i++)
			{
				// Convert.ToBoolean treats a null cell value as false, so an unset box becomes
				// checked.
				SearchResults.Rows[i].Cells[0].Value = !Convert.ToBoolean(SearchResults.Rows[i].Cells[0].Value);
			}

		}

		/// <summary>
		/// Splits on a whole separator string and keeps empty pieces. For example,
		/// "a&lt;/table&gt;b&lt;/table&gt;c" gives offsets 1 and 10 and the pieces "a", "b" and
		/// "c". With no separator found, the whole text comes back as one piece.
		/// </summary>
		private string[] SplitByString(string testString, string split)
		{
			int offset=0;
			int index=0;

			// Sized for the worst case of one match per character.
			int[] offsets = new int[testString.Length+1];

			while(index < testString.Length)
			{
				int indexOf = testString.IndexOf(split,index);
				if(indexOf != -1)
				{
					offsets[offset++]=indexOf;
					index=(indexOf+split.Length);
				}
				else
				{
					index=testString.Length;
				}
			}

			string[] final = new string[offset+1];
			if(offset==0)
			{
				final[0]=testString;
			}
			else
			{
				offset--;
				final[0]=testString.Substring(0,offsets[0]);
				for(int i=0;i<offset;i++)
				{
					final[i+1]=testString.Substring(offsets[i]+split.Length,offsets[i+1]-offsets[i]-split.Length);
				}
				final[offset+1]=testString.Substring(offsets[offset]+split.Length);
			}
			return final;
		}

		/// <summary>
		/// Opens a clicked link cell's value with the system's default handler. Header clicks and
		/// other columns are ignored.
		/// </summary>
		private void LinkColumnClick(object sender, DataGridViewCellEventArgs e)
		{
			if (!IsANonHeaderLinkCell(e))
				return;

			string url = (string)SearchResults.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
			Browser.Open(url);

		}

		private bool IsANonHeaderLinkCell(DataGridViewCellEventArgs e)
		{
			// RowIndex is -1 for the column header row.
			if (SearchResults.Columns[e.ColumnIndex] is DataGridViewLinkColumn
				&& e.RowIndex != -1)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// A check still running would Invoke onto the disposed form, so it is stopped.
			if (processor != null)
			{
				processor.Abort();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.GetTopsitesLabel = new System.Windows.Forms.Label();
			this.GroupCombo = new System.Windows.Forms.ComboBox();
			this.GroupLabel = new System.Windows.Forms.Label();
			this.SearchTextBox = new System.Windows.Forms.TextBox();
			this.ResultsLabel = new System.Windows.Forms.Label();
			this.CheckInvertButton = new System.Windows.Forms.Button();
			this.CheckNoneButton = new System.Windows.Forms.Button();
			this.CheckAllButton = new System.Windows.Forms.Button();
			this.SaveButton = new System.Windows.Forms.Button();
			this.StopButton = new System.Windows.Forms.Button();
			this.CheckingProgress = new System.Windows.Forms.ProgressBar();
			this.CheckNowButton = new System.Windows.Forms.Button();
			this.SearchResults = new System.Windows.Forms.DataGridView();
			this.SaveColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.Url = new System.Windows.Forms.DataGridViewLinkColumn();
			this.script = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Captcha = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.KeywordsLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.SearchResults)).BeginInit();
			this.SuspendLayout();
			// 
			// GetTopsitesLabel
			// 
			this.GetTopsitesLabel.AutoSize = true;
			this.GetTopsitesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.GetTopsitesLabel.Location = new System.Drawing.Point(222, 55);
			this.GetTopsitesLabel.Name = "GetTopsitesLabel";
			this.GetTopsitesLabel.Size = new System.Drawing.Size(79, 13);
			this.GetTopsitesLabel.TabIndex = 22;
			this.GetTopsitesLabel.Text = "Get Topsites";
			// 
			// GroupCombo
			// 
			this.GroupCombo.DisplayMember = "title";
			this.GroupCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.GroupCombo.FormattingEnabled = true;
			this.GroupCombo.Location = new System.Drawing.Point(481, 139);
			this.GroupCombo.Name = "GroupCombo";
			this.GroupCombo.Size = new System.Drawing.Size(121, 21);
			this.GroupCombo.TabIndex = 49;
			this.GroupCombo.ValueMember = "id";
			// 
			// GroupLabel
			// 
			this.GroupLabel.AutoSize = true;
			this.GroupLabel.Location = new System.Drawing.Point(409, 142);
			this.GroupLabel.Name = "GroupLabel";
			this.GroupLabel.Size = new System.Drawing.Size(66, 13);
			this.GroupLabel.TabIndex = 50;
			this.GroupLabel.Text = "Put in Group";
			// 
			// SearchTextBox
			// 
			this.SearchTextBox.BackColor = System.Drawing.Color.White;
			this.SearchTextBox.ForeColor = System.Drawing.Color.Black;
			this.SearchTextBox.Location = new System.Drawing.Point(226, 71);
			this.SearchTextBox.Name = "SearchTextBox";
			this.SearchTextBox.Size = new System.Drawing.Size(135, 20);
			this.SearchTextBox.TabIndex = 47;
			// 
			// ResultsLabel
			// 
			this.ResultsLabel.AutoSize = true;
			this.ResultsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ResultsLabel.Location = new System.Drawing.Point(221, 144);
			this.ResultsLabel.Name = "ResultsLabel";
			this.ResultsLabel.Size = new System.Drawing.Size(49, 13);
			this.ResultsLabel.TabIndex = 53;
			this.ResultsLabel.Text = "Results";
			// 
			// CheckInvertButton
			// 
			this.CheckInvertButton.Location = new System.Drawing.Point(307, 386);
			this.CheckInvertButton.Name = "CheckInvertButton";
			this.CheckInvertButton.Size = new System.Drawing.Size(47, 23);
			this.CheckInvertButton.TabIndex = 56;
			this.CheckInvertButton.Text = "Invert";
			this.CheckInvertButton.UseVisualStyleBackColor = true;
			this.CheckInvertButton.Click += new System.EventHandler(this.CheckInvert);
			// 
			// CheckNoneButton
			// 
			this.CheckNoneButton.Location = new System.Drawing.Point(259, 386);
			this.CheckNoneButton.Name = "CheckNoneButton";
			this.CheckNoneButton.Size = new System.Drawing.Size(42, 23);
			this.CheckNoneButton.TabIndex = 55;
			this.CheckNoneButton.Text = "None";
			this.CheckNoneButton.UseVisualStyleBackColor = true;
			this.CheckNoneButton.Click += new System.EventHandler(this.CheckNone);
			// 
			// CheckAllButton
			// 
			this.CheckAllButton.Location = new System.Drawing.Point(225, 386);
			this.CheckAllButton.Name = "CheckAllButton";
			this.CheckAllButton.Size = new System.Drawing.Size(28, 23);
			this.CheckAllButton.TabIndex = 54;
			this.CheckAllButton.Text = "All";
			this.CheckAllButton.UseVisualStyleBackColor = true;
			this.CheckAllButton.Click += new System.EventHandler(this.CheckAll);
			// 
			// SaveButton
			// 
			this.SaveButton.Location = new System.Drawing.Point(608, 137);
			this.SaveButton.Name = "SaveButton";
			this.SaveButton.Size = new System.Drawing.Size(51, 23);
			this.SaveButton.TabIndex = 57;
			this.SaveButton.Text = "Save";
			this.SaveButton.UseVisualStyleBackColor = true;
			this.SaveButton.Click += new System.EventHandler(this.Save);
			// 
			// StopButton
			// 
			this.StopButton.Location = new System.Drawing.Point(619, 97);
			this.StopButton.Name = "StopButton";
			this.StopButton.Size = new System.Drawing.Size(42, 23);
			this.StopButton.TabIndex = 60;
			this.StopButton.Text = "Stop";
			this.StopButton.UseVisualStyleBackColor = true;
			this.StopButton.Click += new System.EventHandler(this.Stop);
			// 
			// CheckingProgress
			// 
			this.CheckingProgress.Location = new System.Drawing.Point(307, 97);
			this.CheckingProgress.Name = "CheckingProgress";
			this.CheckingProgress.Size = new System.Drawing.Size(305, 23);
			this.CheckingProgress.TabIndex = 58;
			// 
			// CheckNowButton
			// 
			this.CheckNowButton.Location = new System.Drawing.Point(226, 97);
			this.CheckNowButton.Name = "CheckNowButton";
			this.CheckNowButton.Size = new System.Drawing.Size(75, 23);
			this.CheckNowButton.TabIndex = 59;
			this.CheckNowButton.Text = "Check Now";
			this.CheckNowButton.UseVisualStyleBackColor = true;
			this.CheckNowButton.Click += new System.EventHandler(this.Search);
			// 
			// SearchResults
			// 
			this.SearchResults.AllowUserToAddRows = false;
			this.SearchResults.AllowUserToDeleteRows = false;
			this.SearchResults.AllowUserToResizeColumns = false;
			this.SearchResults.AllowUserToResizeRows = false;
			this.SearchResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.SearchResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SaveColumn,
            this.Url,
            this.script,
            this.Captcha});
			this.SearchResults.Location = new System.Drawing.Point(225, 166);
			this.SearchResults.Name = "SearchResults";
			this.SearchResults.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
			this.SearchResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.SearchResults.ShowCellErrors = false;
			this.SearchResults.ShowCellToolTips = false;
			this.SearchResults.ShowEditingIcon = false;
			this.SearchResults.ShowRowErrors = false;
			this.SearchResults.Size = new System.Drawing.Size(436, 214);
			this.SearchResults.TabIndex = 61;
			this.SearchResults.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.LinkColumnClick);
			// 
			// SaveColumn
			// 
			this.SaveColumn.DataPropertyName = "add";
			this.SaveColumn.FillWeight = 1F;
			this.SaveColumn.HeaderText = "Save";
			this.SaveColumn.Name = "SaveColumn";
			this.SaveColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.SaveColumn.Width = 40;
			// 
			// Url
			// 
			this.Url.DataPropertyName = "url";
			this.Url.HeaderText = "Url";
			this.Url.Name = "Url";
			this.Url.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Url.Width = 380;
			// 
			// script
			// 
			this.script.DataPropertyName = "script";
			this.script.HeaderText = "Script";
			this.script.Name = "script";
			this.script.Visible = false;
			// 
			// Captcha
			// 
			this.Captcha.DataPropertyName = "captcha";
			this.Captcha.HeaderText = "Captcha";
			this.Captcha.Name = "Captcha";
			this.Captcha.Visible = false;
			// 
			// KeywordsLabel
			// 
			this.KeywordsLabel.AutoSize = true;
			this.KeywordsLabel.Location = new System.Drawing.Point(364, 74);
			this.KeywordsLabel.Name = "KeywordsLabel";
			this.KeywordsLabel.Size = new System.Drawing.Size(111, 13);
			this.KeywordsLabel.TabIndex = 62;
			this.KeywordsLabel.Text = "Eg: proxy, arcade, etc";
			// 
			// GetTopsites
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(672, 415);
			this.Controls.Add(this.KeywordsLabel);
			this.Controls.Add(this.SearchResults);
			this.Controls.Add(this.StopButton);
			this.Controls.Add(this.CheckingProgress);
			this.Controls.Add(this.CheckNowButton);
			this.Controls.Add(this.SaveButton);
			this.Controls.Add(this.CheckInvertButton);
			this.Controls.Add(this.CheckNoneButton);
			this.Controls.Add(this.CheckAllButton);
			this.Controls.Add(this.ResultsLabel);
			this.Controls.Add(this.GroupCombo);
			this.Controls.Add(this.GroupLabel);
			this.Controls.Add(this.SearchTextBox);
			this.Controls.Add(this.GetTopsitesLabel);
			this.Name = "GetTopsites";
			this.Text = "BelvoLor: Find Topsites";
			this.Controls.SetChildIndex(this.GetTopsitesLabel, 0);
			this.Controls.SetChildIndex(this.SearchTextBox, 0);
			this.Controls.SetChildIndex(this.GroupLabel, 0);
			this.Controls.SetChildIndex(this.GroupCombo, 0);
			this.Controls.SetChildIndex(this.ResultsLabel, 0);
			this.Controls.SetChildIndex(this.CheckAllButton, 0);
			this.Controls.SetChildIndex(this.CheckNoneButton, 0);
			this.Controls.SetChildIndex(this.CheckInvertButton, 0);
			this.Controls.SetChildIndex(this.SaveButton, 0);
			this.Controls.SetChildIndex(this.CheckNowButton, 0);
			this.Controls.SetChildIndex(this.CheckingProgress, 0);
			this.Controls.SetChildIndex(this.StopButton, 0);
			this.Controls.SetChildIndex(this.SearchResults, 0);
			this.Controls.SetChildIndex(this.KeywordsLabel, 0);
			((System.ComponentModel.ISupportInitialize)(this.SearchResults)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
