// Stand-in for MvvmCross, which NuGet does not serve here: the IoC container that builds classes
// by constructor injection, written from this project's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.IoC;

namespace MvvmCross
{
    public static class Mvx
    {
        /// <summary>Made by the setup once a process; a relaunch keeps it.</summary>
        public static MvxIoCContainer IoCProvider { get; set; }
    }
}

namespace MvvmCross.IoC
{
    public class MvxIoCContainer
    {
        private readonly Dictionary<Type, object> singletons = new Dictionary<Type, object>();

        public void RegisterSingleton<TInterface>(TInterface instance) => singletons[typeof(TInterface)] = instance;

        public T Resolve<T>() => (T)Resolve(typeof(T));

        public object Resolve(Type type) => singletons[type];

        /// <summary>Builds a class through its public constructor, resolving each parameter.</summary>
        public object IoCConstruct(Type type)
        {
            var constructor = type.GetConstructors().Single();
            return constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
        }
    }
}
