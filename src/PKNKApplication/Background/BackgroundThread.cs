/*
 * Runs queued Command objects one at a time on a single background thread, which starts with the
 * first setCommand. commands serves as both the lock and the wait signal, while thread names the
 * current worker and tells it whether to keep running. Stop clears pending work, detaches the
 * worker and waits for it, so a later setCommand starts a fresh thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Worker;

namespace PKNKApplication.Background
{
    /// <summary>
    /// Mot luong nen chay lan luot cac Command, tu luc co Command dau tien den khi Stop
    /// </summary>
    public class BackgroundThread
    {
        private static Queue<Command> commands = new Queue<Command>();
        private static Thread thread = null;

        public static void setCommand(Command cmd)
        {
            lock (commands)
            {
                commands.Enqueue(cmd);
                if (thread == null)
                {
                    thread = new Thread(Run);
                    thread.IsBackground = true;
                    thread.Start();
                }
                // Wakes the worker if it is waiting on an empty queue.
                Monitor.Pulse(commands);
            }
        }

        public static void Stop()
        {
            Thread stopped;
            lock (commands)
            {
                commands.Clear();
                stopped = thread;
                thread = null;
                Monitor.Pulse(commands);
            }
            // The join happens outside the lock because the worker needs the lock to see that it
            // was stopped; a command that is already running finishes first.
            if (stopped != null) stopped.Join();
        }

        private static void Run()
        {
            while (true)
            {
                Command cmd;
                lock (commands)
                {
                    while (thread == Thread.CurrentThread && commands.Count == 0) Monitor.Wait(commands);
                    // Once Stop sets thread to null, or a new worker replaces it, this worker
                    // exits even if commands remain.
                    if (thread != Thread.CurrentThread) return;
                    cmd = commands.Dequeue();
                }
                try
                {
                    cmd.Execute();
                }
                catch (Exception ex)
                {
                    // Failures are logged and swallowed so that one failing command does not end
                    // the worker.
                    Console.Error.WriteLine(Translator.ExceptionTranslator.UnknowException(ex));
                }
            }
        }
    }
}
