/*
 * Wraps one SOAP song web service. Each constructor takes a single request descriptor from
 * SongServiceMethod and passes its operation name, action and envelope, together with a fixed
 * service address, to WebServiceBase. When the request state reports a ServiceResult, the handler
 * queues ParsingData on the UI dispatcher. ParsingData switches on the operation name and turns
 * the result into list-picker data, an ObservableCollection of song view models, or a plain
 * string, then stores it in the matching Result property, which raises PropertyChanged. The
 * ColumnNameBase subclasses below supply the id column, name column and full column list that each
 * parser is built with.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Threading;


using com.dalterix.V2.Utility;


namespace com.dalterix.V2.Utility
{
    public class SongService : WebServiceBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Takes no parameters and returns void, matching ParsingData, so BeginInvoke can be given
        /// a typed delegate for it.
        /// </summary>
        private delegate void ParsingDataDelegate();
        /// <summary>
        /// Every constructor passes this same address to the base, so all operations in this class
        /// go to one endpoint.
        /// </summary>
        private const string _ServiceUri = "http://ktvapi.example/songservice.asmx";
        

        /// <summary>
        /// Filled only by the SelectSongKind branch of ParsingData, straight from the list-picker
        /// parser.
        /// </summary>
        private List<ListPickerData> _ResultSongKind;
        public List<ListPickerData> ResultSongKind
        {
            get { return _ResultSongKind; }
            // Unlike a change-checking setter, this one raises PropertyChanged on every
            // assignment, even for the same reference or null. The other Result setters behave the
            // same way.
            set
            {
                _ResultSongKind = value;
                OnPropertyChanged("ResultSongKind");
            }
        }

        /// <summary>
        /// Set by the new-songs branch once the whole collection has been built.
        /// </summary>
        private ObservableCollection<ItemViewModel_Songs> _ResultNewSong;
        public ObservableCollection<ItemViewModel_Songs> ResultNewSong
        {
            get { return _ResultNewSong; }
            set
            {
                _ResultNewSong = value;
                OnPropertyChanged("ResultNewSong");
            }
        }

        /// <summary>
        /// Holds the parsed result of GetMySongBook, read with the SongBook column set, whose id
        /// column is SongNo.
        /// </summary>
        private ObservableCollection<ItemViewModel_Songs> _ResultSongBook;
        public ObservableCollection<ItemViewModel_Songs> ResultSongBook
        {
            get { return _ResultSongBook; }
            set
            {
                _ResultSongBook = value;
                OnPropertyChanged("ResultSongBook");
            }
        }

        /// <summary>
        /// Filled by the SelectTopNewSongsForMango branch using the NewSongTop column set.
        /// </summary>
        private ObservableCollection<ItemViewModel_Songs> _ResultTopNewSong;
        public ObservableCollection<ItemViewModel_Songs> ResultTopNewSong
        {
            get { return _ResultTopNewSong; }
            set
            {
                _ResultTopNewSong = value;
                OnPropertyChanged("ResultTopNewSong");
            }
        }

        /// <summary>
        /// Filled by SelectSongWordAmtGroup. The parsed list always has an extra entry inserted at
        /// index 0.
        /// </summary>
        private List<ListPickerData> _SongWordCountResult;
        public List<ListPickerData> SongWordCountResult
        {
            get { return _SongWordCountResult; }
            set
            {
                _SongWordCountResult = value;
                OnPropertyChanged("SongWordCountResult");
            }
        }

        /// <summary>
        /// Holds the unparsed text form of the InsertMySongBook result.
        /// </summary>
        private string _InsertMySongBookResult;
        public string InsertMySongBookResult
        {
            get { return _InsertMySongBookResult; }
            set
            {
                _InsertMySongBookResult = value;
                OnPropertyChanged("InsertMySongBookResult");
            }
        }

        /// <summary>
        /// Holds the unparsed text form of the RoomOrderSong result.
        /// </summary>
        private string _OrderSongResult;
        public string OrderSongResult
        {
            get { return _OrderSongResult; }
            set
            {
                _OrderSongResult = value;
                OnPropertyChanged("OrderSongResult");
            }
        }

        /// <summary>
        /// Filled by LoginKeysSelect, with StoreID as the id column and BillNo as the name column.
        /// </summary>
        private List<ListPickerData> _LoginKeyResult;
        public List<ListPickerData> LoginKeyResult
        {
            get { return _LoginKeyResult; }
            set
            {
                _LoginKeyResult = value;
                OnPropertyChanged("LoginKeyResult");
            }
        }

        /// <summary>
        /// Holds the unparsed text form of the DeleteMySongBook result.
        /// </summary>
        private string _DeleteMySongBookResult;
        public string DeleteMySongBookResult
        {
            get { return _DeleteMySongBookResult; }
            set
            {
                _DeleteMySongBookResult = value;
                OnPropertyChanged("DeleteMySongBookResult");
            }
        }

        /// <summary>
        /// Filled only when the operation name is exactly SearchSongs.
        /// </summary>
        private ObservableCollection<ItemViewModel_Songs> _ResultSearchSong;
        public ObservableCollection<ItemViewModel_Songs> ResultSearchSong
        {
            get { return _ResultSearchSong; }
            set
            {
                _ResultSearchSong = value;
                OnPropertyChanged("ResultSearchSong");
            }
        }

        /// <summary>
        /// Filled by the SelectTopRadioSongsForMango branch using the SongTop column set.
        /// </summary>
        private ObservableCollection<ItemViewModel_Songs> _ResultTopRadioSong;
        public ObservableCollection<ItemViewModel_Songs> ResultTopRadioSong
        {
            get { return _ResultTopRadioSong; }
            set
            {
                _ResultTopRadioSong = value;
                OnPropertyChanged("ResultTopRadioSong");
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// If there are no subscribers, the call does nothing.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
        }


        //取得歌曲類型
        public SongService(SongServiceMethod.SelectSongKind m)
            : base(m.OP, m.Action, _ServiceUri, m.SoapEnvelope)
        {
                  
        }

        //取得新歌
        public SongService(SongServiceMethod.SelectNewSongsForMango m)
            : base(m.OP, m.Action, _ServiceUri, m.SoapEnvelope)
        {
        }

        //取得新歌榜
        public SongService(SongServiceMethod.SelectTopNewSongsForMango m)
            : base(m.OP, m.Action, _ServiceUri, m.SoapEnvelope)
        {
        }

        //取得台榜
        public SongService(SongServiceMethod.SelectTopRadioSongsForMango m)
            : base(m.OP, m.Action, _ServiceUri, m.SoapEnvelope)
        {
        }

        //取得歌詞列表
        public SongService(SongServiceMethod.SelectSongWordAmtGroup m)
            : base(m.OP, m.Action, _ServiceUri, m.SoapEnvelope)
        {
           
        }

        //取得我的歌本
        public SongService(SongServiceMethod.GetMySongBook m)
            : base(m.OP, m.Action, _ServiceUri, m.SoapEnvelope)
        {
                   
        }

        //新增歌曲至歌本
        public SongService(SongServiceMethod.InsertMySongBook m)
            : base(m.OP, m.Action, _ServiceUri, m.SoapEnvelope)
        {

        }

        //刪除歌曲
        public SongService(SongServiceMethod.DeleteMySongBook m)
            : base(m.OP, m.Action, _ServiceUri, m.SoapEnvelope)
        {
                   
        }

        //搜尋歌曲-無歌詞類型
        public SongService(SongServiceMethod.SearchSongsNoWordCount m)
            : base(m.OP, m.Action, _ServiceUri, m.SoapEnvelope)
        {
                 
        }

       //搜尋歌曲-有歌詞類型
        public SongService(SongServiceMethod.SearchSongsWithWordCount m)
            : base(m.OP, m.Action, _ServiceUri, m.SoapEnvelope)
        {
                   
        }
        //取得歌單存取登錄碼
        public SongService(SongServiceMethod.LoginKeysSelect m)
            : base(m.OP, m.Action, _ServiceUri, m.SoapEnvelope)
        {
                   
        }
        //點歌
        public SongService(SongServiceMethod.RoomOrderSong m)
            : base(m.OP, m.Action, _ServiceUri, m.SoapEnvelope)
        {

        }

        

        /// <summary>
        /// Reacts to property changes on the request state. Notifications for any other property
        /// are ignored, so parsing starts only once a service result is present.
        /// </summary>
        private void myRequestState_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (e.PropertyName == "ServiceResult")
                {
                    //非同步 RequestState  屬性【ServiceResult】，是當取回Web Service 回傳資料
                    //進行Dispatcher
                    // Reference to the UI Thread's Dispatcher
                    Dispatcher myDispatcher = Deployment.Current.Dispatcher;
                    // BeginInvoke queues ParsingData and returns at once. The Result properties,
                    // and the PropertyChanged events they raise, are therefore set on the UI
                    // thread, not on the thread that reported the result.
                    myDispatcher.BeginInvoke(new ParsingDataDelegate(ParsingData));
                }
            }
            catch (Exception ex)
            {
                // The new exception keeps the caught exception's message and its InnerException as
                // its inner exception.
                throw new Exception(ex.Message, ex.InnerException);
            }   
        }

        /// <summary>
        /// Runs once per completed call and reads the result already stored on _RequestState. Only
        /// the one property that matches the operation is assigned; all the others keep their
        /// previous values.
        /// </summary>
        public override void ParsingData()
        {
            try
            {
                // The operation name comes from the descriptor passed to the constructor and is
                // compared as an exact, case-sensitive string.
                switch (this._OP)
                {
                    case "SelectSongKind":
                        //解析Web Service Result
                        XDocumentToListPickerData<SongKindsColumnName> myObject_SelectSongKind = new XDocumentToListPickerData<SongKindsColumnName>(new SongKindsColumnName());
                        // The list returned by Process is assigned as it is, with no copy or extra
                        // entries.
                        ResultSongKind = myObject_SelectSongKind.Process(this._RequestState.ServiceResult);
                        break;

                    case "SelectNewSongsForMango ":
                        //解析Web Service Result
                        XDocumentToItemViewModel<SongsColumnName, ItemViewModel_Songs> myObject_SelectNewSongsForMango = new XDocumentToItemViewModel<SongsColumnName, ItemViewModel_Songs>(new SongsColumnName(), new ItemViewModel_Songs());
                        // Items are copied into a fresh ObservableCollection that is assigned only
                        // after the loop. Bindings therefore get a single PropertyChanged with the
                        // complete list rather than watching it grow; an empty result gives an
                        // empty collection.
                        ObservableCollection<ItemViewModel_Songs> myObject_SelectNewSongsForMango_Result = new ObservableCollection<ItemViewModel_Songs>();

                        foreach (ItemViewModel_Songs myItemViewModel in myObject_SelectNewSongsForMango.Process(this._RequestState.ServiceResult))
                        {
                            myObject_SelectNewSongsForMango_Result.Add(myItemViewModel);
                        }
                        ResultNewSong = myObject_SelectNewSongsForMango_Result;
                        break;

                    case "SelectTopNewSongsForMango":
                        //解析Web Service Result
                        XDocumentToItemViewModel<NewSongTopColumnName, ItemViewModel_Songs> myObject_SelectTopNewSongsForMango = new XDocumentToItemViewModel<NewSongTopColumnName, ItemViewModel_Songs>(new NewSongTopColumnName(), new ItemViewModel_Songs());
                        // Same copy-then-assign pattern as the new-songs branch, but the parser is
                        // built with the NewSongTop column set.
                        ObservableCollection<ItemViewModel_Songs> myObject_SelectTopNewSongsForMango_Result = new ObservableCollection<ItemViewModel_Songs>();

                        foreach (ItemViewModel_Songs myItemViewModel in myObject_SelectTopNewSongsForMango.Process(this._RequestState.ServiceResult))
                        {
                            myObject_SelectTopNewSongsForMango_Result.Add(myItemViewModel);
                        }
                        ResultTopNewSong = myObject_SelectTopNewSongsForMango_Result;
                        break;

                    case "SelectTopRadioSongsForMango":
                        //解析Web Service Result
                        XDocumentToItemViewModel<SongTopColumnName, ItemViewModel_Songs> myObject_SelectTopRadioSongsForMango = new XDocumentToItemViewModel<SongTopColumnName, ItemViewModel_Songs>(new SongTopColumnName(), new ItemViewModel_Songs());
                        // Same pattern again, with the SongTop column set.
                        ObservableCollection<ItemViewModel_Songs> myObject_SelectTopRadioSongsForMango_Result = new ObservableCollection<ItemViewModel_Songs>();

                        foreach (ItemViewModel_Songs myItemViewModel in myObject_SelectTopRadioSongsForMango.Process(this._RequestState.ServiceResult))
                        {
                            myObject_SelectTopRadioSongsForMango_Result.Add(myItemViewModel);
                        }
                        ResultTopRadioSong = myObject_SelectTopRadioSongsForMango_Result;
                        break;

                    case "SelectSongWordAmtGroup":
                        //解析Web Service Result
                        XDocumentToListPickerData<SongWordAmtTypeColumnName> myObject_SelectSongWordAmtGroup = new XDocumentToListPickerData<SongWordAmtTypeColumnName>(new SongWordAmtTypeColumnName());
                        List<ListPickerData> myObject_SelectSongWordAmtGroup_Result = new List<ListPickerData>();
                        myObject_SelectSongWordAmtGroup_Result = myObject_SelectSongWordAmtGroup.Process(this._RequestState.ServiceResult);
                        // Adds a leading entry with ID "-1" and name "不限" ahead of the parsed
                        // entries. For example, parsed entries [A, B] become [-1, A, B], so the
                        // first picker option sits outside the service's own values.
                        myObject_SelectSongWordAmtGroup_Result.Insert(0, new ListPickerData() { IDColumn = "-1", NameColumn = "不限" });

                        SongWordCountResult = myObject_SelectSongWordAmtGroup_Result;
                        break;

                    case "GetMySongBook":
                        //解析Web Service Result
                        XDocumentToItemViewModel<SongBookColumnName, ItemViewModel_Songs> myObject_MySongBook = new XDocumentToItemViewModel<SongBookColumnName, ItemViewModel_Songs>(new SongBookColumnName(), new ItemViewModel_Songs());
                        // The book entries are parsed with SongBookColumnName, so the id column
                        // read is SongNo rather than SongID.
                        ObservableCollection<ItemViewModel_Songs> myObject_MySongBook_Result = new ObservableCollection<ItemViewModel_Songs>();

                        foreach (ItemViewModel_Songs myItemViewModel in myObject_MySongBook.Process(this._RequestState.ServiceResult))
                        {
                            myObject_MySongBook_Result.Add(myItemViewModel);
                        }
                        ResultSongBook = myObject_MySongBook_Result;
                        break;

                    case "InsertMySongBook":
                        // The result is not parsed; its ToString text is stored as it is.
                        InsertMySongBookResult = this._RequestState.ServiceResult.ToString();
                        break;

                    case "DeleteMySongBook":
                        DeleteMySongBookResult = this._RequestState.ServiceResult.ToString();
                        break;

                    case "SearchSongs":
                        //解析Web Service Result
                        XDocumentToItemViewModel<SearchSongsColumnName, ItemViewModel_Songs> myObject_SearchSong = new XDocumentToItemViewModel<SearchSongsColumnName, ItemViewModel_Songs>(new SearchSongsColumnName(), new ItemViewModel_Songs());
                        ObservableCollection<ItemViewModel_Songs> myObject_SearchSong_Result = new ObservableCollection<ItemViewModel_Songs>();

                        // Search results use the same columns as the plain song list, differing
                        // only in the column set's ToString label.
                        foreach (ItemViewModel_Songs myItemViewModel in myObject_SearchSong.Process(this._RequestState.ServiceResult))
                        {
                            myObject_SearchSong_Result.Add(myItemViewModel);
                        }
                        ResultSearchSong = myObject_SearchSong_Result;
                        break;

                    case "LoginKeysSelect":
                        // Login keys are read with StoreID as id and BillNo as name; the LoginKey
                        // column is only part of the full column list.
                        XDocumentToListPickerData<LoginKeysColumnName> myObject_LoginKeys = new XDocumentToListPickerData<LoginKeysColumnName>(new LoginKeysColumnName());
                        LoginKeyResult = myObject_LoginKeys.Process(this._RequestState.ServiceResult);
                        break;

                    case "RoomOrderSong":
                        // The order result is stored as text, the same way as the two song-book
                        // edits.
                        OrderSongResult = this._RequestState.ServiceResult.ToString();
                        break;

                    // Any other operation name leaves every Result property unchanged.
                    default:
                        break;

                }

            }
            catch (Exception ex)
            {
                // Exceptions raised while parsing are rethrown this way inside the dispatcher
                // callback, not back on the thread that delivered the result.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

    }

    /// <summary>
    /// Describes the song-kind result set. Each public field holds its own column name as its
    /// value.
    /// </summary>
    public class SongKindsColumnName : ColumnNameBase
    {
        public string SongTypeID = "SongTypeID";
        public string SongKindID = "SongKindID";
        public string KindName = "KindName";
        public string KindBrief = "KindBrief";
        public string IconImagePath = "IconImagePath";
        public string Description = "Description";
        public string Online = "Online";

        /// <summary>
        /// SongKindID is the id column and KindName the display name; all seven columns are listed
        /// for the parser.
        /// </summary>
        public SongKindsColumnName()
            : base("SongKindID", "KindName", new string[] { "SongTypeID",
                                                            "SongKindID",
                                                            "KindName",
                                                            "KindBrief",
                                                            "IconImagePath",
                                                            "Description",
                                                            "Online" })
        {
        }

        /// <summary>
        /// Each column-set class overrides ToString with its own fixed label, so string conversion
        /// yields that label instead of the type name.
        /// </summary>
        public override string ToString()
        {
            return "SongKinds";
        }
    }

    /// <summary>
    /// Base column set for song lists. The id column is exposed through the virtual SongID property
    /// rather than a field, so a subclass can rename it.
    /// </summary>
    public class SongsColumnName : ColumnNameBase
    {
        public string ThisNum = "ThisNum";        
        public string SongName = "SongName";
        public string SingerID = "SingerID";
        public string SingerName = "SingerName";
        public string LanguName = "LanguName";
        public string LanguType = "LanguType";
        public string ImageSource = "ImageSource";

        /// <summary>
        /// Used, through the implicit base call, by the NewSongTop, SongTop and SearchSongs
        /// subclasses. All three share these eight columns and differ only in their ToString label.
        /// </summary>
        public SongsColumnName()
            : base("SongID", "SongName", new string[] {
                                                            "ThisNum",
                                                            "SongID",                                                            
                                                            "SongName",
                                                            "SingerID",
                                                            "SingerName",
                                                            "LanguName",
                                                            "LanguType",
                                                            "ImageSource"})
        {
        }

        /// <summary>
        /// Lets a subclass supply its own id column, name column and column list.
        /// SongBookColumnName uses it.
        /// </summary>
        public SongsColumnName(string id_Column
                     , string name_Column
                     , string[] columns)
            : base( id_Column
                     , name_Column
                     , columns)
        {
        }

        /// <summary>
        /// Must agree with the id column passed to the base constructor: here SongID, and SongNo in
        /// SongBookColumnName.
        /// </summary>
        public virtual string SongID
        {
           get{
                return "SongID";
            }
        }


        public override string ToString()
        {
            return "Songs";
        }
    }

    /// <summary>
    /// Adds nothing besides its label, so it parses exactly the same columns as SongsColumnName.
    /// </summary>
    public class NewSongTopColumnName : SongsColumnName
    {
        public override string ToString()
        {
            return "NewSongTop";
        }
    }

    public class SongTopColumnName : SongsColumnName
    {
        public override string ToString()
        {
            return "SongTop";
        }
    }

    /// <summary>
    /// Song-book rows use SongNo in place of SongID and have no ImageSource column.
    /// </summary>
    public class SongBookColumnName : SongsColumnName
    {
        
        /// <summary>
        /// Passes SongNo both as the id column and inside the list of seven columns.
        /// </summary>
        public SongBookColumnName()
            : base( "SongNo", "SongName", new string[] {
                                                            "ThisNum",
                                                            "SongNo",                                                            
                                                            "SongName",
                                                            "SingerID",
                                                            "SingerName",
                                                            "LanguName",
                                                            "LanguType"})
        {
        }

        /// <summary>
        /// Keeps SongID consistent with the SongNo id column chosen in the constructor.
        /// </summary>
        public override string SongID
        {
            get { return "SongNo"; }
        }

        public override string ToString()
        {
            return "MySongBook";
        }
    }

    /// <summary>
    /// Parses the same columns as SongsColumnName; only its label differs.
    /// </summary>
    public class SearchSongsColumnName : SongsColumnName
    {
        public override string ToString()
        {
            return "SearchSongs";
            
        }
    }


    /// <summary>
    /// Two-column set in which WordAmtValue supplies the ids and WordAmtName the display names.
    /// </summary>
    public class SongWordAmtTypeColumnName : ColumnNameBase
    {
        public string WordAmtValue = "WordAmtValue";
        public string WordAmtName = "WordAmtName";

        public SongWordAmtTypeColumnName()
            : base("WordAmtValue", "WordAmtName", new string[] { "WordAmtValue",
                                                                 "WordAmtName"})
        {
        }

        public override string ToString()
        {
            return "SongWordAmtType";
        }
    }

    /// <summary>
    /// Column set for login-key rows.
    /// </summary>
    public class LoginKeysColumnName : ColumnNameBase
    {
        public string StoreID = "StoreID";
        public string BillNo = "BillNo";
        public string LoginKey = "LoginKey";
        public string CreateDateTime = "CreateDateTime";

        /// <summary>
        /// StoreID is the id column and BillNo the name column; LoginKey and CreateDateTime appear
        /// only in the full list.
        /// </summary>
        public LoginKeysColumnName()
            : base("StoreID", "BillNo", new string[] { "StoreID",
                                                       "BillNo",
                                                       "LoginKey",
                                                       "CreateDateTime"})
        {
        }

        public override string ToString()
        {
            return "LoginKeys";
        }
    }

}
