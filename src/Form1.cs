/*
 * Uploads per-day counts from a tab-separated log to SQL Server through stored procedures. A run
 * from Run or the file picker first deletes the dealer's and showroom's rows between the start
 * date (dateTimePicker2) and the End Date (dateTimePicker1). It then reads the log line by line: a
 * header line whose first five characters equal textBox2 (such as "D2009") opens a section. Each
 * qualifying digit-led line inside that section passes through get_traffic and getdate to
 * Update_databd, which calls a stored procedure when the entry's date falls in range. The year in
 * textBox2 drives both the section matching and the day-to-date conversion, and the date pickers
 * keep it in step. The inSection, indiq, con and command fields are shared across these calls, and
 * the whole run blocks the UI thread.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using System.Configuration;

namespace alllogfile
{
	public partial class Form1 : Form
	{
		/******INIT VAR*****/
		private string date;
		/// <summary>
		/// Set by a header line that matches textBox2 and cleared by any other new header; data
		/// lines are uploaded only while it is true. As a field, its value carries from one pass
		/// over a file into the next pass in the same session.
		/// </summary>
		private bool inSection = false;
		/// <summary>
		/// con and command are replaced with new objects on every Delete_databd and Update_databd
		/// call, so only the latest pair is held here.
		/// </summary>
		private SqlConnection con;
		private SqlCommand command;
		/// <summary>
		/// Set by Program from the command-line arguments before the form loads, and read once in
		/// Form1_Load.
		/// </summary>
		internal bool Auto = false;
		/// <summary>
		/// Read from the application configuration when the form is constructed; if no entry has
		/// this name, the indexer returns null and reading ConnectionString throws during
		/// construction.
		/// </summary>
		private string connectionString = ConfigurationManager.ConnectionStrings["etaltator"].ConnectionString;
		private int indiq = 1;
		/// <summary>
		/// Fixed log path used by Run and by the automatic pass at load; Run falls back to the file
		/// picker when no file is at this path.
		/// </summary>
		private string logFile = "C:\\Program Files\\TaltaTor\\LOG.ALL";
		/******END VAR******/

		public Form1()
		{
			// Field initializers, including the connection-string lookup, have already run before
			// this builds the designer controls.
			InitializeComponent();
		}

		/*** Start Function ***/
		//count lines in file
		static Int64 CountLinesInFile(string f)
		{
			// Reads the whole file once just to count lines, so the callers can loop a fixed
			// number of times; an empty file gives 0. The callers read through a separate reader,
			// so the count matches what they read only if the file does not change between the two
			// reads.
			Int64 count = 0;
			using (StreamReader r = new StreamReader(f))
			{
				string line;
				while ((line = r.ReadLine()) != null)
				{
					count++;
				}
			}
			return count;
		}

		//get date by julian day
		private string getdate(string julian)
		{
			// The day number must be numeric or Convert throws. It is shifted up by one so that 0
			// maps to January 1. The year comes from characters 1 to 4 of textBox2, so "D2009"
			// gives 2009. The result has a two-digit month, an unpadded day and a trailing space,
			// so get_traffic can append the next field directly.
			int da = Convert.ToInt32(julian);
			da++;
			// Example: julian "0" gives da 1 and "01/1/2009 "; julian "30" gives da 31 and
			// "01/31/2009 ".
			if (da <= 31)
				date = ("01" + "/" + Convert.ToString(da) + "/" + textBox2.Text.Substring(1, 4) + " ");
			else
			{
				// leap year
				if ((Convert.ToInt32(textBox2.Text.Substring(1, 4)) % 4 == 0))
				{
					// Every year divisible by 4 takes this table, where each branch subtracts the
					// days before its month: 31 for February, 60 for March, and so on. Example for
					// 2008: julian "59" gives da 60, and 60 - 31 = 29 gives "02/29/2008 ". Julian
					// "60" gives da 61, which fails the February test, and 61 - 60 = 1 gives
					// "03/1/2008 ".
					if (((da - 31) <= 29))
					{
						da -= 31; if (da == 0) da++;
						date = ("02" + "/" + Convert.ToString(da) + "/" + textBox2.Text.Substring(1, 4) + " ");
					}
					else if (((da - 60) <= 31))
					{
						da -= 60; if (da == 0) da++;
						date = ("03" + "/" + Convert.ToString(da) + "/" + textBox2.Text.Substring(1, 4) + " ");
					}
					else if (((da - 91) <= 30))
					{
						da -= 91; if (da == 0) da++;
						date = ("04" + "/" + Convert.ToString(da) + "/" + textBox2.Text.Substring(1, 4) + " ");
					}
					else if (((da - 121) <= 31))
					{
						da -= 121; if (da == 0) da++;
						date = ("05" + "/" + Convert.ToString(da) + "/" + textBox2.Text.Substring(1, 4) + " ");
					}
					else if (((da - 152) <= 30))
					{
						da -= 152; if (da == 0) da++;
						date = ("06" + "/" + Convert.ToString(da) + "/" + textBox2.Text.Substring(1, 4) + " ");
					}
					else if (((da - 182) <= 31))
					{
						da -= 182; if (da == 0) da++;
						date = ("07" + "/" + Convert.ToString(da) + "/" + textBox2.Text.Substring(1, 4) + " ");
					}
					else if (((da - 213) <= 31))
					{
						da -= 213; if (da == 0) da++;
						date = ("08" + "/" + Convert.ToString(da) + "/" + textBox2.Text.Substring(1, 4) + " ");
					}
					else if (((da - 244) <= 30))
					{
						da -= 244; if (da == 0) da++;
						date = ("09" + "/" + Convert.ToString(da) + "/" + textBox2.Text.Substring(1, 4) + " ");
					}
					else if (((da - 274) <= 31))
					{
						da -= 274; if (da == 0) da++;
						date = ("10" + "/" + Convert.ToString(da) + "/" + textBox2.Text.Substring(1, 4) + " ");
					}
					else if (((da - 305) <= 30))
					{
						da -= 305; if (da == 0) da++;
						date = ("11" + "/" + Convert.ToString(da) + "/" + textBox2.Text.Substring(1, 4) + " ");
					}
					else if (((da - 335) <= 31))
					{
						da -= 335; if (da == 0) da++;
						date = ("12" + "/" + Convert.ToString(da) + "/" + textBox2.Text.Substring(1, 4) + " ");
					}
				}
				//end leap year
				else
				{
					// Same table with a 28-day February, so every later offset is one smaller.
					// Example for 2009: julian "58" gives da 59, and 59 - 31 = 28 gives
					// "02/28/2009 ". Julian "59" gives da 60 and "03/1/2009 ".
					if ((da - 31) <= 28)
					{
						da -= 31; if (da == 0) da++;
						date = ("02" + "/" + Convert.ToString(da) + "/" + textBox2.Text.Substring(1, 4) + " ");
					}
					else if (((da - 59) <= 31))
					{
						da -= 59; if (da == 0) da++;
						date = ("03" + "/" + Convert.ToString(da) + "/" + textBox2.Text.Substring(1, 4) + " ");
					}
					else if (((da - 90) <= 30))
					{
						da -= 90; if (da == 0) da++;
						date = ("04" + "/" + Convert.ToString(da) + "/" + textBox2.Text.Substring(1, 4) + " ");
					}
					else if (((da - 120) <= 31))
					{
						da -= 120; if (da == 0) da++;
						date = ("05" + "/" + Convert.ToString(da) + "/" + textBox2.Text.Substring(1, 4) + " ");
					}
					else if (((da - 151) <= 30))
					{
						da -= 151; if (da == 0) da++;
						date = ("06" + "/" + Convert.ToString(da) + "/" + textBox2.Text.Substring(1, 4) + " ");
					}
					else if (((da - 181) <= 31))
					{
						da -= 181; if (da == 0) da++;
						date = ("07" + "/" + Convert.ToString(da) + "/" + textBox2.Text.Substring(1, 4) + " ");
					}
					else if (((da - 212) <= 31))
					{
						da -= 212; if (da == 0) da++;
						date = ("08" + "/" + Convert.ToString(da) + "/" + textBox2.Text.Substring(1, 4) + " ");
					}
					else if (((da - 243) <= 30))
					{
						da -= 243; if (da == 0) da++;
						date = ("09" + "/" + Convert.ToString(da) + "/" + textBox2.Text.Substring(1, 4) + " ");
					}
					else if (((da - 273) <= 31))
					{
						da -= 273; if (da == 0) da++;
						date = ("10" + "/" + Convert.ToString(da) + "/" + textBox2.Text.Substring(1, 4) + " ");
					}
					else if (((da - 304) <= 30))
					{
						da -= 304; if (da == 0) da++;
						date = ("11" + "/" + Convert.ToString(da) + "/" + textBox2.Text.Substring(1, 4) + " ");
					}
					else if (((da - 334) <= 31))
					{
						da -= 334; if (da == 0) da++;
						date = ("12" + "/" + Convert.ToString(da) + "/" + textBox2.Text.Substring(1, 4) + " ");
					}
				}
			}
			// When da is past the last branch (above 365, or above 366 in a leap year), no branch
			// assigns date. It then still holds the text from the previous call, or null on the
			// first call.
			return date;
		}

		private void get_traffic(string traffic)
		{
			// Field 0 is the day number for getdate, field 1 is appended to that date text before
			// parsing, and field 2 is parsed as the count. A line with fewer than three
			// tab-separated fields throws IndexOutOfRangeException on the next line.
			string[] split = traffic.Split(new Char[] { '\t' });
			// The End Date goes as the picker's display text, and Update_databd parses it back
			// with Convert.ToDateTime.
			Update_databd(connectionString, dl.Text, sh.Text, getdate(split[0]) + split[1], dateTimePicker1.Text, split[2]);
		}

		private void Delete_databd(string connect, string dealer_id, string showroom_id, string date, string dateend)
		{
			// The start and end dates arrive as picker text and are parsed with the current
			// culture's rules. Non-numeric dealer or showroom text throws while the parameters are
			// added, before the connection is opened.
			con = new SqlConnection(connect);
			command = new SqlCommand("delete_trafic_auto", con);
			command.CommandType = CommandType.StoredProcedure;
			command.Parameters.Add("@dealer_id", SqlDbType.Int).Value = Convert.ToInt32(dealer_id);
			command.Parameters.Add("@showroom_id", SqlDbType.Int).Value = Convert.ToInt32(showroom_id);
			command.Parameters.Add("@StartDATE", SqlDbType.DateTime).Value = Convert.ToDateTime(date);
			command.Parameters.Add("@EndDATE", SqlDbType.DateTime).Value = Convert.ToDateTime(dateend);
			// 180 seconds here, against 100 seconds for each upload call.
			command.CommandTimeout = 180;
			con.Open();
			// A connection or procedure error propagates out of the click handler that called
			// this, after the connection is closed.
			int rows;
			try
			{
				rows = command.ExecuteNonQuery();
			}
			finally
			{
				con.Close();
			}
			//if success
			if (rows == -1)
			{
				// Reached only when ExecuteNonQuery returned -1; any actual row count, 0 included,
				// goes to the failure text.
				textBox3.Text = textBox3.Text + "Create new user SUCCESS! \r\n";
			}
			//if not success
			else
			{
				textBox3.Text = textBox3.Text + "Create new user FAILED! \r\n";
			}
		}

		private void Update_databd(string connect, string dealer_id, string showroom_id, string date, string dateend, string value)
		{
			// rows is assigned only inside the try block below. The loop exits through break only
			// after that assignment completes, so rows always holds a value when it is read after
			// the loop.
			int rows;
			// Only entries from the start date (dateTimePicker2) through the End Date, both
			// inclusive, are uploaded. Anything else is skipped without a message.
			if ((Convert.ToDateTime(date) >= Convert.ToDateTime(dateTimePicker2.Text)))
			{
				if ((Convert.ToDateTime(date) <= Convert.ToDateTime(dateend)))
				{
					// A new connection and command are built for each entry, so each uploaded line
					// opens and closes its own connection.
					con = new SqlConnection(connect);
					//setup store procedure
					command = new SqlCommand("update_traffic1_auto", con);
					command.CommandType = CommandType.StoredProcedure;
					//add parameter
					command.Parameters.Add("@dealer_id", SqlDbType.Int).Value = Convert.ToInt32(dealer_id);
					command.Parameters.Add("@showroom_id", SqlDbType.Int).Value = Convert.ToInt32(showroom_id);
					command.Parameters.Add("@StartDATE", SqlDbType.DateTime).Value = Convert.ToDateTime(date);
					command.Parameters.Add("@count", SqlDbType.Int).Value = Convert.ToInt32(value);
					// This is the value set by the last 'a' or 'b' line in the section, or 1 if no
					// such line has appeared.
					command.Parameters.Add("@indiq", SqlDbType.Int).Value = indiq;
					command.CommandTimeout = 100;
					// A failed call closes the connection and, after a busy wait, is tried again,
					// unless the server rejected the call itself (severity 16 or lower, such as a
					// missing procedure or a bad parameter): that error comes back on every retry,
					// so it is thrown. A timeout, a deadlock or a lost connection is retried.
					while (true)
					{
						// The loop has no retry count and ends only on success or on a thrown
						// error. An exception that is not a SqlException is also retried.
						try
						{
							//connect DB for insert
							con.Open();
							rows = command.ExecuteNonQuery();
							con.Close();
						}
						catch (Exception ex)
						{
							con.Close();
							// Number -2 and number 1205 are kept out of the throw even at class 16
							// or below.
							if (ex is SqlException sql && sql.Class <= 16 && sql.Number != -2 && sql.Number != 1205)
								throw;
							// Sleep(100000) runs 100000 * 100000 + 100000 empty iterations, about
							// ten billion, before the next attempt.
							Sleep(100000);
							continue;
						}
						break;
					}
					//if insert success
					if (rows == -1)
					{
						textBox3.Text = textBox3.Text + "Create new user SUCCESS! \r\n";
					}
					//if not success
					else
					{
						textBox3.Text = textBox3.Text + "Create new user FAILED! \r\n";
					}
					// Sleep(10000) runs 100,010,000 empty iterations after each uploaded entry,
					// which spaces successive calls apart and keeps the UI thread busy meanwhile.
					Sleep(10000);
				}
			}
		}

		/*** End function ***/
		#region button
		private void Form1_Load(object sender, EventArgs e)
		{
			// The ini values replace the designer defaults in dl and sh on every start, before the
			// automatic pass or any button uses them.
			IniFile ini = new IniFile("C:\\Program Files\\TaltaTor\\showroom.ini");
			dl.Text = ini.GetSetting("Showroom Details", "Dealer");
			sh.Text = ini.GetSetting("Showroom Details", "Showroom");
			// This pass runs inside Load, before the window is first shown, and differs from Run:
			// no delete is issued first and indiq keeps its current value. Lines starting with
			// 'a', 'b' or 'c' do nothing, the form stays visible, and the application keeps
			// running afterwards.
			if (Auto)
			{
				TextReader tr = new StreamReader(logFile);
				// The loop is bounded by this count rather than by ReadLine returning null, so
				// each ReadLine in it returns a line as long as the file is unchanged.
				Int64 linecount = CountLinesInFile(logFile);
				// A single space never equals a five-character header, so the first matching
				// header always opens a section.
				string lastSection = " ";
				// The reader is closed when the loop ends, or when a line's upload throws.
				using (tr)
				for (Int64 i = 1; i <= linecount; i++)
				{
					string line = tr.ReadLine();
					// Lines of four characters or fewer are ignored, which also keeps the line[4]
					// read below in range.
					if (line != "" & line.Length > 4)
					{
						switch (line[0])
						{
							case '0':
							case '1':
							case '2':
							case '3':
							case '4':
							case '5':
							case '6':
							case '7':
							case '8':
							case '9':
								// && stops at the first false test, so Length > 12 guards
								// Substring(10, 3), which needs at least 13 characters. A line
								// with "000", "999" or "255" at index 10, or with 'E' there, is
								// skipped even inside a section.
								if (line[4] != ':' && line.Length > 12
									&& line.Substring(10, 3) != "000" && line[10] != 'E'
									&& line.Substring(10, 3) != "999"
									&& line.Substring(10, 3) != "255"
									&& inSection)
								{
									get_traffic(line);
								}
								break;
							default:
								// A header starts with anything other than a digit, 'a', 'b' or
								// 'c' and has ':' at index 5. A header equal to lastSection is
								// ignored and leaves inSection as it was. Trace with textBox2
								// "D2009": "D2008:" closes the section, "D2009:" opens it and sets
								// lastSection, and "D2010:" closes it. A second "D2009:" is then
								// ignored, so the section stays closed.
								if (line[0] != 'a' && line[0] != 'b' && line[0] != 'c'
									&& line.Length > 5 && line[5] == ':'
									&& line.Substring(0, 5) != lastSection)
								{
									if (line.Substring(0, 5) == textBox2.Text)
									{
										inSection = true;
										lastSection = line.Substring(0, 5);
										// Each opened section header is echoed to the Information
										// box.
										textBox3.Text += line + "\r\n";
									}
									else
									{
										inSection = false;
									}
								}
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// This runs the same delete-then-upload sequence as Run, on a file the user chooses.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			openFileDialog1.Filter = "Rich Text Files (*.all)|*.ALL|All files (*.*)|*.*";
			openFileDialog1.CheckFileExists = true;
			openFileDialog1.InitialDirectory = Application.StartupPath;

			if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{

				TextReader tr = new StreamReader(openFileDialog1.FileName);
				Int64 linecount = CountLinesInFile(openFileDialog1.FileName);
				string lastSection = " ";
				// The delete over the picker range runs before the chosen file is read; if it
				// throws, the handler stops and nothing is uploaded.
				button2_Click(sender, e);
				// The reader is closed when the loop ends, or when a line's upload throws.
				using (tr)
				for (Int64 i = 1; i <= linecount; i++)
				{
					string line = tr.ReadLine();
					if (line != "" & line.Length > 4)
					{
						switch (line[0])
						{
							case '0':
								// Each digit case from '0' to '9' applies, as nested ifs, the same
								// tests that the automatic pass combines with &&.
								if (line[4] != ':' && line.Length > 12)
								{
									if (line.Substring(10, 3) != "000")
									{
										if (line[10] != 'E')
										{
											if (line.Substring(10, 3) != "999")
											{
												if (line.Substring(10, 3) != "255")
												{
													if (inSection)
													{
														get_traffic(line);
													}

												}
											}
										}
									}
								}
								break;
							case '1':
								if (line[4] != ':' && line.Length > 12)
								{
									if (line.Substring(10, 3) != "000")
									{
										if (line[10] != 'E')
										{
											if (line.Substring(10, 3) != "999")
											{
												if (line.Substring(10, 3) != "255")
												{
													if (inSection)
													{
														get_traffic(line);
													}

												}
											}
										}
									}
								}
								break;
							case '2':
								if (line[4] != ':' && line.Length > 12)
								{
									if (line.Substring(10, 3) != "000")
									{
										if (line[10] != 'E')
										{
											if (line.Substring(10, 3) != "999")
											{
												if (line.Substring(10, 3) != "255")
												{
													if (inSection)
													{
														get_traffic(line);
													}
												}
											}

										}
									}
								}
								break;
							case '3':
								if (line[4] != ':' && line.Length > 12)
								{
									if (line.Substring(10, 3) != "000")
									{
										if (line[10] != 'E')
										{
											if (line.Substring(10, 3) != "999")
											{
												if (line.Substring(10, 3) != "255")
												{
													if (inSection)
													{
														get_traffic(line);
													}
												}
											}
										}
									}
								}
								break;
							case '4':
								if (line[4] != ':' && line.Length > 12)
								{
									if (line.Substring(10, 3) != "000")
									{
										if (line[10] != 'E')
										{
											if (line.Substring(10, 3) != "999")
											{
												if (line.Substring(10, 3) != "255")
												{
													if (inSection)
													{
														get_traffic(line);
													}
												}
											}
										}
									}
								}
								break;
							case '5':
								if (line[4] != ':' && line.Length > 12)
								{
									if (line.Substring(10, 3) != "000")
									{
										if (line[10] != 'E')
										{
											if (line.Substring(10, 3) != "999")
											{
												if (line.Substring(10, 3) != "255")
												{
													if (inSection)
													{
														get_traffic(line);
													}
												}
											}
										}
									}
								}
								break;
							case '6':
								if (line[4] != ':' && line.Length > 12)
								{
									if (line.Substring(10, 3) != "000")
									{
										if (line[10] != 'E')
										{
											if (line.Substring(10, 3) != "999")
											{
												if (line.Substring(10, 3) != "255")
												{
													if (inSection)
													{
														get_traffic(line);
													}
												}
											}
										}
									}
								}
								break;
							case '7':
								if (line[4] != ':' && line.Length > 12)
								{
									if (line.Substring(10, 3) != "000")
									{
										if (line[10] != 'E')
										{
											if (line.Substring(10, 3) != "999")
											{
												if (line.Substring(10, 3) != "255")
												{
													if (inSection)
													{
														get_traffic(line);
													}
												}
											}
										}
									}
								}
								break;
							case '8':
								if (line[4] != ':' && line.Length > 12)
								{
									if (line.Substring(10, 3) != "000")
									{
										if (line[10] != 'E')
										{
											if (line.Substring(10, 3) != "999")
											{
												if (line.Substring(10, 3) != "255")
												{
													if (inSection)
													{
														get_traffic(line);
													}
												}
											}
										}
									}
								}
								break;
							case '9':
								if (line[4] != ':' && line.Length > 12)
								{
									if (line.Substring(10, 3) != "000")
									{
										if (line[10] != 'E')
										{
											if (line.Substring(10, 3) != "999")
											{
												if (line.Substring(10, 3) != "255")
												{
													if (inSection)
													{
														get_traffic(line);
													}
												}
											}
										}
									}
								}
								break;
							default: // the first part
								{
									if ((line[0] != 'a') & (line[0] != 'b') & (line[0] != 'c'))
									{
										if (line.Length > 5)
										{
											if (line[5] == ':')
											{
												if (line.Substring(0, 5) != lastSection)
												{
													if ((line.Substring(0, 5) == textBox2.Text))
													{
														inSection = true;
														// Opening a section hides the form; this method does
														// not make it visible again before Application.Exit.
														this.Visible = false;
														lastSection = line.Substring(0, 5);
														textBox3.Text += line + "\r\n";
													}
													else
													{
														inSection = false;
													}
												}
											}
										}
									}
									// This runs for every non-digit line while a section is open,
									// including the 'a' and 'b' lines that the header test skips;
									// a 'c' line changes nothing. The indiq set here applies to
									// the data lines that follow, until the next 'a' or 'b' line.
									if (inSection)
									{ //check number of the user
										if (line[0] == 'a')
											indiq = 1;
										if (line[0] == 'b')
											indiq = 2;

									}

								}
								break;
						}
					}
				}
				// After one pass over the chosen file, the application exits.
				Application.Exit();
			}
		}
		#endregion

		private void button2_Click(object sender, EventArgs e)
		{
			// Both dates go as picker display text, and Delete_databd parses them back. Run and
			// the file-picker path both start with this same delete.
			Delete_databd(connectionString, dl.Text, sh.Text, dateTimePicker2.Text, dateTimePicker1.Text);
		}

		private void button3_Click(object sender, EventArgs e)
		{
			// When no log is at the fixed path, Run hands over to the file picker instead.
			if (File.Exists(logFile))
			{
				button2_Click(sender, e);
				// Sleep(1000) runs 1,001,000 empty iterations between the delete and the first
				// read.
				Sleep(1000);
				TextReader tr = new StreamReader(logFile);
				Int64 linecount = CountLinesInFile(logFile);
				string lastSection = " ";
				// The bar's range is one step per thousand lines, and it advances one step every
				// thousand lines.
				progressBar1.Maximum = Convert.ToInt32(linecount / 1000);
				progressBar1.Minimum = 0;
				// The reader is closed when the loop ends, or when a line's upload throws.
				using (tr)
				for (Int64 i = 1; i <= linecount; i++)
				{
					string line = tr.ReadLine();
					if (i % 1000 == 0)
						progressBar1.Value += 1;
					if (line != "" & line.Length > 4)
					{
						switch (line[0])
						{
							case '0':
								if (line[4] != ':')
								{
									if (line.Length > 12)
									{
										if (line.Substring(10, 3) != "000")
										{
											if (line[10] != 'E')
											{
												if (line.Substring(10, 3) != "999")
												{
													if (line.Substring(10, 3) != "255")
													{
														if (inSection)
														{
															get_traffic(line);
														}
													}
												}
											}
										}
									}
								}
								break;
							case '1':
								if (line[4] != ':')
								{
									if (line.Length > 12)
									{
										if (line.Substring(10, 3) != "000")
										{
											if (line[10] != 'E')
											{
												if (line.Substring(10, 3) != "999")
												{
													if (line.Substring(10, 3) != "255")
													{
														if (inSection)
														{
															get_traffic(line);
														}
													}
												}
											}
										}
									}
								}
								break;
							case '2':
								if (line[4] != ':')
								{
									if (line.Length > 12)
									{
										if (line.Substring(10, 3) != "000")
										{
											if (line[10] != 'E')
											{
												if (line.Substring(10, 3) != "999")
												{
													if (line.Substring(10, 3) != "255")
													{
														if (inSection)
														{
															get_traffic(line);
														}
													}
												}
											}
										}
									}
								}
								break;
							case '3':
								if (line[4] != ':')
								{
									if (line.Length > 12)
									{
										if (line.Substring(10, 3) != "000")
										{
											if (line[10] != 'E')
											{
												if (line.Substring(10, 3) != "999")
												{
													if (line.Substring(10, 3) != "255")
													{
														if (inSection)
														{
															get_traffic(line);
														}
													}
												}
											}
										}
									}
								}
								break;
							case '4':
								if (line[4] != ':')
								{
									if (line.Length > 12)
									{
										if (line.Substring(10, 3) != "000")
										{
											if (line[10] != 'E')
											{
												if (line.Substring(10, 3) != "999")
												{
													if (line.Substring(10, 3) != "255")
													{
														if (inSection)
														{
															get_traffic(line);
														}
													}
												}
											}
										}
									}
								}
								break;
							case '5':
								if (line[4] != ':')
								{
									if (line.Length > 12)
									{
										if (line.Substring(10, 3) != "000")
										{
											if (line[10] != 'E')
											{
												if (line.Substring(10, 3) != "999")
												{
													if (line.Substring(10, 3) != "255")
													{
														if (inSection)
														{
															get_traffic(line);
														}
													}
												}
											}
										}
									}
								}
								break;
							case '6':
								if (line[4] != ':')
								{
									if (line.Length > 12)
									{
										if (line.Substring(10, 3) != "000")
										{
											if (line[10] != 'E')
											{
												if (line.Substring(10, 3) != "999")
												{
													if (line.Substring(10, 3) != "255")
													{
														if (inSection)
														{
															get_traffic(line);
														}
													}
												}
											}
										}
									}
								}
								break;
							case '7':
								if (line[4] != ':')
								{
									if (line.Length > 12)
									{
										if (line.Substring(10, 3) != "000")
										{
											if (line[10] != 'E')
											{
												if (line.Substring(10, 3) != "999")
												{
													if (line.Substring(10, 3) != "255")
													{
														if (inSection)
														{
															get_traffic(line);
														}
													}
												}
											}
										}
									}
								}
								break;
							case '8':
								if (line[4] != ':')
								{
									if (line.Length > 12)
									{
										if (line.Substring(10, 3) != "000")
										{
											if (line[10] != 'E')
											{
												if (line.Substring(10, 3) != "999")
												{
													if (line.Substring(10, 3) != "255")
													{
														if (inSection)
														{
															get_traffic(line);
														}
													}
												}
											}
										}
									}
								}
								break;
							case '9':
								if (line[4] != ':')
								{
									if (line.Length > 12)
									{
										if (line.Substring(10, 3) != "000")
										{
											if (line[10] != 'E')
											{
												if (line.Substring(10, 3) != "999")
												{
													if (line.Substring(10, 3) != "255")
													{
														if (inSection)
														{
															get_traffic(line);
														}
													}
												}
											}
										}
									}
								}
								break;
							default: // the first part
								{
									if ((line[0] != 'a') & (line[0] != 'b') & (line[0] != 'c'))
									{
										if (line.Length > 5)
										{
											if (line[5] == ':')
											{
												if (line.Substring(0, 5) != lastSection)
												{
													if ((line.Substring(0, 5) == textBox2.Text))
													{
														inSection = true;
														lastSection = line.Substring(0, 5);
														// Opening a section hides this form and shows a new
														// Form2. Later matching headers equal lastSection
														// and are ignored, so at most one Form2 is shown per
														// Run.
														this.Visible = false;
														new Form2().Show();
														textBox3.Text += line + "\r\n";
													}
													else
													{
														inSection = false;
													}
												}
											}
										}
									}
								}
								// While a section is open, 'a' and 'b' lines set indiq for the
								// data lines that follow.
								if (inSection)
								{ //check number of the user
									if (line[0] == 'a')
										indiq = 1;
									if (line[0] == 'b')
										indiq = 2;
									// The pause depends on the line's number, not on how many
									// entries were uploaded. A non-digit, in-section line whose
									// number is a multiple of 100 adds Sleep(10000), which is
									// 100,010,000 empty iterations. Digit-led data lines never
									// reach this test.
									if (i % 100 == 0)
										Sleep(10000);
								}
								break;
						}
					}
				}
				this.Visible = true;
				Application.Exit();
			}
			else
			{
				this.Visible = true;
				// With no log at the fixed path, this opens the file picker; cancelling the picker
				// returns without deleting or uploading anything.
				button1_Click(sender, e);

			}
		}
		#region run min func
		/// <summary>
		/// Busy wait of max * max iterations in the nested loops plus max more, all on the calling
		/// thread. The UI does not respond meanwhile, and the real duration depends on the machine.
		/// </summary>
		void Sleep(int max)
		{
			for (int x = 0; x < max; x++)
				for (int d = 0; d < max; d++)
				{ }
			for (int y = 0; y < max; y++)
			{ }
		}

		#endregion

		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// textBox2 is both the section name matched against headers and the year source for
			// getdate, so picking "D2012" makes both use 2012.
			textBox2.Text = comboBox1.Text;
			// This keeps the end date's month and day and moves it into the selected year
			// (February 29 becomes February 28 in a common year).
			dateTimePicker1.Value = dateTimePicker1.Value.Date.AddYears(Convert.ToInt32(textBox2.Text.Substring(1, 4)) - dateTimePicker1.Value.Year);
		}

		private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
		{
			// The start picker's year names the section to read, so any start date in 2010 selects
			// the "D2010" sections.
			textBox2.Text = "D" + dateTimePicker2.Value.Date.Year.ToString();
			// For example, picking 2010-03-01 with an end date of 5/14/2009 sets textBox2 to
			// "D2010" and the end date to 5/14/2010. An end date of February 29 moved into a year
			// that is not a leap year becomes February 28.
			dateTimePicker1.Value = dateTimePicker1.Value.Date.AddYears(dateTimePicker2.Value.Year - dateTimePicker1.Value.Year);
		}

	}
}
