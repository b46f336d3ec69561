/*
 * Holds one store picture record as strings: store, picture, room kind, text and store area.
 * AddToItemViewModel is called on an existing instance that acts as a factory. It casts the
 * column-name object to ZNewBranchPicturesColumnName, uses that object's property values as keys
 * into the row dictionary, and returns a new filled instance. PropertyChanged is declared, but the
 * auto-properties never raise it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using com.dalterix.V2.Utility;

namespace com.dalterix.V2
{
    public class ItemViewModel_StorePicture 
        : ItemViewModelBase, INotifyPropertyChanged
    {
        public string StoreID { get; set; }
        public string StoreName { get; set; }
        public string PictureName { get; set; }
        public string PictureID { get; set; }
        public string RoomKindID { get; set; }
        public string RoomKindName { get; set; }
        public string Ptext { get; set; }
        public string StoreAreaID { get; set; }
        public string StoreAreaName { get; set; }

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when at least one handler is subscribed.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName)
        {
            if (null != PropertyChanged) PropertyChanged(this, 
                new PropertyChangedEventArgs(propertyName));
        }
        
        #endregion

        public override ItemViewModelBase AddToItemViewModel(Dictionary<string, string> 
            processResult, ColumnNameBase columnBase)
        {
            // If columnBase is any other type, `as` yields null and the first lookup below throws
            // NullReferenceException. A column name missing from processResult throws
            // KeyNotFoundException.
            var column = columnBase as ZNewBranchPicturesColumnName;

            return new ItemViewModel_StorePicture 
            {
                StoreID = processResult[column.StoreID],
                StoreName = processResult[column.StoreName],
                PictureName = processResult[column.PictureName],
                PictureID = processResult[column.PictureID],
                RoomKindID = processResult[column.RoomKindID],
                RoomKindName = processResult[column.RoomKindName],
                Ptext = processResult[column.Ptext],
                StoreAreaID = processResult[column.StoreAreaID],
                StoreAreaName = processResult[column.StoreAreaName],
            };

        }
    }
}
