/*
 * Starts the program either as a windowed application or as a command-line tool, depending on
 * whether any arguments were given. Main delegates to MainSwitch and turns any exception escaping
 * it into a logged fatal error with an optional detailed dialog. With no arguments, a splash form
 * is shown while a model is created and loaded, retrying after each ApplicationException for as
 * long as the user agrees. The loaded model is then handed to the main console form. With
 * arguments, the option values are read and either a report is built, help text is printed or
 * usage is printed.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using log4net;
using MibeNo.Foundation;
using MibeNoModel = MibeNo.Foundation.FirstResponseModel;
using HWND = System.IntPtr;

namespace MibeNo
{
	public class App
	{
		/// <summary>
		/// Logger named after the declaring type, App, and shared by every method here.
		/// </summary>
		private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			try
			{
				MainSwitch(args);
			}
			catch(Exception e)
			{
				log.Fatal(e);

				// The first dialog shows only the message; the full exception text, including the
				// stack trace, appears in a second box only if the user presses OK.
				if (DialogResult.OK == MessageBox.Show(e.Message + "\r\rPress Ok to see complete error information.", "Fatal Error", MessageBoxButtons.OKCancel, MessageBoxIcon.Error))
				{
					MessageBox.Show(e.ToString() + "\r\rThese details have been logged.  Please contact customer support.", "Fatal Error Details");
				}
			}
		}

		private static void MainSwitch(string[] args)
		{
			try
			{
				Arguments arguments = new Arguments(args);
				// An option counts as present when the indexer returns a non-null value; -? and -r
				// are tested for presence here, and the value of -r is read later.
				bool isHelp = (arguments["?"] != null);
				string add = arguments["a"];
				string update = arguments["u"];
				bool isReset = (arguments["r"] != null);

				// Any argument at all, even an unrecognized one, takes the console path; only an
				// empty argument list starts the GUI.
				if(args.Length==0)
				{
					SplashForm splashForm = null;
					splashForm = new SplashForm();
					splashForm.Show();
                    // Pumps pending messages so the splash form paints before the blocking model
                    // load starts.
                    Application.DoEvents();

					MibeNoModel model = null;
                    // Loops until a model is both created and refreshed; each failed attempt
                    // disposes the partial model and sets it to null, so a fresh one is built on
                    // the next pass.
                    while (model == null)
                    {
                        try
                        {
                            model = new MibeNoModel();
                            model.RefreshData(true);
                        }
                        catch (ApplicationException e)
                        {
                            if(splashForm != null)
                                splashForm.Close();
                            // Answering No disposes any partially built model and returns, so the
                            // program exits without opening the main form.
                            if(DialogResult.No == MessageBox.Show(e.Message + "\r\rDo you want to continue starting the program?", "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error))
                            {
                                if(model != null)
                                    model.Dispose();
                                return;
                            }
                            if(model != null)
                                model.Dispose();
                            model = null;
                        }
                    }
                    
					Application.Run(new CommandConsoleMain(model));
				}
				else
				{
					Console.WriteLine("Working...");
					try
					{
                        // Checking -r first gives it precedence: with both -r and -?, the report
                        // is built and help is not printed.
                        if (isReset)
                        {
                            using (MibeNoModel model = new MibeNoModel())
                            {
                                string filePath = arguments["r"];
                                string projectPath = arguments["o"];
                                // Uses the first configured report style, the value of -r as the
                                // file path and the value of -o as the project path; the using
                                // block disposes the model afterward.
                                model.BuildReport(model.Settings.ReportStyles[0], filePath, projectPath);
                            }
                        }
                        else if (isHelp)
                        {
                            Console.WriteLine(helptext);
                        }
                        else
                        {
                            Console.WriteLine(usage);
                        }
					}
					catch(Exception e)
					{
						// Errors on the console path are logged and printed but not rethrown, so
						// the outer catch does not show a dialog for them.
						log.Error(e);
						Console.WriteLine("Unexpected error: " + e.Message);
					}
				}

            }
			catch(Exception e)
			{
				log.Fatal(e);
				MessageBox.Show(e.Message + "\r\r" + e.ToString(), "Startup Exception");
			}
		}
        /// <summary>
        /// Usage text, also reused as the opening part of helptext.
        /// </summary>
        static string usage = "Usage:" + Environment.NewLine + 
            "-?" + Environment.NewLine +
            "-r [-q]" + Environment.NewLine +
            "-a:<directory> [-h:<hostip>] [-n:<hostname>] [-t:<timestamp>]" + Environment.NewLine +
            "-u:<directory> [-s:<sessionid>]" + Environment.NewLine;

        static string helptext = usage + Environment.NewLine +
            "-r           Reset certificates" + Environment.NewLine +
            "             -q     Do not ask for confirmation first." + Environment.NewLine +
            Environment.NewLine +
            "-a           Add a new session with responses from <directory>" + Environment.NewLine +
            "                 <directory> in in the form <ipaddress>-<timestamp>" + Environment.NewLine +
            "<hostip>     (Optional) The IP address which identifies the responding" + Environment.NewLine +
            "             machine (IPv4 format).  If omitted, this is parsed from" + Environment.NewLine +
            "             the directory." + Environment.NewLine +
            "<hotname>    (Optional) The host name which identifies the responding" + Environment.NewLine +
            "             machine.  If omitted, the IP is used." + Environment.NewLine +
            "<timestamp>  (Optional) The integer timestamp (in ticks) the responses" + Environment.NewLine +
            "             were acquired.  If omitted, this is parsed from the directory." + Environment.NewLine +
            Environment.NewLine +
            "-u           Update existing <sessionid> with responses from" + Environment.NewLine +
            "             <directory>" + Environment.NewLine;
	}
}
