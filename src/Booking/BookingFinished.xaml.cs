/*
 * Shows the details of a booking, either one just made or one opened from a pinned Start tile, and
 * offers pinning, logout and a jump to the booking list. OnNavigatedTo picks the source. A
 * DefaultTitle query value that matches the end of an active tile's URI is used as the key for a
 * stored BookingInfo. Otherwise the booking is read as a string dictionary from application
 * settings under the column helper's SettingName. Only the settings path fills _BookingInfo, and
 * menuPin_Click builds its BookingInfo and tile from that dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.IO.IsolatedStorage;
using Microsoft.Phone.Tasks;
using Microsoft.Phone.Shell;

namespace com.dalterix.V2.Booking
{
    public partial class BookingFinished : PhoneApplicationPage
    {
        /// <summary>
        /// Supplies both the settings key and the dictionary key of each booking field.
        /// </summary>
        private Utility.BookingResultColumnName _BookingInfoColumn = new Utility.BookingResultColumnName();
        /// <summary>
        /// Set only on the settings path of OnNavigatedTo.
        /// </summary>
        private Dictionary<string, string> _BookingInfo;
        /// <summary>
        /// Loaded on first use by menuLogout_Click and reused afterwards.
        /// </summary>
        private Member.UserInfo user;

        public BookingFinished()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            bool haveData = false;
            // Default key, replaced by the tile key when a matching tile exists.
            string defaultTitle = _BookingInfoColumn.SettingName;
            string key = string.Empty;

            try
            {
                // A missing DefaultTitle throws, and the empty catch below leaves haveData false
                // so the settings path is taken. For example, a tile URI ending in
                // "?DefaultTitle=BookingInfo_A1" gives the key "BookingInfo_A1".
                key = this.NavigationContext.QueryString["DefaultTitle"];
                string seachTitle = string.Format("DefaultTitle={0}", key);
                // The tile must still be pinned; a key with no matching active tile falls back to
                // settings.
                var em = ShellTile.ActiveTiles.FirstOrDefault(x => x.NavigationUri.ToString().EndsWith(seachTitle));
                if (em != null)
                {
                    defaultTitle = key;
                    haveData = true;
                }
            }
            catch
            { }
            try
            {
                // Tile data comes from the stored BookingInfo; the tile path leaves _BookingInfo
                // unset, and pinning from a tile-opened page does nothing.
                if (haveData)
                {
                    BookingInfo bi = new BookingInfo();
                    // Retrieve's result replaces the new instance; the key is the
                    // BookingInfo_<CheckNo> value that the pinning code wrote into the tile URI.
                    bi = bi.Retrieve(defaultTitle);

                    this.tblStore.Text = string.Format("預約門市：{0}", bi.StoreName);
                    this.tblBookingNo.Text = string.Format("預約號碼：{0}", bi.CheckNo);
                    this.tblPhoneNo.Text = string.Format("聯絡電話：{0}", bi.Phone);
                    this.tblDate.Text = string.Format("消費日期：{0}", bi.BookingDateTime);
                    this.tblRoomType.Text = string.Format("包廂型式：{0}", bi.RoomStyleName);
                    this.tblCount.Text = string.Format("消費人數：{0}人", bi.PeopleCount);
                }
                else
                {
                    IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;
                    // A missing settings entry throws and the error message is shown; a stored
                    // value of another type becomes null through the as-cast, and the first index
                    // below then throws as well.
                    this._BookingInfo = settings[defaultTitle] as Dictionary<string, string>;

                    this.tblStore.Text = string.Format("預約門市：{0}", _BookingInfo[_BookingInfoColumn.StoreName]);
                    this.tblBookingNo.Text = string.Format("預約號碼：{0}", _BookingInfo[_BookingInfoColumn.CheckNo]);
                    this.tblPhoneNo.Text = string.Format("聯絡電話：{0}", _BookingInfo[_BookingInfoColumn.Phone]);
                    this.tblDate.Text = string.Format("消費日期：{0}", _BookingInfo[_BookingInfoColumn.BookingDateTime]);
                    this.tblRoomType.Text = string.Format("包廂型式：{0}", _BookingInfo[_BookingInfoColumn.RoomStyleName]);
                    this.tblCount.Text = string.Format("消費人數：{0}人", _BookingInfo[_BookingInfoColumn.PeopleCount]);
                }
            }
            catch 
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        private void PhoneApplicationPage_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // With no page to return to, the user confirms leaving; Cancel keeps the app open.
                if (!this.NavigationService.CanGoBack)
                {//沒有上一頁
                    MessageBoxResult messager = MessageBox.Show("系統即將關閉，確定要離開？", "詢問", MessageBoxButton.OKCancel);
                    if (messager == MessageBoxResult.Cancel)
                        e.Cancel = true;
                    return;
                }
                // The event is cancelled after GoBack so the default handling does not go back
                // again.
                this.NavigationService.GoBack();
                e.Cancel = true;
            }
            catch
            {
            }
        }

        private void menuHome_Click(object sender, EventArgs e)
        {
            try
            {
                // Navigates forward to MainPage, leaving this page in the back stack.
                this.NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        private void menuLogout_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the stored user once and reuses it for later taps.
                if (user == null)
                    user = new Member.UserInfo().GetUserInfo();
                // Logout is skipped for a user who is not logged in.
                if (user.Logined)
                {
                    user.Logout();
                }
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        private void menuPin_Click(object sender, EventArgs e)
        {
            try
            {
                #region Generate Code
                // Opened from its tile, the booking is pinned already and no settings copy is
                // loaded.
                if (_BookingInfo == null) return;
                // The date and time split works as on the booking list: dt[0] gives the week name
                // and dt[1] must exist, or the catch shows the error message.
                string[] dt = _BookingInfo[_BookingInfoColumn.BookingDateTime].Split(' ');
                string week = Utility.ExtensionMethods.GetBriefWeekName(DateTime.Parse(dt[0]));

                BookingInfo bi = new BookingInfo();
                // Every field is trimmed, so the stored CheckNo and the tile marker built from it
                // carry no surrounding spaces.
                bi.StoreName = _BookingInfo[_BookingInfoColumn.StoreName].Trim();
                bi.CheckNo = _BookingInfo[_BookingInfoColumn.CheckNo].Trim();
                bi.Phone = _BookingInfo[_BookingInfoColumn.Phone].Trim();
                bi.BookingDateTime = _BookingInfo[_BookingInfoColumn.BookingDateTime].Trim();
                bi.RoomStyleName = _BookingInfo[_BookingInfoColumn.RoomStyleName].Trim();
                bi.PeopleCount = _BookingInfo[_BookingInfoColumn.PeopleCount].Trim();
                bi.Stored(bi);

                string defaultTitle = string.Format("DefaultTitle=BookingInfo_{0}", bi.CheckNo);

                // A tile already pinned for this CheckNo, from either page, is left as it is.
                var em = ShellTile.ActiveTiles.FirstOrDefault(x => x.NavigationUri.ToString().EndsWith(defaultTitle));
                if (em == null)
                {
                    Microsoft.Phone.Shell.StandardTileData newTile = new StandardTileData
                    {
                        BackgroundImage = new Uri("/Images/second.png", UriKind.Relative),
                        BackTitle = string.Format("預約號碼：{0}", bi.CheckNo),
                        BackContent = string.Format("{0}\n({1}){2}\n{3}", dt[0], week, dt[1], bi.StoreName),
                        BackBackgroundImage = new Uri("/Images/secondback.png", UriKind.Relative)
                    };
                    ShellTile.Create(new Uri(string.Format("/Booking/BookingFinished.xaml?{0}", defaultTitle), UriKind.Relative), newTile);
                }
                #endregion
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        private void imgQueryBooking_Click(object sender, GestureEventArgs e)
        {
            try
            {
                // Opens the booking list, where bookings can be cancelled or pinned.
                this.NavigationService.Navigate(new Uri("/Booking/BookingCancel.xaml", UriKind.Relative));
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }
    }
}
