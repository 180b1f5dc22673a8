/*
 * The tests drive Form1 through its controls, against one in-process TdsServer that all tests
 * share. Each test first rewrites the ini file, deletes the log and empties the server's rows. It
 * then seeds rows, writes a log, sets the date pickers and clicks a button. Finally it compares
 * the server's rows, as sorted strings, with the expected ones. The tests share the server and
 * fixed file paths, so parallel runs are turned off.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SqlServerStub;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace alllogfile.Tests
{
	/// <summary>
	/// Drives Form1 as a user does, against the SQL Server stand-in on the port of the program's
	/// connection string. The program's files go under the names its code gives them, which under
	/// Mono are file names in the working directory.
	/// </summary>
	public class Form1Tests
	{
		private const string Ini = "C:\\Program Files\\TaltaTor\\showroom.ini";
		private const string Log = "C:\\Program Files\\TaltaTor\\LOG.ALL";
		/// <summary>
		/// A static initializer runs once, so every test talks to the same listener and only the
		/// rows are reset between tests.
		/// </summary>
		private static readonly TdsServer Server = StartServer();

		private static TdsServer StartServer()
		{
			string source = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["etaltator"].ConnectionString).DataSource;
			TdsServer server = new TdsServer(int.Parse(source.Split(',')[1]));
			server.Start();
			return server;
		}

		public Form1Tests()
		{
			// Dealer 20345 and showroom 7 are the defaults that Row assumes.
			File.WriteAllText(Ini, "[Showroom Details]\r\nDealer=20345\r\nShowroom=7\r\n");
			File.Delete(Log);
			// The lock is the same one the server's Call takes, so clearing never overlaps a
			// procedure call.
			lock (Server.Rows)
				Server.Rows.Clear();
			// Run ends with Application.Exit, which leaves a quit pending on this thread; taking it
			// here keeps it from closing the next test's file chooser.
			Application.DoEvents();
		}

		private static Form1 Open()
		{
			Form1 form = new Form1();
			form.Show();
			return form;
		}

		private static T Get<T>(Form form, string name) where T : Control
		{
			// Find searches all nested controls. Indexing [0] throws when no control has the name,
			// and the cast throws when the control has another type.
			return (T)form.Controls.Find(name, true)[0];
		}

		private static IEnumerable<Control> All(Control parent)
		{
			// Flattens the tree depth-first, so controls nested inside a dialog's panels can be
			// found.
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
		}

		private static void Seed(int dealer, int showroom, string date)
		{
			lock (Server.Rows)
				Server.Rows.Add(new TrafficRow { Dealer = dealer, Showroom = showroom, Date = DateTime.Parse(date), Indiq = 1, Count = 3 });
		}

		private static string[] Rows()
		{
			lock (Server.Rows)
				return Server.Rows.Select(r => r.ToString()).OrderBy(r => r).ToArray();
		}

		private static string Row(string date, int counter, int count, int dealer = 20345, int showroom = 7)
		{
			// The text must match TrafficRow.ToString exactly, including the seconds in the date.
			return "dealer " + dealer + ", showroom " + showroom + ", " + date + ", counter " + counter + ", count " + count;
		}

		private static void AssertRows(params string[] expected)
		{
			// Both sides are sorted the same way, so the order in which the server stored rows
			// does not matter.
			Assert.Equal(expected.OrderBy(r => r).ToArray(), Rows());
		}

		[Fact]
		public void StartShowsTheIniIds()
		{
			Form1 form = Open();
			Assert.Equal("20345", Get<TextBox>(form, "dl").Text);
			Assert.Equal("7", Get<TextBox>(form, "sh").Text);
		}

		[Fact]
		public void StartDateSetsTheSectionAndMovesTheEndDateIntoItsYear()
		{
			Form1 form = Open();
			Get<DateTimePicker>(form, "dateTimePicker1").Value = new DateTime(2008, 2, 29);
			Get<DateTimePicker>(form, "dateTimePicker2").Value = new DateTime(2009, 3, 1);
			Assert.Equal("D2009", Get<TextBox>(form, "textBox2").Text);
			Assert.Equal(new DateTime(2009, 2, 28), Get<DateTimePicker>(form, "dateTimePicker1").Value);
		}

		[Fact]
		public void DeleteRemovesTheRangeOfTheDealerAndShowroomOnly()
		{
			Seed(20345, 7, "2009-01-01 00:00");
			Seed(20345, 7, "2009-05-14 00:00");
			Seed(20345, 7, "2009-05-14 08:00");
			Seed(20345, 8, "2009-03-10 08:00");
			Seed(11111, 7, "2009-03-10 08:00");
			Form1 form = Open();
			Get<Button>(form, "button2").PerformClick();
			Assert.Contains("SUCCESS", Get<TextBox>(form, "textBox3").Text);
			// The expected survivors show the delete removed only the two 20345/7 rows inside the
			// default range. The rows of the other showroom and the other dealer stay.
			AssertRows(Row("2009-05-14 08:00:00", 1, 3), Row("2009-03-10 08:00:00", 1, 3, 20345, 8), Row("2009-03-10 08:00:00", 1, 3, 11111));
		}

		[Fact]
		public void RunDeletesTheRangeThenUploadsTheSectionsDataLines()
		{
			Seed(20345, 7, "2009-03-10 08:00");
			Seed(20345, 7, "2009-06-01 08:00");
			File.WriteAllText(Log, string.Join("\r\n",
				"D2008:", "a counter", "040\t08:00\t099",
				"D2009:", "a counter",
				"030\t23:00\t011", "031\t00:00\t012", "119\t00:00\t013", "120\t00:00\t014",
				"041\t08:00", "Xabcd", "040\t08:00\t000", "040\t09:00\t999", "040\t10:00\t255", "040\t11:00\tE01",
				"b counter", "040\t12:00\t016", "050\t08:00\t015"));
			Form1 form = Open();
			Get<DateTimePicker>(form, "dateTimePicker2").Value = new DateTime(2009, 2, 1);
			Get<DateTimePicker>(form, "dateTimePicker1").Value = new DateTime(2009, 4, 30);
			Get<Button>(form, "button3").PerformClick();
			// Day numbers count from zero at January 1, so 031 is February 1 and 119 is April 30.
			// Day 030 (January 31) and 120 (May 1) fall outside the range, and D2008 is another
			// section. Lines without a count, and counts 000, 999, 255 and E01, give no row. Under
			// "b counter" rows get counter 2. The 2009-03-10 row lies in the range, so it is
			// deleted.
			AssertRows(Row("2009-06-01 08:00:00", 1, 3),
				Row("2009-02-01 00:00:00", 1, 12), Row("2009-04-30 00:00:00", 1, 13),
				Row("2009-02-10 12:00:00", 2, 16), Row("2009-02-20 08:00:00", 2, 15));
		}

		[Fact]
		public void RunThrowsACallTheServerRejectsInsteadOfRetryingIt()
		{
			File.WriteAllText(Log, "D2009:\r\n040\t08:00\t012\r\n");
			lock (Server.Rows)
				Server.Procedures.Remove("update_traffic1_auto");
			// A retried call would succeed once the procedure is back.
			Thread restore = new Thread(() => { Thread.Sleep(2000); lock (Server.Rows) Server.Procedures.Add("update_traffic1_auto"); });
			restore.Start();
			Form1 form = Open();
			Assert.Throws<SqlException>(() => Get<Button>(form, "button3").PerformClick());
			// After the join, the procedure exists again, so an empty table shows the rejected
			// call was not repeated.
			restore.Join();
			AssertRows();
		}

		[Theory]
		[InlineData(2008, "120", "215", "365")]
		[InlineData(2009, "119", "214", "364")]
		public void RunDatesTheMonthEndsOfLeapAndCommonYears(int year, string april30, string august3, string december31)
		{
			// In leap 2008, day 120 is April 30 and 365 is December 31. In 2009, both are one
			// lower.
			File.WriteAllText(Log, "D" + year + ":\r\na counter\r\n" + april30 + "\t00:00\t001\r\n" + august3 + "\t00:00\t002\r\n" + december31 + "\t00:00\t003\r\n");
			Form1 form = Open();
			Get<DateTimePicker>(form, "dateTimePicker2").Value = new DateTime(year, 1, 1);
			Get<DateTimePicker>(form, "dateTimePicker1").Value = new DateTime(year, 12, 31);
			Get<Button>(form, "button3").PerformClick();
			AssertRows(Row(year + "-04-30 00:00:00", 1, 1), Row(year + "-08-03 00:00:00", 1, 2), Row(year + "-12-31 00:00:00", 1, 3));
		}

		[Fact]
		public void RunWithoutTheLogBrowsesForOne()
		{
			Seed(20345, 7, "2009-03-10 08:00");
			string chosen = Path.GetFullPath("chosen.all");
			File.WriteAllText(chosen, "D2009:\r\nb counter\r\n041\t08:00\t1\r\n040\t08:00\t017\r\n");
			Form1 form = Open();
			// This Windows Forms timer ticks on the UI thread while the modal file dialog pumps
			// messages. It types the path into the dialog and presses Open, which lets
			// PerformClick below return.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
				if (dialog == null)
					return;
				timer.Stop();
				IEnumerable<Control> controls = All(dialog);
				controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = chosen;
				// Removing "&" drops the mnemonic marker from the button's text.
				controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
			};
			timer.Start();
			Get<Button>(form, "button3").PerformClick();
			AssertRows(Row("2009-02-10 08:00:00", 2, 17));
		}

		[Fact]
		public void StartWithAutoUploadsTheSectionAtLoad()
		{
			File.WriteAllText(Log, "D2009:\r\n040\t08:00\t999\r\n040\t09:00\t000\r\n041\t08:00\t1\r\n040\t10:00\t012\r\n");
			using (Process program = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "alllogfile.exe") + "\" /auto") { UseShellExecute = false }))
			{
				// Polls for up to 300 × 100 ms = 30 s until the first row arrives. It then waits
				// 500 ms more, so any further uploads would also be counted.
				for (int i = 0; i < 300 && Rows().Length == 0; i++)
					Thread.Sleep(100);
				Thread.Sleep(500);
				if (!program.HasExited)
					program.Kill();
			}
			// Only 040 10:00 012 becomes a row; counts 999, 000 and the one-digit 1 give none.
			AssertRows(Row("2009-02-10 10:00:00", 1, 12));
		}
	}
}
