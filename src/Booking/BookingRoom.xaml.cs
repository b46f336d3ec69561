/*
 * Drives a room booking page. On arrival it requests the bookable dates and the store's room
 * types. As the user picks a date, an hour and a room type, it fills the hour, minute and party
 * size pickers, and a tap then submits the order. Four BookingService objects, each bound to one
 * web method, report their results through PropertyChanged to one shared handler, which fills the
 * pickers or handles the order reply. Each request goes through a WebServiceCaller created on
 * first use, and the store ID and name from the query string are passed on to the customer page
 * after a successful order.
 */
using com.dalterix.V2.Utility;
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using com.dalterix.V2.Member;
using System.Linq;
using BookingServiceMethod = com.dalterix.V2.Utility.BookingServiceMethod;

namespace com.dalterix.V2.Booking
{
    public partial class BookingRoom : Microsoft.Phone.Controls.PhoneApplicationPage
    {
        #region 資料區與變數區

        /// <summary>
        /// Filled from the query string on the first navigation; while _StoreID is empty,
        /// OnNavigatedTo treats the store as not yet read.
        /// </summary>
        private string _StoreID = "";
        private string _StoreName = "";
        /// <summary>
        /// Reply of the order request. On success it is extended with the booking date and time and
        /// saved to application settings.
        /// </summary>
        private Dictionary<string, string> _BookingInfo;
        /// <summary>
        /// Each service is bound to one web method and raises PropertyChanged for its own result:
        /// room types, party size range, date range and the order reply.
        /// </summary>
        private BookingService _BookingService;
        private BookingService _BookingServiceCapacity;
        private BookingService _BookingServiceDateTime;
        private BookingService _BookingServiceNow;
        /// <summary>
        /// Each caller wraps one service, is created on first use and is reused by later requests
        /// of the same kind.
        /// </summary>
        private WebServiceCaller<BookingService> _BookingDateServiceCaller;
        private WebServiceCaller<BookingService> _BookingRoomServiceCaller;
        private WebServiceCaller<BookingService> _BookingRoomCapacityServiceCaller;
        private WebServiceCaller<BookingService> _BookingNowServiceCaller;
        /// <summary>
        /// Holds the same list that lstType shows, so the picker's selected index maps straight
        /// back to a room type ID.
        /// </summary>
        private List<ListPickerData> _RoomTypeDateSource = new List<ListPickerData>();
        private List<ListPickerData> _Capacity = new List<ListPickerData>();
        #endregion
        /// <summary>
        /// Creates the four services and attaches the same handler to each of them; any failure
        /// here only shows the generic error message.
        /// </summary>
        public BookingRoom()
        {
            InitializeComponent();
            try
            {
                if (_BookingService == null)
                {
                    _BookingService = new BookingService(new BookingServiceMethod.StoreUsedRoomStyleGroupByWeb());
                }
                if (_BookingServiceCapacity == null)
                {
                    _BookingServiceCapacity = new BookingService(new BookingServiceMethod.RoomMinMaxPeopleByStoreRoomType());
                }
                if (_BookingServiceDateTime == null)
                {
                    _BookingServiceDateTime = new BookingService(new BookingServiceMethod.GetBookingDateRang());
                }
                if (_BookingServiceNow == null)
                {
                    _BookingServiceNow = new BookingService(new BookingServiceMethod.MobileOrder());
                }
                _BookingService.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(service_PropertyChanged);
                _BookingServiceCapacity.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(service_PropertyChanged);
                _BookingServiceDateTime.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(service_PropertyChanged);
                _BookingServiceNow.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(service_PropertyChanged);
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        /// <summary>
        /// Routes by property name alone and reads the result from the matching service field
        /// rather than from sender, so each property name must be raised only by its own service.
        /// Any exception inside, such as a non-numeric capacity or a missing reply key, ends in the
        /// generic error message.
        /// </summary>
        void service_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                if (e.PropertyName == "BookingDate")
                {
                    lstDate.ItemsSource = _BookingServiceDateTime.BookingDate;
                }
                else if (e.PropertyName == "BookingRoom")
                {
                    // Kept together with lstType's source so that lstType_SelectionChanged can
                    // index this list with the picker's selected index.
                    _RoomTypeDateSource = _BookingService.BookingRoom;
                    lstType.ItemsSource = _BookingService.BookingRoom;
                }
                else if (e.PropertyName == "BookingCapacity")
                {
                    var dataSource = _BookingServiceCapacity.BookingCapacity;

                    int startNumber = 0, endNumber = 0;
                    // Only a single row is used: its IDColumn is the minimum party size and its
                    // NameColumn the maximum. Any other row count leaves the capacity picker as it
                    // was. For example, "2" and "8" give the choices 2 to 8, with 2 selected.
                    if (dataSource.Count == 1)
                    {
                        //人數上限 && 套裝固定人數
                        startNumber = int.Parse(dataSource[0].IDColumn);
                        endNumber = int.Parse(dataSource[0].NameColumn);
                        _Capacity = new List<ListPickerData>();
                        for (int loop = startNumber; loop <= endNumber; loop++)
                        {
                            _Capacity.Add(
                                new ListPickerData()
                                {
                                    IDColumn = loop.ToString(),
                                    NameColumn = loop.ToString(),
                                });
                        }
                        lstCapacity.ItemsSource = _Capacity;
                        if (startNumber == 1)
                        {
                            // With a minimum of 1, index 4 preselects a party of 5, or the largest
                            // party when the maximum is under 5.
                            lstCapacity.SelectedIndex = Math.Min(4, _Capacity.Count - 1);
                        }
                        else
                        {
                            lstCapacity.SelectedIndex = 0;
                        }
                    }
                }
                else if (e.PropertyName == "BookingResult")
                {
                    _BookingInfo = _BookingServiceNow.BookingResult;
                    BookingResultColumnName cbResult = new BookingResultColumnName();
                    // An Error value of "0" is taken as success. The reply is then extended with
                    // the chosen date and time, stored in application settings under SettingName,
                    // and the customer page opens with the same store ID and name.
                    if (string.Compare(_BookingInfo[cbResult.Error], "0") == 0)
                    {
                        // Date and time are read from the pickers again when the reply arrives, so
                        // they reflect the current selection, joined as the date ID, a space and
                        // HH:mm.
                        string bookingDate = (lstDate.SelectedItem as ListPickerData).IDColumn;
                        string bookingTime = string.Format("{0}:{1}", (lstHour.SelectedItem as ListPickerData).IDColumn, (lstMinute.SelectedItem as ListPickerData).IDColumn);

                        _BookingInfo.Add(cbResult.BookingDateTime, string.Format("{0} {1}", bookingDate, bookingTime));

                        IsolatedStorageSettings iss = IsolatedStorageSettings.ApplicationSettings;
                        // Assigning by key replaces any earlier entry, so the settings hold only
                        // the latest successful booking.
                        iss[cbResult.SettingName] = _BookingInfo;
                        iss.Save();

                        //根據文法存取下個頁面
                        NavigationService.Navigate(new Uri(string.Format("/Booking/BookingCustomer.xaml?StoreID={0}&StoreName={1}", _StoreID, _StoreName), UriKind.Relative));
                    }
                    else
                    {
                        // On failure, the server's message is shown with its <Br> markers turned
                        // into line breaks.
                        MessageBox.Show(_BookingInfo[cbResult.Message].Replace("<Br>", Environment.NewLine));
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        /// <summary>
        /// Reads the store from the query string only while _StoreID is empty, so a later
        /// navigation to the same page instance keeps its store. It then starts the data requests.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            try
            {
                if (string.IsNullOrEmpty(_StoreID))
                {
                    _StoreID = NavigationContext.QueryString["StoreID"];
                    _StoreName = NavigationContext.QueryString["StoreName"];
                }
                DataBinding();
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        /// <summary>
        /// Shows the store name once the page has loaded; any error here is ignored.
        /// </summary>
        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                tblStoreName.Text = _StoreName;
            }
            catch
            {
            }
        }

        private void DataBinding()
        {
            try
            {
                //重複進入過濾
                if (lstDate.Items.Count() != 0)
                    return;

                // The date request sends today's date as yyyy-MM-dd followed by a fixed second
                // argument, while the room type request sends only the store ID. Both results
                // arrive later through service_PropertyChanged.
                string[] date = new string[] { DateTime.Now.Date.ToString("yyyy-MM-dd"), "6" };
                if (_BookingDateServiceCaller == null)
                {
                    _BookingDateServiceCaller = new WebServiceCaller<BookingService>(_BookingServiceDateTime);
                }
                _BookingDateServiceCaller.Run(date);

                string[] roomType = new string[] { _StoreID };
                if (_BookingRoomServiceCaller == null)
                {
                    _BookingRoomServiceCaller = new WebServiceCaller<BookingService>(_BookingService);
                }
                _BookingRoomServiceCaller.Run(roomType);
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }
        /// <summary>
        /// Submits the order for a logged-in user. A picker with nothing selected makes its as-cast
        /// null, and the resulting exception shows the generic error message instead of sending
        /// anything.
        /// </summary>
        private void imgbtnBookingNow_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            try
            {
                //如果還沒登入則引導登入
                UserInfo userInfo = new UserInfo().GetUserInfo();
                if (!userInfo.Logined)
                {
                    // The target query value brings the user back to this booking page after
                    // login.
                    NavigationService.Navigate(new Uri("/Member/Login.xaml?target=/Booking/BookingRoom.xaml", UriKind.Relative));
                    return;
                }
                string bookingDate = (lstDate.SelectedItem as ListPickerData).IDColumn;
                string bookingTime = string.Format("{0}:{1}", (lstHour.SelectedItem as ListPickerData).IDColumn, (lstMinute.SelectedItem as ListPickerData).IDColumn);
                string bookingCapacity = (lstCapacity.SelectedItem as ListPickerData).IDColumn;

                var cbcCustomerName = userInfo.Name;
                var cbcCustomerID = userInfo.MemberInfo.ID;
                var cbcCustomerPhoneNumber = userInfo.MemberInfo.PhoneNo;
                var cbcStoreID = ChangeStoreByBooking(_StoreID); //只有這行需要轉換
                var cbcTime = string.Format("{0} {1}", bookingDate, bookingTime);
                var cbcRoomCount = bookingCapacity;
                var cbcRoomType = (lstType.SelectedItem as ListPickerData).IDColumn;
                var cbcCustomerSex = userInfo.MemberInfo.Sex;
                var clientPCMAC = "127.0.0.1";
                // The service reads these arguments by position, so their order must stay as it
                // is. The time is the date ID, a space and the padded hour and minute; for
                // example, hour "14" and minute "05" give "14:05" after the date.
                string[] bookingArgs = new string[] {
                    "Q", 
                    cbcCustomerID,
                    cbcCustomerName,
                    cbcCustomerPhoneNumber,
                    cbcStoreID,
                    cbcTime, 
                    cbcRoomCount,
                    cbcRoomType, 
                    cbcCustomerSex,
                    clientPCMAC                                                                        
                };
                if (_BookingNowServiceCaller == null)
                {
                    _BookingNowServiceCaller = new WebServiceCaller<BookingService>(_BookingServiceNow);
                }
                _BookingNowServiceCaller.Run(bookingArgs);
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        /// <summary>
        /// A newly chosen room type sends the store ID and that type's ID to the capacity method.
        /// The answer fills lstCapacity through service_PropertyChanged.
        /// </summary>
        private void lstType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                //重複過濾
                if (lstType.SelectedIndex < 0)
                    return;

                //透過選擇的訂位包廂，找到對應的TypeID，並找出人數上下限
                string[] bookingCapacity = new string[] { _StoreID, _RoomTypeDateSource[lstType.SelectedIndex].IDColumn };
                if(_BookingRoomCapacityServiceCaller == null)
                {
                    _BookingRoomCapacityServiceCaller = new WebServiceCaller<BookingService>(_BookingServiceCapacity);
                }
                _BookingRoomCapacityServiceCaller.Run(bookingCapacity);
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        /// <summary>
        /// Rebuilds the hour list for the chosen date. A later date gets every hour from 00 to 23,
        /// while today starts from the hour that now plus 35 minutes falls in.
        /// </summary>
        private void lstDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                //重複過濾
                if (lstDate.SelectedIndex < 0)
                    return;

                // is today
                // minute 跟hour 連動選擇
                // 如果時間選了今天, hour 要重設為現在時間
                string bookingDate = (lstDate.SelectedItem as ListPickerData).IDColumn;
                int _hourSchedule = 0;


                var cbcNowDate = DateTime.Now.Date;
                // Adding 35 minutes to a midnight date leaves the day difference at 0 for today.
                // For example, a 13:00 now gives an earliest hour of 13 (13:35). Hours are counted
                // from today's midnight, so from 23:21 the earliest hour is 24 and today offers none.
                if ((cbcNowDate - (Convert.ToDateTime(bookingDate).AddMinutes(35))).Days == 0)
                {
                    _hourSchedule = (int)(DateTime.Now.AddMinutes(35) - cbcNowDate).TotalHours;
                    // When now plus 35 minutes lands on :56 to :59, that hour has no five-minute
                    // slot left, so the list starts one hour later. For example, at 14:22 the sum
                    // is 14:57, and now plus one hour, 15:22, gives hour 15.
                    if (DateTime.Now.AddMinutes(35).Minute > 55)
                        _hourSchedule = (int)(DateTime.Now.AddHours(1) - cbcNowDate).TotalHours;
                }

                List<ListPickerData> hourListPickerSource = new List<ListPickerData>();
                // Hours are zero-padded, so 9 becomes "09". These IDs are later joined into the
                // booking time.
                for (int loop = _hourSchedule; loop < 24; loop++)
                {
                    hourListPickerSource.Add(
                            new ListPickerData()
                            {
                                IDColumn = loop.ToString().PadLeft(2, '0'),
                                NameColumn = loop.ToString().PadLeft(2, '0'),
                            });
                }
                lstHour.ItemsSource = hourListPickerSource;
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        /// <summary>
        /// 當選擇時間後，分鐘需要重新設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstHour_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                //重複過濾
                if (lstHour.SelectedIndex < 0)
                    return;

                // With -1, the filter below lets every slot from 00 to 55 through, which is the
                // case for any hour and date other than those of now plus 35 minutes.
                int _minuteSchedule = -1;
                var hour = (lstHour.SelectedItem as ListPickerData).IDColumn;
                // Compares the date and the hour, so a future day at the same hour keeps all its
                // slots. The cutoff keeps slots strictly after now plus 35 minutes. For example, at
                // 14:10 the cutoff is 14:45, leaving 14:50 and 14:55.
                if (int.Parse(hour) == DateTime.Now.AddMinutes(35).Hour &&
                    Convert.ToDateTime((lstDate.SelectedItem as ListPickerData).IDColumn) == DateTime.Now.AddMinutes(35).Date)
                {
                    // A sum on :56 to :59 sets the cutoff to 0, which leaves 05 to 55. Across
                    // midnight, at 23:40 the sum is 00:15 on the next day, so picking that day and
                    // hour 00 leaves 20 to 55.
                    if (DateTime.Now.AddMinutes(35).Minute > 55)
                        _minuteSchedule = 0;
                    else
                    _minuteSchedule = DateTime.Now.AddMinutes(35).Minute;
                }

                List<ListPickerData> minuteListPickerSource = new List<ListPickerData>();
                for (int loop = 0; loop < 60; loop += 5)
                {
                    if (loop > _minuteSchedule)
                    {
                        minuteListPickerSource.Add(
                            new ListPickerData()
                            {
                                IDColumn = loop.ToString().PadLeft(2, '0'),
                                NameColumn = loop.ToString().PadLeft(2, '0'),
                            });
                    }
                }
                lstMinute.ItemsSource = minuteListPickerSource;
            }
            catch
            {
                MessageBox.Show("抱歉，應用程式發生錯誤，請重試");
            }
        }

        /// <summary>
        /// Translates the listed store IDs into the IDs sent with an order; any other ID is
        /// returned unchanged.
        /// </summary>
        public string ChangeStoreByBooking(string storeID)
        {
            switch (storeID)
            {
                case "0200":
                    return "K02";
                case "K01":
                    return "K03";
                case "0600":
                    return "K07";
                case "0105":
                    return "K11";
                case "0107":
                    return "K15";
                case "0114":
                    return "K17";
                case "1200":
                    return "K18";
                case "0104":
                    return "K21";
                case "0108":
                    return "K23";
                case "0109":
                    return "K25";
                case "0110":
                    return "K27";
                case "0900":
                    return "K29";
                case "0103":
                    return "K31";
                case "0116":
                    return "K63";
                case "0112":
                    return "K65";
                case "0113":
                    return "K67";
                default:
                    return storeID;
            }
        }
        /// <summary>
        /// With no page to go back to, it asks before leaving and cancels the key press if the user
        /// declines; otherwise it navigates back itself. Errors here are ignored.
        /// </summary>
        private void PhoneApplicationPage_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                //=======返回鍵自定義事件==========
                if (NavigationService.CanGoBack == false)
                {
                    var Confirm = MessageBox.Show("系統即將關閉，確定要離開？", "詢問", MessageBoxButton.OKCancel);

                    if (MessageBoxResult.Cancel == Confirm)
                        e.Cancel = true;
                }
                else
                {
                    // Back navigation is done by hand here, so the event is canceled.
                    NavigationService.GoBack();
                    e.Cancel = true;
                }
            }
            catch 
            { }
        }

    }
}
