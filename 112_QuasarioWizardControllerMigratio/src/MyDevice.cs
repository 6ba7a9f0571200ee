/*
 * Plain data holders for the wizard: MyDevice wraps a Client.Device with a version string and a
 * disabled flag and reason, MyBindings pairs an index with a binding string, and Rank names a
 * primary and a secondary role.
 */
using System;

namespace Quasario.Wizard_ControllerMigration
{
    #region MyDevice
    public class MyDevice
    {
        public Client.Device Device { get; set; }
        public string Version { get; set; }
        public Boolean Disabled { get; set; }
        public String DisabledReason { get; set; }
        /// <summary>
        /// Leaves Device null until it is assigned.
        /// </summary>
        public MyDevice() { }
        public MyDevice(Client.Device d)
        {
            this.Device = d;
        }
    }
    #endregion

    #region Bindings
    public class MyBindings
    {
        public string Index { get { return _Index; } set { _Index = value; } }
        public string Binding { get { return _Binding; } set { _Binding = value; } }
        private string _Index = String.Empty;
        private string _Binding = String.Empty;
        public MyBindings()
        {
        }
    }
    #endregion

    #region Rank Type
    public enum Rank
    {
        Primary,
        Secondary
    }
    #endregion
}
