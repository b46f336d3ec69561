/*
 * Signs a member in through the member web service and sends them on to the page that asked.
 * OnNavigatedTo reads the query string: a "target" key means return with GoBack. Otherwise
 * "source" and "returnIndex" are required, and several optional song and store values are kept for
 * rebuilding the return URI. The button tap and the Enter key both validate the two fields and run
 * one shared service caller. The service's Result change then fills a UserInfo, saves it, and
 * routes by the text found in _Source; an empty result keeps the user on this page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.ComponentModel;
using Microsoft.Phone.Tasks;

namespace com.dalterix.V2.Member
{
    public partial class Login : PhoneApplicationPage
    {
        #region 屬性

        /// <summary>
        /// 「會員」權限的WebService
        /// </summary>
        private Utility.WebServiceCaller<Utility.MemberService> _MemberServiceCaller;
        /// <summary>
        /// Built once in the constructor and shared by every login attempt; the caller is
        /// created lazily around this same instance, so its PropertyChanged handler is wired
        /// exactly once.
        /// </summary>
        private Utility.MemberService _MemberService;
        /// <summary>
        /// 判斷是否為直接導頁至此
        /// 若不為""時，登入完成時自動導向此網址
        /// </summary>
        private string _Source = "";

        /// <summary>
        /// Appended as StoreName only on the Stores.xaml and BookingRoom.xaml return paths; stays
        /// empty when the query has no StoreName.
        /// </summary>
        private string _StoreName = "";
        /// <summary>
        /// 提供回傳的Pivot index資料
        /// </summary>
        private string _ReturnIndex = "0";
        /// <summary>
        /// 記錄歌曲種類
        /// </summary>
        private string _SongKind = string.Empty;
        /// <summary>
        /// 用於查詢歌曲頁面
        /// </summary>
        private string _Singer = string.Empty;
        /// <summary>
        /// 用於查詢歌曲頁面
        /// </summary>
        private string _Song = string.Empty;
        /// <summary>
        /// 用於查詢歌曲頁面
        /// </summary>
        private string _WordAmt = string.Empty;
        /// <summary>
        /// 送出登入的帳號
        /// </summary>
        private string _LoginUser = string.Empty;
        /// <summary>
        /// 用於查詢歌曲頁面
        /// </summary>
        private string _SongCaller = string.Empty;
        /// <summary>
        /// 登入後返回上一頁
        /// </summary>
        private bool _GoBack = false;

        #endregion

        #region 建構


        public Login()
        {
            InitializeComponent();
            _MemberService = new Utility.MemberService(new Utility.MemberServiceMethod.SelectMemberInfo());
            _MemberService.PropertyChanged += new PropertyChangedEventHandler(service_MemberPropertyChanged);
        }

        #endregion

        #region 事件

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            try
            {
                // Booking pages and MainPage's store list ask for login with "target" alone; after
                // login the user goes back to the page that asked.
                _GoBack = this.NavigationContext.QueryString.ContainsKey("target");
                // With a target present, the source values are never read and keep their defaults.
                if (_GoBack)
                    return;
                // Without a target, a missing source or returnIndex throws and the outer catch
                // shows the error message; _Source then stays empty, so a later login matches no
                // branch and navigates nowhere.
                _Source = this.NavigationContext.QueryString["source"];
                _ReturnIndex = this.NavigationContext.QueryString["returnIndex"];
                // Each optional value has its own try, so one missing key does not stop the others
                // from being read.
                try { _StoreName = this.NavigationContext.QueryString["StoreName"]; }
                catch { }
                try { _SongKind = this.NavigationContext.QueryString["SongKind"]; }
                catch { }
                try { _SongCaller = this.NavigationContext.QueryString["songCaller"]; }
                catch { }
                try
                {
                    // These three share one try: a missing singer leaves song and wordAmt unread,
                    // and a missing song leaves wordAmt unread.
                    _Singer = this.NavigationContext.QueryString["singer"];
                    _Song = this.NavigationContext.QueryString["song"];
                    _WordAmt = this.NavigationContext.QueryString["wordAmt"];
                }
                catch { }
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        /// <summary>
        /// 會員登入按鈕
        /// </summary>
        private void imgbtnLogin_Tap(object sender, GestureEventArgs e)
        {
            try
            {
                // Both fields are checked after trimming, so whitespace-only input counts as
                // blank, and the trimmed values are what gets sent.
                if (string.IsNullOrEmpty(txtUser.Text.Trim()) || string.IsNullOrEmpty(txtPassword.Password.Trim()))
                {
                    MessageBox.Show("帳號／密碼不可空白");
                    return;
                }
                string[] datas = { txtUser.Text.Trim(), txtPassword.Password.Trim() };
                // Remembered for the response handler, which saves it as the UserID.
                _LoginUser = datas[0];

                // The caller is built on the first attempt and reused by later attempts from
                // either the button or the Enter key.
                if (this._MemberServiceCaller == null)
                    this._MemberServiceCaller = new Utility.WebServiceCaller<Utility.MemberService>(_MemberService);

                // The response arrives through service_MemberPropertyChanged.
                this._MemberServiceCaller.Run(datas);
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }


        private void service_MemberPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (e.PropertyName == "Result")
                {
                    Dictionary<string, string> data = this._MemberService.Result;
                    // An empty dictionary is treated as an unknown member or a wrong password, and
                    // nothing is saved.
                    if (data.Count == 0)
                    {
                        MessageBox.Show("您尚未成為星韻會員或是帳號密碼輸入錯誤！");
                        return;
                    }

                    UserInfo user = new UserInfo();
                    Utility.MemberColumnName memberColumnName = new Utility.MemberColumnName();
                    // The account name is the one the request sent, so edits made while waiting
                    // do not change the saved UserID.
                    user.UserID = _LoginUser;
                    // A missing key here or in the other unguarded fields below throws, and the
                    // error message is shown before anything is saved.
                    user.MemberInfo.ID = data[memberColumnName.HolderID];
                    user.Name = data[memberColumnName.MemberName];
                    user.Logined = true;
                    // A missing or non-boolean flag counts as false instead of failing the login.
                    try { user.MemberInfo.IsCardMember = bool.Parse(data[memberColumnName.IsCardMember]); }
                    catch { user.MemberInfo.IsCardMember = false; }
                    try { user.MemberInfo.IsVIPMember = bool.Parse(data[memberColumnName.IsVIPMember]); }
                    catch { user.MemberInfo.IsVIPMember = false; }
                    user.MemberInfo.PhoneNo = data[memberColumnName.Cell];
                    user.MemberInfo.Sex = data[memberColumnName.Sex];
                    user.MemberInfo.EMail = data[memberColumnName.EMail];
                    // Only the part before the first space is kept; it is parsed with the current
                    // culture and rewritten as a four-digit year, two-digit month and two-digit
                    // day separated by slashes.
                    string[] birthDay = data[memberColumnName.BirthDay].Split(' ');
                    user.MemberInfo.BirthDay = Convert.ToDateTime(birthDay[0]).ToString("yyyy/MM/dd");

                    // Saved before any navigation, so the next page can read the logged-in user.
                    user.SaveToSettings(user);
                    if (_GoBack)
                    {
                        // Returns to the page that sent "target".
                        this.NavigationService.GoBack();
                        return;
                    }
                    // These source values already carry a query string, so extra parameters are
                    // joined with "&"; the later branches start their query with "?".
                    if (_Source.Contains("Stores.xaml") ||
                        _Source.Contains("BookingRoom.xaml"))
                        this.NavigationService.Navigate(new Uri(string.Format("{0}&returnIndex={1}&StoreName={2}", this._Source, this._ReturnIndex, this._StoreName), UriKind.Relative));
                    else if (_Source.Contains("MySongBook"))
                    {
                        // The MySongBook source is navigated to unchanged.
                        this.NavigationService.Navigate(new Uri(
                        string.Format("{0}",
                        _Source),
                        UriKind.Relative));
                    }
                    else if (_Source.Contains("SearchSongResult.xaml"))
                    {
                        // The page's own source parameter is taken from _SongCaller; singer and
                        // song are URI-escaped, while wordAmt is inserted as read.
                        this.NavigationService.Navigate(new Uri(
                        string.Format("{0}?source={1}&singer={2}&song={3}&wordAmt={4}",
                        _Source, _SongCaller, Uri.EscapeDataString(_Singer), Uri.EscapeDataString(_Song), _WordAmt),
                        UriKind.Relative));
                    }
                    else if (_Source.Contains("Songs.xaml"))
                    {
                        // Passes the song caller, the pivot index and the song kind back to the
                        // song list.
                        this.NavigationService.Navigate(new Uri(
                        string.Format("{0}?source={1}&returnIndex={2}&SongKind={3}",
                        _Source, _SongCaller, _ReturnIndex, _SongKind),
                        UriKind.Relative));
                    }
                    else if (_Source.Contains("BookingNow"))
                    {
                        // The target page comes from LoginCaller.CallerPage, not from _Source.
                        // When no branch matches, no navigation happens and the user stays on
                        // Login.
                        this.NavigationService.Navigate(new Uri(
                        string.Format("{0}?returnIndex={1}",
                        com.dalterix.V2.Utility.LoginCaller.CallerPage("BookingNow"), this._ReturnIndex),
                        UriKind.Relative));
                    }
                }
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        private void txtUser_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Enter submits; the checks and the service call match imgbtnLogin_Tap.
            if (e.Key != Key.Enter) return;
            try
            {
                if (string.IsNullOrEmpty(txtUser.Text.Trim()) || string.IsNullOrEmpty(txtPassword.Password.Trim()))
                {
                    MessageBox.Show("帳號／密碼不可空白");
                    return;
                }
                string[] datas = { txtUser.Text.Trim(), txtPassword.Password.Trim() };
                _LoginUser = datas[0];

                if (this._MemberServiceCaller == null)
                    this._MemberServiceCaller = new Utility.WebServiceCaller<Utility.MemberService>(_MemberService);

                this._MemberServiceCaller.Run(datas);
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        private void menuService_Click(object sender, EventArgs e)
        {
            try
            {
                string msg = @"即訊撥出電話至服務專線：(02)5550-0100" + Environment.NewLine + @"專人服務時間：AM09:00-PM11:00";

                // Shows the service line and its hours, and dials only when the user confirms with
                // OK.
                MessageBoxResult result = MessageBox.Show(msg, "客服", MessageBoxButton.OKCancel);
                if (result == MessageBoxResult.OK)
                {
                    PhoneCallTask phoneCallTask = new PhoneCallTask();
                    phoneCallTask.PhoneNumber = @"0255500100";
                    phoneCallTask.Show();
                }
            }
            catch 
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        #endregion
        //按返回鍵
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
                // The back press is cancelled after GoBack, so the default handling does not go
                // back again.
                this.NavigationService.GoBack();
                e.Cancel = true;
            }
            catch
            {
            }
        }

        private void tblServiceTel1_Tap(object sender, GestureEventArgs e)
        {
            try
            {
                // Same prompt and call as menuService_Click, opened by tapping the phone number
                // text.
                string msg = @"即將撥出電話至服務專線：(02)5550-0100" + Environment.NewLine + @"專人服務時間：AM09:00-PM11:00";

                MessageBoxResult result = MessageBox.Show(msg, "客服", MessageBoxButton.OKCancel);
                if (result == MessageBoxResult.OK)
                {
                    PhoneCallTask phoneCallTask = new PhoneCallTask();
                    phoneCallTask.PhoneNumber = @"0255500100";
                    phoneCallTask.Show();
                }
            }
            catch { MessageBox.Show("抱歉，應用程式發生錯誤，請重試"); }
        }

    }

}
