namespace com.dalterix.V2.SongsWebServices {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SongsLinqServicesSoapClient : System.ServiceModel.ClientBase<SongsLinqServicesSoap>, SongsLinqServicesSoap {
        
        private System.ServiceModel.ClientBase<SongsLinqServicesSoap>.BeginOperationDelegate onBeginSelectSongKindDelegate;
        
        private System.ServiceModel.ClientBase<SongsLinqServicesSoap>.EndOperationDelegate onEndSelectSongKindDelegate;
        
        private System.Threading.SendOrPostCallback onSelectSongKindCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SongsLinqServicesSoap>.BeginOperationDelegate onBeginSelectNewSongsDelegate;
        
        private System.ServiceModel.ClientBase<SongsLinqServicesSoap>.EndOperationDelegate onEndSelectNewSongsDelegate;
        
        private System.Threading.SendOrPostCallback onSelectNewSongsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SongsLinqServicesSoap>.BeginOperationDelegate onBeginSelectTopNewSongsDelegate;
        
        private System.ServiceModel.ClientBase<SongsLinqServicesSoap>.EndOperationDelegate onEndSelectTopNewSongsDelegate;
        
        private System.Threading.SendOrPostCallback onSelectTopNewSongsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SongsLinqServicesSoap>.BeginOperationDelegate onBeginSelectTopRadioSongsDelegate;
        
        private System.ServiceModel.ClientBase<SongsLinqServicesSoap>.EndOperationDelegate onEndSelectTopRadioSongsDelegate;
        
        private System.Threading.SendOrPostCallback onSelectTopRadioSongsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SongsLinqServicesSoap>.BeginOperationDelegate onBeginSearchSongsDelegate;
        
        private System.ServiceModel.ClientBase<SongsLinqServicesSoap>.EndOperationDelegate onEndSearchSongsDelegate;
        
        private System.Threading.SendOrPostCallback onSearchSongsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SongsLinqServicesSoap>.BeginOperationDelegate onBeginGetMySongBookDelegate;
        
        private System.ServiceModel.ClientBase<SongsLinqServicesSoap>.EndOperationDelegate onEndGetMySongBookDelegate;
        
        private System.Threading.SendOrPostCallback onGetMySongBookCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SongsLinqServicesSoap>.BeginOperationDelegate onBeginInsertMySongBookDelegate;
        
        private System.ServiceModel.ClientBase<SongsLinqServicesSoap>.EndOperationDelegate onEndInsertMySongBookDelegate;
        
        private System.Threading.SendOrPostCallback onInsertMySongBookCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SongsLinqServicesSoap>.BeginOperationDelegate onBeginDeleteMySongBookDelegate;
        
        private System.ServiceModel.ClientBase<SongsLinqServicesSoap>.EndOperationDelegate onEndDeleteMySongBookDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteMySongBookCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SongsLinqServicesSoap>.BeginOperationDelegate onBeginRoomOrderSongDelegate;
        
        private System.ServiceModel.ClientBase<SongsLinqServicesSoap>.EndOperationDelegate onEndRoomOrderSongDelegate;
        
        private System.Threading.SendOrPostCallback onRoomOrderSongCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SongsLinqServicesSoap>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<SongsLinqServicesSoap>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SongsLinqServicesSoap>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<SongsLinqServicesSoap>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public SongsLinqServicesSoapClient() {
        }
        
        public SongsLinqServicesSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SongsLinqServicesSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SongsLinqServicesSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SongsLinqServicesSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an " +
                            "HttpCookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<SelectSongKindCompletedEventArgs> SelectSongKindCompleted;
        
        public event System.EventHandler<SelectNewSongsCompletedEventArgs> SelectNewSongsCompleted;
        
        public event System.EventHandler<SelectTopNewSongsCompletedEventArgs> SelectTopNewSongsCompleted;
        
        public event System.EventHandler<SelectTopRadioSongsCompletedEventArgs> SelectTopRadioSongsCompleted;
        
        public event System.EventHandler<SearchSongsCompletedEventArgs> SearchSongsCompleted;
        
        public event System.EventHandler<GetMySongBookCompletedEventArgs> GetMySongBookCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> InsertMySongBookCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteMySongBookCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RoomOrderSongCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;


        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SongsLinqServicesSoap.BeginSelectSongKind(SelectSongKindRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSelectSongKind(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginSelectSongKind(string type, string kind, System.Nullable<bool> online, System.AsyncCallback callback, object asyncState) {
            SelectSongKindRequest inValue = new SelectSongKindRequest();
            inValue.Body = new SelectSongKindRequestBody();
            inValue.Body.type = type;
            inValue.Body.kind = kind;
            inValue.Body.online = online;
            return ((SongsLinqServicesSoap)(this)).BeginSelectSongKind(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelectSongKindResponse SongsLinqServicesSoap.EndSelectSongKind(System.IAsyncResult result) {
            return base.Channel.EndSelectSongKind(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private ArrayOfUsp_SongKindsSelectResult EndSelectSongKind(System.IAsyncResult result) {
            SelectSongKindResponse retVal = ((SongsLinqServicesSoap)(this)).EndSelectSongKind(result);
            return retVal.Body.SelectSongKindResult;
        }
        
        private System.IAsyncResult OnBeginSelectSongKind(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string type = ((string)(inValues[0]));
            string kind = ((string)(inValues[1]));
            System.Nullable<bool> online = ((System.Nullable<bool>)(inValues[2]));
            return this.BeginSelectSongKind(type, kind, online, callback, asyncState);
        }
        
        private object[] OnEndSelectSongKind(System.IAsyncResult result) {
            ArrayOfUsp_SongKindsSelectResult retVal = this.EndSelectSongKind(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSelectSongKindCompleted(object state) {
            if ((this.SelectSongKindCompleted != null)) {
                System.ServiceModel.ClientBase<SongsLinqServicesSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SongsLinqServicesSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.SelectSongKindCompleted(this, new SelectSongKindCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SelectSongKindAsync(string type, string kind, System.Nullable<bool> online) {
            this.SelectSongKindAsync(type, kind, online, null);
        }
        
        public void SelectSongKindAsync(string type, string kind, System.Nullable<bool> online, object userState) {
            if ((this.onBeginSelectSongKindDelegate == null)) {
                this.onBeginSelectSongKindDelegate = new System.ServiceModel.ClientBase<SongsLinqServicesSoap>.BeginOperationDelegate(this.OnBeginSelectSongKind);
            }
            if ((this.onEndSelectSongKindDelegate == null)) {
                this.onEndSelectSongKindDelegate = new System.ServiceModel.ClientBase<SongsLinqServicesSoap>.EndOperationDelegate(this.OnEndSelectSongKind);
            }
            if ((this.onSelectSongKindCompletedDelegate == null)) {
                this.onSelectSongKindCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSelectSongKindCompleted);
            }
            base.InvokeAsync(this.onBeginSelectSongKindDelegate, new object[] {
                        type,
                        kind,
                        online}, this.onEndSelectSongKindDelegate, this.onSelectSongKindCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SongsLinqServicesSoap.BeginSelectNewSongs(SelectNewSongsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSelectNewSongs(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginSelectNewSongs(SongLangu languName, System.AsyncCallback callback, object asyncState) {
            SelectNewSongsRequest inValue = new SelectNewSongsRequest();
            inValue.Body = new SelectNewSongsRequestBody();
            inValue.Body.languName = languName;
            return ((SongsLinqServicesSoap)(this)).BeginSelectNewSongs(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelectNewSongsResponse SongsLinqServicesSoap.EndSelectNewSongs(System.IAsyncResult result) {
            return base.Channel.EndSelectNewSongs(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private ArrayOfUsp_NewSongSelectResult EndSelectNewSongs(System.IAsyncResult result) {
            SelectNewSongsResponse retVal = ((SongsLinqServicesSoap)(this)).EndSelectNewSongs(result);
            return retVal.Body.SelectNewSongsResult;
        }
        
        private System.IAsyncResult OnBeginSelectNewSongs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SongLangu languName = ((SongLangu)(inValues[0]));
            return this.BeginSelectNewSongs(languName, callback, asyncState);
        }
        
        private object[] OnEndSelectNewSongs(System.IAsyncResult result) {
            ArrayOfUsp_NewSongSelectResult retVal = this.EndSelectNewSongs(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSelectNewSongsCompleted(object state) {
            if ((this.SelectNewSongsCompleted != null)) {
                System.ServiceModel.ClientBase<SongsLinqServicesSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SongsLinqServicesSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.SelectNewSongsCompleted(this, new SelectNewSongsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SelectNewSongsAsync(SongLangu languName) {
            this.SelectNewSongsAsync(languName, null);
        }
        
        public void SelectNewSongsAsync(SongLangu languName, object userState) {
            if ((this.onBeginSelectNewSongsDelegate == null)) {
                this.onBeginSelectNewSongsDelegate = new System.ServiceModel.ClientBase<SongsLinqServicesSoap>.BeginOperationDelegate(this.OnBeginSelectNewSongs);
            }
            if ((this.onEndSelectNewSongsDelegate == null)) {
                this.onEndSelectNewSongsDelegate = new System.ServiceModel.ClientBase<SongsLinqServicesSoap>.EndOperationDelegate(this.OnEndSelectNewSongs);
            }
            if ((this.onSelectNewSongsCompletedDelegate == null)) {
                this.onSelectNewSongsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSelectNewSongsCompleted);
            }
            base.InvokeAsync(this.onBeginSelectNewSongsDelegate, new object[] {
                        languName}, this.onEndSelectNewSongsDelegate, this.onSelectNewSongsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SongsLinqServicesSoap.BeginSelectTopNewSongs(SelectTopNewSongsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSelectTopNewSongs(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginSelectTopNewSongs(SongLangu languName, System.AsyncCallback callback, object asyncState) {
            SelectTopNewSongsRequest inValue = new SelectTopNewSongsRequest();
            inValue.Body = new SelectTopNewSongsRequestBody();
            inValue.Body.languName = languName;
            return ((SongsLinqServicesSoap)(this)).BeginSelectTopNewSongs(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelectTopNewSongsResponse SongsLinqServicesSoap.EndSelectTopNewSongs(System.IAsyncResult result) {
            return base.Channel.EndSelectTopNewSongs(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private ArrayOfUsp_NewSongTopSelectResult EndSelectTopNewSongs(System.IAsyncResult result) {
            SelectTopNewSongsResponse retVal = ((SongsLinqServicesSoap)(this)).EndSelectTopNewSongs(result);
            return retVal.Body.SelectTopNewSongsResult;
        }
        
        private System.IAsyncResult OnBeginSelectTopNewSongs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SongLangu languName = ((SongLangu)(inValues[0]));
            return this.BeginSelectTopNewSongs(languName, callback, asyncState);
        }
        
        private object[] OnEndSelectTopNewSongs(System.IAsyncResult result) {
            ArrayOfUsp_NewSongTopSelectResult retVal = this.EndSelectTopNewSongs(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSelectTopNewSongsCompleted(object state) {
            if ((this.SelectTopNewSongsCompleted != null)) {
                System.ServiceModel.ClientBase<SongsLinqServicesSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SongsLinqServicesSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.SelectTopNewSongsCompleted(this, new SelectTopNewSongsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SelectTopNewSongsAsync(SongLangu languName) {
            this.SelectTopNewSongsAsync(languName, null);
        }
        
        public void SelectTopNewSongsAsync(SongLangu languName, object userState) {
            if ((this.onBeginSelectTopNewSongsDelegate == null)) {
                this.onBeginSelectTopNewSongsDelegate = new System.ServiceModel.ClientBase<SongsLinqServicesSoap>.BeginOperationDelegate(this.OnBeginSelectTopNewSongs);
            }
            if ((this.onEndSelectTopNewSongsDelegate == null)) {
                this.onEndSelectTopNewSongsDelegate = new System.ServiceModel.ClientBase<SongsLinqServicesSoap>.EndOperationDelegate(this.OnEndSelectTopNewSongs);
            }
            if ((this.onSelectTopNewSongsCompletedDelegate == null)) {
                this.onSelectTopNewSongsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSelectTopNewSongsCompleted);
            }
            base.InvokeAsync(this.onBeginSelectTopNewSongsDelegate, new object[] {
                        languName}, this.onEndSelectTopNewSongsDelegate, this.onSelectTopNewSongsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SongsLinqServicesSoap.BeginSelectTopRadioSongs(SelectTopRadioSongsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSelectTopRadioSongs(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginSelectTopRadioSongs(SongLangu languName, System.AsyncCallback callback, object asyncState) {
            SelectTopRadioSongsRequest inValue = new SelectTopRadioSongsRequest();
            inValue.Body = new SelectTopRadioSongsRequestBody();
            inValue.Body.languName = languName;
            return ((SongsLinqServicesSoap)(this)).BeginSelectTopRadioSongs(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SelectTopRadioSongsResponse SongsLinqServicesSoap.EndSelectTopRadioSongs(System.IAsyncResult result) {
            return base.Channel.EndSelectTopRadioSongs(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private ArrayOfUsp_SongTopSelectResult EndSelectTopRadioSongs(System.IAsyncResult result) {
            SelectTopRadioSongsResponse retVal = ((SongsLinqServicesSoap)(this)).EndSelectTopRadioSongs(result);
            return retVal.Body.SelectTopRadioSongsResult;
        }
        
        private System.IAsyncResult OnBeginSelectTopRadioSongs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SongLangu languName = ((SongLangu)(inValues[0]));
            return this.BeginSelectTopRadioSongs(languName, callback, asyncState);
        }
        
        private object[] OnEndSelectTopRadioSongs(System.IAsyncResult result) {
            ArrayOfUsp_SongTopSelectResult retVal = this.EndSelectTopRadioSongs(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSelectTopRadioSongsCompleted(object state) {
            if ((this.SelectTopRadioSongsCompleted != null)) {
                System.ServiceModel.ClientBase<SongsLinqServicesSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SongsLinqServicesSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.SelectTopRadioSongsCompleted(this, new SelectTopRadioSongsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SelectTopRadioSongsAsync(SongLangu languName) {
            this.SelectTopRadioSongsAsync(languName, null);
        }
        
        public void SelectTopRadioSongsAsync(SongLangu languName, object userState) {
            if ((this.onBeginSelectTopRadioSongsDelegate == null)) {
                this.onBeginSelectTopRadioSongsDelegate = new System.ServiceModel.ClientBase<SongsLinqServicesSoap>.BeginOperationDelegate(this.OnBeginSelectTopRadioSongs);
            }
            if ((this.onEndSelectTopRadioSongsDelegate == null)) {
                this.onEndSelectTopRadioSongsDelegate = new System.ServiceModel.ClientBase<SongsLinqServicesSoap>.EndOperationDelegate(this.OnEndSelectTopRadioSongs);
            }
            if ((this.onSelectTopRadioSongsCompletedDelegate == null)) {
                this.onSelectTopRadioSongsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSelectTopRadioSongsCompleted);
            }
            base.InvokeAsync(this.onBeginSelectTopRadioSongsDelegate, new object[] {
                        languName}, this.onEndSelectTopRadioSongsDelegate, this.onSelectTopRadioSongsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SongsLinqServicesSoap.BeginSearchSongs(SearchSongsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSearchSongs(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginSearchSongs(string songWord, string singerWord, string wordAmt, System.AsyncCallback callback, object asyncState) {
            SearchSongsRequest inValue = new SearchSongsRequest();
            inValue.Body = new SearchSongsRequestBody();
            inValue.Body.songWord = songWord;
            inValue.Body.singerWord = singerWord;
            inValue.Body.wordAmt = wordAmt;
            return ((SongsLinqServicesSoap)(this)).BeginSearchSongs(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchSongsResponse SongsLinqServicesSoap.EndSearchSongs(System.IAsyncResult result) {
            return base.Channel.EndSearchSongs(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private ArrayOfUsp_SearchSongsResult EndSearchSongs(System.IAsyncResult result) {
            SearchSongsResponse retVal = ((SongsLinqServicesSoap)(this)).EndSearchSongs(result);
            return retVal.Body.SearchSongsResult;
        }
        
        private System.IAsyncResult OnBeginSearchSongs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string songWord = ((string)(inValues[0]));
            string singerWord = ((string)(inValues[1]));
            string wordAmt = ((string)(inValues[2]));
            return this.BeginSearchSongs(songWord, singerWord, wordAmt, callback, asyncState);
        }
        
        private object[] OnEndSearchSongs(System.IAsyncResult result) {
            ArrayOfUsp_SearchSongsResult retVal = this.EndSearchSongs(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSearchSongsCompleted(object state) {
            if ((this.SearchSongsCompleted != null)) {
                System.ServiceModel.ClientBase<SongsLinqServicesSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SongsLinqServicesSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.SearchSongsCompleted(this, new SearchSongsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SearchSongsAsync(string songWord, string singerWord, string wordAmt) {
            this.SearchSongsAsync(songWord, singerWord, wordAmt, null);
        }
        
        public void SearchSongsAsync(string songWord, string singerWord, string wordAmt, object userState) {
            if ((this.onBeginSearchSongsDelegate == null)) {
                this.onBeginSearchSongsDelegate = new System.ServiceModel.ClientBase<SongsLinqServicesSoap>.BeginOperationDelegate(this.OnBeginSearchSongs);
            }
            if ((this.onEndSearchSongsDelegate == null)) {
                this.onEndSearchSongsDelegate = new System.ServiceModel.ClientBase<SongsLinqServicesSoap>.EndOperationDelegate(this.OnEndSearchSongs);
            }
            if ((this.onSearchSongsCompletedDelegate == null)) {
                this.onSearchSongsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSearchSongsCompleted);
            }
            base.InvokeAsync(this.onBeginSearchSongsDelegate, new object[] {
                        songWord,
                        singerWord,
                        wordAmt}, this.onEndSearchSongsDelegate, this.onSearchSongsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SongsLinqServicesSoap.BeginGetMySongBook(GetMySongBookRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMySongBook(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetMySongBook(string holderID, System.AsyncCallback callback, object asyncState) {
            GetMySongBookRequest inValue = new GetMySongBookRequest();
            inValue.Body = new GetMySongBookRequestBody();
            inValue.Body.holderID = holderID;
            return ((SongsLinqServicesSoap)(this)).BeginGetMySongBook(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMySongBookResponse SongsLinqServicesSoap.EndGetMySongBook(System.IAsyncResult result) {
            return base.Channel.EndGetMySongBook(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private ArrayOfUsp_SelectMySongBookResult EndGetMySongBook(System.IAsyncResult result) {
            GetMySongBookResponse retVal = ((SongsLinqServicesSoap)(this)).EndGetMySongBook(result);
            return retVal.Body.GetMySongBookResult;
        }
        
        private System.IAsyncResult OnBeginGetMySongBook(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string holderID = ((string)(inValues[0]));
            return this.BeginGetMySongBook(holderID, callback, asyncState);
        }
        
        private object[] OnEndGetMySongBook(System.IAsyncResult result) {
            ArrayOfUsp_SelectMySongBookResult retVal = this.EndGetMySongBook(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetMySongBookCompleted(object state) {
            if ((this.GetMySongBookCompleted != null)) {
                System.ServiceModel.ClientBase<SongsLinqServicesSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SongsLinqServicesSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetMySongBookCompleted(this, new GetMySongBookCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetMySongBookAsync(string holderID) {
            this.GetMySongBookAsync(holderID, null);
        }
        
        public void GetMySongBookAsync(string holderID, object userState) {
            if ((this.onBeginGetMySongBookDelegate == null)) {
                this.onBeginGetMySongBookDelegate = new System.ServiceModel.ClientBase<SongsLinqServicesSoap>.BeginOperationDelegate(this.OnBeginGetMySongBook);
            }
            if ((this.onEndGetMySongBookDelegate == null)) {
                this.onEndGetMySongBookDelegate = new System.ServiceModel.ClientBase<SongsLinqServicesSoap>.EndOperationDelegate(this.OnEndGetMySongBook);
            }
            if ((this.onGetMySongBookCompletedDelegate == null)) {
                this.onGetMySongBookCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMySongBookCompleted);
            }
            base.InvokeAsync(this.onBeginGetMySongBookDelegate, new object[] {
                        holderID}, this.onEndGetMySongBookDelegate, this.onGetMySongBookCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SongsLinqServicesSoap.BeginInsertMySongBook(InsertMySongBookRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertMySongBook(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginInsertMySongBook(string holderID, string songID, System.AsyncCallback callback, object asyncState) {
            InsertMySongBookRequest inValue = new InsertMySongBookRequest();
            inValue.Body = new InsertMySongBookRequestBody();
            inValue.Body.holderID = holderID;
            inValue.Body.songID = songID;
            return ((SongsLinqServicesSoap)(this)).BeginInsertMySongBook(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        InsertMySongBookResponse SongsLinqServicesSoap.EndInsertMySongBook(System.IAsyncResult result) {
            return base.Channel.EndInsertMySongBook(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void EndInsertMySongBook(System.IAsyncResult result) {
            ((SongsLinqServicesSoap)(this)).EndInsertMySongBook(result);
        }
        
        private System.IAsyncResult OnBeginInsertMySongBook(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string holderID = ((string)(inValues[0]));
            string songID = ((string)(inValues[1]));
            return this.BeginInsertMySongBook(holderID, songID, callback, asyncState);
        }
        
        private object[] OnEndInsertMySongBook(System.IAsyncResult result) {
            this.EndInsertMySongBook(result);
            return null;
        }
        
        private void OnInsertMySongBookCompleted(object state) {
            if ((this.InsertMySongBookCompleted != null)) {
                System.ServiceModel.ClientBase<SongsLinqServicesSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SongsLinqServicesSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.InsertMySongBookCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void InsertMySongBookAsync(string holderID, string songID) {
            this.InsertMySongBookAsync(holderID, songID, null);
        }
        
        public void InsertMySongBookAsync(string holderID, string songID, object userState) {
            if ((this.onBeginInsertMySongBookDelegate == null)) {
                this.onBeginInsertMySongBookDelegate = new System.ServiceModel.ClientBase<SongsLinqServicesSoap>.BeginOperationDelegate(this.OnBeginInsertMySongBook);
            }
            if ((this.onEndInsertMySongBookDelegate == null)) {
                this.onEndInsertMySongBookDelegate = new System.ServiceModel.ClientBase<SongsLinqServicesSoap>.EndOperationDelegate(this.OnEndInsertMySongBook);
            }
            if ((this.onInsertMySongBookCompletedDelegate == null)) {
                this.onInsertMySongBookCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnInsertMySongBookCompleted);
            }
            base.InvokeAsync(this.onBeginInsertMySongBookDelegate, new object[] {
                        holderID,
                        songID}, this.onEndInsertMySongBookDelegate, this.onInsertMySongBookCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SongsLinqServicesSoap.BeginDeleteMySongBook(DeleteMySongBookRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteMySongBook(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginDeleteMySongBook(string holderID, string songID, System.AsyncCallback callback, object asyncState) {
            DeleteMySongBookRequest inValue = new DeleteMySongBookRequest();
            inValue.Body = new DeleteMySongBookRequestBody();
            inValue.Body.holderID = holderID;
            inValue.Body.songID = songID;
            return ((SongsLinqServicesSoap)(this)).BeginDeleteMySongBook(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteMySongBookResponse SongsLinqServicesSoap.EndDeleteMySongBook(System.IAsyncResult result) {
            return base.Channel.EndDeleteMySongBook(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void EndDeleteMySongBook(System.IAsyncResult result) {
            ((SongsLinqServicesSoap)(this)).EndDeleteMySongBook(result);
        }
        
        private System.IAsyncResult OnBeginDeleteMySongBook(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string holderID = ((string)(inValues[0]));
            string songID = ((string)(inValues[1]));
            return this.BeginDeleteMySongBook(holderID, songID, callback, asyncState);
        }
        
        private object[] OnEndDeleteMySongBook(System.IAsyncResult result) {
            this.EndDeleteMySongBook(result);
            return null;
        }
        
        private void OnDeleteMySongBookCompleted(object state) {
            if ((this.DeleteMySongBookCompleted != null)) {
                System.ServiceModel.ClientBase<SongsLinqServicesSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SongsLinqServicesSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteMySongBookCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteMySongBookAsync(string holderID, string songID) {
            this.DeleteMySongBookAsync(holderID, songID, null);
        }
        
        public void DeleteMySongBookAsync(string holderID, string songID, object userState) {
            if ((this.onBeginDeleteMySongBookDelegate == null)) {
                this.onBeginDeleteMySongBookDelegate = new System.ServiceModel.ClientBase<SongsLinqServicesSoap>.BeginOperationDelegate(this.OnBeginDeleteMySongBook);
            }
            if ((this.onEndDeleteMySongBookDelegate == null)) {
                this.onEndDeleteMySongBookDelegate = new System.ServiceModel.ClientBase<SongsLinqServicesSoap>.EndOperationDelegate(this.OnEndDeleteMySongBook);
            }
            if ((this.onDeleteMySongBookCompletedDelegate == null)) {
                this.onDeleteMySongBookCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteMySongBookCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteMySongBookDelegate, new object[] {
                        holderID,
                        songID}, this.onEndDeleteMySongBookDelegate, this.onDeleteMySongBookCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SongsLinqServicesSoap.BeginRoomOrderSong(RoomOrderSongRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRoomOrderSong(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginRoomOrderSong(string storeID, string billNo, string songID, System.AsyncCallback callback, object asyncState) {
            RoomOrderSongRequest inValue = new RoomOrderSongRequest();
            inValue.Body = new RoomOrderSongRequestBody();
            inValue.Body.storeID = storeID;
            inValue.Body.billNo = billNo;
            inValue.Body.songID = songID;
            return ((SongsLinqServicesSoap)(this)).BeginRoomOrderSong(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RoomOrderSongResponse SongsLinqServicesSoap.EndRoomOrderSong(System.IAsyncResult result) {
            return base.Channel.EndRoomOrderSong(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void EndRoomOrderSong(System.IAsyncResult result) {
            ((SongsLinqServicesSoap)(this)).EndRoomOrderSong(result);
        }
        
        private System.IAsyncResult OnBeginRoomOrderSong(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string storeID = ((string)(inValues[0]));
            string billNo = ((string)(inValues[1]));
            string songID = ((string)(inValues[2]));
            return this.BeginRoomOrderSong(storeID, billNo, songID, callback, asyncState);
        }
        
        private object[] OnEndRoomOrderSong(System.IAsyncResult result) {
            this.EndRoomOrderSong(result);
            return null;
        }

        private void OnRoomOrderSongCompleted(object state) {
            if ((this.RoomOrderSongCompleted != null)) {
                System.ServiceModel.ClientBase<SongsLinqServicesSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SongsLinqServicesSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.RoomOrderSongCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void RoomOrderSongAsync(string storeID, string billNo, string songID) {
            this.RoomOrderSongAsync(storeID, billNo, songID, null);
        }

        public void RoomOrderSongAsync(string storeID, string billNo, string songID, object userState) {
            if ((this.onBeginRoomOrderSongDelegate == null)) {
                this.onBeginRoomOrderSongDelegate = new System.ServiceModel.ClientBase<SongsLinqServicesSoap>.BeginOperationDelegate(this.OnBeginRoomOrderSong);
            }
            if ((this.onEndRoomOrderSongDelegate == null)) {
                this.onEndRoomOrderSongDelegate = new System.ServiceModel.ClientBase<SongsLinqServicesSoap>.EndOperationDelegate(this.OnEndRoomOrderSong);
            }
            if ((this.onRoomOrderSongCompletedDelegate == null)) {
                this.onRoomOrderSongCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRoomOrderSongCompleted);
            }
            base.InvokeAsync(this.onBeginRoomOrderSongDelegate, new object[] {
                        storeID,
                        billNo,
                        songID}, this.onEndRoomOrderSongDelegate, this.onRoomOrderSongCompletedDelegate, userState);
        }

        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }

        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }

        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                System.ServiceModel.ClientBase<SongsLinqServicesSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SongsLinqServicesSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void OpenAsync() {
            this.OpenAsync(null);
        }

        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<SongsLinqServicesSoap>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<SongsLinqServicesSoap>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }

        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }

        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }

        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                System.ServiceModel.ClientBase<SongsLinqServicesSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SongsLinqServicesSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void CloseAsync() {
            this.CloseAsync(null);
        }

        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<SongsLinqServicesSoap>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<SongsLinqServicesSoap>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override SongsLinqServicesSoap CreateChannel() {
            return new SongsLinqServicesSoapClientChannel(this);
        }
        
        private class SongsLinqServicesSoapClientChannel : System.ServiceModel.ClientBase<SongsLinqServicesSoap>.ChannelBase<SongsLinqServicesSoap>, SongsLinqServicesSoap {
            
            public SongsLinqServicesSoapClientChannel(System.ServiceModel.ClientBase<SongsLinqServicesSoap> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginSelectSongKind(SelectSongKindRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("SelectSongKind", _args, callback, asyncState);
                return _result;
            }
            
            public SelectSongKindResponse EndSelectSongKind(System.IAsyncResult result) {
                object[] _args = new object[0];
                SelectSongKindResponse _result = ((SelectSongKindResponse)(base.EndInvoke("SelectSongKind", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSelectNewSongs(SelectNewSongsRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("SelectNewSongs", _args, callback, asyncState);
                return _result;
            }
            
            public SelectNewSongsResponse EndSelectNewSongs(System.IAsyncResult result) {
                object[] _args = new object[0];
                SelectNewSongsResponse _result = ((SelectNewSongsResponse)(base.EndInvoke("SelectNewSongs", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSelectTopNewSongs(SelectTopNewSongsRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("SelectTopNewSongs", _args, callback, asyncState);
                return _result;
            }
            
            public SelectTopNewSongsResponse EndSelectTopNewSongs(System.IAsyncResult result) {
                object[] _args = new object[0];
                SelectTopNewSongsResponse _result = ((SelectTopNewSongsResponse)(base.EndInvoke("SelectTopNewSongs", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSelectTopRadioSongs(SelectTopRadioSongsRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("SelectTopRadioSongs", _args, callback, asyncState);
                return _result;
            }
            
            public SelectTopRadioSongsResponse EndSelectTopRadioSongs(System.IAsyncResult result) {
                object[] _args = new object[0];
                SelectTopRadioSongsResponse _result = ((SelectTopRadioSongsResponse)(base.EndInvoke("SelectTopRadioSongs", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSearchSongs(SearchSongsRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("SearchSongs", _args, callback, asyncState);
                return _result;
            }
            
            public SearchSongsResponse EndSearchSongs(System.IAsyncResult result) {
                object[] _args = new object[0];
                SearchSongsResponse _result = ((SearchSongsResponse)(base.EndInvoke("SearchSongs", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetMySongBook(GetMySongBookRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetMySongBook", _args, callback, asyncState);
                return _result;
            }
            
            public GetMySongBookResponse EndGetMySongBook(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetMySongBookResponse _result = ((GetMySongBookResponse)(base.EndInvoke("GetMySongBook", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginInsertMySongBook(InsertMySongBookRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("InsertMySongBook", _args, callback, asyncState);
                return _result;
            }
            
            public InsertMySongBookResponse EndInsertMySongBook(System.IAsyncResult result) {
                object[] _args = new object[0];
                InsertMySongBookResponse _result = ((InsertMySongBookResponse)(base.EndInvoke("InsertMySongBook", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDeleteMySongBook(DeleteMySongBookRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("DeleteMySongBook", _args, callback, asyncState);
                return _result;
            }
            
            public DeleteMySongBookResponse EndDeleteMySongBook(System.IAsyncResult result) {
                object[] _args = new object[0];
                DeleteMySongBookResponse _result = ((DeleteMySongBookResponse)(base.EndInvoke("DeleteMySongBook", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginRoomOrderSong(RoomOrderSongRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("RoomOrderSong", _args, callback, asyncState);
                return _result;
            }
            
            public RoomOrderSongResponse EndRoomOrderSong(System.IAsyncResult result) {
                object[] _args = new object[0];
                RoomOrderSongResponse _result = ((RoomOrderSongResponse)(base.EndInvoke("RoomOrderSong", _args, result)));
                return _result;
            }
        }
    }
}
