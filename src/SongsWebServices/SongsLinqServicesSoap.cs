namespace com.dalterix.V2.SongsWebServices {
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="SongsWebServices.SongsLinqServicesSoap")]
    public interface SongsLinqServicesSoap {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/SelectSongKind", ReplyAction="*")]
        System.IAsyncResult BeginSelectSongKind(SelectSongKindRequest request, System.AsyncCallback callback, object asyncState);
        
        SelectSongKindResponse EndSelectSongKind(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/SelectNewSongs", ReplyAction="*")]
        System.IAsyncResult BeginSelectNewSongs(SelectNewSongsRequest request, System.AsyncCallback callback, object asyncState);
        
        SelectNewSongsResponse EndSelectNewSongs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/SelectTopNewSongs", ReplyAction="*")]
        System.IAsyncResult BeginSelectTopNewSongs(SelectTopNewSongsRequest request, System.AsyncCallback callback, object asyncState);
        
        SelectTopNewSongsResponse EndSelectTopNewSongs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/SelectTopRadioSongs", ReplyAction="*")]
        System.IAsyncResult BeginSelectTopRadioSongs(SelectTopRadioSongsRequest request, System.AsyncCallback callback, object asyncState);
        
        SelectTopRadioSongsResponse EndSelectTopRadioSongs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/SearchSongs", ReplyAction="*")]
        System.IAsyncResult BeginSearchSongs(SearchSongsRequest request, System.AsyncCallback callback, object asyncState);
        
        SearchSongsResponse EndSearchSongs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/GetMySongBook", ReplyAction="*")]
        System.IAsyncResult BeginGetMySongBook(GetMySongBookRequest request, System.AsyncCallback callback, object asyncState);
        
        GetMySongBookResponse EndGetMySongBook(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/InsertMySongBook", ReplyAction="*")]
        System.IAsyncResult BeginInsertMySongBook(InsertMySongBookRequest request, System.AsyncCallback callback, object asyncState);
        
        InsertMySongBookResponse EndInsertMySongBook(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DeleteMySongBook", ReplyAction="*")]
        System.IAsyncResult BeginDeleteMySongBook(DeleteMySongBookRequest request, System.AsyncCallback callback, object asyncState);
        
        DeleteMySongBookResponse EndDeleteMySongBook(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/RoomOrderSong", ReplyAction="*")]
        System.IAsyncResult BeginRoomOrderSong(RoomOrderSongRequest request, System.AsyncCallback callback, object asyncState);
        
        RoomOrderSongResponse EndRoomOrderSong(System.IAsyncResult result);
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SelectSongKindRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SelectSongKind", Namespace="http://tempuri.org/", Order=0)]
        public SelectSongKindRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SelectSongKindRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string type;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string kind;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Nullable<bool> online;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SelectSongKindResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SelectSongKindResponse", Namespace="http://tempuri.org/", Order=0)]
        public SelectSongKindResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SelectSongKindResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfUsp_SongKindsSelectResult SelectSongKindResult;
    }
    
    public partial class SelectSongKindCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SelectSongKindCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ArrayOfUsp_SongKindsSelectResult Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ArrayOfUsp_SongKindsSelectResult)(this.results[0]));
            }
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SelectNewSongsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SelectNewSongs", Namespace="http://tempuri.org/", Order=0)]
        public SelectNewSongsRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SelectNewSongsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public SongLangu languName;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SelectNewSongsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SelectNewSongsResponse", Namespace="http://tempuri.org/", Order=0)]
        public SelectNewSongsResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SelectNewSongsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfUsp_NewSongSelectResult SelectNewSongsResult;
    }
    
    public partial class SelectNewSongsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SelectNewSongsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ArrayOfUsp_NewSongSelectResult Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ArrayOfUsp_NewSongSelectResult)(this.results[0]));
            }
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SelectTopNewSongsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SelectTopNewSongs", Namespace="http://tempuri.org/", Order=0)]
        public SelectTopNewSongsRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SelectTopNewSongsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public SongLangu languName;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SelectTopNewSongsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SelectTopNewSongsResponse", Namespace="http://tempuri.org/", Order=0)]
        public SelectTopNewSongsResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SelectTopNewSongsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfUsp_NewSongTopSelectResult SelectTopNewSongsResult;
    }
    
    public partial class SelectTopNewSongsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SelectTopNewSongsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ArrayOfUsp_NewSongTopSelectResult Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ArrayOfUsp_NewSongTopSelectResult)(this.results[0]));
            }
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SelectTopRadioSongsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SelectTopRadioSongs", Namespace="http://tempuri.org/", Order=0)]
        public SelectTopRadioSongsRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SelectTopRadioSongsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public SongLangu languName;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SelectTopRadioSongsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SelectTopRadioSongsResponse", Namespace="http://tempuri.org/", Order=0)]
        public SelectTopRadioSongsResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SelectTopRadioSongsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfUsp_SongTopSelectResult SelectTopRadioSongsResult;
    }
    
    public partial class SelectTopRadioSongsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SelectTopRadioSongsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ArrayOfUsp_SongTopSelectResult Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ArrayOfUsp_SongTopSelectResult)(this.results[0]));
            }
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SearchSongsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SearchSongs", Namespace="http://tempuri.org/", Order=0)]
        public SearchSongsRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SearchSongsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string songWord;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string singerWord;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string wordAmt;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SearchSongsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SearchSongsResponse", Namespace="http://tempuri.org/", Order=0)]
        public SearchSongsResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class SearchSongsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfUsp_SearchSongsResult SearchSongsResult;
    }
    
    public partial class SearchSongsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SearchSongsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ArrayOfUsp_SearchSongsResult Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ArrayOfUsp_SearchSongsResult)(this.results[0]));
            }
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetMySongBookRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetMySongBook", Namespace="http://tempuri.org/", Order=0)]
        public GetMySongBookRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GetMySongBookRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string holderID;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetMySongBookResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetMySongBookResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetMySongBookResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GetMySongBookResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfUsp_SelectMySongBookResult GetMySongBookResult;
    }
    
    public partial class GetMySongBookCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetMySongBookCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ArrayOfUsp_SelectMySongBookResult Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((ArrayOfUsp_SelectMySongBookResult)(this.results[0]));
            }
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class InsertMySongBookRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="InsertMySongBook", Namespace="http://tempuri.org/", Order=0)]
        public InsertMySongBookRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class InsertMySongBookRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string holderID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string songID;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="InsertMySongBookResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class InsertMySongBookResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteMySongBookRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DeleteMySongBook", Namespace="http://tempuri.org/", Order=0)]
        public DeleteMySongBookRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class DeleteMySongBookRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string holderID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string songID;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteMySongBookResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class DeleteMySongBookResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RoomOrderSongRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RoomOrderSong", Namespace="http://tempuri.org/", Order=0)]
        public RoomOrderSongRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class RoomOrderSongRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string storeID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string billNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string songID;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="RoomOrderSongResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RoomOrderSongResponse {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="SongLangu", Namespace="http://tempuri.org/")]
    public enum SongLangu : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        歌曲 = 0,
    }
}
