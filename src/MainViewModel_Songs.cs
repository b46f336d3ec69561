/*
 * Holds the song lists the UI binds to (new, top new, top radio, song book and search results) and
 * fills them from remote song queries. The parameterless constructor creates one SongService per
 * query and attaches the shared service_PropertyChanged handler to each. LoadSongs, LoadSongBook
 * and SearchSong create a WebServiceCaller for each service on first use and run it. Results do
 * not come back from these methods: when a service raises a Result* property change, the handler
 * assigns that result to the matching collection property, which raises PropertyChanged for
 * bindings. The bool constructor creates only an empty NewSongItems, with no services or
 * subscriptions.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using com.dalterix.V2.Utility;

namespace com.dalterix.V2
{
    public class MainViewModel_Songs : INotifyPropertyChanged
    {

        /// <summary>
        /// One service per query. All six are created in the parameterless constructor and paired
        /// with the callers below.
        /// </summary>
        private SongService _SongService;
        private SongService _TopNewSongService;
        private SongService _TopRadioSongService;
        private SongService _SongBookService;
        private SongService _SearchSongNoWordCountService;
        private SongService _SearchSongWithWordCountService;

        /// <summary>
        /// Callers are created on first use by the load and search methods and reused on later
        /// calls.
        /// </summary>
        private WebServiceCaller<SongService> _ServiceCaller;
        private WebServiceCaller<SongService> _TopNewSongServiceCaller;
        private WebServiceCaller<SongService> _TopRadioSongServiceCaller;
        private WebServiceCaller<SongService> _SongBookServiceCaller;
        private WebServiceCaller<SongService> _SearchSongNoWordCountServiceCaller;
        private WebServiceCaller<SongService> _SearchSongWithWordCountServiceCaller;

        /// <summary>
        /// These are replaced through the property setters when results arrive, so bindings see a
        /// new collection each time.
        /// </summary>
        private ObservableCollection<ItemViewModel_Songs> _NewSongItems;
        private ObservableCollection<ItemViewModel_Songs> _TopNewSongItems;
        private ObservableCollection<ItemViewModel_Songs> _TopRadioSongItems;
        private ObservableCollection<ItemViewModel_Songs> _SongBookItems;
        private ObservableCollection<ItemViewModel_Songs> _SearchSongItems;

        /// <summary>
        /// 查詢資料載入完成
        /// </summary>
        public bool IsDataLoaded
        {
            // Set only when one of the first three lists (new, top new, top radio) arrives. Song
            // book and search results leave it unchanged.
            get;
            private set;
        }

        public ObservableCollection<ItemViewModel_Songs> NewSongItems
        {
            get
            {
                return this._NewSongItems;
            }
            set
            {
                this._NewSongItems = value;
                // Raising the change with the property name lets bindings pick up the replaced
                // collection.
                NotifyPropertyChanged("NewSongItems");
            }
        }

        public ObservableCollection<ItemViewModel_Songs> TopNewSongItems
        {
            get
            {
                return this._TopNewSongItems;
            }
            set
            {
                this._TopNewSongItems = value;
                NotifyPropertyChanged("TopNewSongItems");
            }
        }

        public ObservableCollection<ItemViewModel_Songs> TopRadioSongItems
        {
            get
            {
                return this._TopRadioSongItems;
            }
            set
            {
                this._TopRadioSongItems = value;
                NotifyPropertyChanged("TopRadioSongItems");
            }
        }

        public ObservableCollection<ItemViewModel_Songs> SongBookItems
        {
            get
            {
                return this._SongBookItems;
            }
            set
            {
                this._SongBookItems = value;
                NotifyPropertyChanged("SongBookItems");
            }
        }

        public ObservableCollection<ItemViewModel_Songs> SearchSongItems
        {
            get
            {
                return this._SearchSongItems;
            }
            set
            {
                this._SearchSongItems = value;
                NotifyPropertyChanged("SearchSongItems");
            }
        }
        public MainViewModel_Songs()
        {
            NewSongItems = new ObservableCollection<ItemViewModel_Songs>();
            if (_SongService == null)
            {
                _SongService = new SongService(new SongServiceMethod.SelectNewSongsForMango());
            }
            if (_TopNewSongService == null)
            {
                _TopNewSongService = new SongService(new SongServiceMethod.SelectTopNewSongsForMango());
            }
            if (_TopRadioSongService == null)
            {
                _TopRadioSongService = new SongService(new SongServiceMethod.SelectTopRadioSongsForMango());
            }
            if (_SongBookService == null)
            {
                _SongBookService = new SongService(new SongServiceMethod.GetMySongBook());
            }
            if (_SearchSongNoWordCountService == null)
            {
                _SearchSongNoWordCountService = new SongService(new SongServiceMethod.SearchSongsNoWordCount());
            }
            if (_SearchSongWithWordCountService == null)
            {
                _SearchSongWithWordCountService = new SongService(new SongServiceMethod.SearchSongsWithWordCount());
            }

            // All six services share one handler, which tells the results apart by the changed
            // property name.
            _SongService.PropertyChanged += new PropertyChangedEventHandler(service_PropertyChanged);
            _TopNewSongService.PropertyChanged += new PropertyChangedEventHandler(service_PropertyChanged);
            _TopRadioSongService.PropertyChanged += new PropertyChangedEventHandler(service_PropertyChanged);
            _SongBookService.PropertyChanged += new PropertyChangedEventHandler(service_PropertyChanged);
            _SearchSongNoWordCountService.PropertyChanged += new PropertyChangedEventHandler(service_PropertyChanged);
            _SearchSongWithWordCountService.PropertyChanged += new PropertyChangedEventHandler(service_PropertyChanged);
        }

        // 按「新歌排行」時，重置ViewModel的目的
        public MainViewModel_Songs(bool onlyNewItem)
        {
            // Creates no services and subscribes to nothing, so only NewSongItems is usable on
            // this instance.
            NewSongItems = new ObservableCollection<ItemViewModel_Songs>();
        }

        /// <summary>
        /// 新歌排行，另開新的清單
        /// </summary>
        public ObservableCollection<ItemViewModel_Songs> NewItem()
        {
            // Returns a separate empty collection on every call and leaves NewSongItems untouched.
            return new ObservableCollection<ItemViewModel_Songs>();
        }

        private void service_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each branch reads the result property of the service that owns that name and assigns
            // it through the setter, which notifies bindings.
            if (e.PropertyName == "ResultNewSong")
            {
                this.NewSongItems = this._SongService.ResultNewSong;
                // IsDataLoaded turns true as soon as any one of the three lists arrives, not after
                // all three have arrived.
                IsDataLoaded = true;
            }
            else if (e.PropertyName == "ResultTopNewSong")
            {
                this.TopNewSongItems = this._TopNewSongService.ResultTopNewSong;
                IsDataLoaded = true;
            }
            else if (e.PropertyName == "ResultTopRadioSong")
            {
                this.TopRadioSongItems = this._TopRadioSongService.ResultTopRadioSong;
                IsDataLoaded = true;
            }
            else if (e.PropertyName == "ResultSongBook")
            {
                // Song book results do not set IsDataLoaded.
                this.SongBookItems = this._SongBookService.ResultSongBook;
            }
            else if (e.PropertyName == "ResultSearchSong")
            {
                // Both search services raise "ResultSearchSong". The result of the service that
                // raised it is shown.
                if (sender == this._SearchSongNoWordCountService)
                {
                    this.SearchSongItems = this._SearchSongNoWordCountService.ResultSearchSong;
                }
                else
                {
                    this.SearchSongItems = this._SearchSongWithWordCountService.ResultSearchSong;
                }
            }
        }

        public void LoadSongs()
        {
            try
            {
                // The same three-element array, two empty strings followed by "true", is passed to
                // all three callers.
                string[] input = new string[] { string.Empty, string.Empty, "true" };
                if (_ServiceCaller == null) 
                {
                    _ServiceCaller = new WebServiceCaller<SongService>(this._SongService);
                }
                if (_TopNewSongServiceCaller == null)
                {
                    _TopNewSongServiceCaller = new WebServiceCaller<SongService>(this._TopNewSongService);
                }
                if (_TopRadioSongServiceCaller == null)
                {
                    _TopRadioSongServiceCaller = new WebServiceCaller<SongService>(this._TopRadioSongService);
                }
                // The three queries are started one after another. Each list is filled later in
                // service_PropertyChanged when its service raises its result.
                this._ServiceCaller.Run(input);
                this._TopNewSongServiceCaller.Run(input);
                this._TopRadioSongServiceCaller.Run(input);
            }
            catch (Exception ex)
            {
                // Rethrows with only the message and inner exception of the caught exception.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        // 使用者登入後將query條件改為userID 產生user歌曲簿清單
        public void LoadSongBook(string userID)
        {
            try
            {
                // The song book query takes a single argument, the user ID.
                string[] input = new string[] { userID };

                if (this._SongBookServiceCaller == null) 
                {
                    _SongBookServiceCaller = new WebServiceCaller<SongService>(this._SongBookService);
                }
                this._SongBookServiceCaller.Run(input);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        public void SearchSong(string songWord, string singerWord, string wordAmt)
        {
            try
            {
                string[] input = new string[] { songWord, singerWord, wordAmt };
                // Exactly "-1" selects the query without a word count. Any other value, including
                // an empty string, goes to the word-count query; for example "3" runs the
                // word-count search with inputs (songWord, singerWord, "3").
                if (wordAmt == "-1")
                {
                    if (this._SearchSongNoWordCountServiceCaller == null)
                    {
                        _SearchSongNoWordCountServiceCaller = new WebServiceCaller<SongService>(this._SearchSongNoWordCountService);
                    }
                    this._SearchSongNoWordCountServiceCaller.Run(input);
                }
                else
                {
                    if (_SearchSongWithWordCountServiceCaller == null)
                    {
                        _SearchSongWithWordCountServiceCaller = new WebServiceCaller<SongService>(this._SearchSongWithWordCountService);
                    }
                    this._SearchSongWithWordCountServiceCaller.Run(input);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copying the delegate to a local first means a handler removed between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
