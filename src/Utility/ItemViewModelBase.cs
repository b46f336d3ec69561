/*
 * Base for list item view models: subclasses override AddToItemViewModel to turn one result row
 * into an item, while the base returns an empty instance.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace com.dalterix.V2.Utility
{
    public class ItemViewModelBase
    {
        public virtual ItemViewModelBase AddToItemViewModel(Dictionary<string, string> processResult, ColumnNameBase columnBase)
        {
            return new ItemViewModelBase();
        }
    }
}
