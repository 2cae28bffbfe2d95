/*
 * Holds three on/off API restriction flags that XmlSerializer writes as attributes of one element
 * and DataContractSerializer writes as members.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ContactCenter.Models.TalvavanObject
{
    [DataContract]
    public class RestrictionAPI
    {
        /// <summary>
        /// Stays false when the attribute is missing.
        /// </summary>
        [XmlAttribute("ApiEnabled")]
        [DataMember]
        public bool ApiEnabled { get; set; }
        [XmlAttribute("AllowMultipleLogin")]
        [DataMember]
        public bool AllowMultipleLogin { get; set; }
        [XmlAttribute("SupervisorMode")]
        [DataMember]
        public bool SupervisorMode { get; set; }
    }
}
