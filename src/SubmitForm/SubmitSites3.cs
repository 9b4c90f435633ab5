/*
 * Runs every queued site against every queued ranking site on a background thread, building one
 * form-encoded signup body per ranking site from its type's field mappings and posting it once per
 * site. The constructor counts both queue tables to size the progress bar, then starts the worker
 * thread, which reports back through SetProgress. A response is a success when its lowercased text
 * contains one of a few fixed phrases. Successful pairs go into tbl_Results, along with any member
 * id parsed from the page. After both queues are emptied, the in-memory results table is bound to
 * the grid, whose link cells open in the default browser.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace BelvoLor.SubmitForm
{
	/// <summary>
	/// A wizard step form that does its work on its own thread, so the window stays responsive
	/// while requests run.
	/// </summary>
	public class SubmitSites3 : Submit
	{
		/// <summary>
		/// Lets the worker thread re-enter SetProgress on the UI thread through Invoke.
		/// </summary>
		private delegate void SetProgressCallback();

		private System.Windows.Forms.Label SubmissionLabel;

		private System.Windows.Forms.Label ResultsLabel;

		private System.Windows.Forms.ProgressBar CheckingProgress;

		private System.Windows.Forms.DataGridView SubmitResults;

		private System.Windows.Forms.DataGridViewLinkColumn SiteUrl;

		private System.Windows.Forms.DataGridViewLinkColumn TopsiteUrl;

		private System.Windows.Forms.DataGridViewTextBoxColumn Succeeded;

        /// <summary>
        /// Worker running SubmitSites; SetProgress aborts it and clears this field once the final
        /// update is reached.
        /// </summary>
        private System.Threading.Thread processor;

		/// <summary>
		/// Upper bound of the progress bar, equal to ranking sites times sites queued when the form
		/// was built.
		/// </summary>
		private int total;

		/// <summary>
		/// Stays 0 while pairs are processed, so SetProgress only steps the bar; it is set to total
		/// once at the end to trigger the results view.
		/// </summary>
		private int current;

		/// <summary>
		/// One row per attempted pair (site url, ranking site url, "Success" or "Fail"), filled by
		/// the worker and bound to the grid at the end.
		/// </summary>
		private DataTable results;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The columns must exist before the worker starts, because SubmitSites writes rows by
		/// index 0 to 2.
		/// </summary>
		public SubmitSites3() {
			results = new DataTable();
			results.Columns.Add("siteurl");
			results.Columns.Add("topsiteurl");
			results.Columns.Add("success");

			Query query = new Query();
			query.command = "select count(*) from tbl_SubmitTopsites";

			int topsiteCount = (int)DB.ExecuteScalar(query);
			query = new Query();
			query.command = "select count(*) from tbl_SubmitSites";

			int siteCount = (int)DB.ExecuteScalar(query);

			// For example, 3 queued ranking sites and 4 queued sites give a maximum of 12 steps.
			total = topsiteCount * siteCount;
			current = 0;

			InitializeComponent();
			CheckingProgress.Minimum = 0;
			CheckingProgress.Maximum = total;
			CheckingProgress.Step = 1;
			// Started once the window is loaded, because the worker's SetProgress calls touch
			// CheckingProgress, which must have its handle on the UI thread to Invoke onto it.
			processor = new Thread(this.SubmitSites);
			this.Load += delegate { processor.Start(); };
		}

		/// <summary>
		/// Outer loop over queued ranking sites builds one body template and target url each; the
		/// inner loop fills the template per site, posts it and records the outcome.
		/// </summary>
		private void SubmitSites ()
		{
			Query query = new Query();
			query.command = "select topsiteid, categoryid from tbl_SubmitTopsites";
			DataView submitTopsites = DB.ExecuteReader(query);
			foreach (DataRowView submitTopsite in submitTopsites) {
				// we need to get relevant topsite data
				int topsiteid = (int)submitTopsite["topsiteid"];
				int categoryid = (int)submitTopsite["categoryid"];

				query = new Query();
				query.command = "select url, captcha, type from tbl_Topsites where autoid=@topsiteid";
				query.AddParameter("@topsiteid", topsiteid);
				DataView topsiteData = DB.ExecuteReader(query);
				
				// Reads only the first row, so each topsiteid must match a tbl_Topsites row.
				string topsiteUrl = (string)topsiteData[0]["url"];
				int topsiteType = (int)topsiteData[0]["type"];

				string targetUrl = topsiteUrl;
				topsiteData.Dispose();
				// The type picks the signup path added to the base url; any other type posts to
				// the base url unchanged.
				switch (topsiteType) {
					case 1:
						targetUrl += "/index.php?a=join";
						break;
					case 2:
						targetUrl += "/index.php?register";
						break;
					case 3:
						targetUrl += "/index.php?page=join";
						break;
					case 4:
						targetUrl += "/add.php";
						break;
				}

				// we need to get the category value for this topsite if applicable
				string topsiteCategory;
				// A categoryid of 0 or less means no category, and such ranking sites never get a
				// category field.
				if (categoryid > 0) {
					query = new Query();
					query.command = "select categoryvalue from tbl_TopsitesCategories where autoid=@id";
					query.AddParameter("@id", categoryid);
					topsiteCategory = (string)DB.ExecuteScalar(query);
				} else {
					topsiteCategory = "";
				}

				// we get the relevant submit data out of the topsite type table
				query = new Query();
				query.command = "select url, title, description, bannerurl, username, email, emailconfirm, password, passwordconfirm, category, captcha, otherdata from tbl_TopsiteTypes where autoid=@typeid";
				query.AddParameter("@typeid", topsiteType);
				DataView topsiteDataPost = DB.ExecuteReader(query);

				// Each non-null mapping adds "&name={tag}"; with url mapped to "u" and title to
				// "t" the template starts "&u={url}&t={title}", leading ampersand included.
				StringBuilder topsiteDataPostBuilder = new StringBuilder();
				if (topsiteDataPost[0]["url"] != System.DBNull.Value) {
					topsiteDataPostBuilder.Append("&" + (string)topsiteDataPost[0]["url"] + "={url}");
				}

				if (topsiteDataPost[0]["title"] != System.DBNull.Value) {
					topsiteDataPostBuilder.Append("&" + (string)topsiteDataPost[0]["title"] + "={title}");
				}

				if (topsiteDataPost[0]["description"] != System.DBNull.Value) {
					topsiteDataPostBuilder.Append("&" + (string)topsiteDataPost[0]["description"] + "={description}");
				}

				if (topsiteDataPost[0]["bannerurl"] != System.DBNull.Value) {
					topsiteDataPostBuilder.Append("&" + (string)topsiteDataPost[0]["bannerurl"] + "={bannerurl}");
				}

				if (topsiteDataPost[0]["username"] != System.DBNull.Value) {
					topsiteDataPostBuilder.Append("&" + (string)topsiteDataPost[0]["username"] + "={username}");
				}

				if (topsiteDataPost[0]["email"] != System.DBNull.Value) {
					topsiteDataPostBuilder.Append("&" + (string)topsiteDataPost[0]["email"] + "={email}");
				}

				if (topsiteDataPost[0]["emailconfirm"] != System.DBNull.Value) {
					topsiteDataPostBuilder.Append("&" + (string)topsiteDataPost[0]["emailconfirm"] + "={emailconfirm}");
				}

				if (topsiteDataPost[0]["password"] != System.DBNull.Value) {
					topsiteDataPostBuilder.Append("&" + (string)topsiteDataPost[0]["password"] + "={password}");
				}

				if (topsiteDataPost[0]["passwordconfirm"] != System.DBNull.Value) {
					// The confirm field reuses the {password} tag, so both fields receive the same
					// value.
					topsiteDataPostBuilder.Append("&" + (string)topsiteDataPost[0]["passwordconfirm"] + "={password}");
				}

				// Unlike the other fields, the category value is inserted into the template
				// directly rather than through a tag.
				if (topsiteDataPost[0]["category"] != System.DBNull.Value && categoryid > 0) {
					topsiteDataPostBuilder.Append("&" + (string)topsiteDataPost[0]["category"] + "=" + Uri.EscapeDataString(topsiteCategory));
				}

				if (topsiteDataPost[0]["captcha"] != System.DBNull.Value) {
					topsiteDataPostBuilder.Append("&" + (string)topsiteDataPost[0]["captcha"] + "={captcha}");
				}

				// Appended as stored with no "&" added, so the stored text must bring its own
				// separators.
				if (topsiteDataPost[0]["otherdata"] != System.DBNull.Value) {
					topsiteDataPostBuilder.Append((string)topsiteDataPost[0]["otherdata"]);
				}

				topsiteDataPost.Dispose();

				query = new Query();
				// Only sites with no tbl_Results row for this ranking site are returned, so pairs
				// recorded in an earlier run are skipped and do not step the bar.
				query.command = "select siteid from tbl_SubmitSites where not exists(select siteid from tbl_Results where siteid=tbl_SubmitSites.siteid and topsiteid=@topsiteid)";
				query.AddParameter("@topsiteid", topsiteid);
				foreach (DataRowView submitSite in DB.ExecuteReader(query)) {
					// Steps the bar once per site, before its request is sent.
					SetProgress();
					int siteid = (int)submitSite["siteid"];

					query = new Query();
					query.command = "select count(*) from tbl_Results where siteid=@siteid and topsiteid=@topsiteid";
					query.AddParameter("@siteid", siteid);
					query.AddParameter("@topsiteid", topsiteid);
					// Checks again per site that this pair has no tbl_Results row before posting.
					int siteSubmitted = (int)DB.ExecuteScalar(query);

					if (siteSubmitted <= 0) {

						// we need to get relevant site data
						query = new Query();
						query.command = "select url, title, description, username, password, bannerurl, email from tbl_Sites where autoid=@id";
						query.AddParameter("@id", siteid);
						DataView siteData = DB.ExecuteReader(query);

						string topsitePostData = topsiteDataPostBuilder.ToString();
						string siteUrl = (string)siteData[0]["url"];
						topsitePostData = SubRealData(topsitePostData, "{url}", Uri.EscapeDataString((string)siteData[0]["url"]));
						topsitePostData = SubRealData(topsitePostData, "{title}", Uri.EscapeDataString((string)siteData[0]["title"]));
						topsitePostData = SubRealData(topsitePostData, "{description}", Uri.EscapeDataString((string)siteData[0]["description"]));
						topsitePostData = SubRealData(topsitePostData, "{bannerurl}", Uri.EscapeDataString((string)siteData[0]["bannerurl"]));
						topsitePostData = SubRealData(topsitePostData, "{username}", Uri.EscapeDataString((string)siteData[0]["username"]));
						topsitePostData = SubRealData(topsitePostData, "{email}", Uri.EscapeDataString((string)siteData[0]["email"]));
						topsitePostData = SubRealData(topsitePostData, "{password}", Uri.EscapeDataString((string)siteData[0]["password"]));
						topsitePostData = SubRealData(topsitePostData, "{emailconfirm}", Uri.EscapeDataString((string)siteData[0]["email"]));

						// A new cookie container for every request, so no session is shared
						// between sites or ranking sites.
						CookieContainer cookies = new CookieContainer();

						byte[] submitData = Encoding.UTF8.GetBytes(topsitePostData);
						HttpWebRequest submitRequest = (HttpWebRequest)WebRequest.Create(targetUrl);
						submitRequest.Method = "POST";
						submitRequest.ContentType = "application/x-www-form-urlencoded";
						submitRequest.ContentLength = submitData.Length;
						// Type 2 gets the register page as referer; every other type uses the
						// target url itself.
						submitRequest.Referer = topsiteType != 2 ? targetUrl : topsiteUrl + "/index.php?register";
						submitRequest.CookieContainer = cookies;

						// A ranking site that can't be reached or answers with an error status
						// gives an empty page, so the pair is shown as failed.
						string pageSource = "";
						try {
							Stream requestStream = submitRequest.GetRequestStream();
							requestStream.Write(submitData, 0, submitData.Length);
							requestStream.Close();

							HttpWebResponse response = (HttpWebResponse)submitRequest.GetResponse();
							StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8, true);

							// Lowercasing makes the phrase checks and the id markers below
							// case-insensitive.
							pageSource = reader.ReadToEnd().ToLower();
							reader.Close();
						} catch (WebException) {
						}

						// Checked in this order and the loop stops at the first phrase found, so a
						// pair is recorded at most once per response.
						string[] successStrings = new string[] { "success", "thank you", "joined", "joining" };

						bool resultMatched = false;
						foreach (string successString in successStrings) {
							if (pageSource.IndexOf(successString) > -1) {
								string returnID = "";
								// Only types 3 and 4 yield a member id, and only from a page that
								// holds its marker; otherwise returnID stays empty and none is stored.
								if (topsiteType != 2) {
									if (topsiteType == 3 && pageSource.IndexOf("&id=") > -1) {
										returnID = pageSource;
										// From text such as ...&id=42"... this keeps "&id=42",
										// cuts at the quote, then escapes it to "&amp;id=42".
										returnID = returnID.Substring(returnID.IndexOf("&id="));
										returnID = returnID.Substring(0, returnID.IndexOf("\""));
										returnID = returnID.Replace("&", "&amp;");
									} else if (topsiteType == 4 && pageSource.IndexOf("?site=") > -1) {
										returnID = pageSource;
										// The +1 skips the question mark, so ...?site=7"... yields
										// "site=7".
										returnID = returnID.Substring(returnID.IndexOf("?site=") + 1);
										returnID = returnID.Substring(0, returnID.IndexOf("\""));
									}
								}

								query = new Query();
								// The row is inserted first so the id update below has a row to
								// match on siteid and topsiteid.
								query.command = "insert into tbl_Results([siteid], [topsiteid]) values(@siteid, @topsiteid)";
								query.AddParameter("@siteid", siteid);
								query.AddParameter("@topsiteid", topsiteid);
								DB.ExecuteNonQuery(query);

								if (returnID != "") {
									query = new Query();
									query.command = "update tbl_Results set [returnid]=@returnid where [siteid]=@siteid and [topsiteid]=@topsiteid";
									query.AddParameter("@returnid", returnID);
									query.AddParameter("@siteid", siteid);
									query.AddParameter("@topsiteid", topsiteid);
									DB.ExecuteNonQuery(query);
								}


								// Adds an empty row, then fills its three columns by position in
								// the order declared in the constructor.
								DataRow newRow = results.Rows.Add();
								newRow[0] = siteUrl;
								newRow[1] = topsiteUrl;
								newRow[2] = "Success";

								resultMatched = true;
								break;
							}
						}

						// Reached when no phrase matched; the pair is shown as failed and nothing
						// goes into tbl_Results, so the next run tries it again.
						if (!resultMatched) {
							DataRow newRow = results.Rows.Add();
							newRow[0] = siteUrl;
							newRow[1] = topsiteUrl;
							newRow[2] = "Fail";
						}

						siteData.Dispose();
					}
				}
			}

			// Both queues are cleared only after every pair has been tried, which finishes this
			// submission batch.
			query = new Query();
			query.command = "delete from tbl_SubmitTopsites";
			DB.ExecuteNonQuery(query);

			query = new Query();
			query.command = "delete from tbl_SubmitSites";
			DB.ExecuteNonQuery(query);

			// Setting current to total makes the following SetProgress call take its final branch
			// and show the results.
			current = total;
			SetProgress();
		}

		/// <summary>
		/// Replaces every occurrence of tag with value and returns data unchanged when the tag does
		/// not appear.
		/// </summary>
		private string SubRealData (string data, string tag, string value)
		{
			if (data.IndexOf(tag) > -1) {
				while (data.IndexOf(tag) > -1) {
					data = data.Replace(tag, value);
				}
			}
			return data;
		}

		/// <summary>
		/// Runs on the UI thread: called from the worker it re-invokes itself through Invoke and
		/// blocks until that call returns.
		/// </summary>
		private void SetProgress ()
		{
			if (CheckingProgress.InvokeRequired) {
				SetProgressCallback sp = new SetProgressCallback(SetProgress);
				this.Invoke(sp, null);
			} else {
				// Final branch: stops the worker, hides the bar and shows the grid bound to the
				// collected results.
				if (current >= total) {
					processor.Abort();
					processor = null;
					CheckingProgress.Visible = false;
					ResultsLabel.Visible = true;
					SubmitResults.DataSource = results;
					SubmitResults.Visible = true;
				} else {
					CheckingProgress.PerformStep();
				}
			}
		}

		//For getting when someone clicks a link
		private void LinkColumnClick (object sender, DataGridViewCellEventArgs e)
		{
			// Header clicks (row -1) and clicks in the text column are ignored.
			if (!IsANonHeaderLinkCell(e)) {
				return;
			}

			string url = (string)this.SubmitResults.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
			// Hands the cell's url to the shell, which opens it in the default program.
			Browser.Open(url);
		}

		private bool IsANonHeaderLinkCell (DataGridViewCellEventArgs e)
		{
			// A cell counts as a link only when its column is a DataGridViewLinkColumn and it is
			// not in the header row.
			if (this.SubmitResults.Columns[e.ColumnIndex] is DataGridViewLinkColumn && e.RowIndex != -1) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Disposes the designer's components container when present before the base form's cleanup
		/// runs.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			// A worker still submitting would Invoke onto the disposed form, so it is stopped.
			if (processor != null) {
				processor.Abort();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the labels, progress bar and three-column grid and places them on the form.
		/// </summary>
		private void InitializeComponent ()
		{
			this.SubmissionLabel = new System.Windows.Forms.Label();
			this.ResultsLabel = new System.Windows.Forms.Label();
			this.CheckingProgress = new System.Windows.Forms.ProgressBar();
			this.SubmitResults = new System.Windows.Forms.DataGridView();
			this.SiteUrl = new System.Windows.Forms.DataGridViewLinkColumn();
			this.TopsiteUrl = new System.Windows.Forms.DataGridViewLinkColumn();
			this.Succeeded = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.SubmitResults)).BeginInit();
			this.SuspendLayout();
			// 
			// SubmissionLabel
			// 
			this.SubmissionLabel.AutoSize = true;
			this.SubmissionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SubmissionLabel.Location = new System.Drawing.Point(222, 55);
			this.SubmissionLabel.Name = "SubmissionLabel";
			this.SubmissionLabel.Size = new System.Drawing.Size(70, 13);
			this.SubmissionLabel.TabIndex = 22;
			this.SubmissionLabel.Text = "Submission";
			// 
			// ResultsLabel
			// 
			this.ResultsLabel.AutoSize = true;
			this.ResultsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ResultsLabel.Location = new System.Drawing.Point(221, 111);
			this.ResultsLabel.Name = "ResultsLabel";
			this.ResultsLabel.Size = new System.Drawing.Size(49, 13);
			this.ResultsLabel.TabIndex = 53;
			this.ResultsLabel.Text = "Results";
			// 
			// CheckingProgress
			// 
			this.CheckingProgress.Location = new System.Drawing.Point(224, 78);
			this.CheckingProgress.Name = "CheckingProgress";
			this.CheckingProgress.Size = new System.Drawing.Size(435, 23);
			this.CheckingProgress.TabIndex = 58;
			// 
			// SubmitResults
			// 
			this.SubmitResults.AllowUserToAddRows = false;
			this.SubmitResults.AllowUserToDeleteRows = false;
			this.SubmitResults.AllowUserToResizeColumns = false;
			this.SubmitResults.AllowUserToResizeRows = false;
			this.SubmitResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.SubmitResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SiteUrl,
            this.TopsiteUrl,
            this.Succeeded});
			this.SubmitResults.Location = new System.Drawing.Point(225, 133);
			this.SubmitResults.Name = "SubmitResults";
			this.SubmitResults.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
			this.SubmitResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.SubmitResults.ShowCellErrors = false;
			this.SubmitResults.ShowCellToolTips = false;
			this.SubmitResults.ShowEditingIcon = false;
			this.SubmitResults.ShowRowErrors = false;
			this.SubmitResults.Size = new System.Drawing.Size(436, 270);
			this.SubmitResults.TabIndex = 61;
			// Clicks on cell content are routed to LinkColumnClick, which opens the clicked url.
			this.SubmitResults.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.LinkColumnClick);
			// 
			// SiteUrl
			// 
			this.SiteUrl.DataPropertyName = "siteurl";
			this.SiteUrl.HeaderText = "Site";
			this.SiteUrl.Name = "SiteUrl";
			this.SiteUrl.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.SiteUrl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// TopsiteUrl
			// 
			this.TopsiteUrl.DataPropertyName = "topsiteurl";
			this.TopsiteUrl.HeaderText = "Topsite";
			this.TopsiteUrl.Name = "TopsiteUrl";
			this.TopsiteUrl.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.TopsiteUrl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// Succeeded
			// 
			this.Succeeded.DataPropertyName = "success";
			this.Succeeded.HeaderText = "Succeeded";
			this.Succeeded.Name = "Succeeded";
			this.Succeeded.ReadOnly = true;
			this.Succeeded.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Succeeded.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// SubmitSites3
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(672, 415);
			this.Controls.Add(this.SubmitResults);
			this.Controls.Add(this.CheckingProgress);
			this.Controls.Add(this.ResultsLabel);
			this.Controls.Add(this.SubmissionLabel);
			this.Name = "SubmitSites3";
			this.Text = "BelvoLor: Step 3 of the submission process";
			// Each call moves its control to the front of the collection, so SubmitResults ends up
			// first in z-order.
			this.Controls.SetChildIndex(this.SubmissionLabel, 0);
			this.Controls.SetChildIndex(this.ResultsLabel, 0);
			this.Controls.SetChildIndex(this.CheckingProgress, 0);
			this.Controls.SetChildIndex(this.SubmitResults, 0);
			((System.ComponentModel.ISupportInitialize)(this.SubmitResults)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
