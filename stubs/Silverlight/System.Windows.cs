// Stands in for Silverlight's System.Windows, .Input and .Browser.
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Threading;

namespace System.Windows {
    public class DependencyObject {
        private static readonly Dispatcher dispatcher = new Dispatcher();

        public Dispatcher Dispatcher {
            get { return dispatcher; }
        }
    }

    public class Deployment : DependencyObject {
        public static readonly Deployment Current = new Deployment();
    }

    public class Application : DependencyObject {
        private UIElement rootVisual;

        public static Application Current;
        public event EventHandler<StartupEventArgs> Startup;
        /// <summary>
        /// Never raised in this stub, whereas Silverlight raises Exit as the application shuts
        /// down.
        /// </summary>
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public Application() {
            Current = this;
        }

        // Shown by the plug-in, which raises its Loaded.
        public UIElement RootVisual {
            get { return rootVisual; }
            set {
                rootVisual = value;
                Dispatcher.BeginInvoke(() => (value as FrameworkElement)?.OnLoaded());
            }
        }

        public void Start() {
            Startup?.Invoke(this, new StartupEventArgs());
        }

        internal void OnUnhandledException(ApplicationUnhandledExceptionEventArgs e) {
            UnhandledException?.Invoke(this, e);
        }
    }

    public enum Visibility { Visible }

    public class UIElement : DependencyObject {
        public Visibility Visibility { get; set; }
        public event EventHandler<KeyEventArgs> KeyDown;
        public event EventHandler<KeyEventArgs> KeyUp;
        public event EventHandler<MouseButtonEventArgs> MouseLeftButtonDown;

        internal virtual IEnumerable<UIElement> VisualChildren {
            get { return new UIElement[0]; }
        }

        // Input on the page reaches all below it, as Silverlight's routing would.
        public void Raise(RoutedEventArgs e, bool isDown) {
            var key = e as KeyEventArgs;
            if (key == null) {
                MouseLeftButtonDown?.Invoke(this, (MouseButtonEventArgs)e);
            } else {
                (isDown ? KeyDown : KeyUp)?.Invoke(this, key);
            }
            foreach (UIElement child in VisualChildren) {
                child.Raise(e, isDown);
            }
        }
    }

    public class FrameworkElement : UIElement {
        public event EventHandler<RoutedEventArgs> Loaded;

        internal void OnLoaded() {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class RoutedEventArgs : EventArgs {
    }

    public class ExceptionRoutedEventArgs : RoutedEventArgs {
        public Exception ErrorException;
    }

    public class StartupEventArgs : EventArgs {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs {
        public Exception ExceptionObject;
        public bool Handled;
    }

    public struct Rect {
        public double X, Y, Width, Height;

        public Rect(double x, double y, double width, double height) {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }
    }

    public static class MessageBox {
        /// <summary>
        /// Writes to the console, where Silverlight shows a dialog box.
        /// </summary>
        public static void Show(string text) {
            Console.WriteLine(text);
        }
    }
}

namespace System.Windows.Input {
    /// <summary>
    /// Only four keys exist here, unlike Silverlight's full Key enumeration; the host drops any key
    /// whose name does not parse into these.
    /// </summary>
    public enum Key { Left, Right, A, S }

    public class KeyEventArgs : RoutedEventArgs {
        public Key Key;
    }

    public class MouseButtonEventArgs : RoutedEventArgs {
    }
}

namespace System.Windows.Browser {
    public static class HtmlPage {
        public static readonly HtmlWindow Window = new HtmlWindow();
    }

    // A browser would run the script; here it goes to standard error.
    public class HtmlWindow {
        public object Eval(string script) {
            Console.Error.WriteLine(script);
            return null;
        }
    }
}
