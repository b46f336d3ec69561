/*
 * Holds two strings, an ID column value and a name column value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace com.dalterix.V2.Utility
{
    public class ListPickerData
    {
        public string IDColumn { get; set; }
        public string NameColumn { get; set; }
    }
}
