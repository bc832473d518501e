// Stand-in for Xamarin.Forms: DependencyService with [assembly: Dependency] scanning.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Xamarin.Forms
{
    public enum DependencyFetchTarget
    {
        GlobalInstance,
        NewInstance
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class DependencyAttribute : Attribute
    {
        public DependencyAttribute(Type implementorType)
        {
            Implementor = implementorType;
        }

        public Type Implementor { get; }
    }

    public static class DependencyService
    {
        static readonly object Gate = new object();
        static readonly List<Type> Implementors = new List<Type>();
        static readonly Dictionary<Type, Type> Registrations = new Dictionary<Type, Type>();
        static readonly Dictionary<Type, object> Instances = new Dictionary<Type, object>();
        static readonly HashSet<Assembly> Scanned = new HashSet<Assembly>();

        /// <summary>
        /// This stub rescans newly loaded assemblies of the current AppDomain on every lookup miss,
        /// while Xamarin.Forms scans its assembly list once, on first use.
        /// </summary>
        static void Scan()
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (!Scanned.Add(assembly) || assembly.IsDynamic)
                    continue;
                foreach (var attribute in assembly.GetCustomAttributes<DependencyAttribute>())
                {
                    if (!Implementors.Contains(attribute.Implementor))
                        Implementors.Add(attribute.Implementor);
                }
            }
        }

        static Type Find(Type service)
        {
            if (Registrations.TryGetValue(service, out var type))
                return type;
            Scan();
            type = Implementors.FirstOrDefault(t => service.IsAssignableFrom(t));
            if (type != null)
                Registrations[service] = type;
            return type;
        }

        public static T Get<T>(DependencyFetchTarget fetchTarget = DependencyFetchTarget.GlobalInstance) where T : class
        {
            lock (Gate)
            {
                if (fetchTarget == DependencyFetchTarget.GlobalInstance && Instances.TryGetValue(typeof(T), out var instance))
                    return (T)instance;
                var type = Find(typeof(T));
                if (type == null)
                    return null;
                var created = (T)Activator.CreateInstance(type, true);
                if (fetchTarget == DependencyFetchTarget.GlobalInstance)
                    Instances[typeof(T)] = created;
                return created;
            }
        }

        public static void Register<T>() where T : class => Register<T, T>();

        public static void Register<T, TImpl>() where T : class where TImpl : class, T
        {
            lock (Gate)
            {
                Registrations[typeof(T)] = typeof(TImpl);
                Instances.Remove(typeof(T));
            }
        }

        public static void RegisterSingleton<T>(T instance) where T : class
        {
            lock (Gate)
            {
                Registrations[typeof(T)] = instance.GetType();
                Instances[typeof(T)] = instance;
            }
        }
    }
}
