using System.Security;
using System.Xml;

namespace VelviLia.Core.Legacy.XmlSoapMessages
{
    /// <summary>
    /// Equals to Scitegi's UploadFile soap API.
    /// "A convenience method for uploading files to the server using SOAP. 
    /// Since the SOAP and HTTP GET APIs cannot be used together, 
    /// this method is helpful if you need to use both methods together."
    /// </summary>
    public class UploadFileMessage
    {
        private const string StandardBody =
        @"
        <soapenv:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:soapenv=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:soap=""http://evvitec.com/soap"">
           <soapenv:Header/>
           <soapenv:Body>
              <soap:UploadFile soapenv:encodingStyle=""http://schemas.xmlsoap.org/soap/encoding/"">
                 <sessionID xsi:type=""xsd:string"">{0}</sessionID>
                 <destinationPath xsi:type=""xsd:string"">{1}</destinationPath>
                 <data xsi:type=""xsd:base64Binary"">{2}</data>
                 <append xsi:type=""xsd:boolean"">{3}</append>
              </soap:UploadFile>
           </soapenv:Body>
        </soapenv:Envelope>
"
        ;
        private const string ZippedBody =
        @"
        <soapenv:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:soapenv=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:soap=""http://evvitec.com/soap"">
           <soapenv:Header/>
           <soapenv:Body>
              <soap:UploadFile soapenv:encodingStyle=""http://schemas.xmlsoap.org/soap/encoding/"">
                 <sessionID xsi:type=""xsd:string"">{0}</sessionID>
                 <destinationPath xsi:type=""xsd:string"">{1}</destinationPath>
                 <zippedData xsi:type=""xsd:base64Binary"">cid:{2}</zippedData>
                 <append xsi:type=""xsd:boolean"">{3}</append>
              </soap:UploadFile>
           </soapenv:Body>
        </soapenv:Envelope>
"
        ;
        private readonly XmlDocument envelope;

        /// <summary>
        /// Creates a <see cref="XmlDocument"/> document instance that represents a Evvitec's UploadFile soap API call envelope message. <see cref="https://pipelinepilotsupport.accelrys.com/support/library/api/thirdparty/soap/UploadFileSOAP.html"/>
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="destinationPath">The destination path relative to the 'Archive' folder.</param>
        /// <param name="data">base-64-encoded representation of the file.</param>
        /// <param name="append">true to append else will overwrite (default = false), should always be false for the base64 zipped file approach</param>
        /// <param name="zipped">whether the data being transfered is zipped or not, meaning if it's SWIFTInfo or a regular file.</param>
        public UploadFileMessage(string sessionId, string destinationPath, string data, bool append, bool zipped = true)
        {
            envelope = new XmlDocument();
            var body = string.Format(zipped ? ZippedBody : StandardBody, SecurityElement.Escape(sessionId), SecurityElement.Escape(destinationPath), data, append.ToString().ToLower());
            envelope.LoadXml(body);
        }

        public XmlDocument Get
        {
            get { return envelope; }
        }
    }
}
