using System.Reflection;
using System.Windows.Forms;
using Melvalix.Core;
using stockManagement;
using Xunit;

namespace ShopLog.Tests
{
    public class LanguageTests
    {
        [Theory]
        [InlineData("Tamil", "பற்றி ShopLog", "சரி", "பதிப்பு ", "மொத்தப் பணியாளர்கள் : 7")]
        [InlineData("Hindi", "जानकारी ShopLog", "ठीक है", "वर्ज़न ", "कुल कर्मचारी : 7")]
        public void ScreensShowTheChosenLanguageAndPlaceholdersStillFormat(string language, string title, string ok, string version, string total)
        {
            Host.Init();
            stockManagement.Properties.Settings.Default.Language = language;
            try
            {
                using (var form = new AboutUs())
                {
                    form.Show();
                    Assert.Equal(title, form.Text);
                    Assert.Equal(ok, ((Button)form.AcceptButton).Text);
                    Assert.StartsWith(version, ((Label)typeof(AboutUs).GetField("lblVersion", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text);
                }
                Assert.Equal(total, string.Format(AppLanguage.T("Total Employees : {0}"), 7));
            }
            finally
            {
                stockManagement.Properties.Settings.Default.Language = "English";
            }
        }
    }
}
