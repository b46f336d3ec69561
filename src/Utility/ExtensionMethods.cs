using System;
using System.Collections.Generic;

namespace com.dalterix.V2.Utility
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Keeps the wanted columns of one record, in the order of the column list. A column the
        /// record lacks is left out, so a reader that needs it still gets KeyNotFoundException, and
        /// a record with none of the columns gives an empty dictionary.
        /// </summary>
        public static Dictionary<string, string> Process(this Dictionary<string, string> row, string[] columns)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (string column in columns)
            {
                if (row.ContainsKey(column))
                    result.Add(column, row[column]);
            }
            return result;
        }

        /// <summary>
        /// 星期簡稱, e.g. a Wednesday gives "三".
        /// </summary>
        public static string GetBriefWeekName(this DateTime date)
        {
            return "日一二三四五六".Substring((int)date.DayOfWeek, 1);
        }
    }
}
