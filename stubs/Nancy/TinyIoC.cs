// Stands in for TinyIoC as shipped inside Nancy (namespace Nancy.TinyIoc): a small container that
// builds registered and unregistered concrete types through their constructors, multi-instance
// unless AsSingleton() is called, or hands back a registered instance.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Nancy.TinyIoc
{
    public sealed class TinyIoCResolutionException : Exception
    {
        public TinyIoCResolutionException(Type type) : base("Unable to resolve type: " + type.FullName) { }
    }

    public sealed class RegisterOptions
    {
        internal readonly Type Implementation;
        internal object Instance;
        internal bool Singleton;

        internal RegisterOptions(Type implementation, object instance)
        {
            Implementation = implementation;
            Instance = instance;
            Singleton = instance != null;
        }

        public RegisterOptions AsSingleton()
        {
            Singleton = true;
            return this;
        }
    }

    public sealed class TinyIoCContainer
    {
        private readonly Dictionary<Type, RegisterOptions> registrations = new Dictionary<Type, RegisterOptions>();

        /// <summary>
        /// In TinyIoC, registering an interface or abstract type gives a singleton by default; here
        /// a registration without an instance builds anew on each Resolve until AsSingleton is
        /// called.
        /// </summary>
        public RegisterOptions Register<TRegisterType, TRegisterImplementation>()
            where TRegisterType : class
            where TRegisterImplementation : class, TRegisterType
            => Add(typeof(TRegisterType), new RegisterOptions(typeof(TRegisterImplementation), null));

        public RegisterOptions Register<TRegisterType, TRegisterImplementation>(TRegisterImplementation instance)
            where TRegisterType : class
            where TRegisterImplementation : class, TRegisterType
            => Add(typeof(TRegisterType), new RegisterOptions(typeof(TRegisterImplementation), instance));

        public RegisterOptions Register<TRegisterType>() where TRegisterType : class
            => Add(typeof(TRegisterType), new RegisterOptions(typeof(TRegisterType), null));

        public T Resolve<T>() where T : class => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            RegisterOptions options;
            lock (registrations)
                registrations.TryGetValue(type, out options);
            if (options == null)
                return Build(type);
            if (!options.Singleton)
                return Build(options.Implementation);
            lock (options)
                return options.Instance ?? (options.Instance = Build(options.Implementation));
        }

        private RegisterOptions Add(Type type, RegisterOptions options)
        {
            lock (registrations)
                registrations[type] = options;
            return options;
        }

        // Takes the constructor with the most parameters that can all be resolved, as TinyIoC does.
        private object Build(Type type)
        {
            var ctor = FindConstructor(type, new HashSet<Type>()) ?? throw new TinyIoCResolutionException(type);
            var args = ctor.GetParameters()
                .Select(p => p.HasDefaultValue && !CanResolve(p.ParameterType, new HashSet<Type>()) ? p.DefaultValue : Resolve(p.ParameterType))
                .ToArray();
            try
            {
                return ctor.Invoke(args);
            }
            catch (TargetInvocationException e)
            {
                // The constructor's own exception is rethrown with its stack trace; TinyIoC
                // instead wraps a failure while constructing in TinyIoCResolutionException.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private ConstructorInfo FindConstructor(Type type, HashSet<Type> path)
        {
            if (type.IsAbstract || type.IsInterface || type.IsValueType || type == typeof(string) || type.ContainsGenericParameters || !path.Add(type))
                return null;
            var ctor = type.GetConstructors()
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault(c => c.GetParameters().All(p => p.HasDefaultValue || CanResolve(p.ParameterType, path)));
            path.Remove(type);
            return ctor;
        }

        private bool CanResolve(Type type, HashSet<Type> path)
        {
            RegisterOptions options;
            lock (registrations)
                registrations.TryGetValue(type, out options);
            if (options?.Instance != null)
                return true;
            return FindConstructor(options?.Implementation ?? type, path) != null;
        }
    }
}
