using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Enterprise.Tests.WinControls
{
    /// <summary>
    /// Runs every WinForms test body on one long-lived STA thread, as a program has one UI thread.
    /// </summary>
    internal static class UiThread
    {
        private static readonly BlockingCollection<Action> m_queue = new BlockingCollection<Action>();

        static UiThread()
        {
            Thread thread = new Thread(() =>
            {
                foreach (Action action in m_queue.GetConsumingEnumerable())
                {
                    action();
                }
            }) { IsBackground = true, Name = "WinControls UI" };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action _body)
        {
            ExceptionDispatchInfo error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                m_queue.Add(() =>
                {
                    try
                    {
                        _body();
                    }
                    catch (Exception ex)
                    {
                        error = ExceptionDispatchInfo.Capture(ex);
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }
            error?.Throw();
        }
    }
}
