/*
 * Page where a logged-in user confirms the booker's name, phone and title before a pending booking
 * is finished. Loaded fills the text boxes from the stored user, builds the title picker and reads
 * the pending booking dictionary from isolated storage. Tapping next sends the booking and member
 * data to the special-activity service. When that service's BookingResult changes, the shared
 * handler either sends edited name, phone and title to the order-modify service or goes straight
 * to the finished page. A successful modify writes the edits back into the stored booking before
 * navigating, so Loaded must have set user and _BookingInfo before the tap.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.IO.IsolatedStorage;
using System;
using com.dalterix.V2.Member;
using System.Collections.Generic;
using com.dalterix.V2.Utility;
using com.dalterix.V2.Utility.BookingServiceMethod;
using System.Linq;

namespace com.dalterix.V2.Booking
{
    public partial class BookingCustomer : PhoneApplicationPage
    {
        #region private property

        /// <summary>
        /// Both are set from the navigation query string in OnNavigatedTo, and the name is shown in
        /// tblStoreName.
        /// </summary>
        private string _StoreID = "";
        private string _StoreName = "";
        /// <summary>
        /// Loaded once in PhoneApplicationPage_Loaded; its name, phone and sex are the baseline
        /// that the edited fields are compared against.
        /// </summary>
        private UserInfo user;
        /// <summary>
        /// Pending booking read from isolated storage under SettingName; it supplies OrderID,
        /// StoreID and BookingDateTime, and is updated and saved back after a successful modify.
        /// </summary>
        private Dictionary<string, string> _BookingInfo;
        private Dictionary<string, string> _BookingSpecialActivityInfo;
        private Dictionary<string, string> _BookingOrderModify;
        /// <summary>
        /// Supplies the dictionary keys used to read booking and service results, plus the isolated
        /// storage key.
        /// </summary>
        private BookingResultColumnName _BookingInfoColumn = new BookingResultColumnName();
        /// <summary>
        /// Each service wraps a different method object, and both report through PropertyChanged to
        /// the same handler.
        /// </summary>
        private BookingService _BookingServiceSpecialActivity;
        private BookingService _BookingServiceMobileOrderModify;

        /// <summary>
        /// Callers are created on first use and then reused for later runs.
        /// </summary>
        private WebServiceCaller<BookingService> _OrderModifyServiceCaller;
        private WebServiceCaller<BookingService> _SpecialActivityServiceCaller;


        #endregion private property

        #region constructor

        public BookingCustomer()
        {
            InitializeComponent();
            try
            {
                if (_BookingServiceSpecialActivity == null)
                {
                    _BookingServiceSpecialActivity = new BookingService(new MobileOrderSpecialActivity());
                }

                if (_BookingServiceMobileOrderModify == null)
                {
                    _BookingServiceMobileOrderModify = new BookingService(new MobileOrderModify());
                }

                // Both services share one handler, which tells their results apart by
                // PropertyName: "BookingResult" or "BookingOrderModify".
                _BookingServiceSpecialActivity.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_BookingServiceSpecialActivity_PropertyChanged);
                _BookingServiceMobileOrderModify.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_BookingServiceSpecialActivity_PropertyChanged);
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        #endregion constructor

        #region override

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            try
            {
                // The indexer throws if either key is missing from the query string; the catch
                // then shows the generic error message.
                _StoreID = this.NavigationContext.QueryString["StoreID"];
                _StoreName = this.NavigationContext.QueryString["StoreName"];
                this.tblStoreName.Text = _StoreName;
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        #endregion override

        /// <summary>
        /// Handles both asynchronous service results; any exception outside the inner tries ends in
        /// the generic error message.
        /// </summary>
        private void _BookingServiceSpecialActivity_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                if (e.PropertyName == "BookingResult")
                {
                    //防呆，抽活動優惠增加失敗導致無法修改使用者資訊

                    try
                    {
                        // The inner try means a missing or malformed special-activity result only
                        // skips its message, and the user-info check still runs. An Error of "0"
                        // means success; otherwise Message is shown with "<Br>" turned into
                        // newlines.
                        _BookingSpecialActivityInfo = _BookingServiceSpecialActivity.BookingResult;
                        if (string.Compare(_BookingSpecialActivityInfo[_BookingInfoColumn.Error], "0") != 0)
                        {
                            MessageBox.Show(_BookingSpecialActivityInfo[_BookingInfoColumn.Message].Replace("<Br>", Environment.NewLine));
                        }
                    }
                    catch
                    {
                    }

                    // IDColumn of the selected picker item (M, F or O) is the sex code compared
                    // with user.MemberInfo.Sex.
                    string _Sex = ((ListPickerData)lstSex.SelectedItem).IDColumn;
                    //當預約者的姓名、電話號碼有修改，則車機上的使用者資訊自動進行修改
                    //如果預約者與車機上的使用者為同一人，但修改內容與預約者姓名或電話號碼不同，則將車機端也同步修改
                    if ((string.Compare(txtName.Text, user.Name) != 0 ||
                       string.Compare(txtPhoneNo.Text, user.MemberInfo.PhoneNo) != 0 ||
                       string.Compare(_Sex, user.MemberInfo.Sex) != 0))
                    {

                        // The keys are ordered as order ID, trimmed name, sex code, trimmed phone,
                        // then trimmed name again. The comparison above uses the untrimmed text,
                        // so "Amy " against a stored "Amy" still counts as a change and sends
                        // "Amy".
                        try
                        {
                            //透過車機API進行修改
                            string[] _KeySetArray = new string[]{
                                _BookingInfo[_BookingInfoColumn.OrderID],
                                 txtName.Text.Trim(),
                                 _Sex,
                                 txtPhoneNo.Text.Trim(),
                                 txtName.Text.Trim()
                            };

                            if (this._OrderModifyServiceCaller == null)
                            {
                                _OrderModifyServiceCaller = new WebServiceCaller<BookingService>(_BookingServiceMobileOrderModify);
                            }

                            _OrderModifyServiceCaller.Run(_KeySetArray);
                        }
                        catch
                        {
                            MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
                        }
                    }
                    else
                    {
                        // Nothing was edited, so no modify call is made.
                        this.NavigationService.Navigate(new Uri("/Booking/BookingFinished.xaml", UriKind.Relative));
                    }
                }
                else if (e.PropertyName == "BookingOrderModify")
                {
                    // An Error of "0" means the modify succeeded; any other value shows the server
                    // message and stays on this page.
                    _BookingOrderModify = _BookingServiceMobileOrderModify.BookingOrderModify;
                    if (string.Compare(_BookingOrderModify[_BookingInfoColumn.Error], "0") != 0)
                    {
                        MessageBox.Show(_BookingOrderModify[_BookingInfoColumn.Message].Replace("<Br>", Environment.NewLine));
                    }
                    else
                    {
                        //修改後的資料要存回 GLOBAL，否則下一筆的修改會抓取原始資料重新更新 (當修改一筆預約要再做第二次預約時會出現)
                        _BookingInfo[_BookingInfoColumn.NameColumn] = txtName.Text.Trim();
                        _BookingInfo[_BookingInfoColumn.Phone] = txtPhoneNo.Text.Trim();
                        // The whole booking dictionary is added under SettingName on first save or
                        // replaced afterwards, and Save writes it to isolated storage.
                        IsolatedStorageSettings isoSettings = IsolatedStorageSettings.ApplicationSettings;
                        if (!isoSettings.Contains(_BookingInfoColumn.SettingName))
                            isoSettings.Add(_BookingInfoColumn.SettingName, _BookingInfo);
                        else
                            isoSettings[_BookingInfoColumn.SettingName] = _BookingInfo;
                        isoSettings.Save();

                        this.NavigationService.Navigate(new Uri("/Booking/BookingFinished.xaml", UriKind.Relative));
                    }
                }
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        /// <summary>
        /// Runs on every load of the page, so each step guards against redoing work done by an
        /// earlier load.
        /// </summary>
        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The user is fetched once per page instance and kept across later loads.
                if (user == null)
                {
                    user = new UserInfo().GetUserInfo();
                }
                #region set user information

                // Users who are not logged in go to the login page with this page as the target,
                // and the return skips the picker and booking setup.
                if (user.Logined)
                {
                    //如果使用者已有儲存的姓名，則預設為已儲存的資世孖舘u
                    if (string.IsNullOrEmpty(txtName.Text.Trim()))
                    {
                        txtName.Text = user.Name;
                        txtPhoneNo.Text = user.MemberInfo.PhoneNo;
                    }
                }
                else
                {
                    this.NavigationService.Navigate(new Uri("/Member/Login.xaml?target=/Booking/BookingCustomer.xaml", UriKind.Relative));
                    return;
                }
                #endregion set user information

                #region set lstSex list
                // The picker is filled only when empty, so a reload keeps the user's earlier
                // selection.
                if (lstSex.Items == null || lstSex.Items.Count == 0)
                {
                    List<ListPickerData> ItemsSource = new List<ListPickerData>();
                    ItemsSource.Add(new ListPickerData() { IDColumn = "M", NameColumn = "先生" });
                    ItemsSource.Add(new ListPickerData() { IDColumn = "F", NameColumn = "小姐" });
                    ItemsSource.Add(new ListPickerData() { IDColumn = "O", NameColumn = "公司" });
                    
                    lstSex.ItemsSource = ItemsSource;

                    // Selects the item whose code matches the stored sex. An unknown or null code
                    // falls back to index 0, the "M" item. The three codes are distinct, so
                    // SingleOrDefault finds at most one.
                    ListPickerData FindItem = ItemsSource.SingleOrDefault(o => o.IDColumn == user.MemberInfo.Sex);
                    if (FindItem != null)
                        lstSex.SelectedItem = FindItem;
                    else
                        lstSex.SelectedIndex = 0;
                }

                #endregion set lstSex list

                // The booking is read from settings only when not already loaded; `as` yields null
                // if the stored value is not a string dictionary.
                if (_BookingInfo == null || _BookingInfo.Count == 0)
                {
                    IsolatedStorageSettings isoSettings = IsolatedStorageSettings.ApplicationSettings;
                    if (isoSettings.Contains(_BookingInfoColumn.SettingName))
                    {
                        _BookingInfo = isoSettings[_BookingInfoColumn.SettingName] as Dictionary<string, string>;
                    }
                }
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        /// <summary>
        /// Starts the booking submission, and the reply is handled in the PropertyChanged handler
        /// when BookingResult changes.
        /// </summary>
        private void imgbtnNext_Tap(object sender, GestureEventArgs e)
        {
            try
            {
                // VIP takes precedence: a VIP gives "U2", a card member only gives "U1", anyone
                // else gives an empty string.
                string vipUser = user.MemberInfo.IsVIPMember ? "U2" :
                                    user.MemberInfo.IsCardMember ? "U1" : "";

                // The service expects six values in this order: order ID, member ID, store ID,
                // booking time, birthday, tier. The indexers throw if _BookingInfo is null or
                // lacks a key, which leads to the error message.
                string[] _KeySetArray = new string[]{ 
                        _BookingInfo[_BookingInfoColumn.OrderID],
                        user.MemberInfo.ID,
                        _BookingInfo[_BookingInfoColumn.StoreID],
                        _BookingInfo[_BookingInfoColumn.BookingDateTime],
                        user.MemberInfo.BirthDay,
                        vipUser
                    };

                if (this._SpecialActivityServiceCaller == null)
                {
                    _SpecialActivityServiceCaller = new WebServiceCaller<BookingService>(_BookingServiceSpecialActivity);
                }

                _SpecialActivityServiceCaller.Run(_KeySetArray);
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        /// <summary>
        /// With no back history, the user confirms leaving and Cancel keeps the app open. Otherwise
        /// the page goes back itself and cancels the default handling, so only one back navigation
        /// happens.
        /// </summary>
        private void PhoneApplicationPage_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (!this.NavigationService.CanGoBack)
                {
                    if (MessageBox.Show("系統即將關閉，確定要離開？", "詢問", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    this.NavigationService.GoBack();
                    e.Cancel = true;
                }
            }
            catch
            {

            }
        }

    }
}
