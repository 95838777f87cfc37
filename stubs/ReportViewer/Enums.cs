// ReportViewer stand-in: the real Microsoft ReportViewer control is not served on any package
// registry reachable here, so these are the enums ShopLog uses, with the real numeric values.

namespace Microsoft.Reporting.WinForms
{
    /// <summary>Where the report is processed. ShopLog only uses local processing.</summary>
    public enum ProcessingMode
    {
        Local = 0
    }

    /// <summary>Display mode passed to <see cref="ReportViewer.SetDisplayMode"/>.</summary>
    public enum DisplayMode
    {
        Normal = 0,
        PrintLayout = 1
    }

    /// <summary>Zoom mode of the viewer.</summary>
    public enum ZoomMode
    {
        PageWidth = 1,
        Percent = 2
    }
}
