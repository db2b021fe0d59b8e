using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Vector.PopupList.Data.Services
{
    ///<summary>
    ///Implementation of \ref IServiceRegistry "Service Registry" providing a collection of concrete service implementations.
    ///
    ///An containing framework is expected to instantiate a service registry for the managed controller technology and 
    ///register the necessary services. It is expected, that a service registry exists for each controller instance 
    ///of the controller technology.
    ///The framework then can store it inside a instance (context) of its controller technology. 
    ///For example the CANoe framework could register all services during initialization and store the service registry in its 'GlobalProgram' class instance. 
    ///When the PopupList controller technology wants to access a registered service, it will use a framework provided instance as key into the
    ///registry to get the \b correct service instance. If the key instance is garbage collected the service registry is released internally.
    ///
    ///Services that are registered and retrieved via a service registry are required to use interfaces as service type. 
    ///This is to prevent tight coupling between controller technolgy and framework.
    ///</summary>
    ///<remarks> 
    ///<para>Think about service registration as something like a 'GetProcAddress' Win32 API function.
    ///There framework provides function addresses (function pointers) and consumer then calls these functions.
    ///Using a service registry within a controller technology is the same: Framework provides service objects 
    ///and controller technology consumes the provided services.</para>
    ///<para> Unfortunately this ServiceRegistry is an additional moving part into the architecture of a popup list.
    ///But since a Popup List exists in multiple frameworks (at least CPS and CANoe) which behave quite different
    ///deeper dependencies (aka redesign) could not have been an option here.
    ///</para>
    ///</remarks>
    internal class ServiceRegistry : IServiceRegistry
    {
        /// <summary>
        /// Keys are held weakly, so a registry lives only as long as its host context object; once
        /// the context is collected its registry and every service in it become collectable too.
        /// </summary>
        private static readonly ConditionalWeakTable<object, ServiceRegistry> sServiceRegistrations = new ConditionalWeakTable<object, ServiceRegistry>();
        protected Dictionary<Type, object> mServices = new Dictionary<Type, object>();

        private ServiceRegistry() { }

        public static IServiceRegistry GetRegistry(object programContext)
        {
            if (programContext == null)
            {
                throw new ArgumentNullException("programContext");
            }

            // GetValue creates the registry on first request and returns that same instance for
            // every later call with the same context, so all callers sharing a context see one set
            // of services.
            return sServiceRegistrations.GetValue(programContext, key =>
           {
               return new ServiceRegistry();
           });
        }

        public void RegisterService<T>(T service) where T: class
        {
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }

            // Only interface types are accepted as keys, so a concrete class can never be
            // registered or looked up by its own type.
            if (!typeof(T).IsInterface)
            {
                throw new ArgumentException("Argument_MustBeInterface");
            }

            // The static type check alone is not enough when T is an interface, so the runtime
            // type of the instance is checked as well.
            if (!typeof(T).IsAssignableFrom(service.GetType()))
            {
                throw new ArgumentException("Argument_InvalidType");
            }

            // A second registration for the same interface is rejected rather than replacing the
            // first; call UnregisterService first to swap an implementation.
            if (mServices.ContainsKey(typeof(T)))
            {
                throw new ArgumentException("Argument_DuplicateKey");
            }

            mServices.Add(typeof(T), service);
        }

        public T GetService<T>() where T : class
        {
            object service;
            // Lookup is by the exact type argument, so asking for a base interface of the
            // registered one does not find it.
            if (mServices.TryGetValue(typeof(T), out service))
            {
                return (T)service;
            }

            // Use TryGetService where a missing service is an expected case instead of catching
            // this.
            throw new KeyNotFoundException("KeyNotFound_Service");
        }

        public bool TryGetService<T>(out T service) where T : class
        {
            service = null;
            object maybeService;

            if (mServices.TryGetValue(typeof(T), out maybeService))
            {
                service = (T)maybeService;
                return true;
            }

            return false;
        }

        public void UnregisterService<T>() where T : class
        {
            // Removing a type that was never registered is a silent no-op.
            mServices.Remove(typeof(T));
        }

        public void Clear()
        {
            mServices.Clear();
        }
    }
}
