using System.Drawing;
using System.Windows.Forms;

namespace Melvalix.Core
{
    /// <summary>
    /// The dark overlay shown behind dialogs. Callers set its Opacity; dialogs hide it on close by its Name.
    /// </summary>
    public class GrayEffectForm : Form
    {
        public GrayEffectForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            BackColor = Color.Black;
            FormBorderStyle = FormBorderStyle.None;
            Name = "GrayEffectForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Bounds = Screen.PrimaryScreen.Bounds;
            WindowState = FormWindowState.Maximized;
            Text = "";
            ResumeLayout(false);
        }
    }
}
