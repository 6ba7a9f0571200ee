// Stand-in for Microsoft.Reporting.WinForms: a report viewer control and renderer; the local report keeps its definitions, data sources and parameters, asks for the data of each subreport its definition names (SubreportProcessing), draws nothing, and renders a one-page placeholder PDF.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public class ReportDataSource
    {
        public ReportDataSource()
        {
        }

        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
            : this(name, value, true)
        {
        }

        public ReportParameter(string name, string value, bool visible)
        {
            Name = name;
            Values.Add(value);
            Visible = visible;
        }

        public string Name { get; set; }
        public StringCollection Values { get; } = new StringCollection();
        public bool Visible { get; set; }
    }

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    /// <summary>
    /// What a subreport asks for while the main report is processed: its name (ReportPath), the
    /// parameters the report passes it and the names of its data sets; the handler adds the data.
    /// </summary>
    public class SubreportProcessingEventArgs : EventArgs
    {
        public SubreportProcessingEventArgs(string reportPath, IList<ReportParameter> parameters, IList<string> dataSourceNames)
        {
            ReportPath = reportPath;
            Parameters = new ReadOnlyCollection<ReportParameter>(parameters ?? new ReportParameter[0]);
            DataSourceNames = new ReadOnlyCollection<string>(dataSourceNames ?? new string[0]);
        }

        public string ReportPath { get; }
        public IList<ReportParameter> Parameters { get; }
        public IList<string> DataSourceNames { get; }
        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();
    }

    public class LocalReport
    {
        private string _definition;
        private readonly Dictionary<string, string> _subreportDefinitions = new Dictionary<string, string>();
        private readonly Dictionary<string, ReportParameter> _parameters = new Dictionary<string, ReportParameter>();

        private string _embeddedResource;
        private Assembly _resourceAssembly;

        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();
        public string DisplayName { get; set; }

        /// <summary>The definition as a resource of the assembly that sets it; its subreports are the resources beside it.</summary>
        public string ReportEmbeddedResource
        {
            get { return _embeddedResource; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _embeddedResource = value;
                _resourceAssembly = Assembly.GetCallingAssembly();
            }
        }

        public event SubreportProcessingEventHandler SubreportProcessing;

        /// <summary>
        /// Processes the report as the viewer does before drawing it, without drawing: each
        /// subreport the definition names (a Subreport's ReportName) raises SubreportProcessing,
        /// once per row of the data set of the region around it (or once outside any region),
        /// with the parameters it passes (=Fields!X.Value of the row, =Parameters!X.Value, or
        /// text) and its data set names; the subreports named in a subreport's definition follow,
        /// with the data its handler gave.
        /// </summary>
        internal void Process()
        {
            string definition = _definition ?? ResourceText(_embeddedResource);
            if (definition != null)
            {
                ProcessSubreports(definition, DataSources, _parameters.Values.ToDictionary(p => p.Name, p => p.Values.Count > 0 ? p.Values[0] : null), 0);
            }
        }

        private void ProcessSubreports(string definition, IEnumerable<ReportDataSource> dataSources, IDictionary<string, string> parameters, int depth)
        {
            XDocument report = XDocument.Parse(definition);
            foreach (XElement subreport in report.Descendants().Where(e => e.Name.LocalName == "Subreport").ToList())
            {
                string name = ChildValue(subreport, "ReportName");
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }

                string subDefinition;
                if (!_subreportDefinitions.TryGetValue(name, out subDefinition))
                {
                    subDefinition = ResourceText(SiblingResource(name));
                }

                List<string> dataSetNames = subDefinition == null ? new List<string>()
                    : XDocument.Parse(subDefinition).Descendants().Where(e => e.Name.LocalName == "DataSet")
                        .Select(e => (string)e.Attribute("Name")).Where(n => n != null).ToList();

                XElement region = subreport.Ancestors().FirstOrDefault(e => ChildValue(e, "DataSetName") != null);
                IEnumerable rows = region == null ? new object[] { null } : Rows(dataSources, ChildValue(region, "DataSetName"));
                foreach (object row in rows)
                {
                    var passed = new List<ReportParameter>();
                    foreach (XElement parameter in subreport.Elements().Where(e => e.Name.LocalName == "Parameters").Elements().Where(e => e.Name.LocalName == "Parameter"))
                    {
                        passed.Add(new ReportParameter((string)parameter.Attribute("Name"), Evaluate(ChildValue(parameter, "Value"), row, parameters)));
                    }

                    var args = new SubreportProcessingEventArgs(name, passed, dataSetNames);
                    SubreportProcessing?.Invoke(this, args);

                    if (subDefinition != null && depth < 8)
                    {
                        ProcessSubreports(subDefinition, args.DataSources, passed.ToDictionary(p => p.Name, p => p.Values[0]), depth + 1);
                    }
                }
            }
        }

        private static string ChildValue(XElement element, string localName)
        {
            XElement child = element.Elements().FirstOrDefault(e => e.Name.LocalName == localName);
            return child == null ? null : child.Value.Trim();
        }

        /// <summary>The rows of the named data source: a list, a binding source, a table.</summary>
        private static IEnumerable Rows(IEnumerable<ReportDataSource> dataSources, string name)
        {
            ReportDataSource source = dataSources.FirstOrDefault(d => d.Name == name);
            object value = source == null ? null : source.Value;
            if (value is IListSource)
            {
                value = ((IListSource)value).GetList();
            }

            return value as IEnumerable ?? new object[0];
        }

        private static string Evaluate(string expression, object row, IDictionary<string, string> parameters)
        {
            if (string.IsNullOrEmpty(expression) || !expression.StartsWith("=", StringComparison.Ordinal))
            {
                return expression;
            }

            string[] parts = expression.Substring(1).Trim().Split('!', '.');
            if (parts.Length == 3 && parts[2] == "Value")
            {
                if (parts[0] == "Fields" && row != null)
                {
                    PropertyDescriptor property = TypeDescriptor.GetProperties(row)[parts[1]];
                    object value = property == null ? null : property.GetValue(row);
                    return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
                }

                if (parts[0] == "Parameters")
                {
                    string value;
                    return parameters.TryGetValue(parts[1], out value) ? value : null;
                }
            }

            return expression.Substring(1).Trim().Trim('"');
        }

        /// <summary>The resource of a subreport beside the embedded main report.</summary>
        private string SiblingResource(string name)
        {
            if (string.IsNullOrEmpty(_embeddedResource))
            {
                return null;
            }

            string folder = Path.GetFileNameWithoutExtension(_embeddedResource);
            int dot = folder.LastIndexOf('.');
            return (dot < 0 ? "" : folder.Substring(0, dot + 1)) + name + ".rdlc";
        }

        private string ResourceText(string resource)
        {
            if (string.IsNullOrEmpty(resource) || _resourceAssembly == null)
            {
                return null;
            }

            using (Stream stream = _resourceAssembly.GetManifestResourceStream(resource))
            {
                return stream == null ? null : ReadAll(stream);
            }
        }

        /// <summary>Reads the whole definition now, so the caller may close the stream at once.</summary>
        public void LoadReportDefinition(Stream definition)
        {
            _definition = ReadAll(definition);
        }

        public void LoadSubreportDefinition(string reportName, Stream definition)
        {
            if (reportName == null)
            {
                throw new ArgumentNullException(nameof(reportName));
            }

            _subreportDefinitions[reportName] = ReadAll(definition);
        }

        /// <summary>A parameter set again under the same name replaces the earlier one.</summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            foreach (ReportParameter parameter in parameters)
            {
                _parameters[parameter.Name] = parameter;
            }
        }

        /// <summary>
        /// Only "PDF" is known. The report is processed (Process) but not drawn: the result is a one-page PDF that names the
        /// report and says that this build has no report renderer.
        /// </summary>
        public byte[] Render(string format)
        {
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("This build renders reports only as a PDF placeholder, not as '" + format + "'.");
            }

            Process();

            string title = string.IsNullOrEmpty(DisplayName) ? "Report" : DisplayName;
            return PlaceholderPdf(title, "This build has no report renderer, so the report was not drawn.");
        }

        private static string ReadAll(Stream definition)
        {
            if (definition == null)
            {
                throw new ArgumentNullException(nameof(definition));
            }

            var reader = new StreamReader(definition);
            return reader.ReadToEnd();
        }

        /// <summary>A Letter-size page with two lines of Helvetica; other characters than printable ASCII become '?'.</summary>
        private static byte[] PlaceholderPdf(string title, string note)
        {
            string content = "BT /F1 16 Tf 72 720 Td (" + PdfText(title) + ") Tj 0 -28 Td /F1 11 Tf (" + PdfText(note) + ") Tj ET";

            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                "<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
            };

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }

            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
            {
                pdf.Append(offset.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
            }

            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n")
               .Append(xref).Append("\n%%EOF\n");

            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        private static string PdfText(string text)
        {
            var result = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '(' || c == ')' || c == '\\')
                {
                    result.Append('\\').Append(c);
                }
                else
                {
                    result.Append(c >= ' ' && c <= '~' ? c : '?');
                }
            }

            return result.ToString();
        }
    }
}
