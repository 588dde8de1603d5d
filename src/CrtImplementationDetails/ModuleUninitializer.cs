/*
 * Keeps one process-wide stack of cleanup handlers and runs them when the current AppDomain
 * unloads or the process exits. The static instance subscribes its own callback to both events
 * when it is created. AddHandler pushes handlers under a shared lock, and the callback walks the
 * stack under that lock, so the newest handler runs first.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Collections;
using System.Security;
using System.Threading;
namespace CrtImplementationDetails
{
	class ModuleUninitializer : Stack
	{
		static object @lock = new object();
		[SecuritySafeCritical]
		ModuleUninitializer()
		{
			EventHandler handler = new EventHandler(SingletonDomainUnload);
			AppDomain.CurrentDomain.DomainUnload += handler;
			AppDomain.CurrentDomain.ProcessExit += handler;
		}
		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			bool fTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try {
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(@lock, ref fTaken);
				// The delegate is prepared in advance so that it can be called inside the
				// constrained region during unload.
				RuntimeHelpers.PrepareDelegate(handler);
				this.Push(handler);
			}
			finally {
				if (fTaken) {
					Monitor.Exit(@lock);
				}
			}
		}
		[SecurityCritical]
		[PrePrepareMethod]
		void SingletonDomainUnload(object source, EventArgs arguments)
		{
			bool fTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try {
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(@lock, ref fTaken);
				// Handlers are enumerated, not popped. If both events fire, every handler runs
				// again.
				foreach (EventHandler handler in this) {
					handler(source, arguments);
				}
			}
			finally {
				if (fTaken) {
					Monitor.Exit(@lock);
				}
			}
		}
        internal static ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();
	}
}
