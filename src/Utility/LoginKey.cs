using System.IO.IsolatedStorage;

namespace com.dalterix.V2.Utility
{
    /// <summary>
    /// 包廂點歌登錄: the open room (store and bill number) whose code the user entered, kept under
    /// one key in application isolated storage until the app closes.
    /// </summary>
    public class LoginKey
    {
        public const string LoginKeySettings = "LoginKeySettings";

        public string StoreID { get; set; }
        public string BillNo { get; set; }

        /// <summary>
        /// True while no room is held, so the code has to be entered (again).
        /// </summary>
        public bool IsExpired
        {
            get { return string.IsNullOrEmpty(StoreID) || string.IsNullOrEmpty(BillNo); }
        }

        /// <summary>
        /// True while a room is held, so songs can be ordered into it.
        /// </summary>
        public bool IsOrder
        {
            get { return !IsExpired; }
        }

        /// <summary>
        /// Returns the stored key, or an empty (expired) key when none is stored; never null.
        /// </summary>
        public LoginKey RetrieveKey()
        {
            IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;
            LoginKey key = null;
            if (settings.Contains(LoginKeySettings))
                key = settings[LoginKeySettings] as LoginKey;
            return key ?? new LoginKey();
        }

        public void StoredKey(LoginKey key)
        {
            IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;
            if (settings.Contains(LoginKeySettings))
                settings[LoginKeySettings] = key;
            else
                settings.Add(LoginKeySettings, key);
            settings.Save();
        }

        public static void Logout()
        {
            IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;
            if (settings.Contains(LoginKeySettings))
            {
                settings.Remove(LoginKeySettings);
                settings.Save();
            }
        }
    }
}
