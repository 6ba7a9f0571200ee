/*
 * Describes one controller migration: the source and target room, device and MAC, flags for
 * whether to migrate ZAP, ZServer and the project, and a map of bindings to carry over.
 * GetBindings turns that map into a list of MyBindings objects. The string properties start as
 * empty strings, not null.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Quasario.Wizard_ControllerMigration
{
    #region ControllersToBeMigrated
    public class ControllersToBeMigrated
    {
        public string SourceRoom { get {return _SourceRoom;} set {_SourceRoom=value;} }
        public string SourceDevice { get { return _SourceDevice; } set { _SourceDevice = value; } }
        public string SourceMac { get { return _SourceMac; } set { _SourceMac = value; } }
        public string TargetRoom { get { return _TargetRoom; } set { _TargetRoom = value; } }
        public string TargetDevice { get { return _TargetDevice; } set { _TargetDevice = value; } }
        public string TargetMac { get { return _TargetMac; } set { _TargetMac = value; } }
        public Boolean MigrateZAP { get; set; }
        public Boolean MigrateZServer { get; set; }
        public Boolean MigrateProject { get; set; }
        private string _SourceRoom = String.Empty;
        private string _SourceDevice = String.Empty;
        private string _SourceMac = String.Empty;
        private string _TargetRoom = String.Empty;
        private string _TargetDevice = String.Empty;
        private string _TargetMac = String.Empty;
        /// <summary>
        /// Each key becomes a MyBindings Index and each value its Binding; callers fill this public
        /// dictionary directly.
        /// </summary>
        public Dictionary<String, String> BindingsToMigrate = new Dictionary<string, string>();
        /// <summary>
        /// Builds a new ArrayList on every call from fresh MyBindings objects, so editing the
        /// returned list or its items leaves the dictionary unchanged.
        /// </summary>
        public ArrayList GetBindings()
        {
            ArrayList al = new ArrayList();
            foreach (KeyValuePair<string, string> entry in this.BindingsToMigrate)
            {
                MyBindings b = new MyBindings();
                b.Index = entry.Key;
                b.Binding = entry.Value;
                al.Add(b);
            }
            return al;
        }
    }
    #endregion
}
