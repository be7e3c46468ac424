/*
 * XML-mapped description of an assembly: its full name, its code base and a compatibility element
 * whose min-version and max-version are kept as strings without being parsed.
 */
using System.Xml.Serialization;

namespace VelviLia.Core.Context
{
    public class AssemblyElement
    {
        #region Properties

        [XmlElement("fullname")]
        public string Fullname { get; set; }

        [XmlElement("codebase")]
        public string Codebase { get; set; }

        /// <summary>
        /// Stays null when the XML has no compatibility element.
        /// </summary>
        [XmlElement("compatibility")]
        public Compatibility Compatibility { get; set; }
        #endregion
    }

    public class Compatibility
    {
        #region Properties
        [XmlElement("min-version")]
        public string MinVersion { get; set; }

        [XmlElement("max-version")]
        public string MaxVersion { get; set; }
        #endregion
    }
}
