/*
 * Song list item built from one row of a web service result. AddToItemViewModel reads each field
 * from the row dictionary using keys from a SongsColumnName and returns a new item. It also picks
 * an icon path from the login state and the column set's name.
 */
using Microsoft.Phone.Controls;
using System.IO.IsolatedStorage;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Microsoft.Phone.Net.NetworkInformation;
using System.ComponentModel;
using System.Net.NetworkInformation;
using com.dalterix.V2.Utility;

namespace com.dalterix.V2
{
    public class ItemViewModel_Songs:com.dalterix.V2.Utility.ItemViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Read when the instance is created; its IsOrder decides the icon for every item this
        /// instance builds.
        /// </summary>
        private LoginKey _LoginKey = new LoginKey().RetrieveKey();
        #region property
        public string ThisNum { get; set; }
        public string SongID { get; set; }
        public string SongName { get; set; }
        public string SingerID { get; set; }
        public string SingerName { get; set; }
        public string LanguName { get; set; }
        public string LanguType { get; set; }
        public string ImageSource { get; set; }

        #endregion

        #region INotifyPropertyChanged members
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copying the handler to a local first keeps an unsubscribe between the null check and the
        /// call from causing a null invocation.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region override funcion

        /// <summary>
        /// ThisNum gets a trailing dot only when non-empty, so "3" becomes "3." and "" stays "".
        /// The cast throws for any other ColumnNameBase, and a missing key throws too. When IsOrder
        /// is set, the insong icon wins. Otherwise a column set whose ToString() is "MySongBook"
        /// gets the delete icon, and any other gets the in icon.
        /// </summary>
        public override ItemViewModelBase AddToItemViewModel(Dictionary<string, string> processResult, ColumnNameBase columnBase)
        {
            return new ItemViewModel_Songs()
            {
                ThisNum = string.IsNullOrEmpty(processResult[((SongsColumnName)columnBase).ThisNum]) ? "" : processResult[((SongsColumnName)columnBase).ThisNum] + ".",
                SongID = processResult[((SongsColumnName)columnBase).SongID],
                SongName = processResult[((SongsColumnName)columnBase).SongName],
                SingerID = processResult[((SongsColumnName)columnBase).SingerID],
                SingerName = processResult[((SongsColumnName)columnBase).SingerName],
                LanguName = processResult[((SongsColumnName)columnBase).LanguName],
                LanguType = processResult[((SongsColumnName)columnBase).LanguType],
                ImageSource = _LoginKey.IsOrder ? 
                                "/com.dalterix.V2;component/Song/Images/insong.png" : 
                                string.Compare(((SongsColumnName)columnBase).ToString(), "MySongBook") == 0 ?
                                    "/com.dalterix.V2;component/Song/Images/delete.png" :
                                    "/com.dalterix.V2;component/Song/Images/in.png"
            };
        }

        #endregion
    }
}
