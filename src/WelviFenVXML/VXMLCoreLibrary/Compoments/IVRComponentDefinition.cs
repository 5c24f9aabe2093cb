/*
 * Loads App_Data/Main/callflow.xml once into a process-wide singleton and answers component
 * lookups by name. AppComponent.getNextState follows exits through this same instance.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using VXMLCoreLibrary.States;

namespace VXMLCoreLibrary.Compoments
{
    public class IVRComponentDefinition
    {
        /// <summary>
        /// Built when the class is first used, so a missing or malformed file surfaces as
        /// TypeInitializationException.
        /// </summary>
        public static readonly IVRComponentDefinition Instance = new IVRComponentDefinition("Main");

        private readonly IVRStatesDefinition states;

        private IVRComponentDefinition(string appName)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", appName, "callflow.xml");
            using (var reader = File.OpenRead(path))
            {
                states = (IVRStatesDefinition)new XmlSerializer(typeof(IVRStatesDefinition)).Deserialize(reader);
            }
        }

        /// <summary>
        /// Both lookups search every component by name without checking its type, and return null
        /// when none matches.
        /// </summary>
        public AppComponent GetDMConfig(string name)
        {
            return states.GetComponent(name);
        }

        public AppComponent GetPlayPrompt(string name)
        {
            return states.GetComponent(name);
        }

        public IVRStatesDefinition GetStatesConfig()
        {
            return states;
        }
    }
}
