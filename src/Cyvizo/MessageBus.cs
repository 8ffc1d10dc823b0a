/*
 * Process-wide publish and subscribe: handlers are listed under a type used only as a key, and
 * Notify passes each of them the data in subscription order.
 */
using System;
using System.Collections.Generic;

namespace Cyvizo.Util.Messagin {
	public class MessageBus {
		public static MessageBus Instance = new MessageBus();

		private Dictionary<Type, List<Action<object>>> handlers = new Dictionary<Type, List<Action<object>>>();

		public void Subscribe<T>(Action<object> handler){
			if (!handlers.ContainsKey(typeof(T))) {
				handlers[typeof(T)] = new List<Action<object>>();
			}
			handlers[typeof(T)].Add(handler);
		}

		public void UnSubscribe<T>(Action<object> handler){
			if (handlers.ContainsKey(typeof(T))) {
				handlers[typeof(T)].Remove(handler);
			}
		}

		public void Notify<T>(object data){
			if (handlers.ContainsKey(typeof(T))) {
				// Iterating a copy lets handlers subscribe or unsubscribe during delivery; a
				// handler added twice runs twice.
				foreach (Action<object> handler in handlers[typeof(T)].ToArray()) {
					handler(data);
				}
			}
		}
	}
}
