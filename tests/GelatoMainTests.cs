/*
 * Runs the program's entry point with a registry DPI value set per case, closes each form once the
 * message loop goes idle, and checks which forms opened.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

/// <summary>
/// Runs the program's real start with the DPI value each case sets and records each form that opens.
/// </summary>
public class GelatoMainTests
{
	const string FontDPI = @"Software\Microsoft\Windows NT\CurrentVersion\FontDPI";

	static GelatoMainTests()
	{
		// Points Mono's registry at a fresh temp folder, so the keys written below stay out of the
		// machine's registry.
		System.Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName()));
	}

	static List<Form> Start(object logPixels)
	{
		// With false, a missing key is no error; clearing it keeps one case's value out of the
		// next.
		Registry.LocalMachine.DeleteSubKeyTree(FontDPI, false);
		if (logPixels != null)
		{
			Registry.LocalMachine.CreateSubKey(FontDPI).SetValue("LogPixels", logPixels);
		}
		List<Form> opened = new List<Form>();
		System.EventHandler closeOpenForms = (sender, e) =>
		{
			foreach (Form form in Application.OpenForms)
			{
				// Each form is recorded and closed only once; closing through BeginInvoke lets the
				// loop end so the entry point returns.
				if (!opened.Contains(form))
				{
					opened.Add(form);
					form.BeginInvoke((MethodInvoker)form.Close);
				}
			}
		};
		Application.Idle += closeOpenForms;
		typeof(GelatoGUI.Form1).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
		Application.Idle -= closeOpenForms;
		return opened;
	}

	[Theory]
	[InlineData(null)]
	[InlineData(0x60)]
	[InlineData("120")]
	public void StartOpensOnlyTheMainWindow(object logPixels)
	{
		Assert.IsType<GelatoGUI.Form1>(Assert.Single(Start(logPixels)));
	}

	[Fact]
	public void UnsupportedDpiShowsOnlyTheErrorBox()
	{
		// The int 120 is expected to fail, while the string "120" above opens the main window.
		Assert.Equal("Error: Unsupported DPI Setting", Assert.Single(Start(120)).Text);
	}
}
