/*
 * Holds the editor's process-wide state in one shared instance: the output window, a database
 * handle, API keyword and call-tip lists, and proxy command and event lists. Database stays null
 * until Initialize runs, so the API loading and both proxy methods depend on it having run first.
 * GetProxies turns proxy names in device XML into a comma-separated list of index values.
 * LoadProxyCommandsAndEvents puts that list into its SQL IN clause to rebuild the command and
 * event lists. Small helpers set LUA_PATH, open a folder in Explorer and show a modal text prompt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Quasario.Client;

using log4net;

using DriverEditor.Data;

namespace DriverEditor {
    public sealed class DESystem {
        /// <summary>
        /// Together with the private constructor, this static field makes this the single instance,
        /// created when the type is first initialized.
        /// </summary>
        public static readonly DESystem Instance = new DESystem();
        /// <summary>
        /// The first pattern matches "function" followed by a name with an optional ":" or "."
        /// part; the second matches an assignment line that does not begin with one of the listed
        /// Lua keywords.
        /// </summary>
        public static string[] RegexGroupForFunctions = { @"^[\t\s]*function\s+[^0-9][_A-Za-z0-9]+[:.]*[_A-Za-z0-9]+", @"^(?!function|end|for|if|elseif|else|do|while|local|return) \w+[\s+]*=" };

        public const int MAX_MONITOR_OUTPUTS = 3;

        /// <summary>
        /// Holds the LUA_PATH value read just before SetLuaPathEnv replaced it; this is null if the
        /// variable was unset.
        /// </summary>
        public static string OLD_LUA_PATH { get; set; }

        public static string START_PATH { get; set; }

        public DB Database;

        

        #region Public Variables
        public ObservableCollection<FunctionsAndVariablesClass> CurrentDocumentFunctions = new ObservableCollection<FunctionsAndVariablesClass>();
      
        public Device CurrentDevice;
        public bool CurrentDeviceAllowExecute = true;
        public string CurrentControllerIPAddress = string.Empty;
        public string CurrentControllerUUID = string.Empty;

        public Output OutputWindow;
        /// <summary>
        /// The capacity argument only presizes the Hashtable; it does not cap how many entries it
        /// can hold.
        /// </summary>
        public Hashtable AdditionalOutputs = new Hashtable(MAX_MONITOR_OUTPUTS); // Not using a collection to make collecting monitors easier and synchronous.

        public List<StringStringObjectType> DWAPIs = new List<StringStringObjectType>();
        /// <summary>
        /// NameValueCollection keeps every value added under a key, so duplicate api rows give that
        /// key several call tips, returned joined by commas.
        /// </summary>
        public NameValueCollection DWCallTips = new NameValueCollection();
        public List<string> DWAutoCompleteList = new List<string>();
        public string DWKeywords = string.Empty;
        public List<string> FindinFilesList = new List<string>();

        public List<StringStringObjectType> ProxyCommands = new List<StringStringObjectType>();
        public List<StringStringObjectType> ProxyEvents = new List<StringStringObjectType>();

        #endregion

        #region Construction & Destruction
        private DESystem() {
        }
        #endregion

        public void C4APIInit() {
          
        }

        /// <summary>
        /// The order matters here: the database must exist before LoadDWAPIs queries it.
        /// </summary>
        public void Initialize(){

            OutputWindow = new Output();
            OutputWindow.Text = "Output";

            Database = new DB();

            LoadDWAPIs();
        }

        // Build the API lookup
        private void LoadDWAPIs() {
            // Rows are collected into local lists first, and the shared fields are appended to
            // only at the end. Results are added rather than replaced, so each call grows the
            // shared lists.
            List<StringStringObjectType> DWAPIList = new List<StringStringObjectType>();
            List<string> keywordList = new List<string>();
            
            try {
                DataTable dt = Database.GetDataTable("SELECT * FROM DWAPIS ORDER BY api;");

                StringStringObjectType ssot;
                foreach (DataRow dr in dt.Rows) {
                    ssot = new StringStringObjectType(dr["api"].ToString(), dr["tooltip"].ToString(), dr["helpstring"].ToString());

                    // Keywords are de-duplicated, while call tips below are added for every row.
                    if (!keywordList.Contains(ssot.Name)) {
                        keywordList.Add(ssot.Name);
                    }
                    
                    DWCallTips.Add(dr["api"].ToString(), dr["calltip"].ToString());

                    if (!DWAPIList.Contains(ssot))
                        DWAPIList.Add(ssot);
                   
                }
            } catch (Exception) {
            }

            keywordList.Sort();

            DWAutoCompleteList.AddRange(keywordList);
            // The keywords are joined with spaces after sorting, e.g. names "b" and "a" give "a
            // b".
            DWKeywords = String.Join(" ", keywordList.ToArray());
            DWAPIs.AddRange(DWAPIList);
        }

        private void LoadC4Libs() {
            

            return;
        }

        public void SetLuaPathEnv(string path) {
            // The old value is saved before overwriting. For path "C:\App" the new value is
            // ".\?;.\?.lua;C:\App\LuaModules\?.lua".
            OLD_LUA_PATH = Environment.GetEnvironmentVariable("LUA_PATH");
            Environment.SetEnvironmentVariable("LUA_PATH", ".\\?;.\\?.lua;" + Path.Combine(path, "LuaModules\\?.lua"));
        }

        public void OpenFolder(string folder) {
            // A folder that does not exist is ignored without notice.
            if (Directory.Exists(folder))
            {
                Process.Start(new ProcessStartInfo() { Arguments = string.Format("{0}", folder), FileName = "explorer.exe", UseShellExecute = true, WindowStyle = ProcessWindowStyle.Normal });
            }
        }

        /// <summary>
        /// The value parameter is both the initial text and the result. It receives the box's text
        /// even when the user cancels, so callers must check the returned DialogResult.
        /// </summary>
        public static DialogResult InputBox(String title, String promptText, ref String value)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;

            buttonOk.Text = "Save";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 20, 375, 13);
            textBox.SetBounds(12, 36, 375, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(400, 110);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // This widens the dialog to fit a long prompt: the width is the larger of 300 and the
            // label's right edge plus 10.
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            value = textBox.Text;
            return dialogResult;
        } // InputBox

        /// <summary>
        /// Looks up each proxy element's text in Proxy_Types and builds a list like "5,9" from the
        /// matching idx values. A null element, or no matches, returns an empty string.
        /// </summary>
        public string GetProxies(XElement xml) {
            string Proxies = string.Empty;

            if (xml == null)
                return string.Empty;


            var proxyNodes = from e in xml.Descendants("proxy") select e;

            foreach (var node in proxyNodes) {
                var Ret = null as object;
                try {
                    // Single quotes are doubled to keep the name a valid SQL literal; a failed
                    // query leaves Ret null, so that proxy is skipped.
                    Ret = Database.ExecuteQuery(string.Format("SELECT idx FROM Proxy_Types WHERE name = '{0}'", node.Value.Replace("'", "''")));
                } catch (Exception) { }

                if (Ret != null) {
                    Proxies = Proxies + Ret + ",";
                }
            }

            if (String.IsNullOrEmpty(Proxies)) {
                return string.Empty;
            } else {
                // Removes the trailing comma left by the loop above.
                Proxies = Proxies.Remove(Proxies.Length - 1, 1);
            }

            return Proxies;
        }

        /// <summary>
        /// Expects the comma-separated index list that GetProxies produces, since the text is
        /// placed directly inside IN (...).
        /// </summary>
        public void LoadProxyCommandsAndEvents(string proxies) {
            var query = string.Format("SELECT DISTINCT IRName_Types.idx as cidx, IRName_Types.name as cname, IRName_Types.description as cdesc, IRName_Types.luacommand as commands, IRName_Types.luanotify as notifies from Proxy_IRName_Lookup Inner join IRName_Types ON Proxy_IRName_Lookup.[irnamestype_idx] = IRName_Types.idx Where Proxy_IRName_Lookup.[proxytype_idx] IN ({0}) Order by cname;", proxies);

            DataTable dt = Database.GetDataTable(query);

            // Both lists are cleared before refilling, so they reflect only the proxies passed in
            // this call.
            ProxyCommands.Clear();
            ProxyEvents.Clear();

            StringStringObjectType ssot;
            foreach (DataRow dr in dt.Rows) {
                ssot = new StringStringObjectType(dr["cname"].ToString(), dr["cdesc"].ToString(), Convert.ToInt32(dr["cidx"].ToString()));
                // The flag columns are parsed from their text form ("True" or "False"). A row with
                // both flags set is added to both lists as the same object.
                if (bool.Parse(dr["commands"].ToString()))
                    ProxyCommands.Add(ssot);
                if (bool.Parse(dr["notifies"].ToString()))
                    ProxyEvents.Add(ssot);
            }
        }
    } // class DESystem
} // namespace
