/*
 * Runs the MVC controllers in-process and checks the rendered VoiceXML text, which depends on
 * App_Data files under the test's base directory. VXMLData.Instance and
 * IVRComponentDefinition.Instance are static, so values one test stores stay visible to later
 * tests in the same run.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using VXMLApp.Data.Services;
using VXMLCoreLibrary.Data.VXMLModels;
using VXMLFrameWork.Web.Controllers;
using Xunit;

namespace VXMLFrameWork.Web.Tests
{
    public class ControllerTests
    {
        /// <summary>
        /// Executes the result against a fake HttpContext whose response writes into a
        /// StringWriter, then returns the text written.
        /// </summary>
        private static string Render(ActionResult result)
        {
            var writer = new StringWriter();
            var context = new HttpContextWrapper(new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(writer)));
            result.ExecuteResult(new ControllerContext(context, new RouteData(), new VXMLFormController()));
            return writer.ToString();
        }

        private static string Post(string componentName, string interpretation)
        {
            return Render(new VXMLFormController().StatesManager(
                new VXMLPostData { ComponentName = componentName, Interpretation = interpretation }));
        }

        [Fact]
        public void IndexAsksTheMainMenu()
        {
            string page = Render(new VXMLFormController().Index());
            Assert.Contains("<form id=\"DM1000\">", page);
            Assert.Contains("<option>balance</option>", page);
            Assert.Contains("namelist=\"ComponentName Interpretation\"", page);
        }

        /// <summary>
        /// Each post names the component just answered. Answering balance at DM1000 should yield a
        /// digits field, and 12345 at DM1100 should speak 250.00, matching the AccountBalance
        /// table.
        /// </summary>
        [Fact(Timeout = 9000)]
        public async Task StatesManagerWalksTheCallFlow()
        {
            Assert.Contains("<field name=\"Interpretation\" type=\"digits\">", Post("DM1000", "balance"));
            Assert.Contains("account 12345 has a balance of 250.00 dollars", Post("DM1100", "12345"));
            Assert.Contains("<form id=\"PP9000\">", Post("DM1000", "pizza"));
            Assert.Contains("<form id=\"DM1000\">", await Task.Run(() => Post("PP9000", null)));
            // Posting from PP9001 should render a page with no form at all.
            Assert.DoesNotContain("<form", Post("PP9001", null));
        }

        [Fact]
        public void TestSPShowsTheMenu()
        {
            Assert.Contains("<form id=\"DM1100\">", Render(new VXMLFormController().TestSP("DM1100")));
        }

        [Fact]
        public void TestDPSpeaksTheBalance()
        {
            string page = Render(new VXMLFormController().TestDP("PP2001"));
            Assert.Contains("account 34567 has a balance of 12.43 dollars", page);
            Assert.Contains("<property name=\"fetchtimeout\" value=\"20s\" />", page);
        }

        [Fact]
        public void HomeListsEveryPromptOnce()
        {
            var audios = new InMemoryStaticAudios();
            // Both controllers share one store, yet seven entries are expected. ReadTTSDefinition
            // replaces a path's list, so reading the same file twice adds no copies.
            new HomeController(audios);
            var model = (IEnumerable<StaticAudio>)((ViewResult)new HomeController(audios).Index()).Model;
            Assert.Equal(7, model.Count());
            Assert.Contains(model, a => a.Name == "DM1100_ini_01" && a.Language == LanguageType.Spanish);
        }
    }
}
