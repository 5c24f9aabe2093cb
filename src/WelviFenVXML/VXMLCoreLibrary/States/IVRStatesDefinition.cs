/*
 * Root of callflow.xml: an Application element holding Component elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VXMLCoreLibrary.States
{
    [XmlRoot("Application")]
    public class IVRStatesDefinition
    {
        [XmlElement("Component")]
        public List<AppComponent> Components { get; set; }

        /// <summary>
        /// Returns the first component with exactly that name, or null.
        /// </summary>
        public AppComponent GetComponent(string name)
        {
            return Components.Find(c => c.Name == name);
        }
    }
}
