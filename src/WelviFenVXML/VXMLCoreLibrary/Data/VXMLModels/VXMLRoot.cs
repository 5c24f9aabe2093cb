/*
 * XmlSerializer mapping for the VoiceXML page that AppComponent.GenerateForm builds: a vxml root
 * with property settings and one form, whose field or block ends in a submit back to the server.
 * Lists marked XmlElement are written as repeated sibling elements without a wrapper, and null
 * members are left out. A form therefore holds only the var, field or block that was set.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VXMLCoreLibrary.Data.VXMLModels
{
    [XmlRoot("vxml", Namespace = "http://www.w3.org/2001/vxml")]
    public class VXMLRoot
    {
        [XmlAttribute("version")]
        public string Version { get; set; } = "2.1";

        /// <summary>
        /// Not written to the XML; GenerateForm sets it to the component name.
        /// </summary>
        [XmlIgnore]
        public string VxmlRootName { get; set; }

        [XmlElement("property")]
        public List<VXMLProperty> Properties { get; set; } = new List<VXMLProperty>();

        [XmlElement("form")]
        public VXMLForm Form { get; set; }

        /// <summary>
        /// Each call appends another property element, so calling twice with one name writes that
        /// name twice.
        /// </summary>
        public void AddProperty(string name, string value)
        {
            Properties.Add(new VXMLProperty { Name = name, Value = value });
        }
    }

    public class VXMLProperty
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("value")]
        public string Value { get; set; }
    }

    public class VXMLForm
    {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlElement("var")]
        public VXMLVar Var { get; set; }

        [XmlElement("field")]
        public VXMLField Field { get; set; }

        [XmlElement("block")]
        public VXMLBlock Block { get; set; }
    }

    public class VXMLVar
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("expr")]
        public string Expr { get; set; }
    }

    public class VXMLField
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlElement("prompt")]
        public List<string> Prompts { get; set; }

        [XmlElement("option")]
        public List<string> Options { get; set; }

        [XmlElement("filled")]
        public VXMLBlock Filled { get; set; }
    }

    public class VXMLBlock
    {
        [XmlElement("prompt")]
        public List<string> Prompts { get; set; }

        [XmlElement("submit")]
        public VXMLSubmit Submit { get; set; }
    }

    public class VXMLSubmit
    {
        /// <summary>
        /// The URL is relative, so it resolves against the URL the page was fetched from.
        /// </summary>
        [XmlAttribute("next")]
        public string Next { get; set; } = "StatesManager";

        [XmlAttribute("method")]
        public string Method { get; set; } = "post";

        /// <summary>
        /// Space-separated names of the variables the interpreter posts; they match the properties
        /// of VXMLPostData.
        /// </summary>
        [XmlAttribute("namelist")]
        public string Namelist { get; set; }
    }
}
