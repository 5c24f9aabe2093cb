// Stand-in for NuGet's Autofac.Mvc5, which is not served here: only what ContainerConfig calls, handing on to Autofac.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web.Mvc;

namespace Autofac.Integration.Mvc
{
    public static class RegistrationExtensions
    {
        public static void RegisterControllers(this ContainerBuilder builder, params Assembly[] controllerAssemblies)
        {
            // MVC disposes the controllers.
            builder.RegisterAssemblyTypes(controllerAssemblies)
                .Where(t => typeof(IController).IsAssignableFrom(t))
                .ExternallyOwned();
        }
    }

    public class AutofacDependencyResolver : IDependencyResolver
    {
        private readonly IContainer container;

        public AutofacDependencyResolver(IContainer container)
        {
            this.container = container;
        }

        public object GetService(Type serviceType)
        {
            // Resolves from the root container, whereas Autofac's own resolver resolves from a
            // lifetime scope created per HTTP request.
            return container.ResolveOptional(serviceType);
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            return (IEnumerable<object>)container.Resolve(typeof(IEnumerable<>).MakeGenericType(serviceType));
        }
    }
}
