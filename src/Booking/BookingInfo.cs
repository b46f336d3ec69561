/*
 * Saves booking records to the application's isolated storage settings and reads them back. Stored
 * builds its key from SettingName and the record's CheckNo, overwrites any existing entry and
 * saves. Retrieve takes a ready-made key, so callers must format it the same way to find a stored
 * record. Neither method reads the instance's own properties; the instance only serves as a handle
 * for the calls.
 */
using System;
using System.IO.IsolatedStorage;

namespace com.dalterix.V2.Booking
{
    public class BookingInfo
    {
        /// <summary>
        /// Key pattern with the check number filled into {0}; for example CheckNo "A123" gives
        /// "BookingInfo_A123".
        /// </summary>
        public const string SettingName = "BookingInfo_{0}";

        public string StoreName { get; set; }
        public string CheckNo { get; set; }
        public string Phone { get; set; }
        public string BookingDateTime { get; set; }
        public string RoomStyleName { get; set; }
        public string PeopleCount { get; set; }

        public BookingInfo Retrieve(string settingName)
        {
            // 訂位資訊讀取
            BookingInfo bookingData = null;
            try
            {
                IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;

                // A missing key returns a new, empty BookingInfo rather than null.
                if (settings.Contains(settingName))
                {
                    // The "as" cast yields null if the stored value under this key is not a
                    // BookingInfo.
                    bookingData = settings[settingName] as BookingInfo;
                }
                else
                {
                    bookingData = new BookingInfo();
                }
                return bookingData;
            }
            catch (Exception ex)
            {
                // Rethrows with the caught exception's message and its inner exception, so the
                // caught exception itself is not kept.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// 將輸入之資料儲存至IsolatedStorage
        /// </summary>
        /// <param name="booking">須儲存至IsolatedStorage之資料</param>
        public void Stored(BookingInfo booking)
        {
            try
            {
                string myKey = string.Format(SettingName, booking.CheckNo);
                IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;

                // The Contains check decides between replacing and adding, because Add throws if
                // the key already exists.
                if (settings.Contains(myKey))
                {
                    settings[myKey] = booking;
                }
                else
                {
                    settings.Add(myKey, booking);
                }

                // 儲存設定。
                settings.Save();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
    }
}
