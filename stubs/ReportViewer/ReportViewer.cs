// ReportViewer stand-in: the real Microsoft ReportViewer control is not served on any package
// registry reachable here. This control does not lay out RDLC reports: RefreshReport loads the
// embedded report definition (showing an error in the control if it is missing, as the real
// one does) and shows the report name, the parameters and each data source's rows as plain text
// in a read-only TextBox; PrintDialog prints that text with a PrintDocument.

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
        private readonly TextBox textBox;
        private LocalReport localReport;

        public ReportViewer()
        {
            textBox = new TextBox
            {
                Name = "reportText",
                Multiline = true,
                ReadOnly = true,
                WordWrap = false,
                ScrollBars = ScrollBars.Both,
                Dock = DockStyle.Fill,
                BackColor = SystemColors.Window,
                Font = new Font(FontFamily.GenericMonospace, 9f)
            };
            Controls.Add(textBox);
            ResetState();
        }

        /// <summary>The local report shown by this viewer.</summary>
        public LocalReport LocalReport => localReport;

        /// <summary>Processing mode; only local processing exists here.</summary>
        public ProcessingMode ProcessingMode { get; set; }

        /// <summary>Zoom mode (kept, no effect on the plain-text rendering).</summary>
        public ZoomMode ZoomMode { get; set; }

        /// <summary>Zoom percentage used with ZoomMode.Percent (kept, no effect on the plain-text rendering).</summary>
        public int ZoomPercent { get; set; }

        /// <summary>Sets the display mode (kept, no effect on the plain-text rendering).</summary>
        public void SetDisplayMode(DisplayMode mode)
        {
            displayMode = mode;
        }

        private DisplayMode displayMode;

        /// <summary>Resets the control to its defaults: a new, empty local report and a blank view.</summary>
        public void Reset()
        {
            ResetState();
        }

        private void ResetState()
        {
            localReport = new LocalReport();
            ProcessingMode = ProcessingMode.Local;
            ZoomMode = ZoomMode.Percent;
            ZoomPercent = 100;
            displayMode = DisplayMode.Normal;
            textBox.Text = string.Empty;
        }

        /// <summary>Processes the report and shows it (as text) in the control.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshReport()
        {
            Assembly caller = Assembly.GetCallingAssembly();
            textBox.Text = Render(caller, out _);
            textBox.SelectionStart = 0;
            textBox.SelectionLength = 0;
        }

        /// <summary>
        /// Shows the print dialog and, when the user confirms, prints the report text (processed
        /// afresh from the current definition, parameters and data) on the chosen printer.
        /// Returns the dialog's result; throws if the report definition can't be loaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DialogResult PrintDialog()
        {
            Assembly caller = Assembly.GetCallingAssembly();
            bool ok;
            string text = Render(caller, out ok);
            if (!ok)
                throw new InvalidOperationException(text);

            using (PrintDocument document = new PrintDocument())
            using (System.Windows.Forms.PrintDialog dialog = new System.Windows.Forms.PrintDialog())
            {
                document.DocumentName = DisplayName(localReport.ReportEmbeddedResource);
                dialog.Document = document;
                dialog.UseEXDialog = true;
                dialog.AllowSomePages = false;

                DialogResult result = dialog.ShowDialog(FindForm());
                if (result != DialogResult.OK)
                    return result;

                string[] lines = text.Replace("\r\n", "\n").Split('\n');
                int next = 0;
                using (Font font = new Font(FontFamily.GenericMonospace, 9f))
                {
                    document.BeginPrint += (s, e) => next = 0;
                    document.PrintPage += (s, e) =>
                    {
                        float lineHeight = font.GetHeight(e.Graphics);
                        float y = e.MarginBounds.Top;
                        while (next < lines.Length && y + lineHeight <= e.MarginBounds.Bottom)
                        {
                            e.Graphics.DrawString(lines[next], font, Brushes.Black, e.MarginBounds.Left, y);
                            y += lineHeight;
                            next++;
                        }
                        e.HasMorePages = next < lines.Length;
                    };
                    document.Print();
                }
                return result;
            }
        }

        // ---- rendering ----

        private string Render(Assembly caller, out bool ok)
        {
            string name = localReport.ReportEmbeddedResource;
            string error = LoadDefinition(name, caller);
            if (error != null)
            {
                ok = false;
                return "An error occurred during local report processing." + Environment.NewLine + error;
            }

            ok = true;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Report: " + name);

            IList<ReportParameter> parameters = localReport.Parameters;
            if (parameters.Count > 0)
            {
                sb.AppendLine();
                sb.AppendLine("Parameters:");
                foreach (ReportParameter p in parameters)
                    sb.AppendLine(p.Name + " = " + p.Value);
            }

            foreach (ReportDataSource ds in localReport.DataSources)
            {
                sb.AppendLine();
                sb.AppendLine("Data source: " + ds.Name);
                AppendRows(sb, ds.Value);
            }

            return sb.ToString();
        }

        // Finds the report definition and checks that it is XML; returns an error text or null.
        private string LoadDefinition(string name, Assembly caller)
        {
            if (string.IsNullOrEmpty(name))
                return "The report definition for report '' has not been specified";

            List<Assembly> candidates = new List<Assembly>();
            AddCandidate(candidates, Assembly.GetEntryAssembly());
            AddCandidate(candidates, localReport.ResourceAssembly);
            AddCandidate(candidates, caller);

            foreach (Assembly assembly in candidates)
            {
                Stream stream = null;
                try
                {
                    stream = assembly.GetManifestResourceStream(name);
                }
                catch (Exception)
                {
                    // dynamic assemblies and the like: look elsewhere
                }

                if (stream == null)
                    continue;

                using (stream)
                {
                    try
                    {
                        XmlDocument doc = new XmlDocument { XmlResolver = null };
                        doc.Load(stream);
                        return null;
                    }
                    catch (XmlException ex)
                    {
                        return "The definition of the report '" + name + "' is invalid." + Environment.NewLine + ex.Message;
                    }
                }
            }

            return "The report definition for report '" + name + "' has not been specified";
        }

        private static void AddCandidate(List<Assembly> list, Assembly assembly)
        {
            if (assembly != null && !list.Contains(assembly))
                list.Add(assembly);
        }

        private static string DisplayName(string resourceName)
        {
            if (string.IsNullOrEmpty(resourceName))
                return string.Empty;
            string name = resourceName;
            if (name.EndsWith(".rdlc", StringComparison.OrdinalIgnoreCase))
                name = name.Substring(0, name.Length - 5);
            int dot = name.LastIndexOf('.');
            return dot >= 0 ? name.Substring(dot + 1) : name;
        }

        // Writes a header line of column names and one tab-separated line per row.
        private static void AppendRows(StringBuilder sb, object value)
        {
            if (value == null)
            {
                sb.AppendLine("(no data)");
                return;
            }

            IEnumerable list;
            if (value is IListSource listSource)
                list = listSource.GetList();
            else if (value is IEnumerable enumerable && !(value is string))
                list = enumerable;
            else
                list = new[] { value };

            PropertyDescriptorCollection columns = null;
            if (list is ITypedList typed)
                columns = typed.GetItemProperties(null);

            List<object> items = new List<object>();
            foreach (object item in list)
                items.Add(item);

            if ((columns == null || columns.Count == 0) && items.Count > 0 && items[0] != null)
                columns = TypeDescriptor.GetProperties(items[0]);

            if (columns != null && columns.Count > 0)
            {
                string[] header = new string[columns.Count];
                for (int i = 0; i < columns.Count; i++)
                    header[i] = columns[i].Name;
                sb.AppendLine(string.Join("\t", header));
            }

            foreach (object item in items)
            {
                if (item == null)
                {
                    sb.AppendLine();
                    continue;
                }
                if (columns == null || columns.Count == 0)
                {
                    sb.AppendLine(FormatValue(item));
                    continue;
                }
                string[] cells = new string[columns.Count];
                for (int i = 0; i < columns.Count; i++)
                {
                    object cell;
                    try
                    {
                        cell = columns[i].GetValue(item);
                    }
                    catch (Exception)
                    {
                        cell = null;
                    }
                    cells[i] = FormatValue(cell);
                }
                sb.AppendLine(string.Join("\t", cells));
            }

            sb.AppendLine("(" + items.Count.ToString(CultureInfo.InvariantCulture) + (items.Count == 1 ? " row)" : " rows)"));
        }

        private static string FormatValue(object value)
        {
            if (value == null || value is DBNull)
                return string.Empty;
            if (value is byte[] bytes)
                return "[" + bytes.Length.ToString(CultureInfo.InvariantCulture) + " bytes]";
            string text = Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;
            return text.Replace("\t", " ").Replace("\r", " ").Replace("\n", " ");
        }
    }
}
