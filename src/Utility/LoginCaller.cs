/*
 * Maps a login caller tag to the page URI to return to: BookingNow leads to the main page, any
 * other tag to the songs page.
 */
using System;

namespace com.dalterix.V2.Utility
{
    public class LoginCaller
    {
        public const string BookingNow = "BookingNow";
        public const string Billboard = "Billboard";

        public static string CallerPage(string caller)
        {
            string resultString;
            if (caller.CompareTo(BookingNow) == 0)
            {
                resultString = "/MainPage.xaml";
            }
            else
            {
                resultString = "/Song/Songs.xaml";
            }
            return resultString;
        }
    }
}
