/*
 * Each test launches the app anew, logs in through MainPage's booking item with one of two
 * accounts, and drives pages by element name. It checks the printed screens, the app's saved
 * settings and the services' state text. The Services fixture is shared by the whole class, so
 * bookings made in one launch or test are still there in the next, and the full-room test relies
 * on this.
 */
using System;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Member login and logout, booking a room, and looking up, pinning and cancelling bookings.
    /// </summary>
    public class MemberAndBookingTests : AppTest
    {
        public MemberAndBookingTests(Services services) : base(services) { }

        [Fact]
        public void LoginRefusesBlankAndWrongEntriesAndARightOneReturnsToTheBookingItem()
        {
            Launch();
            Run("select pnrMain 3");
            Run("tap tblLogin");
            Run("type txtUser A123456789");
            // Only the user was typed, so the login is refused with the message that account and
            // password may not be blank.
            Assert.Contains("帳號／密碼不可空白", Run("tap imgbtnLogin"));
            Run("type txtPassword wrong");
            // A wrong password gets the message that the user is not a member or that the account
            // or password is wrong.
            Assert.Contains("您尚未成為星韻會員或是帳號密碼輸入錯誤！", Run("tap imgbtnLogin"));

            Run("type txtPassword ktv1234");
            string screen = Run("tap imgbtnLogin");
            // A right login navigates to MainPage with returnIndex=2, and the pivot shows item 2,
            // whose booking list holds the expected store.
            Assert.Contains("== /MainPage.xaml?returnIndex=2", screen);
            Assert.Contains("selected 2", screen);
            Assert.Contains("台北忠孝店", Under(screen, "lstBookingNow"));
            // The logged-in member is kept in the UserInfoSettings setting.
            Assert.Contains("王小明", Phone.Setting("UserInfoSettings"));

            // Login stays on the back stack, and going back past it does not close the app.
            Assert.Contains("== /Member/Login.xaml", Run("back"));
            Assert.DoesNotContain("[closed]", Run("back"));
        }

        [Fact]
        public void LogoutForgetsTheMemberAndShowsTheLoginPromptAgain()
        {
            Launch();
            LogIn("B223456789", "song5678");
            string screen = Run("menu 登出");

            // Logging out clears the saved member, and the booking list gives way to the login
            // prompt.
            Assert.Null(Phone.Setting("UserInfoSettings"));
            Assert.Contains("tblLogin: 會員登入", screen);
            Assert.DoesNotContain("lstBookingNow", screen);
        }

        private string BookFirstStore(string date, string style)
        {
            Run("tap lstBookingNow 0");
            Run("select lstDate " + date);
            Run("select lstType " + style);
            return Run("tap imgbtnBookingNow");
        }

        [Fact]
        public void ABookedRoomTakesTheCustomerChangeAndShowsTheBookingToPin()
        {
            Launch();
            LogIn("A123456789", "ktv1234");
            // Date item 1 and room type item 1 are chosen at the first store, and the customer
            // page comes filled from the member's saved data.
            string screen = BookFirstStore("1", "1");
            Assert.Contains("== /Booking/BookingCustomer.xaml", screen);
            Assert.Contains("txtName: 王小明", screen);
            Assert.Contains("txtPhoneNo: 0912345678", screen);

            Run("type txtPhoneNo 0911222333");
            screen = Run("tap imgbtnBookingNow");
            Assert.Contains("== /Booking/BookingFinished.xaml", screen);
            Assert.Contains("tblStore: 預約門市：台北忠孝店", screen);
            Assert.Contains("tblPhoneNo: 聯絡電話：0911222333", screen);
            Assert.Contains("tblRoomType: 包廂型式：中型包廂", screen);
            Assert.Contains("tblCount: 消費人數：4人", screen);
            // The changed phone number reaches the services, not just the screen.
            Assert.Contains("\"phone\": \"0911222333\"", Services.State());

            // Pinning from the finished page creates tile 0, which points back at that page.
            Assert.Contains("[tile 0] pinned /Booking/BookingFinished.xaml?DefaultTitle=BookingInfo_", Run("menu 釘選"));

            Assert.Contains("== /Booking/BookingCustomer.xaml", Run("back"));
            Assert.Contains("== /Booking/BookingRoom.xaml", Run("back"));
            Assert.Contains("== /MainPage.xaml?returnIndex=2", Run("back"));
        }

        [Fact]
        public void ALaterDayKeepsEveryMinuteOfTodaysCutoffHourAndASmallRoomTakesItsLargestParty()
        {
            Launch();
            LogIn("A123456789", "ktv1234");
            Run("tap lstBookingNow 2");
            Run("select lstDate 2");
            // The hour chosen is the one 35 minutes from now. Because date 2 is a later day, the
            // minute list still runs the full twelve slots from 00 to 55.
            string minutes = Under(Run("select lstHour " + DateTime.Now.AddMinutes(35).Hour), "lstMinute");
            Assert.Contains("[0] 00", minutes);
            Assert.Contains("[11] 55", minutes);

            string screen = Run("select lstType 2");
            Assert.DoesNotContain("[message]", screen);
            // Room type 2 moves the capacity picker to item 3 without showing any message.
            Assert.Contains("lstCapacity [ListPicker]: 消費人數, selected 3", screen);
        }

        [Fact]
        public void AnOrderForAFullRoomShowsTheServersMessageLineByLine()
        {
            Launch();
            LogIn("A123456789", "ktv1234");
            // The first member books date 3 in room type 2. After a fresh launch against the same
            // services, the second member asks for the same slot and gets the server's failure
            // message, its lines joined by a newline, while staying on the room page.
            Assert.Contains("== /Booking/BookingCustomer.xaml", BookFirstStore("3", "2"));

            Launch();
            LogIn("B223456789", "song5678");
            string screen = BookFirstStore("3", "2");
            Assert.Contains("[message] 訂位失敗\n此時段大型包廂已客滿", screen);
            Assert.Contains("== /Booking/BookingRoom.xaml", screen);
        }

        [Fact]
        public void ALoginAskedByABookingPageReturnsToIt()
        {
            Launch();
            LogIn("B223456789", "song5678");
            BookFirstStore("2", "0");
            Run("tap imgbtnBookingNow");
            Run("tap tblQueryBooking");
            Run("menu 回首頁");
            Run("select pnrMain 2");
            Run("menu 登出");
            Run("back");

            // While logged out, tapping a stored booking first asks a question. Answering ok opens
            // Login with the cancel page as its target.
            Assert.Contains("== /Member/Login.xaml?target=/Booking/BookingCancel.xaml", Run("tap lstBookings 0", "ok"));
            Run("type txtUser B223456789");
            Run("type txtPassword song5678");
            // After this login the app goes on to BookingCancel rather than back to MainPage.
            Assert.Contains("== /Booking/BookingCancel.xaml (back stack", Run("tap imgbtnLogin"));
        }

        [Fact]
        public void BookingsAreListedPinnedAndCancelledAfterTheQuestion()
        {
            Launch();
            LogIn("B223456789", "song5678");
            BookFirstStore("4", "0");
            Run("tap imgbtnBookingNow");
            string screen = Run("tap tblQueryBooking");
            Assert.Contains("== /Booking/BookingCancel.xaml", screen);
            // The third field of the first booking row, split on '|', is its check number.
            string checkNo = Under(screen, "lstBookings").Split('|')[2].Trim();

            // Pinning the booking creates tile 0, and opening that tile shows the same check
            // number.
            Run("tap menuPin 0");
            Assert.Contains("tblBookingNo: 預約號碼：" + checkNo, Run("tile 0"));
            Run("back");

            // Answering cancel to the question keeps the booking. Answering ok empties the list,
            // and the services mark the booking cancelled.
            Assert.Contains(checkNo, Under(Run("tap lstBookings 0", "cancel"), "lstBookings"));
            Assert.Equal("", Under(Run("tap lstBookings 0", "ok"), "lstBookings"));
            Assert.Contains("\"cancelled\": true", Services.State());
            Assert.Contains("== /Booking/BookingFinished.xaml", Run("back"));
        }
    }
}
