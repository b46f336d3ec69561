/*
 * Turns a SOAP XML reply into a collection of item view models. Every element whose local name
 * equals _ColumnBase.ToString() counts as one row. The row's descendants whose local names appear
 * in Columns become a name-to-value dictionary. That dictionary goes through the Process extension
 * with the column list and then to AddToItemViewModel, which returns one new item for the row.
 * Items keep document order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Xml.Linq;

namespace com.dalterix.V2.Utility
{
    public class XDocumentToItemViewModel<T, Y>
    {
        public ColumnNameBase _ColumnBase;
        public ItemViewModelBase _ItemViewBase;

        public XDocumentToItemViewModel(T columnBase, Y itemViewBase)
        {
            try
            {
                // `as` gives null for arguments of any other type instead of throwing, so Process
                // fails later.
                _ColumnBase = columnBase as ColumnNameBase;
                _ItemViewBase = itemViewBase as ItemViewModelBase;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message,e.InnerException);
            }
        }

        public ObservableCollection<ItemViewModelBase> Process(XDocument xDoc)
        {
            try
            {
                var result = new ObservableCollection<ItemViewModelBase>();
                var processResult = new Dictionary<string, string>();

                var ResultRow = from elements 
                                in xDoc.Descendants()
                                where elements.Name.LocalName == _ColumnBase.ToString()
                                select elements;

                foreach (var element in ResultRow)
                {
                    var colums = from items
                                 in element.Descendants()
                                 where _ColumnBase.Columns.Contains(items.Name.LocalName)
                                 select items;

                    // Descendants includes nested elements at any depth. Two matching elements
                    // with the same local name in one row make ToDictionary throw
                    // ArgumentException.
                    processResult = colums.ToDictionary<System.Xml.Linq.XElement, string, string>(key => key.Name.LocalName, key => key.Value).Process(_ColumnBase.Columns);

                    result.Add(_ItemViewBase.AddToItemViewModel(processResult, _ColumnBase));
                }
                // Returns an empty collection when no element matches the row name.
                return result;
            }
            catch (Exception e) 
            {
                // Rethrows a new plain Exception with e's message and e's inner exception.
                throw new Exception(e.Message, e.InnerException);
            }
        }
    }
}
