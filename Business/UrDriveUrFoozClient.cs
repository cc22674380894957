using System;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using urDrive.Business.Wrapper;
using urDrive.Utility;

namespace urDrive.Business
{
    /// <summary>
    /// The client of the account service: sign-in, sign-up and feedback. Each request runs in the
    /// background and answers through its event; the service replies with form fields, "status"
    /// being "ok" or "error" with a "message".
    /// </summary>
    public class UrDriveUrFoozClient
    {
        public delegate void UrFoozLoginCompletedHandler();
        public delegate void UrDriveSignUpCompletedHandler(bool isSuccessful, string errorMsg);
        public delegate void UrDriveFeedbackCompletedHandler(bool isSuccessful);

        public event UrFoozLoginCompletedHandler UrFoozLoginCompleted;
        public event UrDriveSignUpCompletedHandler UrDriveSignUpCompleted;
        public event UrDriveFeedbackCompletedHandler UrDriveFeedbackCompleted;

        /// <summary>
        /// Signs in; the outcome is left in AppCommon.currentUrFoozUser before the event is raised.
        /// </summary>
        public void UrFoozLogin(string email, string pwd)
        {
            string data = string.Format(Constants.URFOOZ_SIGNIN_DATATEMPLATE, HttpUtility.UrlEncode(Constants.URFOOZ_API_KEY), HttpUtility.UrlEncode(email), HttpUtility.UrlEncode(pwd));
            WebRequestWrapper request = new WebRequestWrapper();
            request.PostDataCompleted += delegate(Stream result, int length)
            {
                NameValueCollection reply = ReadReply(result == null ? null : new StreamReader(result).ReadToEnd());
                UrFoozUser user = new UrFoozUser();
                user.Email = email;
                user.IsLoginInSucess = reply["status"] == "ok";
                user.SessionKey = reply["session_key"] ?? string.Empty;
                AppCommon.currentUrFoozUser = user;
                if (UrFoozLoginCompleted != null)
                {
                    UrFoozLoginCompleted();
                }
            };
            request.HttpPostAsync(Encoding.UTF8.GetBytes(data), Constants.URFOOZ_SIGNIN_URL);
        }

        /// <summary>
        /// Opens an account; a refusal carries the service's message.
        /// </summary>
        public void UrFoozSignUp(string firstName, string lastName, string email, string pwd, string edmFlag)
        {
            string data = string.Format(Constants.URFOOZ_SIGNUP_DATA_TEMPLATE, HttpUtility.UrlEncode(email), HttpUtility.UrlEncode(pwd),
                HttpUtility.UrlEncode(firstName), HttpUtility.UrlEncode(lastName), HttpUtility.UrlEncode(edmFlag),
                HttpUtility.UrlEncode(BaseSessionRequest.GetCurrentSoftwareVersion()), HttpUtility.UrlEncode(Constants.PIDVID), HttpUtility.UrlEncode(AppCommon.DataPool.AppConfigData.UUID));
            Get(Constants.URFOOZ_SIGNUP_URL + data, delegate(NameValueCollection reply)
            {
                if (UrDriveSignUpCompleted != null)
                {
                    UrDriveSignUpCompleted(reply["status"] == "ok", reply["message"] ?? "PRM_NETWORK_NOTRESPONDINGMESSAGE");
                }
            });
        }

        /// <summary>
        /// Sends the topics checked, the comment and the sender's address, with the session of the
        /// account signed in.
        /// </summary>
        public void UrDriveFeedbackUpdate(string fields, string description, string email)
        {
            string data = string.Format(Constants.FEEDBACK_DATA, HttpUtility.UrlEncode(AppCommon.currentUrFoozUser.SessionKey),
                HttpUtility.UrlEncode(email), HttpUtility.UrlEncode(fields), HttpUtility.UrlEncode(description));
            Get(Constants.FEEDBACK_URL + data, delegate(NameValueCollection reply)
            {
                if (UrDriveFeedbackCompleted != null)
                {
                    UrDriveFeedbackCompleted(reply["status"] == "ok");
                }
            });
        }

        private static void Get(string url, Action<NameValueCollection> answer)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                string text = null;
                try
                {
                    text = new WebRequestWrapper().HttpGetResponse(url);
                }
                catch
                {
                }
                answer(ReadReply(text));
            });
        }

        /// <summary>
        /// The reply's fields; none when there was no reply.
        /// </summary>
        private static NameValueCollection ReadReply(string text)
        {
            return string.IsNullOrEmpty(text) ? new NameValueCollection() : HttpUtility.ParseQueryString(text.Trim());
        }
    }
}
