// Stands in for Silverlight's System.Windows.Controls.
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace System.Windows.Controls {
    public class UserControl : FrameworkElement {
        public UIElement Content { get; set; }

        internal override IEnumerable<UIElement> VisualChildren {
            get { return Content == null ? base.VisualChildren : new[] {Content}; }
        }
    }

    public class UIElementCollection : List<UIElement> {
    }

    public class Panel : FrameworkElement {
        public UIElementCollection Children { get; } = new UIElementCollection();

        internal override IEnumerable<UIElement> VisualChildren {
            get { return Children; }
        }
    }

    public class Canvas : Panel {
    }

    public class Image : FrameworkElement {
        private ImageSource source;

        public event EventHandler<ExceptionRoutedEventArgs> ImageFailed;
        public event EventHandler SizeChanged;

        // SizeChanged once its bitmap has loaded, or ImageFailed.
        public ImageSource Source {
            get { return source; }
            set {
                source = value;
                var bitmap = value as BitmapImage;
                if (bitmap != null) {
                    bitmap.ImageOpened += (sender, e) => SizeChanged?.Invoke(this, e);
                    bitmap.ImageFailed += (sender, e) => ImageFailed?.Invoke(this, e);
                }
            }
        }

        public double ActualWidth {
            // Gives the bitmap's pixel width, or 0 without one, where Silverlight gives the width
            // that layout assigned the element.
            get { return (source as BitmapSource)?.PixelWidth ?? 0; }
        }

        public double ActualHeight {
            get { return (source as BitmapSource)?.PixelHeight ?? 0; }
        }
    }

    // There is no audio device here: it keeps its state and plays nothing.
    public class MediaElement : FrameworkElement {
        public Uri Source { get; set; }
        public bool AutoPlay { get; set; }
        public MediaElementState CurrentState { get; private set; }

        public void Play() {
            CurrentState = MediaElementState.Playing;
        }

        public void Stop() {
            CurrentState = MediaElementState.Stopped;
        }
    }
}
