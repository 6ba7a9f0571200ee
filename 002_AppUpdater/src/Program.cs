/*
 * Reads key=value command-line arguments into static settings, then starts the updater window.
 * With no arguments it returns without showing anything. Settings are filled before the AppUpdater
 * form is constructed and run.
 */
namespace AppUpdater
{
    using System;
    using System.Windows.Forms;

    internal static class Program
    {
        public static string Product = "DriverEditor";
        public static string ProductRelease = "301";
        public static string HostURL = string.Empty;
        public static bool Silent = false;
        public static Version ProductVersion;
        [STAThread]
        private static void Main(string[] args)
        {
            if (args.Length == 0) return;
            ProcessCMDLineArgs(ref args);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new AppUpdater());
        }

        private static void ProcessCMDLineArgs(ref string[] args)
        {
            foreach (var arg in args)
            {
                // The value is only the text between the first and second '=', so url=a=b yields
                // "a".
                var argument = arg.Split('=');
                // Keys match in any case, so Silent=true sets Silent. Unknown keys fall to the
                // empty default, and a repeated key keeps its last value.
                switch (argument[0].ToLower())
                {
                    case "product":
                        Product = argument[1];
                        break;
                    case "url":
                        HostURL = argument[1];
                        break;
                    case "version":
                        // Version needs two to four dot-separated numbers, such as 3.0.1. Other
                        // text throws.
                        ProductVersion = new Version(argument[1]);
                        break;
                    case "silent":
                        // Boolean.Parse accepts true or false in any letter case.
                        Silent = Boolean.Parse(argument[1]);
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
