/*
 * Command line entry point that reads the source and target options, gathers the images to scale
 * and prepares the target before handing the work to MakeImages. ParseCommandLine fills static
 * fields that Main then checks in order: source, then target, then the run itself, returning the
 * matching ExitCode value as the process exit code. A folder source expands to every image file
 * beneath it. A target ending in .c4zproj is treated as an XML project file: its folder becomes
 * the output base, and the file is rewritten to list the first segment of DefaultPath as a
 * directory item when it lacks one.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace IconMaker
{
    /// <summary>
    /// The numeric values double as process exit codes: Success 0, EmptyCommandLineOptions 1,
    /// InvalidSource 2, InvalidTarget 3, ErrorScalingIcon 4. The literal returns in Main match
    /// these.
    /// </summary>
    enum ExitCode
    {
        Success = 0,
        EmptyCommandLineOptions,
        InvalidSource,
        InvalidTarget,
        ErrorScalingIcon
    }

    class Program
    {
        /// <summary>
        /// Static state written by ParseCommandLine and read by Main, so parsing must run first.
        /// </summary>
        static string _source = string.Empty;
        static string _target = string.Empty; 
        static MakeImages _mi = null;
        static bool _useAlternateStyle = false;

        static int Main(string[] args)
        {
            ExitCode _errCode = ExitCode.Success;
            
            // Make sure something is on the command line and if not, display usage.
            if (args.Length < 2)
            {
                // Fewer than two arguments shows usage and returns 1, the same number as
                // EmptyCommandLineOptions, without printing an error.
                ShowUsage();
                return 1;
            }

            // Process the command line arguments/options.
            _errCode = ParseCommandLine(args);
            // Parsing reports a single code; when both source and target are missing, it is
            // InvalidTarget.
            if (_errCode != ExitCode.Success)
            {
                ShowError(_errCode);
                return (int)_errCode;
            }

            // Create a MakeImages object and populated source, target, filespec and showpreview values.
            _mi = new MakeImages();
            _mi.AlternatePath = _useAlternateStyle;
            // If the source is a directory, process all icon images in it.
            FileInfo src = new FileInfo(_source);
            // FileInfo is never null; a source that is neither a file nor a folder is invalid.
            if (!src.Exists && !Directory.Exists(_source))
            {
                ShowError(ExitCode.InvalidSource);
                return 2;
            }
            // Attributes is read only after the existence check. A folder path carries the
            // Directory flag, which selects the recursive search.
            if ((src.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
            {
                // Matches on the lowercased name ending, without a dot, across all subfolders;
                // e.g. a\b\Logo.PNG is taken and a\readme.txt is not.
                List<String> lstFiles = (from file in Directory.GetFiles(_source, "*.*", SearchOption.AllDirectories)
                                         where file.ToLower().EndsWith("png")
                                            || file.ToLower().EndsWith("jpg")
                                            || file.ToLower().EndsWith("jpeg")
                                            || file.ToLower().EndsWith("gif")
                                            || file.ToLower().EndsWith("bmp")
                                            || file.ToLower().EndsWith("tif")
                                            || file.ToLower().EndsWith("tiff")
                                         select file).ToList();

                if (lstFiles.Count() < 1)
                {
                    ShowError(ExitCode.InvalidSource);
                    return 2;
                }
                _mi.SourceImages.AddRange(lstFiles);
            }
            else
                _mi.SourceImages.Add(_source);

            // Make sure the target exists in the filesystem.
            FileInfo dest = new FileInfo(_target);
            if (dest == null)
            {
                ShowError(ExitCode.InvalidTarget);
                return 3;
            }
            // A target carrying the Directory flag becomes the output base, created first if
            // missing; MakeImages then appends DefaultPath beneath it.
            if ((dest.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
            {
                if (!Directory.Exists(_target))
                    Directory.CreateDirectory(_target);

                _mi.TargetPath = _target;
            }
            else
            {
                // The extension comparison is case sensitive, so only exactly .c4zproj is
                // accepted; any other file target exits with 3.
                if (Path.GetExtension(_target).Equals(".c4zproj"))
                {
                    // Icons go beside the project file, e.g. C:\drv\lamp.c4zproj gives C:\drv and
                    // then C:\drv\www\icons.
                    _mi.TargetPath = Path.GetDirectoryName(_target);
                    // We need to open the project driver file, if there is a
                    // 'icons' or similar folder in the structure, create it.
                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    readerSettings.DtdProcessing = DtdProcessing.Ignore;
                    readerSettings.XmlResolver = null;
                    XElement xml;
                    using (XmlReader reader = XmlReader.Create(_target, readerSettings))
                        xml = XElement.Load(reader);
                    if (xml == null)
                    {
                        ShowError(ExitCode.InvalidTarget);
                        return 3;
                    }
                    else
                    {
                        // The only thing we need to worry about, is the default
                        // folder structure, so let's focus on that.
                        string[] parts = Properties.Settings.Default.DefaultPath.Split(new char[] { '\\', '/' },
                                                                                        StringSplitOptions.RemoveEmptyEntries);
                        var itms = (from i in xml.Element("Items").Elements()
                                    where i.Attribute("type").Value.Equals("dir")
                                        && i.Attribute("name").Value.Equals(parts[0])
                                    select i);
                        // The project is changed only when no such item exists; otherwise the file
                        // is left untouched.
                        if (itms.Count() == 0)
                        {
                            // the 'www' part isn't there, so we need to add something...
                            XElement newItem = new XElement("Item",
                                                    new XAttribute("type", "dir"),
                                                    new XAttribute("c4zDir", parts[0]),
                                                    new XAttribute("name", parts[0]),
                                                    new XAttribute("recurse", "true"),
                                                    new XAttribute("exclude", "false")
                                                    );
                            xml.Element("Items").Add(newItem);
                            
                            // After the addition, the Items children are sorted by the text of
                            // their type attribute. LINQ orderby is stable, so e.g. all dir items
                            // come before file items and keep their relative order.
                            var ordered = from itm in xml.Element("Items").Elements()
                                          orderby itm.Attribute("type").Value
                                          select itm;
                            xml.Element("Items").ReplaceNodes(ordered);

                            // The project file is overwritten in place with no XML declaration,
                            // one space of indentation, and line breaks inside values written as
                            // entities.
                            XmlWriterSettings settings = new XmlWriterSettings();
                            settings.OmitXmlDeclaration = true;
                            settings.CloseOutput = true;
                            settings.Indent = true;
                            settings.IndentChars = " ";
                            settings.NewLineHandling = NewLineHandling.Entitize;
                            XmlWriter writer = XmlWriter.Create(_target, settings);
                            xml.Save(writer);
                            if (writer != null)
                            {
                                writer.Flush();
                                writer.Close();
                            }
                        }
                    }
                }
                else
                {
                    ShowError(ExitCode.InvalidTarget);
                    return 3;
                }
            }

            _mi.PreviewImage = false;
            _mi.AllowDropShadow = false;
            try
            {
                // Any exception from loading, scaling or saving maps to ErrorScalingIcon, exit 4;
                // files written before the failure remain.
                _mi.MakeTheIcons();
            }
            catch
            {
                _errCode = ExitCode.ErrorScalingIcon;
                ShowError(_errCode);
                return (int)_errCode;
            }

            return (int)_errCode;
        }

        private static void ShowError(ExitCode exitcode)
        {
            string result = "";
            // Success leaves the message empty, so only a blank line is printed; the default case
            // covers values outside the enum.
            switch (exitcode)
            {
                case ExitCode.EmptyCommandLineOptions:
                    result = string.Format("ERROR: No command line options were specified.");
                    break;
                case ExitCode.ErrorScalingIcon:
                    result = string.Format("ERROR: An error as occured in the scaling / production of icon files.");
                    break;
                case ExitCode.InvalidSource:
                    result = string.Format("ERROR: The source value is invalid. Not a valid file specification or icon file.");
                    break;
                case ExitCode.InvalidTarget:
                    result = string.Format("ERROR: The target value is invalid. Not a directory or valid Quasario Driver Project file (.c4zproj).");
                    break;
                case ExitCode.Success:
                    break;
                default:
                    result = string.Format("ERROR: Unknown error is specified. {0}", exitcode.ToString());
                    break;
            }
            Console.WriteLine(result + "\n");
        }

        private static ExitCode ParseCommandLine(string[] args)
        {
            ExitCode _exit = ExitCode.Success;
            foreach (string arg in args)
            {
                // Options take the form name=value, e.g. -s=C:\art. Every '=' splits the text, so
                // a value containing '=' keeps only the part before it.
                string[] parts = arg.Split(new char[] { '=' });
                // Unrecognised options are ignored without error.
                switch (parts[0])
                {
                    case "-s":
                    case "--source":
                        try
                        {
                            // Without an '=' there is no parts[1]; the index error is caught and
                            // becomes InvalidSource.
                            _source = parts[1];
                        }
                        catch { _exit = ExitCode.InvalidSource; }
                        break;
                    case "-t":
                    case "--target":
                        try
                        {
                            _target = parts[1];
                        }
                        catch { _exit = ExitCode.InvalidTarget; }
                        break;
                    case "-a":
                    case "--alternate":
                        try
                        {
                            // Convert.ToBoolean accepts only true or false text, in any case. A
                            // bare -a, or any other value such as -a=yes, lands in the catch and
                            // turns the alternate layout on.
                            _useAlternateStyle = Convert.ToBoolean(parts[1]);
                        }
                        catch 
                        {
                            _useAlternateStyle = true;
                        }
                        break;
                }
            }

            // These checks run after every argument is read. When both fail, the target check
            // overwrites the source code.
            if (String.IsNullOrEmpty(_source))
                _exit = ExitCode.InvalidSource;
            if (String.IsNullOrEmpty(_target))
                _exit = ExitCode.InvalidTarget;

            return _exit;
        }

        private static void ShowUsage()
        {
            Console.WriteLine(string.Format("{0} - Version: {1}",
                                Assembly.GetExecutingAssembly().GetName().Name,
                                Assembly.GetExecutingAssembly().GetName().Version.ToString()));
            Console.WriteLine("Commandline Options:");
            Console.WriteLine("\t-s | --source filespec;" + "\n"
                                        + "\tThe source file specification of the Icon file to be scaled." + "\n"
                                        + "\t\tThis can be an individual file or directory.");
            Console.WriteLine("\t-t | --target filespec;" + "\n"
                                        + "\tThe target directory or Quasario Driver Project file specification." + "\n");
            Console.WriteLine("\t-a | --alternate (true|false);" + "\n"
                                        + "\tThe target directory styling." + "\n"
                                        + "\t\tChanges from '\\80X80\\graphic.png' to '\\80\\80_graphic.png'.");
        }
    }
}
