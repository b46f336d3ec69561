/*
 * Runs the app's home panorama. The constructor creates the view models, binds both store panels
 * and subscribes to change events. The Loaded handler then fills the fixed menu lists, starts
 * promo and store loading, and picks which panels show from the stored login key and the user's
 * login state. Tap handlers turn the selected item into a relative page URI with query parameters
 * and navigate to it. A key typed into txtKey goes through a WebServiceCaller to the SongService,
 * whose LoginKeyResult notification saves the match and swaps the login panel for the song panel.
 * Most handlers catch errors and show a generic message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using System.Device.Location;
using System.Windows.Resources;
using System.Net.NetworkInformation;
using System.Xml.Linq;
using System.Collections.ObjectModel;
using com.dalterix.V2.Member;
using Microsoft.Phone.Tasks;
using System.ComponentModel;
using com.dalterix.V2.Utility;
namespace com.dalterix.V2
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// Panorama index read from the returnIndex query parameter. Only OnNavigatedTo sets and
        /// uses it.
        /// </summary>
        private int _ReturnIndex;
        /// <summary>
        /// Filled through GetUserInfo. Its Logined flag decides which booking panel is shown and
        /// where a booking tap leads, and the logout menu calls Logout on it.
        /// </summary>
        UserInfo user;
        /// <summary>
        /// Each list view model is created once in the constructor. MainPage_Loaded fills it only
        /// while its Items is empty, so loading the page again does not duplicate entries.
        /// </summary>
        MainViewModel _vwPromotionHit    = null;
        MainViewModel _vwBillboard       = null;
        MainViewModel _vwMobilSong       = null;
        /// <summary>
        /// Loaded by LoadData. A change to its Items property makes FilterViewModel rebuild the VIP
        /// list from it.
        /// </summary>
        MainViewModel_Promo _vwPromo     = null;
        /// <summary>
        /// One instance is shared by ctlStore and ctlBookingNow, so a single load fills both lists.
        /// </summary>
        MainViewModel_Stores _vwStores   = null;
        /// <summary>
        /// Read back by RetrieveKey on each load. Its IsExpired flag chooses between the key entry
        /// panel and the mobile song panel.
        /// </summary>
        LoginKey key = null;

        /// <summary>
        /// Built with the LoginKeysSelect method. It reports its answer by raising a change for
        /// LoginKeyResult.
        /// </summary>
        SongService _SongService = null;
        /// <summary>
        /// Created on the first Enter in txtKey and reused for later lookups.
        /// </summary>
        WebServiceCaller<SongService> _SongServiceCaller = null;
        
        /// <summary>
        /// With no query string the panorama keeps its current item. Otherwise returnIndex picks
        /// it: returnIndex=2 sets DefaultItem to Items[2]. A missing key, a non-numeric value or an
        /// out-of-range index throws and ends in the catch.
        /// </summary>
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            try
            {
                if (NavigationContext.QueryString.Count == 0)
                    return;

                _ReturnIndex = Convert.ToInt32(NavigationContext.QueryString["returnIndex"]);
                this.pnrMain.DefaultItem = (PanoramaItem)this.pnrMain.Items[_ReturnIndex];
                PanoramaItem item = this.pnrMain.Items[_ReturnIndex] as PanoramaItem;
                // Either booking item, logged in or not, shows the booking query panel and the
                // application bar. The user is loaded here if it has not been yet, because a
                // booking tap reads Logined.
                if (item.Name.CompareTo("ctlBookingNow") == 0 || item.Name.CompareTo("ctlBookingNowLogin") == 0)
                {
                    this.skpQueryBooking.Visibility = Visibility.Visible;
                    if (user == null)
                        user = new UserInfo().GetUserInfo();
                    this.ApplicationBar.IsVisible = true;
                }
                else
                {
                    this.skpQueryBooking.Visibility = Visibility.Collapsed;
                    this.ApplicationBar.IsVisible = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }
        /// <summary>
        /// Subscriptions are made here, before Loaded runs. _vwPromo.LoadData is called only in
        /// MainPage_Loaded, so its Items notification can reach viewModel_PropertyChanged.
        /// </summary>
        public MainPage()
        {
            InitializeComponent();
            try
            {
                if (_vwPromotionHit == null)
                    _vwPromotionHit = new MainViewModel();
                if (_vwBillboard == null)
                    _vwBillboard = new MainViewModel();
                if (_vwStores == null)
                    _vwStores = new MainViewModel_Stores();
                if (_vwPromo == null)
                    _vwPromo = new MainViewModel_Promo();
                if (_vwMobilSong == null)
                    _vwMobilSong = new MainViewModel();

                // Both store panels bind to one view model, so the store list and the booking list
                // always show the same stores.
                this.ctlStore.DataContext = _vwStores;
                this.ctlBookingNow.DataContext = _vwStores;
                _vwPromo.PropertyChanged+=new PropertyChangedEventHandler(viewModel_PropertyChanged);

                if (_SongService == null)
                    _SongService = new SongService(new SongServiceMethod.LoginKeysSelect());
                _SongService.PropertyChanged +=new PropertyChangedEventHandler(_SongService_PropertyChanged);

                this.Loaded += new RoutedEventHandler(MainPage_Loaded);
            }
            catch (Exception ex)
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }                       
        }
        /// <summary>
        /// Receives the answer to the lookup started in txtKey_KeyUp.
        /// </summary>
        void _SongService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Only the LoginKeyResult notification is acted on. Any other property change from
                // the service is ignored.
                if (e.PropertyName == "LoginKeyResult")
                {
                    // An empty result means no match. The message repeats the trimmed text so the
                    // user can see what was sent.
                    if (_SongService.LoginKeyResult.Count == 0)
                    {
                        MessageBox.Show(string.Format("查無此【{0}】驗證碼，請重新輸入",this.txtKey.Text.Trim()), "提醒", MessageBoxButton.OK);
                    }
                    else
                    {
                        // Only the first match is used. Its ID column becomes StoreID and its name
                        // column becomes BillNo before the key is handed to StoredKey.
                        ListPickerData data = _SongService.LoginKeyResult[0];
                        LoginKey savedKey = new LoginKey();
                        savedKey.StoreID = data.IDColumn;
                        savedKey.BillNo = data.NameColumn;
                        savedKey.StoredKey(savedKey);
                        // After a match the key entry panel is replaced by the song panel, and
                        // that panel becomes the panorama's default item.
                        this.ctlMobileOrderLogin.Visibility = Visibility.Collapsed;
                        this.ctlMobileSong.Visibility = Visibility.Visible;
                        this.pnrMain.DefaultItem = this.ctlMobileSong;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("驗證失敗，請洽客服人員", "提醒", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Only a change to _vwPromo's Items property triggers a refilter. Other property changes
        /// are ignored.
        /// </summary>
        void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (string.Compare(e.PropertyName, "Items") == 0)
                {
                    FilterViewModel();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }
        /// <summary>
        /// Each call binds ctlVIP to a new view model. That model holds a copied collection of the
        /// promo items whose Type is "C", so ctlVIP shows a snapshot taken when Items last changed.
        /// </summary>
        private void FilterViewModel()
        {
            try
            {
                
                MainViewModel_Promo filterModel = new MainViewModel_Promo();
                IEnumerable<ItemViewModel_Promo> itemViewModels = _vwPromo.Items.Where(m => m.Type == "C");
                filterModel.Items = new ObservableCollection<ItemViewModel_Promo>(itemViewModels);
                this.ctlVIP.DataContext = filterModel;
            }
            catch (Exception ex)
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }           
        }
        /// <summary>
        /// The Count == 0 and IsDataLoaded checks make this handler repeatable: if Loaded fires
        /// again, the lists are not refilled and the loads are not restarted. The panel choices
        /// below are reapplied every time.
        /// </summary>
        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Makes sure an instance exists, then replaces it with the one GetUserInfo
                // returns.
                if (user == null)
                    user = new UserInfo();
                   user = user.GetUserInfo();

                // Three promotion entries all open Promo.xaml. PivotIndex 0 to 2 picks the pivot
                // there, as lstPromotion_Tap passes it in the query string.
                if (this._vwPromotionHit.Items.Count == 0)
                {
                    this._vwPromotionHit.Items.Add(new ItemViewModel
                    {
                        Hito = "歡唱最低價",
                        ImageSource = @"/com.dalterix.V2;component/Promotion/Images/hot3.png",
                        TargetPage = "/Promotion/Promo.xaml",
                        PivotIndex = 0,
                    });
                    this._vwPromotionHit.Items.Add(new ItemViewModel
                    {
                        Hito = "辦PARTY",
                        ImageSource = @"/com.dalterix.V2;component/Promotion/Images/hot2.png",
                        TargetPage = "/Promotion/Promo.xaml",
                        PivotIndex = 1,
                    });
                    this._vwPromotionHit.Items.Add(new ItemViewModel
                    {
                        Hito = "饗美食",
                        ImageSource = @"/com.dalterix.V2;component/Promotion/Images/hot1.png",
                        TargetPage = "/Promotion/Promo.xaml",
                        PivotIndex = 2,
                    });
                    this.ctlPromotion.DataContext = this._vwPromotionHit;
                }
                // The SongKind codes steer lstBillboard_Tap. "S" opens the search page, "M" opens
                // the song book, and N, T and O go to Songs.xaml with their PivotIndex and
                // SongKind.
                if (this._vwBillboard.Items.Count == 0)
                {
                    this._vwBillboard.Items.Add(new ItemViewModel
                    {
                        Hito = "新歌快報",
                        ImageSource = @"/com.dalterix.V2;component/Song/Images/music1.png",
                        TargetPage = "/Song/Songs.xaml",
                        PivotIndex = 0,
                        SongKind = "N"
                    });
                    this._vwBillboard.Items.Add(new ItemViewModel
                    {
                        Hito = "新歌排行榜",
                        ImageSource = @"/com.dalterix.V2;component/Song/Images/music1.png",
                        TargetPage = "/Song/Songs.xaml",
                        PivotIndex = 1,
                        SongKind = "T"
                    });
                    this._vwBillboard.Items.Add(new ItemViewModel
                    {
                        Hito = "點播排行榜",
                        ImageSource = @"/com.dalterix.V2;component/Song/Images/music1.png",
                        TargetPage = "/Song/Songs.xaml",
                        PivotIndex = 2,
                        SongKind = "O"
                    });
                    this._vwBillboard.Items.Add(new ItemViewModel
                    {
                        Hito = "搜尋歌曲",
                        ImageSource = @"/com.dalterix.V2;component/Song/Images/music1.png",
                        TargetPage = "/Song/Songs.xaml",
                        PivotIndex = 3,
                        SongKind = "S"
                    });
                    this._vwBillboard.Items.Add(new ItemViewModel
                    {
                        Hito = "我的歌本",
                        ImageSource = @"/com.dalterix.V2;component/Song/Images/music1.png",
                        TargetPage = "/Song/Songs.xaml",
                        PivotIndex = 4,
                        SongKind = "M"
                    });
                    this.ctlBillborad.DataContext = this._vwBillboard;
                }
                // The first four entries match the billboard list. The fifth uses "I", which
                // lstMobileBillboard_Tap sends to the song-number ordering page.
                if (this._vwMobilSong.Items.Count == 0)
                {
                    this._vwMobilSong.Items.Add(new ItemViewModel
                    {
                        Hito = "新歌快報",
                        ImageSource = @"/com.dalterix.V2;component/Song/Images/music1.png",
                        TargetPage = "/Song/Songs.xaml",
                        PivotIndex = 0,
                        SongKind = "N"
                    });
                    this._vwMobilSong.Items.Add(new ItemViewModel
                    {
                        Hito = "新歌排行榜",
                        ImageSource = @"/com.dalterix.V2;component/Song/Images/music1.png",
                        TargetPage = "/Song/Songs.xaml",
                        PivotIndex = 1,
                        SongKind = "T"
                    });
                    this._vwMobilSong.Items.Add(new ItemViewModel
                    {
                        Hito = "點播排行榜",
                        ImageSource = @"/com.dalterix.V2;component/Song/Images/music1.png",
                        TargetPage = "/Song/Songs.xaml",
                        PivotIndex = 2,
                        SongKind = "O"
                    });
                    this._vwMobilSong.Items.Add(new ItemViewModel
                    {
                        Hito = "搜尋歌曲",
                        ImageSource = @"/com.dalterix.V2;component/Song/Images/music1.png",
                        TargetPage = "/Song/Songs.xaml",
                        PivotIndex = 3,
                        SongKind = "S"
                    });
                    this._vwMobilSong.Items.Add(new ItemViewModel
                    {
                        Hito = "輸入曲號點歌",
                        ImageSource = @"/com.dalterix.V2;component/Song/Images/music1.png",
                        TargetPage = "/Song/Songs.xaml",
                        PivotIndex = 4,
                        SongKind = "I"
                    });
                    this.ctlMobileSong.DataContext = this._vwMobilSong;
                }
                // When this load changes Items, viewModel_PropertyChanged runs and the VIP list is
                // filtered from it.
                if (this._vwPromo.Items.Count == 0)
                {
                    this._vwPromo.LoadData();
                }
                if (!this._vwStores.IsDataLoaded)
                {
                    this._vwStores.LoadData();
                }
                // An expired key shows the key entry panel and hides the song panel. A valid key
                // shows the song panel directly.
                if (key == null)
                    key = new LoginKey();
                key = key.RetrieveKey();
                if (key.IsExpired == true)
                {
                    this.ctlMobileSong.Visibility = Visibility.Collapsed;
                    this.ctlMobileOrderLogin.Visibility = Visibility.Visible;                    
                }
                else
                {
                    this.ctlMobileSong.Visibility = Visibility.Visible;
                    this.ctlMobileOrderLogin.Visibility = Visibility.Collapsed;
                }

                // A logged-in user sees the store list for booking. Otherwise the panel with the
                // login prompt is shown.
                if (user.Logined == true)
                {
                    this.ctlBookingNowLogin.Visibility = Visibility.Collapsed;
                    this.ctlBookingNow.Visibility = Visibility.Visible; 
                }
                else
                {
                    this.ctlBookingNowLogin.Visibility = Visibility.Visible;
                    this.ctlBookingNow.Visibility = Visibility.Collapsed; 
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }           
        }

        /// <summary>
        /// Loads an HTML page built in place of the requested address. The page shows one 320x320
        /// image whose source is the browser's Base followed by its Tag, with no margins and user
        /// scaling turned off.
        /// </summary>
        private void webPromoImage_Navigating(object sender, NavigatingEventArgs e)
        {
            var html = string.Format(
                @"<html><head><meta name=""Viewport"" content=""user-scalable=no""content=""width=160"" id=""Viewport""/></head><body leftmargin=""0"" topmargin=""0"" marginwidth=""0"" marginheight=""0""><IMG SRC={0}{1} style=""height:320px;width:320px;border-width:0px;cursor:hand;""></body></html>",
                ((WebBrowser)sender).Base, ((WebBrowser)sender).Tag.ToString());
            ((WebBrowser)sender).NavigateToString(html);           
        }

        /// <summary>
        /// The tapped TextBlock's Tag must hold a relative page URI. A null Tag throws and ends in
        /// the catch.
        /// </summary>
        private void tblTitle_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            try
            {
                this.NavigationService.Navigate(new Uri(((TextBlock)sender).Tag.ToString(), UriKind.Relative));
            }
            catch (Exception ex)
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        private void lstBillboard_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            try
            {
                ItemViewModel item           = ((ListBox)sender).SelectedItem as ItemViewModel;
                if (item.SongKind == "S")
                {
                    this.NavigationService.Navigate(new Uri(string.Format("/Song/SearchSong.xaml?source={0}", "Billboard"), UriKind.Relative));
                }
                else if (item.SongKind == "M")
                {
                    this.NavigationService.Navigate(new Uri("/Song/MySongBook.xaml", UriKind.Relative));
                }
                else
                {
                    // The source value Billboard tells the song page which list the request came
                    // from. For example, the second entry gives
                    // /Song/Songs.xaml?source=Billboard&PivotIndex=1&SongKind=T.
                    this.NavigationService.Navigate(new Uri
                        (string.Format("{0}?source={1}&PivotIndex={2}&SongKind={3}",
                        item.TargetPage, "Billboard", item.PivotIndex, _vwBillboard.Items[lstBillboard.SelectedIndex].SongKind), UriKind.Relative));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        private void lstMobileBillboard_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            try
            {
                ItemViewModel item = ((ListBox)sender).SelectedItem as ItemViewModel;
                if (item.SongKind == "S")
                {
                    // Search from this list passes source=Mobile. Song lists opened below pass
                    // source=Order instead of Billboard.
                    this.NavigationService.Navigate(new Uri(string.Format("/Song/SearchSong.xaml?source={0}", "Mobile"), UriKind.Relative));
                }
                else if (item.SongKind == "I")
                {
                    this.NavigationService.Navigate(new Uri("/Song/OrderBySongNo.xaml", UriKind.Relative));
                }
                else
                {
                    // For example, the third entry gives
                    // /Song/Songs.xaml?source=Order&PivotIndex=2&SongKind=O.
                    this.NavigationService.Navigate(new Uri
                        (string.Format("{0}?source={1}&PivotIndex={2}&SongKind={3}",
                        item.TargetPage, "Order", item.PivotIndex, _vwMobilSong.Items[lstMobileBillboard.SelectedIndex].SongKind), UriKind.Relative));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        private void lstPromotion_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            try
            {
                // A tap with no selection does nothing. Otherwise the third entry, for example,
                // opens /Promotion/Promo.xaml?PivotIndex=2.
                if (lstPromotion.SelectedIndex == -1)
                    return;

                ItemViewModel item = ((ListBox)sender).SelectedItem as ItemViewModel;
                this.NavigationService.Navigate(new Uri
                    (string.Format("{0}?PivotIndex={1}", item.TargetPage, item.PivotIndex), UriKind.Relative));
            }
            catch (Exception ex)
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        private void lstBookingNow_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // This check sits outside the try, so it returns before anything can throw.
            if (lstBookingNow.SelectedIndex == -1)
                return;
            try
            {
                ItemViewModel_Stores item = lstBookingNow.SelectedItem as ItemViewModel_Stores;
                // A logged-in user goes to room booking with the store's ID and name in the query.
                // Anyone else is sent to the login page.
                if (user.Logined == true)
                {
                    this.NavigationService.Navigate(new Uri
                        (string.Format("/Booking/BookingRoom.xaml?StoreID={0}&StoreName={1}", item.StoreID, item.StoreName), UriKind.Relative));
                }
                else
                {
                    this.NavigationService.Navigate(new Uri
                        (string.Format("/Member/Login.xaml?target=/Member/Login.xaml"), UriKind.Relative));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        private void lstVIP_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            try
            {
                if (lstVIP.SelectedIndex == -1)
                    return;

                string targetPage    = (lstVIP.SelectedItem as ItemViewModel_Promo).ContentUrl;
                // ContentUrl is escaped as one value. PromoPage reads it back from the target
                // parameter.
                this.NavigationService.Navigate(new Uri("/Promotion/PromoPage.xaml?target=" + Uri.EscapeDataString(targetPage), UriKind.Relative));
            }
            catch (Exception ex)
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");                
            }
        }

        private void txtKey_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // Only the Enter key starts a lookup. A blank or whitespace-only key shows a
                // warning and sends nothing.
                if (e.Key == System.Windows.Input.Key.Enter)
                {
                    if (string.IsNullOrEmpty(this.txtKey.Text.Trim()))
                    {
                        MessageBox.Show("請輸入驗證碼", "提醒", MessageBoxButton.OK);
                        return;
                    }
                    if (_SongServiceCaller == null)
                        _SongServiceCaller = new WebServiceCaller<SongService>(_SongService);
                    // The key is trimmed, upper-cased and sent as the third of three arguments,
                    // after two empty strings. The answer arrives later through
                    // _SongService_PropertyChanged, not as a return value here.
                    string[] arguments = { string.Empty, string.Empty, txtKey.Text.Trim().ToUpper() };
                    _SongServiceCaller.Run(arguments);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");                 
            }
        }

        private void lstStore_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            try
            {
                // Opens the store page with the selected store's ID, name and distance as query
                // parameters.
                if (lstStore.SelectedIndex == -1)
                    return;
                ItemViewModel_Stores item = lstStore.SelectedItem as ItemViewModel_Stores;
                string strurl = string.Format
                    ("?StoreID={0}&StoreName={1}&Distance={2}", item.StoreID, item.StoreName,item.Distance);
                this.NavigationService.Navigate(new Uri("/Store/Stores.xaml" + strurl, UriKind.Relative));
            }
            catch (Exception ex)
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        private void menuLogout_Click(object sender, EventArgs e)
        {
            try
            {
                // After logout the booking list is hidden behind the login prompt. The panorama
                // defaults to item 2, the same index tblLogin_Tap passes back as returnIndex.
                user.Logout();
                this.ctlBookingNowLogin.Visibility = Visibility.Visible;
                this.ctlBookingNow.Visibility = Visibility.Collapsed;
                this.pnrMain.DefaultItem = (PanoramaItem)this.pnrMain.Items[2];
            }
            catch (Exception ex)
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }            
        }

        private void menuInfo_Click(object sender, EventArgs e)
        {
            // 讀Manifest檔裡的 Version宣告
            string[] versionParts = XDocument.Load("WMAppManifest.xml").Root.Element("App").Attribute("Version").Value.Split('.');

            String AssemblyMessage = String.Format(
                                        "Version Name: {0}.{1}\nVersion Code: {2}.{3}\n\n(C)Example Entertainment All rights reserved", versionParts);

            MessageBox.Show(AssemblyMessage, "Example Karaoke", MessageBoxButton.OK);
        }

        private void menuService_Click(object sender, System.Windows.Input.GestureEventArgs e)
        {
            try
            {
                string msg = "即將撥出電話至服務專線：(02)5550-0100" + Environment.NewLine
                            + "專人服務時間：AM09:00-PM11:00";
                // The call is placed only when the user answers OK. Cancel just closes the dialog.
                MessageBoxResult result = MessageBox.Show(msg, "客服", MessageBoxButton.OKCancel);
                if (result == MessageBoxResult.OK)
                {
                    PhoneCallTask phoneCallTask = new PhoneCallTask();
                    phoneCallTask.PhoneNumber   = "0255500100";
                    phoneCallTask.Show();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }            
        }

        private void tblLogin_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            try
            {
                // The login page gets source=BookingNow and returnIndex=2. When it navigates back
                // with those, OnNavigatedTo reopens panorama item 2.
                this.NavigationService.Navigate(new Uri(string.Format("/Member/Login.xaml?source={0}&returnIndex={1}", "BookingNow", "2"), UriKind.Relative));
            }
            catch (Exception ex)
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        private void pnrMain_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ShowSelectionChange();            
        }
        /// <summary>
        /// Unlike OnNavigatedTo, only the item named ctlBookingNow turns on the query panel and the
        /// application bar. Every other item, including ctlBookingNowLogin, hides them.
        /// </summary>
        private void ShowSelectionChange()
        {
            try
            {
                if (pnrMain.SelectedIndex == -1)
                    return;
                PanoramaItem item = pnrMain.SelectedItem as PanoramaItem;
                if (item.Name.CompareTo("ctlBookingNow") == 0)
                {
                    this.skpQueryBooking.Visibility = Visibility.Visible;
                    this.ApplicationBar.IsVisible = true;
                }
                else
                {
                    this.skpQueryBooking.Visibility = Visibility.Collapsed;
                    this.ApplicationBar.IsVisible = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        private void PhoneApplicationPage_BackKeyPress(object sender, CancelEventArgs e)
        {
            try
            {
                // With no page to go back to, the user must confirm leaving. Cancel stops the key
                // press, while OK lets the default back action close the app. Any error here is
                // swallowed with no message.
                if (this.NavigationService.CanGoBack == false)
                {
                    MessageBoxResult result = MessageBox.Show("系統即將關閉，確定要離開？", "詢問", MessageBoxButton.OKCancel);
                    if (result == MessageBoxResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else
                {
                    // Going back is done here by hand, so the key press is cancelled.
                    this.NavigationService.GoBack();
                    e.Cancel = true;
                }
            }
            catch{}
        }

        private void menuBookingQuery_Click(object sender, System.Windows.Input.GestureEventArgs e)
        {            
            ShowBookingQueryPage();            
        }

        /// <summary>
        /// The booking-cancel page is reached from four places: two menu handlers, the image tap
        /// and the text tap all call this method.
        /// </summary>
        private void ShowBookingQueryPage()
        {
            try
            {
                this.NavigationService.Navigate(new Uri("/Booking/BookingCancel.xaml", UriKind.Relative));
            }
            catch (Exception ex)
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }            
        }

        private void imgQueryBooking_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            ShowBookingQueryPage();
        }

        private void tblQueryBooking_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            ShowBookingQueryPage();
        }

        private void menuQuery_Click(object sender, EventArgs e)
        {
            ShowBookingQueryPage();
        }

    }
}
