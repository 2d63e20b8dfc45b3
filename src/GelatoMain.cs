/*
 * Starts the application, but first reads the machine's font DPI from the registry; if it is set
 * to anything other than 96 it shows an error and exits, and otherwise it runs the main form.
 */
using System;
using Microsoft.Win32;

namespace Agilent.N5530S
{
	public class GelatoMain 
	{
		static GelatoGUI.Form1 frmMain;

		private GelatoMain()
		{

		}

		[STAThread]
		static void Main(string[] args) 
		{
			
			RegistryKey DPIKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\FontDPI");
			object logPixels = DPIKey == null ? null : DPIKey.GetValue("LogPixels");
			DPIKey?.Close();

			// A missing key or a non-integer value skips the check and startup continues; only an
			// integer other than 96 stops it.
			if (logPixels is int && (int)logPixels != 0x0060)
			{
				string notice = " Agilent N5530S is not compatible with your computer's current DPI setting.\nTo run this software, please adjust your DPI setting:\n1) Right-click on your desktop and select Properties.\n2) Click the Settings tab.\n3) Click the Advanced button.\n4) Change the DPI setting to Normal Size (96 DPI).\n5) Click OK. You may need to reboot your computer for the changes to take effect.";
				System.Windows.Forms.MessageBox.Show(notice, "Error: Unsupported DPI Setting", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); 
				return;
			}

			frmMain = new GelatoGUI.Form1();
 			// Run blocks until the form closes, so Main ends when the form does.
 			System.Windows.Forms.Application.Run(frmMain);

		}
	}
}
