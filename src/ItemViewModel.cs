using System;
using System.ComponentModel;

namespace com.dalterix.V2
{
    /// <summary>
    /// Menu item for the main screen; PropertyChanged is declared, but the auto-properties never
    /// raise it.
    /// </summary>
    public class ItemViewModel : INotifyPropertyChanged
    {
        public string Hito { get; set; }
        public string ImageSource { get; set; }
        public string TargetPage { get; set; }
        /// <summary>
        /// pivot的索引值，用於書面回傳時取得
        /// 使用時根據條件來指定回傳值
        /// </summary>
        public int PivotIndex { get; set; }
        /// <summary>
        /// new, end, ballad
        /// </summary>
        public string SongKind { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;

        // Used to notify the data context that a data property has changed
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
