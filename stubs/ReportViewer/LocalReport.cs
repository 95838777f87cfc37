// ReportViewer stand-in: the real Microsoft ReportViewer control is not served on any package
// registry reachable here. The local report of a viewer: which embedded report definition to
// show, its data sources and its parameters.

using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Microsoft.Reporting.WinForms
{
    public sealed class LocalReport
    {
        private string reportEmbeddedResource;
        private readonly List<ReportParameter> parameters = new List<ReportParameter>();

        internal LocalReport()
        {
            DataSources = new ReportDataSourceCollection();
        }

        /// <summary>
        /// Manifest resource name of the report definition (e.g. "stockManagement.PrintTemplates.X.rdlc").
        /// As with the real control, the assembly that sets it is remembered as a place to look for it.
        /// </summary>
        public string ReportEmbeddedResource
        {
            get { return reportEmbeddedResource; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                reportEmbeddedResource = value;
                ResourceAssembly = Assembly.GetCallingAssembly();
            }
        }

        /// <summary>The data sources bound to the report's data sets.</summary>
        public ReportDataSourceCollection DataSources { get; }

        /// <summary>Sets report parameter values; a parameter set again keeps its place and takes the new value.</summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            if (parameters == null)
                return;

            foreach (ReportParameter p in parameters)
            {
                if (p == null)
                    continue;

                int index = this.parameters.FindIndex(x => string.Equals(x.Name, p.Name, System.StringComparison.OrdinalIgnoreCase));
                if (index >= 0)
                    this.parameters[index] = p;
                else
                    this.parameters.Add(p);
            }
        }

        internal Assembly ResourceAssembly { get; private set; }

        internal IList<ReportParameter> Parameters => parameters;
    }
}
