using System;
using System.Windows.Forms;

namespace Melvalix.Core
{
    /// <summary>Melvalix.Core's message boxes. Tests replace Show to read the messages without a dialog.</summary>
    internal static class Notify
    {
        internal static Action<string, MessageBoxIcon> Show = (text, icon) =>
            MessageBox.Show(text, CoreConfig.ProductName, MessageBoxButtons.OK, icon);
    }
}
