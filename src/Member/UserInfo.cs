/*
 * Keeps the member's login data as one UserInfo object in the application's
 * IsolatedStorageSettings under a single key. SaveToSettings stores an object there, GetUserInfo
 * and Login read it back, and Logout removes the entry and resets the current instance to empty
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;

namespace com.dalterix.V2.Member
{
    public class UserInfo
    {
        public const string UserInfoSettings = "UserInfoSettings";

        public UserInfo()
        {
            InitialValue();
        }

        /// <summary>
        /// Shared by the constructor and Logout so both leave the same empty state, with MemberInfo
        /// never null.
        /// </summary>
        private void InitialValue()
        {
            this.Name = string.Empty;
            this.UserID = string.Empty;
            this.Passwrod = string.Empty;
            this.Logined = false;
            this.MemberInfo = new MemberInfoData();
        }


        public MemberInfoData MemberInfo { get; set; }

        public string UserID { get; set; }

        public string Name { get; set; }

        public string Passwrod { get; set; }

        public bool Logined { get; set; }


        /// <summary>
        /// Saves the passed object, not this one, and calls Save so the setting is written at once.
        /// </summary>
        public void SaveToSettings(UserInfo user)
        {
            IsolatedStorageSettings UserInfoSettingsIsolated = IsolatedStorageSettings.ApplicationSettings;

            // Adding an existing key throws, so an existing entry is overwritten through the
            // indexer instead.
            if (UserInfoSettingsIsolated.Contains(UserInfoSettings))
            {
                UserInfoSettingsIsolated[UserInfoSettings] = user;
            }
            else
            {
                UserInfoSettingsIsolated.Add(UserInfoSettings, user);
            }

            UserInfoSettingsIsolated.Save();
        }

        public UserInfo GetUserInfo()
        {
            try
            {
                IsolatedStorageSettings UserInfoSettingsIsolated = IsolatedStorageSettings.ApplicationSettings;
                
                if (UserInfoSettingsIsolated.Contains(UserInfoSettings))
                {
                    // The as cast returns null when the stored value is not a UserInfo.
                    return UserInfoSettingsIsolated[UserInfoSettings] as UserInfo;
                }
                
                return new UserInfo();
            }
            catch(Exception)
            {
                // Any exception yields null, so callers must handle a null result.
                return null;
            }
        }

        public UserInfo Login()
        {
            UserInfo result = new UserInfo();
            IsolatedStorageSettings UserInfoSettingsIsolated = IsolatedStorageSettings.ApplicationSettings;

            if (UserInfoSettingsIsolated.Contains(UserInfoSettings))
            {
                // A direct cast, so a stored value of another type throws instead of becoming
                // null.
                result = (UserInfo)UserInfoSettingsIsolated[UserInfoSettings];
            }

            // Result is null only when the stored entry itself is null; in every other case,
            // including no entry at all where result is the fresh default, Logined is set to true.
            if (null == result  )
            {
                result = new UserInfo();
                result.Logined = false;
            }
            else
            {
                result.Logined = true;
            }
            return result;
        }

        public void Logout()
        {
            IsolatedStorageSettings UserInfoSettingsIsolated = IsolatedStorageSettings.ApplicationSettings;

            if (UserInfoSettingsIsolated.Contains(UserInfoSettings))
            {
                UserInfoSettingsIsolated.Remove(UserInfoSettings);
            }
            InitialValue();
        }


        /// <summary>
        /// Member details; ID is the first parameter of the booking query in
        /// MainViewModel_BookingInfo.
        /// </summary>
        public class MemberInfoData
        {
            public string ID { get; set; }

            public bool IsCardMember { get; set; }

            public bool IsVIPMember { get; set; }

            public string PhoneNo { get; set; }

            public string Sex { get; set; }

            public string EMail { get; set; }

            public string BirthDay { get; set; }
        }
    }
}
