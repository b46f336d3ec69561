/*
 * Turns an XML document into list picker items. Every element whose local name equals the column
 * set's ToString() is one record. Its descendants named in Columns are gathered into a dictionary
 * and passed through a Process extension together with the column list, and the ID and name
 * columns become one ListPickerData. SongKinds records get a combined ID instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace com.dalterix.V2.Utility
{
    public class XDocumentToListPickerData<T>
    {
        #region 資料區與變數區
        public ColumnNameBase _ColumnBase;

        #endregion

        public XDocumentToListPickerData(T columnBase)
        {
            try
            {
                // T must be a ColumnNameBase: the as-cast gives null otherwise, and Process then
                // fails on its first use of _ColumnBase.
                _ColumnBase = (columnBase as ColumnNameBase);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        public List<ListPickerData> Process(XDocument xDoc)
        {
            var singleUserData = from singleData in xDoc.Descendants()
                                 where singleData.Name.LocalName == _ColumnBase.ToString()
                                 select singleData;
            var singleListPickerData = new List<ListPickerData>();
            var allTheColumn = new Dictionary<string, string>();
            foreach (var item in singleUserData)
            {
                // Descendants searches every nesting level, so a matching name deeper inside the
                // record is also taken, and ToDictionary throws if two of them share a name.
                var buildUserData = item.Descendants().Where(
                    items => _ColumnBase.Columns.Contains(items.Name.LocalName));

                allTheColumn = buildUserData.ToDictionary(key => key.Name.LocalName, key => key.Value).Process(_ColumnBase.Columns);
                
                // For SongKinds, the ID joins the first column's value and the ID column's value
                // with a colon; for example, "A" and "12" give "A:12".
                if (_ColumnBase.ToString() == "SongKinds")
                {
                    if (allTheColumn.Count > 0)
                        singleListPickerData.Add(new ListPickerData()
                        {
                            IDColumn = allTheColumn[_ColumnBase.Columns[0]] + ":" + allTheColumn[_ColumnBase.IDColumn],
                            NameColumn = allTheColumn[_ColumnBase.NameColumn],
                        });
                }
                else
                {
                    // A record whose dictionary comes back empty adds no item.
                    if (allTheColumn.Count > 0)
                        singleListPickerData.Add(new ListPickerData()
                    {
                        IDColumn = allTheColumn[_ColumnBase.IDColumn],
                        NameColumn = allTheColumn[_ColumnBase.NameColumn],
                    });
                }
            }
            return singleListPickerData;
        }
    }
}
