/*
 * Lists songs found by a web service search and acts on the song whose image the user taps. The
 * "source" query value picks the mode. "Mobile" needs an unexpired LoginKey and orders the song to
 * a room using the key's store and bill numbers. Any other source adds the song to the logged-in
 * member's song book. OnNavigatedTo reads the search values, chooses the item template and starts
 * the search only while the list is empty. Login pages get the search values in their return URL
 * so the page can be rebuilt. All calls share one SOAP client.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;

using com.dalterix.V2.Member;
using com.dalterix.V2.Utility;
using com.dalterix.V2.SongsWebServices;


namespace com.dalterix.V2.Song
{
    public partial class SearchSongResult : PhoneApplicationPage
    {
        #region CTOR /OverrideMethod/
        /// <summary>
        /// Query-string values; each stays empty when its key is absent.
        /// </summary>
        string _Source = string.Empty;
        string _Singer = string.Empty;
        string _Song = string.Empty;
        string _WordAmt = string.Empty;

        /// <summary>
        /// One client serves every call on this page. Completed handlers attached to it stay
        /// attached until removed, which is why the tap handlers pass themselves as user state.
        /// </summary>
        SongsWebServices.SongsLinqServicesSoapClient _Poxy = new SongsWebServices.SongsLinqServicesSoapClient();

        public SearchSongResult()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            try
            {
                _Source = NavigationContext.QueryString["source"];
                // If "singer" is missing, "song" and "wordAmt" are not read either and keep their
                // previous values, which start empty.
                try
                {
                    _Singer = NavigationContext.QueryString["singer"];
                    _Song = NavigationContext.QueryString["song"];
                    _WordAmt = NavigationContext.QueryString["wordAmt"];
                }
                catch { }


                if (_Source == "Mobile")
                {
                    if (key == null) key = new LoginKey();
                    // RetrieveKey returns the key object that is used from here on, replacing the
                    // instance just created.
                    key = key.RetrieveKey();

                    if (key.IsExpired)
                    {
                        // This return URL carries only the page path, not the singer, song or word
                        // count.
                        NavigationService.Navigate(new Uri
                            (@"/Song/MobileOrderLogin.xaml?source=/Song/SearchSongResult.xaml", UriKind.Relative));

                        return;
                    }

                    // Mobile mode uses the ordering template, and every other source uses DataTL1.
                    lsSerachSong.ItemTemplate = Resources["DataTL2Order"] as DataTemplate;
                }
                else
                {
                    lsSerachSong.ItemTemplate = Resources["DataTL1"] as DataTemplate;
                }

                // ItemsSource is set only when a search reply arrives, so a page that already
                // holds results is not searched again.
                if (lsSerachSong.ItemsSource == null)
                {
                    _Poxy.SearchSongsCompleted += (ss, arg) =>
                        {
                            if (arg.Error != null)
                            {
                                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
                                return;
                            }
                            // Every song in the reply becomes an item shown through the chosen
                            // template.
                            lsSerachSong.ItemsSource = from c in arg.Result
                                                       select c;
                        };

                    // A word count of "-1" is sent as null rather than as a value.
                    if (_WordAmt == "-1")
                    {
                        _Poxy.SearchSongsAsync(_Song, _Singer, null);
                    }
                    else
                    {
                        _Poxy.SearchSongsAsync(_Song, _Singer, _WordAmt);
                    }
                }
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        #endregion


        private void imgInsert_Tap(object sender, GestureEventArgs e)
        {
            try
            {
                String _CustomerID = string.Empty;
                String _SongNo = string.Empty;

                // The tapped image's DataContext is the song number; it is converted to a string
                // and trimmed.
                _SongNo = ((sender as Image).DataContext).ToString().Trim();

                if (_Source == "Mobile")
                {
                    // Expiry is checked again here because the key was loaded at navigation time
                    // and may have run out since.
                    if (key.IsExpired)
                    {
                        // Singer and song are escaped because they may contain characters with
                        // meaning in a URL; the word count is passed as it stands.
                        NavigationService.Navigate(new Uri(string.Format(
                            @"/Song/MobileOrderLogin.xaml?source={0}&singer={1}&song={2}&wordAmt={3}",
                            "/Song/SearchSongResult.xaml", Uri.EscapeDataString(_Singer), Uri.EscapeDataString(_Song), _WordAmt), UriKind.Relative));

                        return;
                    }
                    string _StoreID = key.StoreID;
                    string _BillNo = key.BillNo;

                    // The order is sent only when both the store and bill numbers are present;
                    // otherwise the tap does nothing.
                    if (!string.IsNullOrEmpty(_StoreID) && !string.IsNullOrEmpty(_BillNo))
                    {
                        // The handler is the call's user state, so each order answers only its own
                        // reply and then unhooks.
                        EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ordered = null;
                        ordered = (ss, arg) =>
                            {
                                if (arg.UserState != ordered) return;
                                _Poxy.RoomOrderSongCompleted -= ordered;
                                MessageBox.Show(arg.Error == null ? string.Format("曲號：{0}  點播成功", _SongNo) : "點歌失敗!!請洽門市人員");
                            };
                        _Poxy.RoomOrderSongCompleted += ordered;

                        _Poxy.RoomOrderSongAsync(_StoreID, _BillNo, _SongNo, ordered);
                    }
                }
                else
                {
                    if (user == null) user = new UserInfo();
                    // GetUserInfo returns the user object used below, replacing the one just
                    // created.
                    user = user.GetUserInfo();

                    if (!user.Logined)
                    {
                        if ((MessageBox.Show("此功能需先登入會員才能使用，是否要現在登入？",
                            "詢問", MessageBoxButton.OKCancel) == MessageBoxResult.OK))
                        {
                            // songCaller passes the current source on, so the login page can send
                            // the user back to this search in the same mode.
                            NavigationService.Navigate(new Uri(string.Format(
                                "/Member/Login.xaml?source={0}&singer={1}&song={2}&wordAmt={3}&songCaller={4}&returnIndex=0",
                                "/Song/SearchSongResult.xaml", Uri.EscapeDataString(_Singer), Uri.EscapeDataString(_Song), _WordAmt, _Source), UriKind.Relative));
                        }
                        return;
                    }
                    // The member ID is trimmed before being sent.
                    _CustomerID = user.MemberInfo.ID.Trim();

                    EventHandler<System.ComponentModel.AsyncCompletedEventArgs> inserted = null;
                    inserted = (ss, arg) =>
                        {
                            if (arg.UserState != inserted) return;
                            _Poxy.InsertMySongBookCompleted -= inserted;
                            MessageBox.Show(arg.Error == null ? string.Format("曲號：{0}  加入成功！！", _SongNo) : "抱歉，應用程式發生錯誤，請重試");
                            // The song book is requested again after every insert reply, whether
                            // or not the insert failed.
                            SelectMySong();
                        };
                    _Poxy.InsertMySongBookCompleted += inserted;
                    _Poxy.InsertMySongBookAsync(_CustomerID, _SongNo, inserted);
                }
            }
            catch (Exception)
            {
                // Rethrows the original exception unchanged, so tap errors are not turned into a
                // message box.
                throw;
            }

        }

        /// <summary>
        /// Loads the member's user info and, if the member ID is not empty, asks the service for
        /// that member's song book.
        /// </summary>
        private void SelectMySong()
        {
            try
            {
                if (user == null) user = new UserInfo();
                user = user.GetUserInfo();
                string id = user.MemberInfo.ID;

                if (!string.IsNullOrEmpty(id))
                {
                    _Poxy.GetMySongBookCompleted += (ss, arg) =>
                        {
                        };

                    _Poxy.GetMySongBookAsync(id);
                }
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        /// <summary>
        /// Returns to the search form with the same source, so it opens in the same mode.
        /// </summary>
        private void menuQuery_Click(object sender, EventArgs e)
        {
            try
            {
                NavigationService.Navigate(new Uri(string.Format(
                    "/Song/SearchSong.xaml?source={0}", _Source),
                    UriKind.Relative));
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        /// <summary>
        /// Set only in Mobile mode, in OnNavigatedTo.
        /// </summary>
        private LoginKey key;
        /// <summary>
        /// Loaded on demand when a song is tapped outside Mobile mode.
        /// </summary>
        private UserInfo user;
    }
}
