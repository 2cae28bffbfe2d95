/*
 * Checks how two model types are written by XmlSerializer and by DataContractSerializer, and that
 * each serialiser reads its own output back. Four helpers turn a value into an XML string and
 * back, one pair per serialiser. The tests parse that string with XElement and look up members by
 * name.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Linq;
using System.Xml.Serialization;

using ContactCenter.Models.TalvavanObject;
using ContactCenter.Models.TalvavanObject.Enums;

using Xunit;

namespace ContactCenter.Tests
{
    /// <summary>
    /// The Talvavan objects as their serialisation attributes write them.
    /// </summary>
    public class ModelFormatTests
    {
        /// <summary>
        /// DataContractSerializer puts each member element into this contract namespace, so lookups
        /// without it would find nothing.
        /// </summary>
        private const string ContractNamespace = "http://schemas.datacontract.org/2004/07/ContactCenter.Models.TalvavanObject";

        [Fact]
        public void RestrictionAPI_XmlSerializer_writes_named_attributes_and_reads_them_back()
        {
            // The three flags are mixed true and false, so a swapped or defaulted member would
            // change one of the asserted strings.
            var restriction = new RestrictionAPI { ApiEnabled = true, AllowMultipleLogin = false, SupervisorMode = true };

            XElement xml = XElement.Parse(ToXml(restriction));
            var read = FromXml<RestrictionAPI>(xml.ToString());

            // Under XmlSerializer these members are XML attributes, and bools are written in
            // lowercase.
            Assert.Equal("true", (string)xml.Attribute("ApiEnabled"));
            Assert.Equal("false", (string)xml.Attribute("AllowMultipleLogin"));
            Assert.Equal("true", (string)xml.Attribute("SupervisorMode"));
            Assert.True(read.ApiEnabled && !read.AllowMultipleLogin && read.SupervisorMode);
        }

        [Fact]
        public void RestrictionAPI_DataContractSerializer_writes_data_members_and_reads_them_back()
        {
            var restriction = new RestrictionAPI { ApiEnabled = true, AllowMultipleLogin = false, SupervisorMode = true };

            XElement xml = XElement.Parse(ToDataContract(restriction));
            var read = FromDataContract<RestrictionAPI>(xml.ToString());

            // Under DataContractSerializer the same members are child elements, not attributes.
            Assert.Equal("true", (string)xml.Element(XName.Get("ApiEnabled", ContractNamespace)));
            Assert.Equal("false", (string)xml.Element(XName.Get("AllowMultipleLogin", ContractNamespace)));
            Assert.Equal("true", (string)xml.Element(XName.Get("SupervisorMode", ContractNamespace)));
            Assert.True(read.ApiEnabled && !read.AllowMultipleLogin && read.SupervisorMode);
        }

        [Fact]
        public void SpeechJobObjectState_carries_the_member_name_in_both_serialisers()
        {
            var state = new SpeechJobObjectState { RunningState = SpeechConstants.RunningState.Running };

            XElement xml = XElement.Parse(ToXml(state));
            XElement contract = XElement.Parse(ToDataContract(state));

            // The enum value is written by its member name in both serialisers, not as a number.
            Assert.Equal("Running", (string)xml.Attribute("RunningState"));
            Assert.Equal(SpeechConstants.RunningState.Running, FromXml<SpeechJobObjectState>(xml.ToString()).RunningState);
            Assert.Equal("Running", (string)contract.Element(XName.Get("RunningState", ContractNamespace)));
            Assert.Equal(SpeechConstants.RunningState.Running, FromDataContract<SpeechJobObjectState>(contract.ToString()).RunningState);
        }

        private static string ToXml<T>(T value)
        {
            // StringWriter makes the output declare UTF-16, but XElement.Parse reads the string
            // regardless of that declaration.
            var writer = new StringWriter();
            new XmlSerializer(typeof(T)).Serialize(writer, value);
            return writer.ToString();
        }

        private static T FromXml<T>(string xml)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));
        }

        private static string ToDataContract<T>(T value)
        {
            // WriteObject on a stream writes UTF-8, which is why the bytes are decoded with UTF-8
            // below.
            var stream = new MemoryStream();
            new DataContractSerializer(typeof(T)).WriteObject(stream, value);
            return System.Text.Encoding.UTF8.GetString(stream.ToArray());
        }

        private static T FromDataContract<T>(string xml)
        {
            // The input comes from XElement.ToString, which carries no XML declaration, and it is
            // encoded back to UTF-8 before reading.
            return (T)new DataContractSerializer(typeof(T)).ReadObject(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml)));
        }
    }
}
