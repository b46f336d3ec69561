/*
 * Turns the reply of one booking web service operation into data that pages can bind to. The
 * constructor passes the chosen ServiceMethod's operation name, SOAP action and envelope, along
 * with the fixed endpoint, to WebServiceBase. Once the reply is in _RequestState.ServiceResult,
 * ParsingData switches on _OP and converts the XML using that operation's column-name class. It
 * then assigns the result to one property, whose setter raises PropertyChanged with that
 * property's name, so a page listens for the name it needs. The column-name classes at the end of
 * the file list the XML fields that each conversion reads.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace com.dalterix.V2.Utility
{
    /// <summary>
    /// 訂位服務. One instance serves one operation, picked by the method object passed in;
    /// ParsingData routes the reply by _OP and each result raises PropertyChanged with its own name.
    /// </summary>
    public class BookingService : WebServiceBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Every operation of this class is sent to this one endpoint; only the operation name,
        /// action and envelope differ between instances.
        /// </summary>
        private const string _ServiceUri = "http://ktvapi.example/BookingService.asmx";

        private List<ListPickerData> _BookingDate;
        /// <summary>
        /// 可訂位日期 (IDColumn: yyyy-MM-dd)
        /// </summary>
        public List<ListPickerData> BookingDate
        {
            get { return _BookingDate; }
            // The setter raises PropertyChanged on every assignment, even when the same list is
            // assigned again, and a null value is announced like any other; the other result
            // properties behave the same way.
            set
            {
                _BookingDate = value;
                OnPropertyChanged("BookingDate");
            }
        }

        private List<ListPickerData> _BookingRoom;
        /// <summary>
        /// 分店房型
        /// </summary>
        public List<ListPickerData> BookingRoom
        {
            get { return _BookingRoom; }
            set
            {
                _BookingRoom = value;
                OnPropertyChanged("BookingRoom");
            }
        }

        private List<ListPickerData> _BookingCapacity;
        /// <summary>
        /// 房型人數: one row, the minimum in IDColumn and the maximum in NameColumn.
        /// </summary>
        public List<ListPickerData> BookingCapacity
        {
            get { return _BookingCapacity; }
            set
            {
                _BookingCapacity = value;
                OnPropertyChanged("BookingCapacity");
            }
        }

        private Dictionary<string, string> _BookingResult;
        /// <summary>
        /// 訂位結果 and 特別房型通報結果 (BookingResultColumnName)
        /// </summary>
        public Dictionary<string, string> BookingResult
        {
            get { return _BookingResult; }
            set
            {
                _BookingResult = value;
                OnPropertyChanged("BookingResult");
            }
        }

        /// <summary>
        /// Holds the MobileOrderModify reply, read with the same BookingResultColumnName fields as
        /// BookingResult but kept apart so that a modification and a new booking raise different
        /// names.
        /// </summary>
        private Dictionary<string, string> _BookingOrderModify;
        public Dictionary<string, string> BookingOrderModify
        {
            get { return _BookingOrderModify; }
            set
            {
                _BookingOrderModify = value;
                OnPropertyChanged("BookingOrderModify");
            }
        }

        /// <summary>
        /// Holds the SelectOrderInfo reply, one item per booking, replaced as a whole each time a
        /// reply is parsed.
        /// </summary>
        private ObservableCollection<ItemViewModel_BookingInfo> _BookingQeruyResult;
        /// <summary>
        /// 訂位資訊
        /// </summary>
        public ObservableCollection<ItemViewModel_BookingInfo> BookingQeruyResult
        {
            get { return _BookingQeruyResult; }
            set
            {
                _BookingQeruyResult = value;
                OnPropertyChanged("BookingQeruyResult");
            }
        }

        private Dictionary<string, string> _BookingCancelResult;
        /// <summary>
        /// 取消訂位結果
        /// </summary>
        public Dictionary<string, string> BookingCancelResult
        {
            get { return _BookingCancelResult; }
            set
            {
                _BookingCancelResult = value;
                OnPropertyChanged("BookingCancelResult");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every caller passes a literal property name, so listeners can switch on the name to tell
        /// which result has arrived.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Binds this instance to one operation for its whole life: m.OP becomes _OP, which later
        /// drives ParsingData, and the envelope is handed over with its placeholders still
        /// unfilled. A different operation needs a new instance.
        /// </summary>
        public BookingService(ServiceMethod m)
            : base(m.OP, m.Action, _ServiceUri, m.SoapEnvelope)
        {
        }

        /// <summary>
        /// Reads _RequestState.ServiceResult, so it only makes sense after the reply has been
        /// stored there.
        /// </summary>
        public override void ParsingData()
        {
            try
            {
                // _OP comes from the method object given to the constructor, so at most one case
                // runs per instance.
                switch (this._OP)
                {
                    case WebServiceOP.svcBooking.GetBookingDateRang:
                        BookingDate = new XDocumentToListPickerData<BookingDateColumnName>(new BookingDateColumnName()).Process(this._RequestState.ServiceResult);
                        break;

                    case WebServiceOP.svcBooking.StoreUsedRoomStyleGroupByWeb:
                        BookingRoom = new XDocumentToListPickerData<RoomStyleColumnName>(new RoomStyleColumnName()).Process(this._RequestState.ServiceResult);
                        break;

                    case WebServiceOP.svcBooking.RoomMinMaxPeopleByStoreRoomType:
                        BookingCapacity = new XDocumentToListPickerData<RoomPeopleColumnName>(new RoomPeopleColumnName()).Process(this._RequestState.ServiceResult);
                        break;

                    // Both booking operations fill BookingResult, so a listener can tell them
                    // apart only by which instance raised the event.
                    case WebServiceOP.svcBooking.MobileOrder:
                    case WebServiceOP.svcBooking.MobileOrderSpecialActivity:
                        BookingResult = new XDocumentToDictionary<BookingResultColumnName>(new BookingResultColumnName()).Process(this._RequestState.ServiceResult);
                        break;

                    case WebServiceOP.svcBooking.MobileOrderModify:
                        BookingOrderModify = new XDocumentToDictionary<BookingResultColumnName>(new BookingResultColumnName()).Process(this._RequestState.ServiceResult);
                        break;

                    // The items are copied into a fresh ObservableCollection before it is
                    // assigned, so listeners get one BookingQeruyResult notification carrying the
                    // full list rather than one per item; if Process yields no items, the property
                    // becomes an empty collection.
                    case WebServiceOP.svcBooking.SelectOrderInfo:
                        XDocumentToItemViewModel<OrderInfoColumnName, ItemViewModel_BookingInfo> orderInfo = new XDocumentToItemViewModel<OrderInfoColumnName, ItemViewModel_BookingInfo>(new OrderInfoColumnName(), new ItemViewModel_BookingInfo());
                        ObservableCollection<ItemViewModel_BookingInfo> orderInfoResult = new ObservableCollection<ItemViewModel_BookingInfo>();
                        foreach (ItemViewModel_BookingInfo item in orderInfo.Process(this._RequestState.ServiceResult))
                            orderInfoResult.Add(item);
                        BookingQeruyResult = orderInfoResult;
                        break;

                    // Cancel replies reuse the booking result fields but are stored in their own
                    // property, so a cancel never overwrites BookingResult.
                    case WebServiceOP.svcBooking.CancelOrderInfo:
                        BookingCancelResult = new XDocumentToDictionary<BookingResultColumnName>(new BookingResultColumnName()).Process(this._RequestState.ServiceResult);
                        break;

                    // Any other operation sets nothing and raises no event, so a page waiting on
                    // one of these properties would not hear back.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Callers see a plain System.Exception carrying the original message and the
                // original's inner exception, so catching a more specific exception type around
                // ParsingData will not match.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
    }

    /// <summary>
    /// 訂位日期: DateValue (yyyy-MM-dd) is the picker ID, DateText the display text.
    /// </summary>
    public class BookingDateColumnName : ColumnNameBase
    {
        /// <summary>
        /// DateValue is the ID column and DateText the name column, and the array lists the same
        /// two fields.
        /// </summary>
        public BookingDateColumnName()
            : base("DateValue", "DateText", new string[] { "DateValue", "DateText" })
        {
        }

        public override string ToString()
        {
            return "BookingDate";
        }
    }

    public class RoomStyleColumnName : ColumnNameBase
    {
        /// <summary>
        /// RoomStyleID is the ID column and RoomStyleName the name column, following the same
        /// ID-then-name order as the other picker column sets.
        /// </summary>
        public RoomStyleColumnName()
            : base("RoomStyleID", "RoomStyleName", new string[] { "RoomStyleID", "RoomStyleName" })
        {
        }

        public override string ToString()
        {
            return "RoomStyle";
        }
    }

    /// <summary>
    /// 人數上下限: the minimum is read as the ID column and the maximum as the name column.
    /// </summary>
    public class RoomPeopleColumnName : ColumnNameBase
    {
        /// <summary>
        /// For a room type that allows 2 to 8 people, the single row carries 2 as its ID and 8 as
        /// its name, so a caller reads the lower bound from the ID and the upper bound from the
        /// name.
        /// </summary>
        public RoomPeopleColumnName()
            : base("MinPeople", "MaxPeople", new string[] { "MinPeople", "MaxPeople" })
        {
        }

        public override string ToString()
        {
            return "RoomPeople";
        }
    }

    /// <summary>
    /// 訂位結果. Error "0" is success. BookingDateTime is added by BookingRoom, not sent by the
    /// server; SettingName is the settings key under which the last booking is kept.
    /// </summary>
    public class BookingResultColumnName : ColumnNameBase
    {
        /// <summary>
        /// The field values are the reply's field names, so readers can index the result dictionary
        /// with them instead of literals, e.g. result[columns.Error] compared with "0" to test for
        /// success.
        /// </summary>
        public string Error = "Error";
        public string Message = "Message";
        public string OrderID = "OrderID";
        public string StoreID = "StoreID";
        public string StoreName = "StoreName";
        public string CheckNo = "CheckNo";
        public string Phone = "Phone";
        public string RoomStyleName = "RoomStyleName";
        public string PeopleCount = "PeopleCount";
        public string BookingDateTime = "BookingDateTime";
        public string SettingName = "BookingResultSettings";

        /// <summary>
        /// The list holds ten fields. CustomerName is among them and serves as the name column, yet
        /// has no public field here, while BookingDateTime and SettingName have fields but are not
        /// in the list.
        /// </summary>
        public BookingResultColumnName()
            : base("OrderID", "CustomerName", new string[] { "Error", "Message", "OrderID", "StoreID", "StoreName", "CheckNo",
                                                             "CustomerName", "Phone", "RoomStyleName", "PeopleCount" })
        {
        }

        public override string ToString()
        {
            return "BookingResult";
        }
    }

    /// <summary>
    /// 訂位資訊: one booking of the member, as ItemViewModel_BookingInfo reads it.
    /// </summary>
    public class OrderInfoColumnName : ColumnNameBase
    {
        /// <summary>
        /// Each of the 22 public fields names one entry of the column list, in the same order, so
        /// readers can index a booking record with these fields instead of literals.
        /// </summary>
        public string MemberID = "MemberID";
        public string MemberName = "MemberName";
        public string OrderDateTime = "OrderDateTime";
        public string StoreName = "StoreName";
        public string TotalConsumers = "TotalConsumers";
        public string CheckNo = "CheckNo";
        public string OrderKind = "OrderKind";
        public string ServiceName = "ServiceName";
        public string Memo2 = "Memo2";
        public string Memo3 = "Memo3";
        public string Memo4 = "Memo4";
        public string Memo5 = "Memo5";
        public string StoreID = "StoreID";
        public string Telephone = "Telephone";
        public string Status = "Status";
        public string RoomClass = "RoomClass";
        public string OrderID = "OrderID";
        public string RoomStyleName = "RoomStyleName";
        public string RoomTime = "RoomTime";
        public string CustomerKind = "CustomerKind";
        public string IsCancelFlag = "IsCancelFlag";
        public string ActivityID = "ActivityID";

        /// <summary>
        /// OrderID is the ID column and StoreName the name column; both also appear among the
        /// listed fields.
        /// </summary>
        public OrderInfoColumnName()
            : base("OrderID", "StoreName", new string[] { "MemberID", "MemberName", "OrderDateTime", "StoreName", "TotalConsumers",
                                                          "CheckNo", "OrderKind", "ServiceName", "Memo2", "Memo3", "Memo4", "Memo5",
                                                          "StoreID", "Telephone", "Status", "RoomClass", "OrderID", "RoomStyleName",
                                                          "RoomTime", "CustomerKind", "IsCancelFlag", "ActivityID" })
        {
        }

        public override string ToString()
        {
            return "OrderInfo";
        }
    }
}
