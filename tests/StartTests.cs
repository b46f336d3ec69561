/*
 * Checks launch and exit: the main page shows its menu, a login link and stores, but no booking
 * control. Back from the main page asks before closing the app.
 */
using Xunit;

namespace Tests
{
    public class StartTests : AppTest
    {
        public StartTests(Services services) : base(services) { }

        [Fact]
        public void TheAppStartsOnMainPageWithItsItems()
        {
            string screen = Launch();

            Assert.Contains("== /MainPage.xaml", screen);
            Assert.Contains("[0] 歡唱最低價", screen);
            Assert.Contains("[4] 我的歌本", screen);
            Assert.Contains("tblLogin: 會員登入", screen);
            Assert.Contains("台北西門店", screen);
            Assert.DoesNotContain("ctlBookingNow:", screen);
        }

        [Fact]
        public void BackOnMainPageAsksBeforeLeavingAndCancelStays()
        {
            Launch();
            Run("tap lstBillboard 3");
            Assert.Contains("== /MainPage.xaml", Run("back"));

            // The first back only returned to the main page; this second back on the main page
            // asks before closing, and cancel leaves the app open.
            Assert.Contains("系統即將關閉，確定要離開？", Run("back", "cancel"));
            Assert.False(Phone.Closed);
            Assert.Contains("[closed]", Run("back", "ok"));
            Assert.True(Phone.Closed);
        }
    }
}
