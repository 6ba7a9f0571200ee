// Stand-in for Microsoft.Reporting.WinForms: a report viewer control and renderer; the local report keeps its definitions, data sources and parameters, processes no subreport, and renders a one-page placeholder PDF.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Text;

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
    /// What a subreport asks for while the main report is processed. This stand-in processes no
    /// report, so it never raises the event.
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

        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();
        public string DisplayName { get; set; }
        public string ReportEmbeddedResource { get; set; }

        public event SubreportProcessingEventHandler SubreportProcessing;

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
        /// Only "PDF" is known. The report is not drawn: the result is a one-page PDF that names the
        /// report and says that this build has no report renderer.
        /// </summary>
        public byte[] Render(string format)
        {
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("This build renders reports only as a PDF placeholder, not as '" + format + "'.");
            }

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
