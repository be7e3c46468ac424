using System;
using System.Runtime.Serialization;
using Seltezo.MoleculeConverter.Common.Outputs;

namespace Seltezo.MoleculeConverter.Contracts.Streaming
{
    [Serializable]
    public class WriteMoleculesBytesResult : WriteMoleculesResult
    {
        public WriteMoleculesBytesResult() : base() { }

        /// <summary>
        /// Full serialized molecule dataset bytes in the requested format.
        /// </summary>
        public byte[] Payload { get; set; }

        /// <summary>
        /// MIME type describing <see cref="Payload"/>.
        /// </summary>
        public string ContentType { get; set; }

        [OptionalField]
        private long _payloadLength;

        public long PayloadLength
        {
            get { return _payloadLength; }
            set { _payloadLength = value; }
        }
    }
}
