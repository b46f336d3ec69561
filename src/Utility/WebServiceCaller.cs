/*
 * Sends a SOAP request described by a WebServiceBase and stores the parsed XML reply in that
 * service's request state. Run(string[]) fills the envelope template: slot {0} takes the operation
 * name and slots {1} onward take the XML-escaped arguments. It then checks the network, builds a
 * POST with the SOAPAction header, and writes the body and reads the reply asynchronously. The
 * callbacks run off the UI thread. On success they set _RequestState.ServiceResult; on any caught
 * error they show a message through the dispatcher instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Xml.Linq;

namespace com.dalterix.V2.Utility
{
    public class WebServiceCaller<T>
    {
        public WebServiceBase _Service;

        public string[] para;

        public WebServiceCaller(T service)
        {
            try
            {
                // A service that is not a WebServiceBase gives null here without throwing, and the
                // later Run calls then fail.
                _Service = service as WebServiceBase;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        public void Run(string[] para)
        {
            try
            {
                // Example: with _OP "GetX" and para {"a<b", "c"}, the code resizes to 3 slots and
                // fills them as {"GetX", "a&lt;b", "c"}.
                string[] paras = new string[] { _Service._OP };

                Array.Resize(ref paras, para.Length + 1);
                for (int i = 0; i < para.Length; i++)
                {
                    paras[i + 1] = EscapeXml(para[i]);
                }

                // Stored on the service so the request-stream callback can read it later.
                _Service._SoapEnvelopeFormated = String.Format(_Service._SoapEnvelope, paras);

                Run();
            }
            catch (Exception e)
            {
                // Rethrows a new plain Exception carrying e's message and e's inner exception, not
                // e itself.
                throw new Exception(e.Message, e.InnerException);
            }
        }

        private static string EscapeXml(string value)
        {
            if (value == null) return null;

            // "&" is replaced first so the ampersands added by the later replacements are not
            // escaped a second time.
            return value.Replace("&", "&amp;")
                        .Replace("<", "&lt;")
                        .Replace(">", "&gt;")
                        .Replace("\"", "&quot;")
                        .Replace("'", "&apos;");
        }

        private void Run()
        {
            try
            {
                // Stops before any request is made and throws, so the caller gets the error
                // synchronously.
                if (!(NetworkChecker.NetworkExisting())) 
                    throw new Exception("網路不存在，無法存取資訊");

                var spAuthReq = WebRequest.Create(_Service._URI) as HttpWebRequest;

                spAuthReq.Headers["SOAPAction"] = _Service._Action;
                spAuthReq.ContentType = "text/xml; charset=utf-8";
                spAuthReq.Method = "POST";

                // The request object is passed as state so the callback can end the call on that
                // same request.
                spAuthReq.BeginGetRequestStream(new AsyncCallback(spAuthReqCallBack), spAuthReq);
            }
            catch (Exception e) 
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }
        
        private void spAuthReqCallBack(IAsyncResult asyncResult)
        {
            try
            {
                UTF8Encoding encoding = new UTF8Encoding();
                HttpWebRequest spAuthReq = (HttpWebRequest)asyncResult.AsyncState;
                Stream stream = spAuthReq.EndGetRequestStream(asyncResult);
                // The envelope is encoded as UTF-8, matching the charset declared in ContentType.
                Byte[] postBytes = encoding.GetBytes(_Service._SoapEnvelopeFormated);

                stream.Write(postBytes, 0, postBytes.Length);
                stream.Close();

                spAuthReq.BeginGetResponse(new AsyncCallback(ResponseCallback), spAuthReq);
            }
            catch (Exception)
            {
                // The callback runs off the UI thread, so the message box is sent to the
                // dispatcher.
                Deployment.Current.Dispatcher.BeginInvoke(() => MessageBox.Show("抱歉，應用程式發生錯誤，請重試"));
            }
        }
        
        private void ResponseCallback(IAsyncResult asyncResult)
        {
            try
            {
                HttpWebRequest res = (HttpWebRequest)asyncResult.AsyncState;
                HttpWebResponse response = (HttpWebResponse)res.EndGetResponse(asyncResult);

                // A non-OK status leaves ServiceResult unchanged and shows no message.
                if (res != null && response != null && response.StatusCode == HttpStatusCode.OK)
                {
                    StreamReader treader = new StreamReader(response.GetResponseStream());
                    string strResult = treader.ReadToEnd();
                    response.Close();

                    _Service._RequestState.ServiceResult = XDocument.Parse(strResult);
                }
            }
            catch
            {
                Deployment.Current.Dispatcher.BeginInvoke(() => MessageBox.Show("抱歉，應用程式發生錯誤，請重試"));
            }
        }
    }
}
