/*
 * Checks every configured topsite on a worker thread and keeps only the ones that report an error,
 * then lets the user tick and delete them. The worker builds a TopsiteStatus for each URL, adds
 * the failures to the shared static results list and counts progress in current. After each site
 * it calls SetProgress, which moves onto the UI thread to step the bar. When current reaches
 * total, SetProgress ends the thread, binds the failures to StatusResults through ConvertResults
 * and shows the tick and delete buttons.
 */
using System;
using System.Collections;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;

namespace BelvoLor.TopsitesForm
{
	public partial class CheckTopsites : Topsites
	{
		/// <summary>
		/// Filled by Check on the UI thread before the worker starts; each entry is a ListItem
		/// whose id is the topsite key and origtitle its URL.
		/// </summary>
		private static ArrayList topsites;
		/// <summary>
		/// Holds only TopsiteStatus objects with the error flag set; it is rebuilt at the start of
		/// each run and read by ConvertResults when the run ends.
		/// </summary>
		private static ArrayList results;
		private Thread processor;
		/// <summary>
		/// current counts sites processed so far and total is the list size; SetProgress compares
		/// them to decide when the run is finished.
		/// </summary>
		private static int current;
		private static int total;

		/// <summary>
		/// Parameterless delegate so SetProgress can pass itself to Invoke.
		/// </summary>
		private delegate void SetProgressCallback();

		public CheckTopsites()
		{
			InitializeComponent();
			StatusResults.Visible = false;
			StopButton.Visible = false;
			CheckingProgress.Visible = false;
			CheckAllButton.Visible = false;
			CheckNoneButton.Visible = false;
			CheckInvertButton.Visible = false;
			DeleteButton.Visible = false;
		}

		/// <summary>
		/// Deletes an entry from the listbox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <remarks></remarks>
		private void DeleteEntry(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// delete the topsite
			if (e.ColumnIndex == 0 && MessageBox.Show("Are you sure you want to delete this topsite?", "Confirm delete", MessageBoxButtons.YesNo) == DialogResult.Yes) {
				int id = Convert.ToInt32(StatusResults.Rows[e.RowIndex].Cells[6].Value);
				Query query = new Query();
				query.command = "delete from tbl_Topsites where autoid=@id;";
				query.AddParameter("@id", id);
				DB.ExecuteNonQuery(query);
				query.command = " delete from tbl_Results where topsiteid=@id";
				DB.ExecuteNonQuery(query);
				MessageBox.Show("Topsite deleted");
			}

			StatusResults.Rows.RemoveAt(e.RowIndex);
		}

		/// <summary>
		/// Checks the topsites
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <remarks></remarks>
		private void Check(System.Object sender, System.EventArgs e)
		{
			// get all the topsites
			topsites = Data.Topsites();
			// check if there are topsites
			if (topsites.Count == 0) {
				// With no topsites the worker thread is never started, so the progress bar and
				// stop button stay hidden.
				MessageBox.Show("You don't have any topsites configured.");
			} else {
				CheckingProgress.Visible = true;
				// setup the progress bar
				CheckingProgress.Minimum = 0;
				// One step per topsite, so a list of 5 gives a bar from 0 to 5.
				CheckingProgress.Maximum = topsites.Count;
				CheckingProgress.Step = 1;
				// a second run starts from an empty bar
				CheckingProgress.Value = 0;
				// show the cancel button, and take Check Now away until this run ends
				StopButton.Visible = true;
				CheckNowButton.Enabled = false;
				// prepare the thread ready for starting
				processor = new Thread(ProcessTopsites);
				// start the thread for topsites
				processor.Start();
			}
		}

		/// <summary>
		/// Runs on the worker thread; every TopsiteStatus constructor does network fetches and
		/// database lookups, so that waiting happens here rather than on the UI thread.
		/// </summary>
		private void ProcessTopsites()
		{
			// check the status of all the topsites we have
			results = new ArrayList();
			current = 0;
			total = topsites.Count;

			int autoid;
			string url;
			TopsiteStatus status;
			foreach (ListItem item in topsites) {
				autoid = Convert.ToInt32(item.id);
				url = item.origtitle;
				// check its status
				status = new TopsiteStatus(url);
				// setup ID in the results table
				status.id = autoid;
				// now check to see if we have an error
				if (status.error)
					results.Add(status);
				// Incremented before SetProgress so the last site makes current equal total: with
				// 3 sites the third call sees 3 >= 3 and finishes the run instead of stepping the
				// bar.
				current += 1;
				SetProgress();
			}

		}

		/// <summary>
		/// The column names match the DataPropertyName values of the grid columns, which is how the
		/// bound grid finds each field. Columns added by name only are string columns, so the add
		/// flag is stored as the text "True".
		/// </summary>
		private DataTable ConvertResults()
		{
			DataTable table = new DataTable();
			table.Columns.Add("add");
			table.Columns.Add("id");
			table.Columns.Add("url");
			table.Columns.Add("message");
			DataRow row;
			foreach (TopsiteStatus item in results) {
				row = table.Rows.Add();
				row[0] = item.add;
				row[1] = item.id;
				row[2] = item.url;
				row[3] = item.message;
			}
			return table;
		}

		/// <summary>
		/// Stops processing the topsites
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Stop(System.Object sender, System.EventArgs e)
		{
			// ok, stop it
			processor.Abort();
			processor = null;
			// hide controls etc
			CheckingProgress.Visible = false;
			StopButton.Visible = false;
			CheckNowButton.Enabled = true;
		}

		private void SetProgress()
		{
			// The worker thread reaches this branch and forwards the call to the UI thread through
			// Invoke, which waits until that call returns.
			if (CheckingProgress.InvokeRequired) {
				SetProgressCallback d = SetProgress;
				this.Invoke(d);
			} else {
				if (current >= total) {
					// ok, stop it, unless Stop already did while this call was queued
					if (processor == null) {
						return;
					}
					processor.Abort();
					processor = null;
					// hide controls etc
					CheckingProgress.Visible = false;
					StopButton.Visible = false;
					CheckNowButton.Enabled = true;

					StatusResults.DataSource = ConvertResults();
					StatusResults.Visible = true;
					CheckAllButton.Visible = true;
					CheckNoneButton.Visible = true;
					CheckInvertButton.Visible = true;
					DeleteButton.Visible = true;
				} else {
					CheckingProgress.PerformStep();
				}
			}
		}
		/// <summary>
		/// Deletes the topsites that are ticked in the results grid
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <remarks></remarks>
		private void Delete(System.Object sender, System.EventArgs e)
		{
			// delete the ticked topsites
			int id; Query query; bool add;
			for (int i = 0; i < StatusResults.Rows.Count; ++i) {
				// Column 0 is the tick box and column 1 the hidden ID column; Convert.ToBoolean
				// accepts both the "True" text from the table and the bool set by the tick
				// buttons.
				add = Convert.ToBoolean(StatusResults.Rows[i].Cells[0].Value);
				if (add) {
					id = Convert.ToInt32(StatusResults.Rows[i].Cells[1].Value);
					query = new Query();
					query.command = "delete from tbl_Topsites where autoid=@id;";
					query.AddParameter("@id", id);
					DB.ExecuteNonQuery(query);
					query.command = " delete from tbl_Results where topsiteid=@id";
					DB.ExecuteNonQuery(query);
					query.command = " delete from tbl_TopsitesCategories where topsiteid=@id";
					DB.ExecuteNonQuery(query);
					// the deleted topsite's row leaves the grid, and the next row takes this index
					((DataRowView)StatusResults.Rows[i].DataBoundItem).Delete();
					--i;
				}
			}
			MessageBox.Show("Selected topsites deleted");
		}


		private void CheckAll(System.Object sender, System.EventArgs e)
		{
			for (int i = 0; i < StatusResults.Rows.Count; ++i) {
				StatusResults.Rows[i].Cells[0].Value = true;
			}
		}

		private void CheckNone(System.Object sender, System.EventArgs e)
		{
			for (int i = 0; i < StatusResults.Rows.Count; ++i) {
				StatusResults.Rows[i].Cells[0].Value = false;
			}
		}

		private void CheckInvert(System.Object sender, System.EventArgs e)
		{
			for (int i = 0; i < StatusResults.Rows.Count; ++i) {
				// Convert.ToBoolean reads the text "True" or "False" from the string-typed add
				// column as well as a bool, so invert works on both fresh and edited rows.
				StatusResults.Rows[i].Cells[0].Value = !Convert.ToBoolean(StatusResults.Rows[i].Cells[0].Value);
			}
		}

		private void LinkColumnClick(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Only cells in the link column open a browser; header clicks have RowIndex -1.
			if (!IsANonHeaderLinkCell(e))
				return;

			string url = (string)StatusResults.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
			// Hands the URL to the shell, which opens it in the default browser.
			Browser.Open(url);
		}

		private bool IsANonHeaderLinkCell(DataGridViewCellEventArgs e)
		{
			if (StatusResults.Columns[e.ColumnIndex] is System.Windows.Forms.DataGridViewLinkColumn && e.RowIndex != -1)
				return true;

			return false;
		}

	}
}
