/*
 * Holds one meal promotion row as twenty string properties and builds it from one result row keyed
 * by column name. AddToItemViewModel reads the column names from a MealPromotionColumnName and
 * looks up each property's value under that name in processResult. It returns a new
 * ItemViewModel_Promo and does not change the instance it is called on. Every value stays text,
 * including dates, flags and sort order, so nothing is parsed or checked here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using com.dalterix.V2.Utility;

namespace com.dalterix.V2
{
    /// <summary>
    /// One meal promotion row (MealPromotionColumnName's columns).
    /// </summary>
    public class ItemViewModel_Promo : ItemViewModelBase, INotifyPropertyChanged
    {
        public string StoreID { get; set; }
        public string StoreName { get; set; }
        public string AreaID { get; set; }
        public string AreaName { get; set; }
        public string MealID { get; set; }
        public string MealName { get; set; }
        public string Title { get; set; }
        public string Contents { get; set; }
        /// <summary>
        /// BeginDate and EndDate hold the row's text as given, so any date format or comparison is
        /// left to whoever reads them.
        /// </summary>
        public string BeginDate { get; set; }
        public string EndDate { get; set; }
        public string Online { get; set; }
        public string MobileOnline { get; set; }
        public string SpecailOnline { get; set; }
        public string Image1 { get; set; }
        public string Image2 { get; set; }
        public string Image3 { get; set; }
        public string Sort { get; set; }
        public string ContentUrl { get; set; }
        public string Type { get; set; }
        public string CardMemberOnline { get; set; }

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String propertyName)
        {
            if (null != PropertyChanged) PropertyChanged(this,
                new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        /// <summary>
        /// A missing column throws KeyNotFoundException.
        /// </summary>
        public override ItemViewModelBase AddToItemViewModel(Dictionary<string, string>
            processResult, ColumnNameBase columnBase)
        {
            // With `as`, a column map of any other ColumnNameBase type gives null, and the first
            // lookup below then throws NullReferenceException rather than InvalidCastException.
            var column = columnBase as MealPromotionColumnName;

            // Each property needs its column's key in processResult, so the row must carry all
            // twenty columns. Extra keys in the dictionary are ignored.
            return new ItemViewModel_Promo
            {
                StoreID = processResult[column.StoreID],
                StoreName = processResult[column.StoreName],
                AreaID = processResult[column.AreaID],
                AreaName = processResult[column.AreaName],
                MealID = processResult[column.MealID],
                MealName = processResult[column.MealName],
                Title = processResult[column.Title],
                Contents = processResult[column.Contents],
                BeginDate = processResult[column.BeginDate],
                EndDate = processResult[column.EndDate],
                Online = processResult[column.Online],
                MobileOnline = processResult[column.MobileOnline],
                SpecailOnline = processResult[column.SpecailOnline],
                Image1 = processResult[column.Image1],
                Image2 = processResult[column.Image2],
                Image3 = processResult[column.Image3],
                Sort = processResult[column.Sort],
                ContentUrl = processResult[column.ContentUrl],
                Type = processResult[column.Type],
                CardMemberOnline = processResult[column.CardMemberOnline],
            };
        }
    }
}
