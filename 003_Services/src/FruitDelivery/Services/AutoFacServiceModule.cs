namespace FruitDelivery.Services
{
    using System;
    using System.Linq;
    using System.Reflection;
    using Autofac;
    using FruitDelivery.Interfaces;
    using Utilities;

    /// <summary>
    /// Provides the desired object lifetime depending upon the registration
    /// When using auto-activation (registering a component with Autofac in a way that it is automatically instantiated) it's especially useful  for objects to have their properties automatically populated, too.
    /// We can use OnActivated event to wire up those auto-activated instances when they are resolved.
    /// </summary>
    public class AutoFacServiceModule
    {
        /// <summary>
        /// Loads the components.
        /// </summary>
        public void LoadComponenets()
        {
            // Only types in this assembly whose names end in "Service" are registered, each under
            // all its interfaces, as one shared instance for the container's lifetime.
            var regBuilder = new ContainerBuilder();
            var currentAssembly = Assembly.GetExecutingAssembly();
            regBuilder.RegisterAssemblyTypes(currentAssembly)
                .Where(t => t.Name.EndsWith("Service"))
                .AsImplementedInterfaces()
                .OnActivated(e => e.Context.InjectProperties(e.Instance)) // "property" injection setter
                .SingleInstance();
            // Registrations must all be made before Build; the built container is handed to IoC
            // once here.
            IoC.Initialize(regBuilder.Build());
        }
    }
}
