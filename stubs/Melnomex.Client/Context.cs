// Stand-in for the casino wrapper host: the service locator the game reaches the wrapper's managers through.
using System;
using System.Collections.Generic;

namespace Melnomex.Client.Core.Context
{
	public static class ContextResolver
	{
		private static readonly Dictionary<Type, object> mInstances = new Dictionary<Type, object>();

		// One live instance per type, made on first use (the wrapper's AppManager is a SkyAppManager).
		public static T Resolve<T>()
		{
			lock (mInstances) {
				object o;
				if (!mInstances.TryGetValue(typeof(T), out o)) {
					Type made = typeof(T) == typeof(Melnomex.Client.Core.App.AppManager) ? typeof(Melnomex.Client.App.SkyAppManager) : typeof(T);
					o = Activator.CreateInstance(made);
					mInstances[typeof(T)] = o;
				}
				return (T)o;
			}
		}
	}
}

namespace Melnomex.Client.Core.Connection
{
	// Set by the wrapper's startup scene once it is connected; null means offline.
	public class NetworkObserver
	{
		public static NetworkObserver Instance;
	}
}
