/*
 * Runs pnputil to add and install a driver package from a fixed .inf path, then shows the tool's
 * combined standard output and error text in a message box. If any step throws, such as starting
 * the process, only the exception message is shown.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Sgx_Install
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                Process p = new Process();
                ProcessStartInfo psi = new ProcessStartInfo();

                string path = @"C:\Program Files (x86)\GIGABYTE\SGX\sgx_psw.inf";

                psi.FileName = "pnputil.exe";
                psi.Arguments = "/add-driver \"" + path + "\" /install";
                psi.CreateNoWindow = false;
                // Redirecting the streams below requires UseShellExecute to be false.
                psi.UseShellExecute = false;
                psi.RedirectStandardError = true;
                psi.RedirectStandardOutput = true;

                p.StartInfo = psi;
                p.Start();
                // Reading both streams to the end before WaitForExit keeps a full pipe from blocking
                // both processes.
                var error = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                // Standard output comes first, then error text; Result waits for the background
                // error read to finish.
                MessageBox.Show(output + error.Result, "SGX Install");

                p.WaitForExit();


            }catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
