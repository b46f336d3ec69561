/*
 * Pulls the wanted columns out of XML record elements into a name-to-value dictionary, using the
 * column set's ToString as the record element name and its Columns list as the fields to keep.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;


namespace com.dalterix.V2.Utility
{
    public class XDocumentToDictionary<T>
    {
        public ColumnNameBase _ColumnBase;
        public XDocumentToDictionary(T columnBase)
        {
            try
            {
                // A T that is not a ColumnNameBase gives null here without throwing, and Process
                // then fails on the null.
                this._ColumnBase = columnBase as ColumnNameBase;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        public Dictionary<string, string> Process(XDocument xDoc)
        {
            try
            {
                Dictionary<string, string> returnDic = new Dictionary<string, string>();
                // Matching is by local name only, so XML namespaces are ignored.
                IEnumerable<XElement> levelOneXElements = from elements in xDoc.Descendants() where elements.Name.LocalName == _ColumnBase.ToString() select elements;
                foreach (XElement levelOneXElement in levelOneXElements)
                {
                    //希望可以取得的欄位
                    IEnumerable<XElement> items = 
                        from items1 in levelOneXElement.Descendants()
                        where _ColumnBase.Columns.Contains(items1.Name.LocalName)
                        select items1;

                    // Each record overwrites returnDic, so with several records only the last
                    // survives and with none the result is empty; ToDictionary throws on a
                    // repeated field name among one record's descendants.
                    returnDic = items.ToDictionary(key => key.Name.LocalName, key => key.Value).Process(_ColumnBase.Columns);
                }
                return returnDic;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

    }
}
