/*
 * Names each song service operation and its request arguments, in the order the envelope numbers
 * them from {1}. Two classes can share one operation: the SearchSongs pair differ only in whether
 * wordAmt is sent.
 */
namespace com.dalterix.V2.Utility
{
    /// <summary>
    /// The songservice operations, one class each, for SongService's constructors.
    /// </summary>
    public class SongServiceMethod
    {
        public class SelectSongKind : ServiceMethod
        {
            /// <summary>
            /// This class and the three Select*ForMango classes all take the same three values,
            /// type, kind and online, as {1}, {2} and {3}.
            /// </summary>
            public SelectSongKind() : base(WebServiceOP.svcSong.SelectSongKind, "type", "kind", "online") { }
        }

        public class SelectNewSongsForMango : ServiceMethod
        {
            public SelectNewSongsForMango() : base(WebServiceOP.svcSong.SelectNewSongsForMango, "type", "kind", "online") { }
        }

        public class SelectTopNewSongsForMango : ServiceMethod
        {
            public SelectTopNewSongsForMango() : base(WebServiceOP.svcSong.SelectTopNewSongsForMango, "type", "kind", "online") { }
        }

        public class SelectTopRadioSongsForMango : ServiceMethod
        {
            public SelectTopRadioSongsForMango() : base(WebServiceOP.svcSong.SelectTopRadioSongsForMango, "type", "kind", "online") { }
        }

        public class SelectSongWordAmtGroup : ServiceMethod
        {
            /// <summary>
            /// With no argument names, the envelope body is empty, so the operation element is sent
            /// with no children and only {0} has to be filled.
            /// </summary>
            public SelectSongWordAmtGroup() : base(WebServiceOP.svcSong.SelectSongWordAmtGroup) { }
        }

        public class GetMySongBook : ServiceMethod
        {
            public GetMySongBook() : base(WebServiceOP.svcSong.GetMySongBook, "holderID") { }
        }

        public class InsertMySongBook : ServiceMethod
        {
            public InsertMySongBook() : base(WebServiceOP.svcSong.InsertMySongBook, "holderID", "songID") { }
        }

        public class DeleteMySongBook : ServiceMethod
        {
            public DeleteMySongBook() : base(WebServiceOP.svcSong.DeleteMySongBook, "holderID", "songID") { }
        }

        /// <summary>
        /// 搜尋歌曲-無歌詞類型: the word count that callers pass as a third value is not sent.
        /// </summary>
        public class SearchSongsNoWordCount : ServiceMethod
        {
            /// <summary>
            /// Only {1} and {2} appear in this envelope, so a third value filled in has no
            /// placeholder to land in.
            /// </summary>
            public SearchSongsNoWordCount() : base(WebServiceOP.svcSong.SearchSongs, "songWord", "singerWord") { }
        }

        public class SearchSongsWithWordCount : ServiceMethod
        {
            /// <summary>
            /// Same operation as above, but with wordAmt sent as {3}, for searches that should be
            /// narrowed by word count.
            /// </summary>
            public SearchSongsWithWordCount() : base(WebServiceOP.svcSong.SearchSongs, "songWord", "singerWord", "wordAmt") { }
        }

        public class LoginKeysSelect : ServiceMethod
        {
            public LoginKeysSelect() : base(WebServiceOP.svcSong.LoginKeysSelect, "storeID", "billNo", "loginKey") { }
        }

        public class RoomOrderSong : ServiceMethod
        {
            /// <summary>
            /// Like LoginKeysSelect, this takes storeID and billNo as {1} and {2}; the third value
            /// here is the song to order into that room.
            /// </summary>
            public RoomOrderSong() : base(WebServiceOP.svcSong.RoomOrderSong, "storeID", "billNo", "songID") { }
        }
    }
}
