using System;
using System.Collections;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Threading;
using System.Security;

namespace h
{
    #pragma warning disable 809

    //Singleton class to ensure that the Unload handler is called only once.
    class ModuleUninitializer : Stack
    {
        private static object _lock = new object();
        internal static ModuleUninitializer _ModuleUninitializer;

        [System.Security.SecurityCritical]
        static ModuleUninitializer()
        {
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [System.Security.SecuritySafeCritical]  // auto-generated
        private ModuleUninitializer()
        {  
            EventHandler handler = new EventHandler(SingletonDomainUnload);

            //You should always use the DomainUnload event to perform 
            //cleanup of resources that would not be affected if another 
            //assembly cleaned up after your assembly.
            AppDomain.CurrentDomain.DomainUnload += handler;
            // Registering for ProcessExit as well runs the handlers in the default domain, where
            // DomainUnload does not fire.
            AppDomain.CurrentDomain.ProcessExit += handler;
        }
        
        // Remember handlers. Handlers must not be added after an appdomain is unloaded.
        [System.Security.SecuritySafeCritical]  // auto-generated
        internal void AddHandler(EventHandler handler)
        {
            bool taken = false;
            // Lock acquisition and release are prepared as a constrained region, so the release in
            // finally is not skipped by an out-of-band failure.
            RuntimeHelpers.PrepareConstrainedRegions();
            try {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(_lock, ref taken);
                // Prepares the handler ahead of time so it can run during unload without needing
                // JIT compilation.
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            } 
            finally {
                if (taken) Monitor.Exit(_lock);
            }
        }

        [System.Security.SecurityCritical]  // auto-generated_required
        [PrePrepareMethod]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool taken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(_lock, ref taken);
                // The Stack yields handlers last-in first-out, so the most recently added cleanup
                // runs first.
                foreach (EventHandler handler in this)
                    handler(source, arguments);
            } 
            finally {
                if (taken) Monitor.Exit(_lock);
            }
        }
    }

    #pragma warning restore 809
}
