/*
 * Sends HTTP requests three ways: HttpPost posts form-encoded bytes and returns the response, and
 * HttpGetResponse returns a GET body as text. HttpPostAsync posts through the begin/end pattern
 * and passes the response stream to PostDataCompleted from endResponse, or null and 0 when any
 * stage fails.
 */
using System;
using System.Net;
using System.IO;
using System.Threading;

namespace urDrive.Business.Wrapper
{
    public class WebRequestWrapper
    {
        /// <summary>
        /// Receives the response stream and its declared length, or null and 0 on failure; the
        /// length is -1 when the server sends no Content-Length.
        /// </summary>
        public delegate void WebPostCompletedHandler(Stream result, int length);

        // The event we publish
        public event WebPostCompletedHandler PostDataCompleted;

        public WebResponse HttpPost(Byte[] data, string url)
        {
            HttpWebRequest req = WebRequest.Create(url) as HttpWebRequest;

            req.ContentType = "application/x-www-form-urlencoded";
            // Expect100Continue false sends the body without waiting for a 100 Continue reply, and
            // KeepAlive false closes the connection after this request.
            req.ServicePoint.Expect100Continue = false;
            req.KeepAlive = false;
            req.ContentLength = data.Length;
            req.Method = "POST";
            Stream newStream = req.GetRequestStream();
            newStream.Write(data, 0, data.Length);
            newStream.Close();
            // The caller owns the returned response and must close it to free the connection.
            return req.GetResponse();
        }


        private byte[] _data;

        public void HttpPostAsync(Byte[] data, string url)
        {
            try
            {
                // The body is kept in a field for endRequest, so a second call on the same
                // instance before the first body is written replaces it; keep one post in flight
                // per instance.
                _data = data;
                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(url);

                req.ContentType = "application/x-www-form-urlencoded";
                req.ServicePoint.Expect100Continue = false;
                req.KeepAlive = false;
                req.ContentLength = _data.Length;
                req.Method = "POST";

                req.BeginGetRequestStream(new AsyncCallback(endRequest), req);
            }
            catch
            {
                if (PostDataCompleted != null)
                {
                    PostDataCompleted(null, 0);
                }
            }
        }

        public string HttpGetResponse(string url)
        {
            HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(url);
            // Ten-second timeout; errors from GetResponse are not caught and reach the caller.
            req.Timeout = 10000;
            WebResponse response = req.GetResponse();
            if (response != null)
            {
                // Closing the reader gives the connection back for the next request.
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
            return string.Empty;
        }  

        private void endRequest(IAsyncResult iar)
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)iar.AsyncState;
                using (Stream newStream = req.EndGetRequestStream(iar))
                {
                    newStream.Write(_data, 0, _data.Length);
                    // The response is requested only after all bytes are written; endResponse
                    // picks it up.
                    req.BeginGetResponse(new AsyncCallback(endResponse), req);
                    newStream.Close();
                }
            }
            catch (Exception)
            {
                if (PostDataCompleted != null)
                {
                    PostDataCompleted(null, 0);
                }
            }
        }

        private void endResponse(IAsyncResult iar)
        {
            WebResponse resp = null;
            try
            {
                HttpWebRequest req = (HttpWebRequest)iar.AsyncState;
                resp = req.EndGetResponse(iar);
                using (Stream newStream = resp.GetResponseStream())
                {
                    if (this.PostDataCompleted != null)
                    {
                        // Handlers run on the callback's thread and must read the stream before
                        // returning, because it is closed right after; the long ContentLength is
                        // cast to int.
                        this.PostDataCompleted(newStream, (int)resp.ContentLength);
                    }
                    newStream.Close();
                }
            }
            catch (Exception)
            {
                if (PostDataCompleted != null)
                {
                    PostDataCompleted(null, 0);
                }
            }
            finally
            {
                if (resp != null)
                {
                    resp.Close();
                }
                resp = null;
            }
        }
    }
}
