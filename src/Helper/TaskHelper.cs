/*
 * Turns an Action or Func and its arguments into a parameterless delegate. When that delegate
 * runs, it sends the call through Control.Invoke if the target object is a Control that needs
 * invoking, and calls it directly otherwise. Each Create overload builds a private caller object
 * that stores the arguments and exposes the bound delegate, and only that delegate is returned.
 * Overloads cover Actions with one, two or four arguments and a Func with four.
 */
using System;
using System.Windows.Forms;

namespace Helper
{
	/// <summary>
	/// Binds arguments to an Action or Func. This class wraps the usage of Invoke() for the user.
	/// </summary>
	public sealed class TaskHelper
	{
        /// <summary>
        /// The arguments are fixed now, so later changes to the caller's variables do not reach the
        /// bound call, although mutable objects passed by reference still can.
        /// </summary>
        public static Action Create<T1, T2, T3, T4>(Action<T1, T2, T3, T4> act, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            return new CallerWithFourParams<T1, T2, T3, T4>(act, arg1, arg2, arg3, arg4).actionWithParams;
        }
        public static Action Create<T1, T2>(Action<T1, T2> act, T1 arg1, T2 arg2)
        {
            return new CallerWithTwoParams<T1, T2>(act, arg1, arg2).actionWithParams;
        }
        public static Action Create<T>(Action<T> act, T arg)
        {
            return new CallerWithOneParam<T>(act, arg).actionWithParams;
        }

        sealed class CallerWithOneParam<T>
        {
            public readonly T arg;
            public Action<T> act;
            public readonly Action actionWithParams;

            public CallerWithOneParam(Action<T> act, T arg)
            {
                this.arg = arg;
                this.act = act;
                // The lambda captures the constructor parameters, not the fields, so what runs is
                // set here once.
                this.actionWithParams = () =>
                {
                    // Static methods (null Target) and delegates bound to objects that are not
                    // Controls always run on the thread that calls the returned delegate.
                    Control ctrl = act.Target as Control;
                    if (ctrl != null && ctrl.InvokeRequired)
                    {
                        // Invoke blocks until the UI thread has run the delegate, and it passes
                        // back any exception the delegate throws.
                        ctrl.Invoke(act, arg);
                    }
                    else
                    {
                        act(arg);
                    }
                };
            }
        }

        sealed class CallerWithTwoParams<T1, T2>
        {
            public readonly T1 arg1;
            public readonly T2 arg2;
            public Action<T1, T2> act;
            public readonly Action actionWithParams;

            public CallerWithTwoParams(Action<T1, T2> act, T1 arg1, T2 arg2)
            {
                this.arg1 = arg1;
                this.arg2 = arg2;
                this.act = act;
                this.actionWithParams = () =>
                {
                    // The test runs each time the bound delegate runs, so the same Action can be
                    // called safely from the UI thread and from worker threads.
                    Control ctrl = act.Target as Control;
                    if (ctrl != null && ctrl.InvokeRequired)
                    {
                        ctrl.Invoke(act, arg1, arg2);
                    }
                    else
                    {
                        act(arg1, arg2);
                    }
                };
            }
        }

        sealed class CallerWithFourParams<T1, T2, T3, T4>
        {
            readonly T1 arg1;
            readonly T2 arg2;
            readonly T3 arg3;
            readonly T4 arg4;
            Action<T1, T2, T3, T4> act;
            public readonly Action actionWithParams;

            public CallerWithFourParams(Action<T1, T2, T3, T4> act, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
            {
                this.arg1 = arg1;
                this.arg2 = arg2;
                this.arg3 = arg3;
                this.arg4 = arg4;
                this.act = act;
                // For example, with a Form method as act, a worker thread goes through Invoke,
                // while the UI thread calls act(arg1, arg2, arg3, arg4) directly.
                this.actionWithParams = () =>
                {
                    Control ctrl = act.Target as Control;
                    if (ctrl != null && ctrl.InvokeRequired)
                    {
                        ctrl.Invoke(act, arg1, arg2, arg3, arg4);
                    }
                    else
                    {
                        act(arg1, arg2, arg3, arg4);
                    }
                };
            }
        }

        public static Func<TResult> Create<T1, T2, T3, T4, TResult>(Func<T1, T2, T3, T4, TResult> fun, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            return new FuncCallerWithFourParams<T1, T2, T3, T4, TResult>(fun, arg1, arg2, arg3, arg4).funcWithParams;
        }

        sealed class FuncCallerWithFourParams<T1, T2, T3, T4, TResult>
        {
            readonly T1 arg1;
            readonly T2 arg2;
            readonly T3 arg3;
            readonly T4 arg4;
            Func<T1, T2, T3, T4, TResult> fun;
            public readonly Func<TResult> funcWithParams;

            public FuncCallerWithFourParams(Func<T1, T2, T3, T4, TResult> fun, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
            {
                this.arg1 = arg1;
                this.arg2 = arg2;
                this.arg3 = arg3;
                this.arg4 = arg4;
                this.fun = fun;
                this.funcWithParams = () =>
                {
                    Control ctrl = fun.Target as Control;
                    if (ctrl != null && ctrl.InvokeRequired)
                    {
                        // Invoke returns object, so the result is cast back to TResult. A
                        // value-type result comes back boxed and is unboxed here.
                        return (TResult)ctrl.Invoke(fun, arg1, arg2, arg3, arg4);
                    }
                    else
                    {
                        return fun(arg1, arg2, arg3, arg4);
                    }
                };
            }
        }
	}
}
