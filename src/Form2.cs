using System.Windows.Forms;

namespace alllogfile
{
	/// <summary>
	/// Shown by Run while the log is uploaded, with the main window hidden.
	/// </summary>
	public class Form2 : Form
	{
		public Form2()
		{
			Label label1 = new Label();
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(20, 30);
			label1.Text = "Uploading the log file, please wait...";
			this.ClientSize = new System.Drawing.Size(300, 90);
			this.Controls.Add(label1);
			this.Name = "Form2";
			this.Text = "Uploading";
		}
	}
}
