/*
 * Runs once at application start: it sets up log4net's basic console logging, then the container,
 * the global filters and the routes, in that order.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace VXMLFrameWork.Web
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            log4net.Config.BasicConfigurator.Configure();
            ContainerConfig.RegisterContainer();
            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
            RouteConfig.RegisterRoutes(RouteTable.Routes);
        }
    }
}
