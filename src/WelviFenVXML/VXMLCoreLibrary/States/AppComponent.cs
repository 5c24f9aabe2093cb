/*
 * Holds one call-flow component read from callflow.xml and turns it into a VoiceXML page.
 * GenerateForm fills prompt placeholders from VXMLData and emits either a question field (Tree) or
 * a block of prompts. getNextState follows a named exit to the component of that name in the
 * singleton call flow.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using VXMLCoreLibrary.Compoments;
using VXMLCoreLibrary.Data.States;
using VXMLCoreLibrary.Data.VXMLModels;

namespace VXMLCoreLibrary.States
{
    /// <summary>
    /// An exit named Name leads to the component whose Name equals Next.
    /// </summary>
    public class ExitState
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Next { get; set; }
    }

    public class AppComponent
    {
        public AppComponent()
        {
        }

        public AppComponent(ComponentTypeEnum type, string appName, string name)
        {
            Type = type;
            Name = name;
        }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public ComponentTypeEnum Type { get; set; }

        [XmlAttribute]
        public string ClassName { get; set; }

        // A grammar such as digits; else a menu of the exits
        [XmlAttribute]
        public string Builtin { get; set; }

        [XmlElement("Prompt")]
        public List<string> Prompts { get; set; }

        [XmlElement("Exit")]
        public List<ExitState> Exits { get; set; }

        public bool containExitState(string exit)
        {
            return Exits.Exists(e => e.Name == exit);
        }

        public AppComponent getNextState()
        {
            return getNextState("default");
        }

        public AppComponent getNextState(string exit)
        {
            ExitState exitState = Exits.Find(e => e.Name == exit);
            // Returns null when no exit has that name, or when Next names no component in the Main
            // call flow. The first matching exit wins.
            return exitState == null ? null
                : IVRComponentDefinition.Instance.GetStatesConfig().GetComponent(exitState.Next);
        }

        public void addComponentData(string key, string value)
        {
            VXMLData.Instance.setComponentData(Name, key, value);
        }

        public VXMLRoot GenerateForm(AppComponent config, VXMLData data)
        {
            data = data ?? VXMLData.Instance;
            // Each {word} becomes this component's stored value for word; for example,
            // {acct_number} on PP2001 becomes 12345 once AccountBalance has stored it. A missing
            // value leaves an empty gap.
            List<string> prompts = config.Prompts.ConvertAll(p =>
                Regex.Replace(p, @"\{(\w+)\}", m => data.getComponentData(Name, m.Groups[1].Value)));
            // Prompts, Builtin and Exits come from config, while the id, the ComponentName var and
            // the Tree test use this instance's Name and Type.
            VXMLForm form = new VXMLForm
            {
                Id = Name,
                Var = new VXMLVar { Name = "ComponentName", Expr = "'" + Name + "'" }
            };
            if (Type == ComponentTypeEnum.Tree)
            {
                // The options list every exit except default, for example balance on DM1000. The
                // type attribute is Builtin, and is left out when Builtin is null.
                form.Field = new VXMLField
                {
                    Name = "Interpretation",
                    Type = config.Builtin,
                    Prompts = prompts,
                    Options = config.Exits.FindAll(e => e.Name != "default").ConvertAll(e => e.Name),
                    Filled = new VXMLBlock { Submit = new VXMLSubmit { Namelist = "ComponentName Interpretation" } }
                };
            }
            else
            {
                // Every type other than Tree plays its prompts and posts only ComponentName, so no
                // answer is collected.
                form.Block = new VXMLBlock { Prompts = prompts, Submit = new VXMLSubmit { Namelist = "ComponentName" } };
            }
            return new VXMLRoot { VxmlRootName = Name, Form = form };
        }
    }
}
