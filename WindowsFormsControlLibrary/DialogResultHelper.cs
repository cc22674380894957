/*
 * Static helpers that show the library's modal information, question, connection-error and update
 * dialogs and return their DialogResult. Each method that takes message text returns OK at once
 * when that text is null or empty, without showing anything. Each method also wraps building and
 * showing the form in a catch-all that returns OK. A caller therefore gets OK both when the user
 * acknowledged a dialog and when no dialog could be shown, so OK does not prove the message was
 * seen.
 */
using System.Windows.Forms;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    public class DialogResultHelper
    {
        /// <summary>
        /// Uses the localized "POPUP_INFO_DEFAULT" text as the title; this is the only overload
        /// here that sets TilteText after construction.
        /// </summary>
        public static DialogResult SysInformation(string strInfo)
        {
            if (string.IsNullOrEmpty(strInfo))
            {
                return DialogResult.OK;
            }
            try
            {
                frmSysInformation dlg = new frmSysInformation(strInfo);
                dlg.TilteText = LocalizationWrapper.GetLocalizationText("POPUP_INFO_DEFAULT");
                dlg.StartPosition = FormStartPosition.CenterParent;
                return dlg.ShowDialog();
            }
            catch
            {
                return DialogResult.OK;
            }
        }

        /// <summary>
        /// Passing h to ShowDialog makes the dialog modal to that window, and CenterParent then
        /// centres it on that window; no title is set on this path.
        /// </summary>
        public static DialogResult SysInformation(IWin32Window h, string strInfo)
        {
            if (string.IsNullOrEmpty(strInfo))
            {
                return DialogResult.OK;
            }
            try
            {
                frmSysInformation dlg = new frmSysInformation(strInfo);
                dlg.StartPosition = FormStartPosition.CenterParent;
                return dlg.ShowDialog(h);
            }
            catch
            {
                return DialogResult.OK;
            }
        }


        /// <summary>
        /// The title is passed through the constructor rather than through TilteText.
        /// </summary>
        public static DialogResult SysInformation(string strInfo, string titleString)
        {
            if (string.IsNullOrEmpty(strInfo))
            {
                return DialogResult.OK;
            }
            try
            {
                frmSysInformation dlg = new frmSysInformation(strInfo, titleString);
                dlg.StartPosition = FormStartPosition.CenterParent;
                return dlg.ShowDialog();
            }
            catch
            {
                return DialogResult.OK;
            }
        }

        /// <summary>
        /// 2秒后自动关闭提示信息对话框
        /// </summary>
        /// <param name="strInfo"></param>
        /// <param name="blnNeedClose"></param>
        /// <returns></returns>
        public static DialogResult SysInformation(string strInfo, bool blnNeedClose)
        {
            if (string.IsNullOrEmpty(strInfo))
            {
                return DialogResult.OK;
            }
            try
            {
                frmSysInformation dlg = new frmSysInformation(strInfo);
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.blnNeedClose = true;
                return dlg.ShowDialog();
            }
            catch
            {
                return DialogResult.OK;
            }
        }

        /// <summary>
        /// The text goes both to the constructor and to MSGContent. An empty question returns OK
        /// rather than a Yes or No answer, so a caller's check for Yes fails.
        /// </summary>
        public static DialogResult SysQuestion(string strInfo) 
        {
            if (string.IsNullOrEmpty(strInfo))
            {
                return DialogResult.OK;
            }
            try
            {
                frmSysQuestion dlg = new frmSysQuestion(strInfo);
                dlg.MSGContent = strInfo;
                return dlg.ShowDialog();
            }
            catch
            {
                return DialogResult.OK;
            }
        }

        public static DialogResult SysQuestion(string strInfo,string titleText) 
        {
            if (string.IsNullOrEmpty(strInfo))
            {
                return DialogResult.OK;
            }
            try
            {
                frmSysQuestion dlg = new frmSysQuestion(strInfo, titleText);
                dlg.MSGContent = strInfo;
                return dlg.ShowDialog();
            }
            catch
            {
                return DialogResult.OK;
            }
        }

        /// <summary>
        /// Has no text precondition; the result comes straight from the connection-error form, or
        /// is OK if showing it throws.
        /// </summary>
        public static DialogResult SysErrConnection()
        {

             try
            {

                frmConnectionError dlg = new frmConnectionError();
                return dlg.ShowDialog();
            }
            catch
            {
                return DialogResult.OK;
            }
        }

         /// <summary>
         /// Returns OK without showing anything when either version string is null or empty. With
         /// isForceUpdate true, only a localized information dialog is shown, its result is
         /// discarded, and the method reports Yes whichever way the dialog was closed. Otherwise
         /// AutoUpdateRequestDialog receives fileSize, new_ver and the flag, which is false on that
         /// path, and its result is returned. cur_ver is only checked and is not passed on.
         /// </summary>
         public static DialogResult RequestDialog(string cur_ver, string new_ver, bool isForceUpdate, string fileSize)
         {
             if (string.IsNullOrEmpty(cur_ver) || string.IsNullOrEmpty(new_ver))
                 return DialogResult.OK;
             try
             {
                 if (isForceUpdate)
                 {
                     frmSysInformation dlg = new frmSysInformation(LocalizationWrapper.GetLocalizationText("URDDRIVE_AUTOUPDATE_FORCEUPDATE_MSG"), LocalizationWrapper.GetLocalizationText("AUTOUPDATE_POPUP_NOW"));
                     dlg.ShowDialog();
                     return DialogResult.Yes;
                 }
                 else
                 {
                AutoUpdateRequestDialog dlg = new AutoUpdateRequestDialog(fileSize, new_ver, isForceUpdate);
                return dlg.ShowDialog();
                 }
             }
             catch
             {
                 return DialogResult.OK;
             }
         }
    }
}
