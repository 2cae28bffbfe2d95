/*
 * Carries a speech job's running state, which XmlSerializer writes as an attribute holding the
 * enum value's name.
 */
using ContactCenter.Models.TalvavanObject.Enums;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ContactCenter.Models.TalvavanObject
{
    public class SpeechJobObjectState
    {
        [DataMember]
        [XmlAttribute("RunningState")]
        public SpeechConstants.RunningState RunningState { get; set; }
    }
}
