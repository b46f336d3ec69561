/*
 * Names the fields of one meal promotion record from the SelectMealPromotionByMobileType reply.
 * Each public field holds the element name it is named after. The base constructor receives
 * StoreID as the ID column, StoreName as the name column and the full column list. ToString
 * returns the record element name, which XDocumentToListPickerData compares with element local
 * names to find each record.
 */
using System;

namespace com.dalterix.V2.Utility
{
    public class MealPromotionColumnName : ColumnNameBase
    {
        #region SelectMealPromotionByMobileType

        //店編號
        public string StoreID = "StoreID";

        //分店名稱
        public string StoreName = "StoreName";

        //區域ID 
        public string AreaID = "AreaID";

        //區域名稱
        public string AreaName = "AreaName";

        //專案代號
        public string MealID = "MealID";

        //專案名稱
        public string MealName = "MealName";

        //活動圖文-標題
        public string Title = "Title";

        //活動圖文-內容
        public string Contents = "Contents";

        //活動開始時間
        public string BeginDate = "BeginDate";

        //活動結束時間
        public string EndDate = "EndDate";

        //上線時間
        public string Online = "Online";
        
        //行動裝置上線-探索會員
        public string MobileOnline = "MobileOnline";

        //特訂上線
        public string SpecailOnline = "SpecailOnline";//專屬VIP服務

        //宣傳圖片1
        public string Image1 = "Image1";
     
        //宣傳圖片2
        public string Image2 = "Image2";

        //宣傳圖片3
        public string Image3 = "Image3";

        //排列順序
        public string  Sort  = "Sort";
        
        /// <summary>
        /// Like every field here, each value equals its own name and must also appear in the column
        /// list passed to the base constructor.
        /// </summary>
        public string ContentUrl = "ContentUrl";
        public string Type = "Type";

        //卡友會員上線-卡友會員
        public string CardMemberOnline = "CardMemberOnline";
        #endregion
        /// <summary>
        /// This list must stay in step with the fields above. XDocumentToListPickerData reads only
        /// child elements whose names are in it, so a column missing here is skipped.
        /// </summary>
        public MealPromotionColumnName()
            : base("StoreID", "StoreName", new string[] { "StoreID"
                                                           ,"StoreName"
                                                           ,"AreaID"
                                                           ,"AreaName"
                                                           ,"MealID"
                                                           ,"MealName"
                                                           ,"Title"
                                                           ,"Contents"
                                                           ,"BeginDate"
                                                           ,"EndDate"
                                                           ,"Online"
                                                           ,"MobileOnline"
                                                           ,"SpecailOnline"
                                                           ,"Image1"
                                                           ,"Image2"
                                                           ,"Image3"
                                                           ,"Sort"
                                                           ,"ContentUrl"
                                                           ,"Type"
                                                           ,"CardMemberOnline"})
        {
        }

        /// <summary>
        /// The returned name decides which XML elements count as one promotion record.
        /// </summary>
        public override string ToString()
        {
            return "MealPromotion";
        }
    }
}
