/*
 * Process-wide registry holding one object per exact type key; Set replaces any earlier entry, and
 * Get returns default, null for classes, when none was set.
 */
using System;
using System.Collections.Generic;

namespace Cyvizo.Util.Services {
	public class SingletonServices {
		public static SingletonServices instance = new SingletonServices();

		private Dictionary<Type, object> services = new Dictionary<Type, object>();

		public void Set<T>(T service){
			services[typeof(T)] = service;
		}

		public T Get<T>(){
			object service;
			if (services.TryGetValue(typeof(T), out service)) {
				return (T)service;
			}
			return default(T);
		}

		public void Clear(){
			services.Clear();
		}
	}
}
