/*
 * Asks Windows, through the wininet InternetGetConnectedState call, whether the machine reports
 * any network connection and returns that yes-or-no answer, discarding the connection flags it
 * also reports.
 */
using System.Runtime.InteropServices;


namespace urDrive.AutoUpdate
{
    public class NetworkManager
    {
        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        private extern static bool InternetGetConnectedState(out int connectionDescription, int reservedValue);

        /// <summary>
        /// 是否存在网络
        /// 在window环境下使用
        /// </summary>
        /// <returns></returns>
        public bool IsConnected()
        {
            int connectionDescription = 0;
            return InternetGetConnectedState(out connectionDescription, 0);
        }
    }
}
