using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.Linq;

namespace VelviLia.Core.Legacy.XmlSoapMessages
{
    /// <summary>
    /// Factory to get soap bodies from <see cref="UploadFileMessage"/>. 
    /// </summary>
    public class MessageFactory
    {
        private static readonly object SyncRoot = new object();

        private static volatile MessageFactory instance;

        public static MessageFactory Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (SyncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new MessageFactory();
                        }
                    }
                }
                return instance;
            }
        }

        private readonly ConcurrentDictionary<Type, string> messageBodies;

        private static bool AcceptAllCertifications(object sender, X509Certificate certification, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None; //Accept the certificate only when the platform reports no policy errors.
        }

        private MessageFactory()
        {
            messageBodies = new ConcurrentDictionary<Type, string>();
        }

        /// <summary>
        /// Gets a SOAP-safe string that can be used as a message body for a message, where T is the class that represents the message. 
        /// </summary>
        /// <typeparam name="T">MessageBody type. E.g. UploadFile </typeparam>
        /// <returns>XML inner content of a SOAP message body in a string</returns>
        public string GetSOAPBody<T>()
        {
            var type = typeof(T);
            if (!messageBodies.ContainsKey(type))
            {
                var assembly = Assembly.GetExecutingAssembly();
                var resourceName = "Seltezo.DataFunctionConnectorCore.Resources.Messages." + type.Name + ".xml";
                string content;
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                using (StreamReader reader = new StreamReader(stream))
                {
                    content = reader.ReadToEnd();
                }
                messageBodies.TryAdd(type, content);
            }
            return messageBodies[type];
        }

        private HttpWebRequest CreateWebRequest(string url)
        {
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.Headers.Add(@"SOAP:Action");
            req.ContentType = @"text/xml;charset=""utf-8""";
            req.Accept = @"text/xml";
            req.Method = "POST";
            return req;
        }

        private void IgnoreBadCertificates()
        {
            ServicePointManager.ServerCertificateValidationCallback = AcceptAllCertifications;
        }

        /// <summary>
        /// Sends the constructor request to the server.
        /// </summary>
        /// <param name="url">server url, for an instance running locally see <see cref="UploadFileMessage"/></param>
        /// <param name="requestBody">XML document with soap inner body <see cref="GetSOAPBody{T}()"/></param>
        /// <param name="getHeader">True to return the full response message, else only the content of the SOAP 'Body' element.</param>
        /// <param name="ignoreFaultySSL">if true, it installs a certificate validation callback that accepts certificates without certificate or hostname errors</param>
        /// <param name="blocking">if true, it'll use <see cref="WebRequest.GetResponse()"/> that blocks the calling thread, else it'll use async call to the request and wait until the response happens</param>
        /// <returns></returns>
        public XDocument SendRequest(string url, XmlDocument requestBody, bool getHeader = false, bool ignoreFaultySSL = true, bool blocking = false)
        {
            if (ignoreFaultySSL)
            {
                IgnoreBadCertificates();
            }

            HttpWebRequest webRequest = Instance.CreateWebRequest(url);

            using (var stream = webRequest.GetRequestStream())
            {
                requestBody.Save(stream); //Easier than converting to string and workaround of setting the Encode to utf-8
            }

            var result = string.Empty;

            if (blocking)
            {
                using (var response = webRequest.GetResponse())
                using (StreamReader streamReader = new StreamReader(response.GetResponseStream()))
                {
                    result = streamReader.ReadToEnd();
                }
            }
            else
            {
                IAsyncResult asyncResult = webRequest.BeginGetResponse(null, null);
                asyncResult.AsyncWaitHandle.WaitOne();
                using (var response = webRequest.EndGetResponse(asyncResult))
                using (StreamReader streamReader = new StreamReader(response.GetResponseStream()))
                {
                    result = streamReader.ReadToEnd();
                }
            }
            return getHeader
                ? XDocument.Load(new StringReader(result)) //Returns the full response message
                : XDocument.Load(new StringReader(XDocument.Load(new StringReader(result)).Descendants((XNamespace)@"http://schemas.xmlsoap.org/soap/envelope/" + @"Body").First().FirstNode.ToString())); //Return the SOAP body element as a XDocument object
        }
    }
}
