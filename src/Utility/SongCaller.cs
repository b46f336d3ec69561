/*
 * Turns a song caller tag into the page title text: Mobile gives its own title, any other tag,
 * Billboard included, gives the chart title.
 */
using System;

namespace com.dalterix.V2.Utility
{
    public class SongCaller
    {
        public const string Mobile = "Mobile";
        public const string Billboard = "Billboard";

        public static string ToString(string caller)
        {
            string resultString;
            if (caller.CompareTo(Mobile) == 0)
            {
                resultString = "MY專屬遙控器";
            }
            else
            {
                resultString = "音樂榜強";
            }
            return resultString;
        }
    }
}
