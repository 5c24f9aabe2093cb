/*
 * Builds the Autofac container at startup. It registers every controller in the web assembly and
 * one shared InMemoryStaticAudios as IStaticAudio, then makes it MVC's dependency resolver so that
 * controllers receive that instance through their constructors.
 */
using Autofac;
using Autofac.Integration.Mvc;
using VXMLApp.Data.Services;
using VXMLCoreLibrary.Data.Services;
using VXMLCoreLibrary.States;
using System.Reflection;

namespace VXMLFrameWork.Web
{
    public class ContainerConfig
    {
        internal static void RegisterContainer()
        {
            var builder = new ContainerBuilder();
            builder.RegisterControllers(typeof(MvcApplication).Assembly);
            builder.RegisterType<VXMLApp.Data.Services.InMemoryStaticAudios>().As<VXMLCoreLibrary.Data.Services.IStaticAudio>().SingleInstance();
            var container = builder.Build();
            System.Web.Mvc.DependencyResolver.SetResolver(new AutofacDependencyResolver(container));
        }
    }
}
