using System;
using System.Windows.Forms;

namespace alllogfile
{
	static class Program
	{
		/// <summary>
		/// Application entry point.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// Visual styles must be enabled before the first form and its controls are created.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// Starting with the argument /auto uploads the log at load.
			Application.Run(new Form1() { Auto = Array.IndexOf(args, "/auto") >= 0 });
		}
	}
}
