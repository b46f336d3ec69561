/*
 * Drives the app from launch through promotions, the VIP list, store pages, booking, About and
 * customer service, and checks the screen text that Run returns. Each test starts with Launch,
 * sometimes giving a phone position. Some steps pass a second argument to Run that answers the
 * dialog the step raises.
 */
using Xunit;

namespace Tests
{
    /// <summary>
    /// Promotions, VIP promotions, the store page, app information and customer service.
    /// </summary>
    public class PromotionAndStoreTests : AppTest
    {
        public PromotionAndStoreTests(Services services) : base(services) { }

        [Fact]
        public void APromotionHitOpensThePromotionsAtItsPivot()
        {
            Launch();
            string screen = Run("tap lstPromotion 2");

            // The tapped index 2 is passed on as PivotIndex, and the promotions pivot opens with
            // item 2 selected.
            Assert.Contains("== /Promotion/Promo.xaml?PivotIndex=2", screen);
            Assert.Contains("pvtPromo [Pivot]: 優惠活動, selected 2", screen);
            Assert.Contains("平日午場歡唱 | 全台各店", screen);
        }

        [Fact]
        public void VipListsOnlyTypeCPromotionsAndFramesTheTappedOne()
        {
            // The VIP list holds the VIP offers but not the ordinary weekday promotion shown in
            // the main promotion list.
            string vip = Under(Launch(), "lstVIP");
            Assert.Contains("VIP 壽星專屬好禮", vip);
            Assert.Contains("VIP 夜唱包", vip);
            Assert.DoesNotContain("平日午場歡唱", vip);

            string screen = Run("tap lstVIP 1");
            // The tapped offer's address travels URL-encoded in the target parameter, and the page
            // frames it decoded.
            Assert.Contains("== /Promotion/PromoPage.xaml?target=http%3A%2F%2Fwww.ktv-promo.example%2Fpromo%2F5.html", screen);
            Assert.Contains("<frame src=http://www.ktv-promo.example/promo/5.html />", screen);
        }

        [Fact]
        public void AStorePageShowsItsDetailsPicturesAndMapAndAStoreWithoutPicturesNone()
        {
            // Launching with a position lets the store page show a distance in kilometres.
            Launch("25.0478,121.5170");
            string screen = Run("tap lstStore 1");

            Assert.Contains("tblStoreName: 台北忠孝店", screen);
            Assert.Contains("tblStoreDistance: 3.492公里", screen);
            Assert.Contains("台北市大安區忠孝東路四段210號 | 02-2771-0301 | 24小時營業", screen);
            Assert.Contains("img_room/", Under(screen, "lstPictrue"));
            Assert.Contains("map1 [Map] 25.0417, 121.551 zoom 18", screen);

            Run("back");
            screen = Run("tap lstStore 2");
            Assert.Contains("板橋中山店", screen);
            // Store 2 has no pictures, so its picture list renders empty.
            Assert.Equal("", Under(screen, "lstPictrue"));
        }

        [Fact]
        public void BookingFromAStoreSendsAGuestToLogInFirstAndThenToTheBooking()
        {
            Launch();
            Run("tap lstStore 0");
            // A guest choosing to book is sent to login first.
            Assert.Contains("== /Member/Login.xaml", Run("menu 立即訂房"));

            Run("type txtUser A123456789");
            Run("type txtPassword ktv1234");
            string screen = Run("tap imgbtnLogin");
            // After login the app moves on to the booking page for that store instead of returning
            // to the store page.
            Assert.Contains("== /Booking/BookingRoom.xaml?StoreID=0301", screen);
            Assert.Contains("tblStoreName: 台北忠孝店", screen);

            Run("back");
            Run("back");
            // Once logged in, the same menu item leads straight to booking.
            Assert.Contains("== /Booking/BookingRoom.xaml?StoreID=0301", Run("menu 立即訂房"));
        }

        [Fact]
        public void AboutShowsTheVersionFromTheManifest()
        {
            Launch();
            LogIn("A123456789", "ktv1234");
            string screen = Run("menu 關於");

            Assert.Contains("Version Name: 2.1", screen);
            Assert.Contains("Version Code: 0.5", screen);
        }

        [Fact]
        public void CustomerServiceCallsTheServiceNumberOnlyAfterOk()
        {
            Launch();
            Run("select pnrMain 3");
            Run("tap tblLogin");

            // Cancelling the confirmation places no call; only "ok" dials the service number.
            Assert.DoesNotContain("[call]", Run("tap tblServiceTel1", "cancel"));
            Assert.Contains("[call] 0255500100", Run("tap tblServiceTel1", "ok"));
        }
    }
}
