// ReportViewer stand-in: the real Microsoft ReportViewer control is not served on any package
// registry reachable here. A named data source for a local report; Value is a DataTable,
// a BindingSource or any IEnumerable, as with the real control.

using System.Collections.ObjectModel;
using System.Data;

namespace Microsoft.Reporting.WinForms
{
    public sealed class ReportDataSource
    {
        public ReportDataSource()
        {
        }

        public ReportDataSource(string name, DataTable dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        /// <summary>The data set name the report refers to.</summary>
        public string Name { get; set; }

        /// <summary>The data: a DataTable, a BindingSource or an IEnumerable.</summary>
        public object Value { get; set; }
    }

    /// <summary>The report's data sources (Add, Clear, Count are what ShopLog uses).</summary>
    public sealed class ReportDataSourceCollection : Collection<ReportDataSource>
    {
        internal ReportDataSourceCollection()
        {
        }
    }
}
