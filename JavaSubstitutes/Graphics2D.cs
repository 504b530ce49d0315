/*
 * Graphics subclass whose Dispose method has an empty body.
 */
using System.Windows.Controls;

namespace JavaSubstitutes {
    public class Graphics2D : Graphics {
        public void Dispose() {
        }
    }
}
