/*
 * Serves two error pages, Index and NotFound, each rendering its same-named view without a model.
 */
using System.Web.Mvc;

namespace VXMLFrameWork.Web.Controllers
{
    public class ErrorHandlerController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult NotFound()
        {
            return View();
        }
    }
}
