/*
 * Launches the Sgx_Install entry point under a given PATH and reads back the title and private
 * message text of the first form it opens.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class ProgramTests
{
    static readonly string SystemPath = Environment.GetEnvironmentVariable("PATH");

    static string[] Run(string path)
    {
        Environment.SetEnvironmentVariable("PATH", path);
        string[] box = new string[2];
        // A Forms timer ticks through the message loop, so the handler runs only while the invoked
        // entry point is processing messages.
        Timer timer = new Timer { Enabled = true };
        timer.Tick += (s, e) =>
        {
            Form form = Application.OpenForms[0];
            box[0] = form.Text;
            box[1] = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            timer.Stop();
            form.Close();
        };
        // The single null element becomes the args parameter of the entry point.
        Assembly.Load("Sgx_Install").EntryPoint.Invoke(null, new object[1]);
        return box;
    }

    [Fact]
    public void InstallShowsPnputilOutput()
    {
        // Stubs come first on PATH so their pnputil is found before any system one.
        string[] box = Run(System.IO.Path.GetFullPath("../../../../stubs") + ":" + SystemPath);
        Assert.Equal("SGX Install", box[0]);
        Assert.Equal("Adding driver package: sgx_psw.inf\nDriver package installed on matching devices.\n", box[1]);
    }

    [Fact]
    public void MissingPnputilShowsStartFailure()
    {
        // Error 2 is the Win32 file-not-found code, so the message must report that the process
        // could not start.
        Assert.Contains(new System.ComponentModel.Win32Exception(2).Message, Run(SystemPath)[1]);
    }
}
