// Stands in for Silverlight's System.Windows.Media.
namespace System.Windows.Media {
    public struct Color {
        public byte A, R, G, B;

        public static Color FromArgb(byte a, byte r, byte g, byte b) {
            return new Color {A = a, R = r, G = g, B = b};
        }
    }

    public static class Colors {
        public static readonly Color Transparent = Color.FromArgb(0, 255, 255, 255);
        public static readonly Color Black = Color.FromArgb(255, 0, 0, 0);
    }

    public class SolidColorBrush {
        public Color Color;

        public SolidColorBrush(Color color) {
            Color = color;
        }
    }

    public class Transform {
    }

    public class ScaleTransform : Transform {
        public double ScaleX { get; set; } = 1;
        public double ScaleY { get; set; } = 1;
        public double CenterX, CenterY;
    }

    public class ImageSource : DependencyObject {
    }

    public enum MediaElementState { Stopped, Playing }
}
