/*
 * Entry point. The first command-line argument can trigger DotNetBrowser's Config.Reset or turn on
 * full error display, and then HostForm is run.
 */
using System;
using System.Windows.Forms;
using DotNetBrowser;

static class Program
{
    /// <summary>
    /// Set only in Main before the form starts, and read through ShowsFullErrors.
    /// </summary>
    static bool ShowFullErrors = false;

    static public bool ShowsFullErrors()
    {
        return ShowFullErrors;
    }

    [STAThread]
    static void Main(string[] args)
    {
        //判断如果具有reset于DotNetBrowser，则重置环境
        if (args.Length > 0)
        {
            if (args[0].ToUpper() == "RESET" || args[0].ToUpper() == "/RESET")
                Config.Reset();
        }
        if (args.Length > 0 && (args[0].ToUpper() == "BYSA" || args[0].ToUpper() == "BYSASA" ))
        {
            ShowFullErrors = true;
        }

        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Application.Run(new HostForm());
    }
}
