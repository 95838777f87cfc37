// ReportViewer stand-in: the real Microsoft ReportViewer control is not served on any package
// registry reachable here. A report parameter given a single value.

namespace Microsoft.Reporting.WinForms
{
    public sealed class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        internal string Name { get; }

        internal string Value { get; }
    }
}
