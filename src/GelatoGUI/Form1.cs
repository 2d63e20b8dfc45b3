namespace GelatoGUI
{
	/// <summary>
	/// The main window that GelatoMain.Main opens.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
	}
}
