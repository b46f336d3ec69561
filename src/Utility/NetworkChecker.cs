/*
 * Checks for a network connection and, while none is found, asks the user to retry or cancel,
 * looping until the network appears or the user cancels; returns true only when a connection was
 * found.
 */
using System.Net.NetworkInformation;
using System.Windows;

namespace com.dalterix.V2.Utility
{
    public static class NetworkChecker
    {
        public static bool NetworkExisting()
        {
            bool isOnLine = false;
            bool goRetryNetworking = true;
            while (goRetryNetworking == true)
            {
                if (!NetworkInterface.GetIsNetworkAvailable())
                {
                    // 沒網路
                    isOnLine = false;

                    // OK checks again; Cancel ends the loop and the method returns false.
                    if (MessageBoxResult.OK == MessageBox.Show("偵測不到網路，[重試]或[消取並返回上一個畫面]", "", MessageBoxButton.OKCancel))
                    {
                        goRetryNetworking = true;
                    }
                    else
                    {
                        goRetryNetworking = false;
                    }
                }
                else
                {
                    goRetryNetworking = false;
                    isOnLine = true;
                }

            }
            return isOnLine;
        }
    }
}
