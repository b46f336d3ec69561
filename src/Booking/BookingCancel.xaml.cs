/*
 * Lists the user's bookings, lets a tap cancel one through the booking web service, and lets a
 * menu item pin a booking as a Start tile. The constructor builds one view model and one cancel
 * service and subscribes to both. A confirmed tap sends the selected booking's fields through a
 * service caller that is built on first use. The service's BookingCancelResult change then reloads
 * the view model, and every view-model change rebuilds the pin menu from the current Items. Each
 * pin item carries a CheckNo in its Tag, which menu_Click uses to find the booking, store it and
 * create a tile that opens BookingFinished.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.ComponentModel;
using Microsoft.Phone.Shell;

namespace com.dalterix.V2.Booking
{
    public partial class BookingCancel : PhoneApplicationPage
    {
        /// <summary>
        /// Data context of the page; its Items feed both the booking list and the pin menu.
        /// </summary>
        private MainViewModel_BookingInfo viewModel;
        /// <summary>
        /// Created once per page and wrapped by _CancelServiceCaller, so its PropertyChanged
        /// handler is attached only once.
        /// </summary>
        private Utility.BookingService _BookingServiceCancel;
        private string _TargetUri = string.Empty;
        /// <summary>
        /// Built on the first cancel and reused for later cancels while the page lives.
        /// </summary>
        private Utility.WebServiceCaller<Utility.BookingService> _CancelServiceCaller;

        public BookingCancel()
        {
            InitializeComponent();
            try
            {
                if (this.viewModel == null)
                    this.viewModel = new MainViewModel_BookingInfo();
                DataContext = viewModel;

                if (_BookingServiceCancel == null)
                    _BookingServiceCancel = new Utility.BookingService(new Utility.BookingServiceMethod.CancelOrderInfo());
                // This subscription ties a finished cancel to a reload of the list.
                this._BookingServiceCancel.PropertyChanged += new PropertyChangedEventHandler(_BookingServiceCancel_PropertyChanged);
                this.viewModel.PropertyChanged += new PropertyChangedEventHandler(viewModel_PropertyChanged);
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }
        /// <summary>
        /// Runs for any view-model property change, not only for Items; clearing the menu first
        /// keeps it from gaining duplicate entries when the event fires several times during one
        /// load.
        /// </summary>
        void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                #region Generate Code
                MenuItem mi = null;
                menuPin.Items.Clear();
                foreach (ItemViewModel_BookingInfo item in viewModel.Items)
                {
                    mi = new MenuItem();
                    mi.Header = string.Format("釘選－預約號碼：{0}", item.CheckNo);
                    // The Tag holds the CheckNo that menu_Click matches back against Items.
                    mi.Tag = item.CheckNo;
                    mi.Click += new RoutedEventHandler(menu_Click);
                    menuPin.Items.Add(mi);
                }
                #endregion
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }


        private void _BookingServiceCancel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Only the cancel result triggers a reload; other property changes on the service
                // are ignored.
                if (e.PropertyName == "BookingCancelResult")
                {
                    #region Generate Code
                    viewModel.LoadData();
                    #endregion
                }
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        private void menu_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                #region Generate Code
                // Matches by CheckNo; if several items share one, the first is pinned.
                string checkNo = (sender as MenuItem).Tag.ToString();
                var query = from m in viewModel.Items
                            where m.CheckNo == checkNo
                            select m;

                System.Collections.ObjectModel.ObservableCollection<ItemViewModel_BookingInfo> bookings =
                    new System.Collections.ObjectModel.ObservableCollection<ItemViewModel_BookingInfo>(query);
                // If no item matches, b is null and the not-found message is shown.
                var b = bookings.FirstOrDefault();
                if (b == null)
                {
                    MessageBox.Show("此預約不存在，無法釘選，請重新預約");
                    return;
                }

                BookingInfo bi = new BookingInfo();
                bi.StoreName = b.StoreName;
                bi.CheckNo = b.CheckNo;
                bi.Phone = b.Telephone;
                bi.BookingDateTime = b.OrderDateTime;
                bi.RoomStyleName = b.RoomStyleName;
                bi.PeopleCount = b.TotalConsumers;
                bi.Stored(bi);
                // OrderDateTime is split at spaces: dt[0] is the date part, parsed for the week
                // name, and dt[1] is the time part shown on the tile's back. Without a space dt[1]
                // is out of range, and the catch shows the error message.
                string[] dt = b.OrderDateTime.Split(' ');
                string week = Utility.ExtensionMethods.GetBriefWeekName(DateTime.Parse(dt[0]));
                // The same marker becomes the tile URI's query string, so BookingFinished reads
                // BookingInfo_<CheckNo> as its DefaultTitle value.
                string defaultTitle = string.Format("DefaultTitle=BookingInfo_{0}", bi.CheckNo);

                // One tile per CheckNo: an existing tile is found by the DefaultTitle marker that
                // ends its URI, and no duplicate is created.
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

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Loads only while IsDataLoaded is false, so returning to the page does not reload
                // an already filled view model.
                if (!viewModel.IsDataLoaded)
                {
                    viewModel.LoadData();
                }
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        private void lstBookings_Tap(object sender, GestureEventArgs e)
        {
            try
            {
                // A tap that leaves nothing selected is ignored, and the user must confirm before
                // anything is sent.
                if (lstBookings.SelectedIndex == -1) return;
                if (MessageBox.Show("是否取消此筆預約", "詢問", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel) return;

                #region Generate Code

                Member.UserInfo user = new Member.UserInfo();
                user = user.GetUserInfo();
                // A user who is not logged in goes to Login with a target; Login then returns here
                // with GoBack, and the tap has to be repeated.
                if (!user.Logined)
                {
                    this.NavigationService.Navigate(new Uri(@"/Member/Login.xaml?target=/Booking/BookingCancel.xaml", UriKind.Relative));
                    return;
                }

                //開始取消此筆預約
                ItemViewModel_BookingInfo selectedOrder = lstBookings.SelectedItem as ItemViewModel_BookingInfo;
                // The service receives these five values positionally: member ID, booking
                // date-time, CheckNo, store ID and order ID.
                string[] datas = { 
                                 user.MemberInfo.ID,
                                 selectedOrder.OrderDateTime,
                                 selectedOrder.CheckNo,
                                 selectedOrder.StoreID,
                                 selectedOrder.OrderID
                                 };
                if (this._CancelServiceCaller == null)
                    _CancelServiceCaller = new Utility.WebServiceCaller<Utility.BookingService>(_BookingServiceCancel);
                // The page reacts to the outcome only in _BookingServiceCancel_PropertyChanged.
                this._CancelServiceCaller.Run(datas);
                #endregion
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
                // With no page to return to, the user confirms leaving; choosing Cancel cancels
                // the back press, otherwise default handling exits the app.
                if (!this.NavigationService.CanGoBack)
                {//沒有上一頁
                    #region Generate Code
                    MessageBoxResult messager = MessageBox.Show("系統即將關閉，確定要離開？", "詢問", MessageBoxButton.OKCancel);
                    if (messager == MessageBoxResult.Cancel)
                        e.Cancel = true;
                    return;
                    #endregion
                }
                // Goes back itself and cancels the event so the default handling does not navigate
                // a second time.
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
                // Navigates forward to MainPage, so this page stays in the back stack.
                this.NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }
    }
}
