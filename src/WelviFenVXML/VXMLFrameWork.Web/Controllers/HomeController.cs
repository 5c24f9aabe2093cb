/*
 * Serves the site's home pages. The constructor takes the shared IStaticAudio from the container
 * and loads four TTS definition files into it, three English and one Spanish. Index lists whatever
 * that store returns from GetAll. About and Contact render inside the _Layout master with a fixed
 * message.
 */
using log4net;
using System.Web.Mvc;
using VXMLCoreLibrary.Data.Services;
using VXMLCoreLibrary.Data.VXMLModels;

namespace VXMLFrameWork.Web.Controllers
{
    public class HomeController : Controller
    {
        private static readonly ILog log =
         LogManager.GetLogger(typeof(HomeController));

        private IStaticAudio db;
        public HomeController(IStaticAudio db)
        {
            this.db = db;

            // MVC builds a controller for each request, so these reads run on every request
            // against the one shared store.
            db.ReadTTSDefinition("Common/tts_english.txt", LanguageType.English);
            db.ReadTTSDefinition("Main/tts_english.txt", LanguageType.English);
            db.ReadTTSDefinition("Main/tts_english01.txt", LanguageType.English);
            db.ReadTTSDefinition("Main/tts_spanish.txt", LanguageType.Spanish);

        }
        public ActionResult Index()
        {
            var audios = db.GetAll();
            return View(audios);
        }

        public ActionResult About()
        {
            ViewBag.Message = "Your application description page.";

            return View("About", "_Layout");
        }

        public ActionResult Contact()
        {
            ViewBag.Message = "Your contact page.";

            return View("Contact", "_Layout");
        }
    }
}
