/*
 * Store detail page. It shows the store name and distance passed in the query string, loads the
 * store's details and pictures through two view models, centres a map on the store and offers
 * booking. The constructor creates both view models and routes their PropertyChanged events to one
 * handler. OnNavigatedTo reads StoreID, StoreName and Distance. Loaded starts each load for
 * _StoreID unless that view model reports IsDataLoaded. When "Items" changes, FilterViewModel
 * picks the matching store and positions the map; when "PictureItems" changes, the picture list is
 * bound. Most handlers catch errors and show one generic message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Controls.Maps;
using Microsoft.Phone.Controls.Maps.Core;
using Microsoft.Phone.Controls.Maps.Platform;
using com.dalterix.V2.Member;

namespace com.dalterix.V2.Store
{
    public partial class Stores : PhoneApplicationPage
    {
        /// <summary>
        /// Filled in OnNavigatedTo. The Loaded handler and FilterViewModel read _StoreID, so both
        /// depend on it being set there.
        /// </summary>
        private string _StoreID = string.Empty;
        private string _StoreName = string.Empty;
        private string _Distance = string.Empty;

        private MainViewModel_Stores viewModel;
        private MainViewModel_StorePicture viewModelPictrue;
        /// <summary>
        /// Cached between taps but replaced by GetUserInfo on every booking tap.
        /// </summary>
        private UserInfo user;

        // 建構函式
        public Stores()
        {
            InitializeComponent();
            try
            {
                if (viewModel == null)
                { 
                    viewModel = new MainViewModel_Stores();
                }
                if (viewModelPictrue == null)
                {
                    viewModelPictrue = new MainViewModel_StorePicture();
                }

                viewModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(viewModel_PropertyChanged);
                // Both view models share one handler, which tells the changes apart by property
                // name.
                viewModelPictrue.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(viewModel_PropertyChanged);
            }
            catch
            {
                //錯誤訊息
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        void viewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                // String.Compare returns 0 only for an exact, case-sensitive match of the name.
                if (String.Compare(e.PropertyName, "Items") == 0)
                {
                    FilterViewModel();
                }
                else if (String.Compare(e.PropertyName, "PictureItems") == 0)
                {
                    // The picture list is bound to the whole picture view model, so its item
                    // bindings resolve against that object's properties.
                    lstPictrue.DataContext = viewModelPictrue;
                }
            }
            catch
            {
                //錯誤訊息
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }
        private void FilterViewModel()
        {
            try
            {
                // Builds a new view model holding at most one item: the first store whose StoreID
                // equals _StoreID. The loop stops at that first match.
                MainViewModel_Stores viewModelResult = new MainViewModel_Stores();
                foreach (ItemViewModel_Stores item in viewModel.Items)
                {
                    if (String.Compare(item.StoreID, _StoreID) == 0)
                    {
                        viewModelResult.Items.Add(item);
                        break;
                    }
                }
                grdStoreDetail.DataContext = viewModelResult;

                // If no store matched, Items is empty and Items[0] throws; the catch below then
                // shows the error message and the map stays as it was.
                ItemViewModel_Stores data = viewModelResult.Items[0];
                // Coordinates are divided by 1,000,000 before use as degrees; for example
                // "25033000" becomes 25.033.
                double latitude = Convert.ToDouble(data.Latitude) / 1000000;
                double longitude = Convert.ToDouble(data.Longitude) / 1000000;
                // Zoom level 18 with the locator shown.
                SetLocatioin(latitude, longitude, 18, true);

            }
            catch
            {
                //錯誤訊息
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }
        // 從 OnNavigatedTo 觸發，從先前的畫面接收資料
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            try
            {

                // A missing key throws, and the empty catch swallows it. Later keys are then not
                // read, and their fields keep the values they had before.
                _StoreID = NavigationContext.QueryString["StoreID"];
                _StoreName = NavigationContext.QueryString["StoreName"];
                _Distance = NavigationContext.QueryString["Distance"];

                // Chained assignment puts the same text in both targets.
                grdStoreName.Header = this.tblStoreName.Text = _StoreName;
                this.txtStoreWay.Text = this.tblStoreDistance.Text = _Distance;

            }
            catch
            {

            }
        }

        /// <summary> 
        /// 圖面呈現事件
        /// </summary>
        private void webImage_Navigating(object sender, NavigatingEventArgs e)
        {
            // The browser's Tag holds the image file name, which is appended to the room image
            // path.
            string url = string.Format("http://www.ktv-images.example/Mobile/Storage/Images/room/img_room/{0}", ((sender as WebBrowser).Tag).ToString());
            // Wraps the image in a minimal page with no margins and a fixed 320x230 size.
            string html = string.Format("<html><head><meta name=\"Viewport\" content=\"user-scalable=no\"content=\"width=160\" id=\"Viewport\"/></head><body leftmargin=\"0\" topmargin=\"0\" marginwidth=\"0\" marginheight=\"0\"><IMG SRC={0} style=\"height:230px;width:320px;border-width:0px;cursor:hand;\"></body></html>", url);
            (sender as WebBrowser).NavigateToString(html);
        }

        /// <summary>
        /// 頁面資料載入後有執行的動作
        /// </summary>
        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // 已經完成資料的載入，以避免不必要的重新載入，因此進行檢查
                if (!viewModel.IsDataLoaded)
                {
                    viewModel.LoadSelectStoreInfo(_StoreID);
                }

                // 已經完成資料載入，檢查避免重複載入
                if (!viewModelPictrue.IsDataLoaded)
                {
                    viewModelPictrue.LoadData(_StoreID);
                }

            }
            catch
            {
                //錯誤訊息
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        /// <summary> 
        /// 返回鍵事件
        /// </summary>
        private void PhoneApplicationPage_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // With no back history, the user is asked to confirm. Choosing Cancel cancels the
                // key press and keeps the app open.
                if (!NavigationService.CanGoBack)
                {
                    if (MessageBoxResult.Cancel == MessageBox.Show("系統即將關閉，確定要離開？", "詢問", MessageBoxButton.OKCancel))
                        e.Cancel = true;
                }
                else
                {
                    NavigationService.GoBack();
                    // Back navigation was already done by GoBack, so the default handling is
                    // cancelled.
                    e.Cancel = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 點菜單立即訂房
        /// </summary>
        private void menuBookingNow_Click(object sender, EventArgs e)
        {
            try
            {
                if (user == null)
                {
                    user = new UserInfo();
                }
                // GetUserInfo returns the instance that is used. The new UserInfo above exists
                // only so this call can be made.
                user = user.GetUserInfo();
                if (user.Logined == false)
                {
                    // Users who are not logged in go to the login page, with the booking page URI
                    // in "source" and returnIndex=0. Logged-in users go straight to the booking
                    // page.
                    this.NavigationService.Navigate(new Uri(string.Format("/Member/Login.xaml?source={0}&returnIndex=0", string.Format("/Booking/BookingRoom.xaml?StoreID={0}&StoreName={1}", _StoreID, _StoreName)), UriKind.Relative));
                }
                else
                {
                    this.NavigationService.Navigate(new Uri(string.Format("/Booking/BookingRoom.xaml?StoreID={0}&StoreName={1}", _StoreID, _StoreName), UriKind.Relative));
                }
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        /// <summary>
        /// 地圖設置
        /// </summary>
        private void SetLocatioin(double latitude, double longitude, double zoomLevel, bool showLocator)
        {
            Location location = new Location();
            location.Latitude = latitude;
            location.Longitude = longitude;

            // Centres the map on the point and moves the pushpin layer to the same location.
            this.map1.SetView(location, zoomLevel);
            this.binMapLocator.Location = location;

            // showLocator only switches the marker between Visible and Collapsed; the map view is
            // set either way.
            if (showLocator == true)
            {
                this.locator.Visibility = Visibility.Visible;
            }
            else
            {
                this.locator.Visibility = Visibility.Collapsed;
            }
        }
    }
}
