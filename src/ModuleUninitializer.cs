/*
 * Declares the exceptions raised when loading the module fails, and a singleton that collects
 * cleanup handlers and runs them at shutdown. ModuleLoadExceptionHandlerException keeps a second
 * exception beside the inner one. Handlers go onto a locked stack through AddHandler; both events
 * share one method that pops under the lock until the stack is empty, so the event that fires
 * later finds nothing to run.
 */
using System;
using System.Collections.Generic;

namespace d
{
    internal static class Progress
    {
        internal enum State { }
    }

    internal class ThisModule
    {
    }

    internal class ModuleLoadException : Exception
    {
        internal ModuleLoadException(string message) : base(message)
        {
        }

        internal ModuleLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        internal Exception NestedException;

        internal ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
            NestedException = nestedException;
        }
    }

    /// <summary>
    /// Runs the handlers it is given, last added first and each once, when the appdomain unloads
    /// or the process exits, whichever comes first.
    /// </summary>
    internal class ModuleUninitializer
    {
        /// <summary>
        /// Created on first use of the type, so the instance subscribes to both events exactly
        /// once.
        /// </summary>
        internal static ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        internal readonly Stack<EventHandler> handlers = new Stack<EventHandler>();

        private ModuleUninitializer()
        {
            AppDomain.CurrentDomain.DomainUnload += SingletonDomainUnload;
            AppDomain.CurrentDomain.ProcessExit += SingletonDomainUnload;
        }

        internal void AddHandler(EventHandler handler)
        {
            lock (handlers)
            {
                handlers.Push(handler);
            }
        }

        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            lock (handlers)
            {
                // The lock is reentrant, so a handler that calls AddHandler on this thread is
                // pushed, popped and run within this same loop.
                while (handlers.Count != 0)
                {
                    handlers.Pop()(source, arguments);
                }
            }
        }
    }
}
