/*
 * Process-wide registry mapping a service type to one implementation, shared through the static
 * Instance and guarded by a lock.
 */
using System;
using System.Collections.Generic;

namespace ExtLibrary.Services
{
    public class ServiceContainer
    {
        public static readonly ServiceContainer Instance = new ServiceContainer();

        private readonly Dictionary<Type, object> serviceMap;
        private readonly object serviceMapLock;

        private ServiceContainer()
        {
            this.serviceMap = new Dictionary<Type, object>();
            this.serviceMapLock = new object();
        }

        public void AddService<TService>(TService implementation) where TService : class
        {
            // The key is TService, not the object's runtime type: AddService<IMessageService>(svc)
            // then GetService<MessageService>() returns null. A second add for the same type
            // replaces the first.
            lock (this.serviceMapLock)
                this.serviceMap[typeof(TService)] = implementation;
        }

        public TService GetService<TService>() where TService : class
        {
            object service;
            lock (this.serviceMapLock)
                this.serviceMap.TryGetValue(typeof(TService), out service);
            return service as TService;
        }
    }
}
