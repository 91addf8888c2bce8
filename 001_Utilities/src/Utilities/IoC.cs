using System;
using Autofac;

namespace Utilities
{
  /// <summary>
  /// This is a class to hold global state materially the 
  /// container.
  /// </summary>
  public static class IoC
  {
    private static IContainer container;

    /// <summary>
    /// Initialize the container in the global space.
    /// </summary>
    /// <param name="globalContainer">The global container.</param>
    public static void Initialize(IContainer globalContainer)
    {
      // Replaces any earlier container without disposing it; passing null makes Container throw
      // again.
      GlobalContainer = globalContainer;
    }

    /// <summary>
    /// Gets or sets the global container.
    /// </summary>
    internal static IContainer GlobalContainer
    {
      get => IoC.container;
      set => IoC.container = value;
    }


    /// <summary>
    /// Gets the global container.
    /// </summary>
    /// <returns>Container to resolve your dependecy with.</returns>
    /// <exception cref="System.InvalidOperationException">If the container 
    /// has not been initialized</exception>
    public static IContainer Container
    {
      get
      {
        // Read once into a local so the null check and the return see the same value, even if
        // Initialize runs in between.
        var context = GlobalContainer;
        if (context == null)
          throw new InvalidOperationException("The container has not been initialized!");
        return context;
      }
    }

    /// <summary>
    /// Resolves the service from the global container.
    /// </summary>
    /// <param name="serviceType">Type to resolve</param>
    /// <returns>The resolved type</returns>
    /// <exception cref="System.InvalidOperationException">Thrown
    /// if the container has not been initialized.</exception>
    public static object Resolve(Type serviceType)
    {
      // Throws InvalidOperationException before resolving if Initialize has not run; Autofac
      // throws if serviceType is not registered.
      return Container.Resolve(serviceType);
    }

    private static readonly object LocalContainerKey = new object();
  }
}
