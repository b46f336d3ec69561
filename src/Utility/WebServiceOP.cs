namespace com.dalterix.V2.Utility
{
    /// <summary>
    /// Holds the SOAP operation names, grouped by service. The values must match the server's
    /// operation names exactly, including the trailing spaces that some of them have.
    /// </summary>
    public class WebServiceOP
    {
        #region WebServiceOP.svcMember
        public class svcMember
        {

            /// <summary>
            /// 取得會員資料
            /// </summary>
            public const string SelectMemberInfo = "SelectMemberInfo"; //取得會員資料
        }
        #endregion
        #region WebServiceOP.svcStore

        public class svcStore
        {

            /// <summary>
            /// 會員座標取與店家距離
            /// </summary>
            public const string SelectDistance2PointByStore = "SelectDistance2PointByStore";//會員座標取與店家距離

            /// <summary>
            /// 分店地址與座標
            /// </summary>
            public const string SelectStoreInfo = "SelectStoreInfo";//分店地址與座標

            /// <summary>
            /// 分店行動版照片
            /// </summary>
            public const string SelectStorePic = "SelectStorePic";//分店行動版照片
        }

        #endregion

        #region WebServiceOP.svcBooking

        public class svcBooking
        {
            /// <summary>
            /// 訂位-輸入日期步驟
            /// </summary>
            public const string GetBookingDateRang = "GetBookingDateRang";//訂位-輸入日期步驟

            /// <summary>
            /// 訂位-選擇房型
            /// </summary>
            public const string StoreUsedRoomStyleGroupByWeb = "StoreUsedRoomStyleGroupByWeb";//訂位-選擇房型

            /// <summary>
            /// 訂位-輸入人數步驟
            /// </summary>
            public const string RoomMinMaxPeopleByStoreRoomType = "RoomMinMaxPeopleByStoreRoomType";//訂位-輸入人數步驟

            /// <summary>
            /// 訂位-確認訂單內容
            /// </summary>
            public const string MobileOrder = "MobileOrderForCB";//訂位-確認訂單內容

            /// <summary>
            /// This one has no description; its value is the operation name
            /// CashBoxMobileOrderModify.
            /// </summary>
            public const string MobileOrderModify = "CashBoxMobileOrderModify";

            /// <summary>
            /// 訂位-特別房型通報
            /// </summary>
            public const string MobileOrderSpecialActivity = "MobileOrderSpecialActivityForCB";//訂位-特別房型通報

            /// <summary>
            /// 訂位資訊
            /// </summary>
            public const string SelectOrderInfo = "SelectOrderInfo";//訂位資訊

            /// <summary>
            /// 取消訂位
            /// </summary>
            public const string CancelOrderInfo = "CancelOrderInfoForCB ";//取消訂位
        }

        #endregion

        #region WebServiceOP.svcPromo
        public class svcPromo
        {
            public const string SelectMealPromotionByMobileType = "SelectMealPromotionByMobileType";
        }
        #endregion

        #region WebServiceOP.svcSong
        public class svcSong
        {
            /// <summary>
            /// 取回 歌種資料
            /// </summary>
            public const string SelectSongKind = "SelectSongKind";

            /// <summary>
            /// 取回 每日新歌
            /// </summary>
            public const string SelectNewSongsForMango = "SelectNewSongsForMango ";

            /// <summary>
            /// 取回 最新上榜排行榜
            /// </summary>
            public const string SelectTopNewSongsForMango = "SelectTopNewSongsForMango";

            /// <summary>
            /// 取回 飆升電台
            /// </summary>
            public const string SelectTopRadioSongsForMango = "SelectTopRadioSongsForMango";

            /// <summary>
            /// 取回 歌詞字數
            /// </summary>
            public const string SelectSongWordAmtGroup = "SelectSongWordAmtGroup";

            /// <summary>
            /// 取回 我的歌單
            /// </summary>
            public const string GetMySongBook = "GetMySongBook";

            /// <summary>
            /// 插入 我的歌單
            /// </summary>
            public const string InsertMySongBook = "InsertMySongBook";

            /// <summary>
            /// 刪除 我的歌單
            /// </summary>
            public const string DeleteMySongBook = "DeleteMySongBook";

            /// <summary>
            /// 取回 包廂記錄
            /// </summary>
            public const string OpenRoomSelectLoginKey = "OpenRoomSelectLoginKey ";

            /// <summary>
            /// 取回 包廂點歌記錄
            /// </summary>
            public const string RoomOrderSong = "RoomOrderSong";

            /// <summary>
            /// 搜尋歌曲
            /// </summary>
            public const string SearchSongs = "SearchSongs";

            /// <summary>
            /// 單一包廂 登入code
            /// </summary>
            public const string LoginKeysSelect = "LoginKeysSelect";
        }
        #endregion
    }
}
