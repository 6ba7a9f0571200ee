using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
    public class DiagnosticsControl : UserControl
    {
        public DataTable DiagnosticsData { get; }

        public DiagnosticsControl()
        {
            DiagnosticsData = CreateTable();
        }

        public void RecordEvent(Type objectType, string entryName, string value)
        {
            DiagnosticsData.Rows.Add(DateTime.Now, objectType.ToString(), entryName, value, Thread.CurrentThread.ManagedThreadId);
        }

        private DataTable CreateTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("EntryDate", typeof(DateTime));
            table.Columns.Add("ObjectType", typeof(string));
            table.Columns.Add("EntryName", typeof(string));
            table.Columns.Add("EntryValue", typeof(string));
            table.Columns.Add("ManagedThreadID", typeof(int));
            return table;
        }
    }
}
