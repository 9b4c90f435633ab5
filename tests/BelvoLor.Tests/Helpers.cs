using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BelvoLor.Tests
{
	/// <summary>
	/// Each test runs in a fresh temporary folder made current, holding a tsa.mdb made from
	/// tsa.sql, and may start its own stand-in web on a free loopback port as the HTTP proxy.
	/// </summary>
	public abstract class ScreenTest : IDisposable
	{
		private readonly string folder = Path.Combine(Path.GetTempPath(), "belvolor-" + Guid.NewGuid().ToString("N"));
		private readonly string previous = Environment.CurrentDirectory;
		private StandInWeb.Server web;

		protected ScreenTest()
		{
			Directory.CreateDirectory(folder);
			Environment.CurrentDirectory = folder;
			string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tsa.sql"));
			Sql(schema);
		}

		public void Dispose()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
			{
				form.Hide();
			}
			WebRequest.DefaultWebProxy = null;
			if (web != null)
			{
				web.Stop();
			}
			Environment.CurrentDirectory = previous;
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// Starts the stand-in web on the given sites-file lines and makes it the proxy.
		/// </summary>
		protected StandInWeb.Server Web(params string[] sites)
		{
			File.WriteAllLines("sites.txt", sites);
			web = new StandInWeb.Server("sites.txt");
			web.Start(0);
			WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", web.Port);
			return web;
		}

		/// <summary>
		/// Runs SQL on the test's own tsa.mdb and gives back the first result table.
		/// </summary>
		protected static DataTable Sql(string sql)
		{
			using (SqliteConnection connection = new SqliteConnection("Data Source=tsa.mdb;Version=3"))
			{
				connection.Open();
				SqliteCommand command = connection.CreateCommand();
				command.CommandText = sql;
				DataTable table = new DataTable();
				using (SqliteDataReader reader = command.ExecuteReader())
				{
					table.Load(reader);
				}
				return table;
			}
		}

		protected static object Scalar(string sql)
		{
			DataTable table = Sql(sql);
			return table.Rows.Count == 0 ? null : table.Rows[0][0];
		}

		protected static long Count(string sql)
		{
			return Convert.ToInt64(Scalar("select count(*) " + sql));
		}

		/// <summary>
		/// Starts the program's main window, as Program.Main does, and shows it.
		/// </summary>
		protected static BaseForm Start()
		{
			BaseForm main = new BaseForm();
			main.Show();
			return main;
		}

		/// <summary>
		/// Clicks a top menu item of a screen and gives back the screen it opened.
		/// </summary>
		protected Form Menu(BaseForm screen, string item)
		{
			MenuStrip menu = (MenuStrip)screen.Controls.Find("MainMenu", false)[0];
			Answering(() => menu.Items.Cast<ToolStripItem>().First(i => i.Text == item).PerformClick());
			return screen.child;
		}

		/// <summary>
		/// Clicks a side-panel button of a screen and gives back the screen it opened.
		/// </summary>
		protected static T Open<T>(BaseForm screen, string button) where T : Form
		{
			((Button)screen.Controls.Find(button, true)[0]).PerformClick();
			return (T)screen.child;
		}

		protected static T Get<T>(Control form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		protected static void Type(Control form, string name, string text)
		{
			Get<Control>(form, name).Text = text;
		}

		/// <summary>
		/// Picks the combo entry whose shown title is the given one.
		/// </summary>
		protected static void Pick(Control form, string combo, string title)
		{
			ComboBox box = Get<ComboBox>(form, combo);
			box.SelectedIndex = box.Items.Cast<object>().ToList().FindIndex(i => box.GetItemText(i) == title);
		}

		/// <summary>
		/// Clicks a button, closing each message box it opens (Yes where it asks) and keeping its
		/// text.
		/// </summary>
		protected List<string> Click(Control form, string button)
		{
			return Answering(() => Get<Button>(form, button).PerformClick());
		}

		protected List<string> Answering(Action action)
		{
			List<string> messages = new List<string>();
			Timer timer = new Timer();
			timer.Interval = 20;
			timer.Tick += (sender, e) =>
			{
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
				{
					Type type = box.GetType();
					messages.Add((string)type.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
					MessageBoxButtons buttons = (MessageBoxButtons)type.GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
					box.DialogResult = buttons == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK;
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			return messages;
		}

		/// <summary>
		/// Pumps the screen's messages until the condition holds, as the screens that work on a
		/// thread need.
		/// </summary>
		protected static void WaitFor(Func<bool> condition)
		{
			DateTime end = DateTime.Now.AddSeconds(60);
			while (!condition())
			{
				Assert.True(DateTime.Now < end, "timed out");
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}
	}
}
