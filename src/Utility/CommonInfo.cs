/*
 * Collects the user-facing Traditional Chinese message texts and two dialog titles as constants,
 * so pages share one wording for network, error, login and loading prompts.
 */
using System.Windows;
using com.dalterix.V2.Member;
using System.IO.IsolatedStorage;

namespace com.dalterix.V2.Utility
{
    public class CommonInfo
    {
        #region string Format
        public const string NetworkDoesNotExists = "網路不存在，無法存取資訊";
        public const string ApplicationErrorTryAgain = "抱歉，應用程式發生錯誤，請重試";
        public const string ImageNoLongerExist = "Ooooooops! 圖片不存在";
        public const string WorkWithLoginFirst = "此功能需先登入會員才能使用，是否要現在登入？";
        public const string DataLoading = "資料載入中，請稍候再試...";
        #endregion

        /// <summary>
        /// Confirmation text shown before cancelling a booking.
        /// </summary>
        public const string CancelBookingConfirm = "是否取消此筆預約";

        #region Dialog title
        public const string MessageTitle_Notify = "提醒";
        public const string MessageTitle_Confirm = "詢問";
        #endregion

    }

}
