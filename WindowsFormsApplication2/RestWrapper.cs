/*
 * Calls a JSON web service at PostURL with an APIKey header. GetDataByPostType writes JsonData as
 * the body of an asynchronous POST and raises PostDataCompleted from endResponse with the response
 * stream, or with null and 0 on failure. GetDataByGetType instead appends JsonData to PostURL and
 * returns the body text synchronously. Set PostURL and JsonData before calling either.
 */
using System;
using System.Net;
using System.IO;
using System.Threading;
using System.Windows.Forms;


namespace WindowsFormsApplication2
{
    public class RestWrapper
    {
        public delegate void WebPostCompletedHandler(Stream result,int length);

        // The event we publish
        public event WebPostCompletedHandler PostDataCompleted;

        private string _jsonData;
        public string JsonData
        {
            get { return _jsonData; }
            set { _jsonData = value; }
        }
        private string _postURL = string.Empty;
        public string PostURL
        {
            get { return _postURL; }
            set { _postURL = value; }
        }
        public RestWrapper()
        {
            // ServicePointManager.Expect100Continue is process-wide, so constructing one instance
            // turns off 100-continue for every later HTTP request in the process.
            ServicePointManager.Expect100Continue = false;    
        }

        public void GetDataByPostType()
        {
            try
            {
                // A failure while creating or starting the request is swallowed without raising
                // PostDataCompleted, so a caller waiting on the event gets no call.
                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(_postURL);

                req.ContentType = "application/json";
                req.Timeout = 10000;
                req.Headers.Add("APIKey", "YOUR_API_KEY");
                req.Method = "POST";

                req.BeginGetRequestStream(new AsyncCallback(endRequest), req);
            }
            catch
            {
            }
        }

        public string GetDataByGetType()
        {
            string result = string.Empty;
            try
            {
                // JsonData is appended to the URL as it is, without escaping, so for GET it must
                // already be a valid path or query string.
                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(_postURL + _jsonData);
                req.Timeout = 10000;
                req.ContentType = "application/json";
                req.Headers.Add("APIKey", "YOUR_API_KEY");
                
                req.Method = "GET";
                WebResponse response = req.GetResponse();
                if (response != null)
                {
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                    result = reader.ReadToEnd();
                }

            }
            catch
            {
            }
            // Returns an empty string both when the request fails and when the body is empty.
            return result;
        }

        private void endRequest(IAsyncResult iar)
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)iar.AsyncState;
                using (Stream newStream = req.EndGetRequestStream(iar))
                {
                    // StreamWriter writes JsonData as UTF-8, and Flush pushes it into the request
                    // stream before the response is requested; a null JsonData sends an empty
                    // body.
                    StreamWriter stream = new StreamWriter(newStream);
                    stream.Write(_jsonData);
                    stream.Flush();
                    req.BeginGetResponse(new AsyncCallback(endResponse), req);
                    newStream.Close();
                }
            }
            catch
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
                        // The stream is closed as soon as handlers return, so they must read it
                        // synchronously; the length is -1 when no Content-Length is sent.
                        this.PostDataCompleted(newStream, (int)resp.ContentLength);
                    }
                    newStream.Close();
                }
            }
            catch (Exception)
            {
                if (PostDataCompleted != null)
                {
                    this.PostDataCompleted(null, 0);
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
