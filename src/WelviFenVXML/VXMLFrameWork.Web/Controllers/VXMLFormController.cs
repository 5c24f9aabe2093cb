/*
 * Drives a VoiceXML call flow over HTTP. Index, and TestSP with a chosen flow id, start at a Tree
 * component and return its dialog. Each StatesManager post names the component just played and the
 * caller's interpretation. GetNextResponseDialog then walks the state configuration from there,
 * running business components on the way, until it reaches the next Transition or Tree to render.
 * Every action wraps its VXMLRoot in VxmlResult, which serializes it to XML.
 */
using log4net;
using System;
using System.IO;
using System.Reflection;
using System.Web.Mvc;
using VXMLApp.Data.Services;
using VXMLCoreLibrary.Compoments;
using VXMLCoreLibrary.Data.Services;
using VXMLCoreLibrary.Data.States;
using VXMLCoreLibrary.Data.VXMLModels;
using VXMLCoreLibrary.States;
using VXMLFrameWork.Web.VXMLHelper;

namespace VXMLFrameWork.Web.Controllers
{
    public class VXMLFormController : Controller
    {
        private static readonly ILog log =
         LogManager.GetLogger(typeof(VXMLFormController));
        // GET: VXMLForm
        public ActionResult Index()
        {
            IVRComponentDefinition vrcd = IVRComponentDefinition.Instance;
            AppComponent appState = 
                new AppComponent(ComponentTypeEnum.Tree, "Main", "DM1000");
            VXMLRoot vroot = 
                appState.GenerateForm(
                    vrcd.GetDMConfig(appState.Name), null);
            VxmlResult<VXMLRoot> data = new VxmlResult<VXMLRoot>()  
            {
                Data = vroot
            };
            return data;
        }
        [HttpPost]
        public ActionResult StatesManager(VXMLPostData vxmlPostData)
        {
            string returnComponentName = vxmlPostData.ComponentName;
            string callerInput = vxmlPostData.Interpretation;
            // A null result means the call ended, and VxmlResult then serializes a null Data.
            VXMLRoot vroot = GetNextResponseDialog(returnComponentName, callerInput);
            VxmlResult<VXMLRoot> data = new VxmlResult<VXMLRoot>()
            {
                Data = vroot
            };
            return data;
        }

        /// <summary>
        /// Example: a posted Tree with exit "1" and input "1" follows that exit. If that exit leads
        /// to a BusiLogic state, its class runs and the state becomes returnState. Its successor,
        /// say a Transition, is then rendered.
        /// </summary>
        private VXMLRoot GetNextResponseDialog(string returnComponentName, string callerInput)
        {
            AppComponent nextState = null;
            IVRComponentDefinition vrcd = IVRComponentDefinition.Instance;
            IVRStatesDefinition vrsd = vrcd.GetStatesConfig();
            AppComponent returnState = vrsd.GetComponent(returnComponentName);
            bool isNextStateFound = false;
            bool EndCall = false;
            do
            {
                // LoopEnd gets its successor here because its switch case does nothing. LoopStart
                // has no such step, so nextState stays null and the call ends.
                if (returnState.Type == ComponentTypeEnum.LoopEnd)
                {
                    nextState = returnState.getNextState();
                }

                switch (returnState.Type)
                {
                    case ComponentTypeEnum.Transition:
                        nextState = returnState.getNextState();
                        break;
                    case ComponentTypeEnum.Tree:
                        // A "default" exit wins, so any input follows it. Otherwise the input must
                        // name an exit, and unmatched input goes to PP9000. In both matched cases
                        // the input is first stored as "callerinput".
                        if (returnState.containExitState("default"))
                        {
                            returnState.addComponentData("callerinput", callerInput);
                            nextState = returnState.getNextState();
                        }
                        else if (returnState.containExitState(callerInput))
                        {
                            returnState.addComponentData("callerinput", callerInput);
                            nextState = returnState.getNextState(callerInput);
                        }
                        else
                        {
                            nextState = vrsd.GetComponent("PP9000");
                        }
                        break;
                    case ComponentTypeEnum.BusiDialog:
                    case ComponentTypeEnum.BusiLogic:
                        // The class is loaded from VXMLApp.Data.dll on every pass, created fresh,
                        // and dropped after its logic runs.
                        BusinessComponent busilogic = CreateInstance<BusinessComponent>(returnState.ClassName);
                        busilogic.ExecuteBusinessLogic();
                        nextState = returnState.getNextState();
                        break;
                    case ComponentTypeEnum.LoopStart:
                    case ComponentTypeEnum.LoopEnd:
                        break;
                }
                if (nextState != null)
                {
                    log.Info(string.Format("State transition: {0} {1} ", returnState.Name, nextState.Name));
                    // Only Transition and Tree produce a page. Any other successor is handled on
                    // the next pass as though it had just returned.
                    isNextStateFound = nextState.Type == ComponentTypeEnum.Transition 
                        || nextState.Type == ComponentTypeEnum.Tree;
                    if (!isNextStateFound)
                    {
                        //previous then next
                        returnState = nextState;
                        // Clearing nextState makes a following LoopStart, or a state with no
                        // successor, end the call instead of reusing this value.
                        nextState = null;
                    }
                }
                else
                {
                    isNextStateFound = true;
                    EndCall = true;
                }
            } while (!isNextStateFound);

            VXMLRoot vroot = null;
            if (!EndCall)
            {
                log.Info("Send VXML Page: " + nextState.Name);
                // Transition pages are built from the play prompt config and Tree pages from the
                // DM config, as Index and TestSP do for their start.
                if (nextState.Type == ComponentTypeEnum.Transition)
                {
                    vroot = nextState.GenerateForm(vrcd.GetPlayPrompt(nextState.Name), null);
                }
                else
                {
                    vroot = nextState.GenerateForm(vrcd.GetDMConfig(nextState.Name), null);
                }
            }
            else
            {
                log.Info("Call End");
            }
            return vroot;
        }

        /// <summary>
        /// Test SP
        /// </summary>
        public ActionResult TestSP(string flowId)
        {
            IVRComponentDefinition vrcd = IVRComponentDefinition.Instance;
            // The starting Tree is chosen by the flowId request value instead of the fixed DM1000.
            AppComponent appState = 
                new AppComponent(ComponentTypeEnum.Tree, "Main", flowId);
            VXMLRoot vroot = 
                appState.GenerateForm(vrcd.GetDMConfig(appState.Name), null);
            VxmlResult<VXMLRoot> data = new VxmlResult<VXMLRoot>()  
            {
                Data = vroot
            };
            return data;
        }

        /// <summary>
        /// Test DP
        /// </summary>
        public ActionResult TestDP(string flowId)
        {
            IVRComponentDefinition vrcd = IVRComponentDefinition.Instance;
            VXMLData vData = VXMLData.Instance;
            // Values are stored under PP2001 whatever flowId is. The date is month and day, so 5
            // March gives "0305".
            vData.setComponentData("PP2001", "date", 
                DateTime.Now.ToString("MMdd"));
            vData.setComponentData("PP2001", "acct_number", "34567");
            vData.setComponentData("PP2001", "account_balance", "12.43");
            AppComponent appState =
                new AppComponent(ComponentTypeEnum.Transition, "Main", flowId);
            // Unlike the other actions, this one passes vData to GenerateForm instead of null.
            VXMLRoot vroot = 
                appState.GenerateForm(vrcd.GetPlayPrompt(appState.Name), vData);            
            vroot.AddProperty("fetchtimeout", "20s");
            vroot.AddProperty("fetchaudiodelay", "2s");
            vroot.AddProperty("fetchaudiominimum", "3s");
            VxmlResult<VXMLRoot> data = new VxmlResult<VXMLRoot>()  
            {
                Data = vroot
            };
            return data;
        }

        /// <summary>
        /// className must be the namespace-qualified type name inside VXMLApp.Data.dll, which sits
        /// beside this web assembly.
        /// </summary>
        public I CreateInstance<I>(string className) where I : class
        {
            // CodeBase is a file URI, so it goes through Uri.LocalPath before the directory is
            // taken.
            string path = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            path = Path.Combine(path, "VXMLApp.Data.dll");
            Assembly assembly = Assembly.LoadFrom(path);
            Type type = assembly.GetType(className);
            return Activator.CreateInstance(type) as I;
        }
    }
}
