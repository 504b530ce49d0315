// Stands in for Silverlight's System.Windows.Threading: one dispatcher, run by the host.
using System.Collections.Generic;

namespace System.Windows.Threading {
    public class Dispatcher {
        private readonly Queue<Action> actions = new Queue<Action>();
        internal readonly List<DispatcherTimer> timers = new List<DispatcherTimer>();
        internal TimeSpan now;

        public void BeginInvoke(Action action) {
            actions.Enqueue(action);
        }

        // Moves the clock on by elapsed, raises each timer that is due, then runs what is queued.
        public void Run(TimeSpan elapsed) {
            now += elapsed;
            foreach (DispatcherTimer timer in timers.ToArray()) {
                if (timer.due <= now) {
                    timer.due = now + timer.Interval;
                    Invoke(timer.OnTick);
                }
            }
            while (actions.Count > 0) {
                Invoke(actions.Dequeue());
            }
        }

        private static void Invoke(Action action) {
            try {
                action();
            } catch (Exception error) {
                var e = new ApplicationUnhandledExceptionEventArgs {ExceptionObject = error};
                Application.Current?.OnUnhandledException(e);
                if (!e.Handled) {
                    throw;
                }
            }
        }
    }

    public class DispatcherTimer {
        private static readonly Dispatcher dispatcher = Deployment.Current.Dispatcher;
        internal TimeSpan? due;

        public TimeSpan Interval { get; set; }
        public event EventHandler Tick;

        /// <summary>
        /// Due times follow the dispatcher's own clock, which moves only when the host calls Run,
        /// rather than real time as in Silverlight.
        /// </summary>
        public void Start() {
            due = dispatcher.now + Interval;
            dispatcher.timers.Add(this);
        }

        public void Stop() {
            due = null;
            dispatcher.timers.Remove(this);
        }

        internal void OnTick() {
            Tick?.Invoke(this, EventArgs.Empty);
        }
    }
}
