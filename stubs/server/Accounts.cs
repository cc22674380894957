// The account service's part of the stand-in server: sign-up, sign-in and feedback, as the
// client's UrDriveUrFoozClient asks for them (form fields in, form fields out: "status" is "ok" or
// "error" with a "message"). It keeps the accounts it signs up, with a hash of each password and
// whether the e-mail updates were asked for, and the feedback it is sent, for as long as it runs.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace StandInServer
{
    public partial class Server
    {
        private readonly Dictionary<string, string> passwordHashes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The feedback received, one entry a message: "sender: topics: comment".
        /// </summary>
        public readonly List<string> Feedback = new List<string>();

        /// <summary>
        /// The addresses signed up that asked for the e-mail updates (email_opt_in=1).
        /// </summary>
        public readonly List<string> EmailUpdates = new List<string>();

        partial void AddAccountRoutes()
        {
            routes["/p/fennetro-urdrive/sign-up"] = SignUp;
            routes["/services/user/sign-in"] = SignIn;
            routes["/webservices/set-feedback"] = SetFeedback;
        }

        private void SignUp(HttpListenerContext context)
        {
            NameValueCollection fields = Fields(context);
            string email = fields["email"] ?? string.Empty;
            string password = fields["password"] ?? string.Empty;
            lock (passwordHashes)
            {
                if (email.IndexOf('@') < 1 || password.Length == 0)
                {
                    Answer(context, "error", "An e-mail address and a password are needed.");
                }
                else if (passwordHashes.ContainsKey(email))
                {
                    Answer(context, "error", "This e-mail address has an account already.");
                }
                else
                {
                    passwordHashes[email] = Hash(password);
                    if (fields["email_opt_in"] == "1")
                    {
                        EmailUpdates.Add(email);
                    }
                    Answer(context, "ok", null);
                }
            }
        }

        private void SignIn(HttpListenerContext context)
        {
            NameValueCollection fields = Fields(context);
            string hash;
            bool known;
            lock (passwordHashes)
            {
                known = passwordHashes.TryGetValue(fields["email"] ?? string.Empty, out hash);
            }
            if (known && hash == Hash(fields["password"] ?? string.Empty))
            {
                Reply(context, 200, "status=ok&session_key=" + Guid.NewGuid().ToString("N"));
            }
            else
            {
                Answer(context, "error", "The e-mail address or the password is wrong.");
            }
        }

        private void SetFeedback(HttpListenerContext context)
        {
            NameValueCollection fields = Fields(context);
            if (string.IsNullOrEmpty(fields["emailAddr"]) || string.IsNullOrEmpty(fields["comment"]))
            {
                Answer(context, "error", "A sender and a comment are needed.");
                return;
            }
            lock (Feedback)
            {
                Feedback.Add(fields["emailAddr"] + ": " + fields["check_list"] + ": " + fields["comment"]);
            }
            Answer(context, "ok", null);
        }

        /// <summary>
        /// The request's form fields, from its query or from its body.
        /// </summary>
        private static NameValueCollection Fields(HttpListenerContext context)
        {
            if (context.Request.HttpMethod == "POST")
            {
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    return HttpUtility.ParseQueryString(reader.ReadToEnd());
                }
            }
            return HttpUtility.ParseQueryString(context.Request.Url.Query);
        }

        private static void Answer(HttpListenerContext context, string status, string message)
        {
            Reply(context, 200, "status=" + status + (message == null ? string.Empty : "&message=" + HttpUtility.UrlEncode(message)));
        }

        private static string Hash(string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
            }
        }
    }
}
