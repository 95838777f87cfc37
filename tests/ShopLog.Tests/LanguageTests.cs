/*
 * Switches the program's language setting, builds a form and checks that its header and Generate
 * button show the translated texts. It also checks that a translated format string still contains
 * its {0} placeholder, so string.Format fills in 7. The language is set back to English in
 * finally, so later tests see English texts.
 */
using System.Windows.Forms;
using stockManagement;
using Xunit;

namespace ShopLog.Tests
{
    public class LanguageTests
    {
        [Theory]
        [InlineData("Tamil", "வேரியன்ட் பொருட்களை உருவாக்கு", "உருவாக்கு", "மொத்தப் பணியாளர்கள் : 7")]
        public void ScreensShowTheChosenLanguageAndPlaceholdersStillFormat(string language, string title, string generate, string total)
        {
            stockManagement.Properties.Settings.Default.Language = language;
            try
            {
                // The form is created after the setting changes, so its texts are the ones for the
                // chosen language.
                using (var form = new GenerateVariantProducts())
                {
                    Assert.Equal(title, form.Controls.Find("header", true)[0].Text);
                    Assert.Equal(generate, form.Controls.Find("btnGenerate", true)[0].Text);
                }
                Assert.Equal(total, string.Format(AppLanguage.T("Total Employees : {0}"), 7));
            }
            finally
            {
                // Runs even when an assertion fails, so no other test inherits the chosen
                // language.
                stockManagement.Properties.Settings.Default.Language = "English";
            }
        }
    }
}
