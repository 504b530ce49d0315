/*
 * Removes every child whose exact runtime type is not typeToKeep, so subclasses are removed too.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace JavaSubstitutes {
    public static class UIElementCollectionExtensions {
        public static void RemoveAllButType(this UIElementCollection children, Type typeToKeep) {
            for (int i = 0; i < children.Count; i++) {
                if (children[i].GetType() != typeToKeep) {
                    children.RemoveAt(i);
                    // Stepping back re-checks the element that shifted into slot i.
                    i--;
                }
            }
        }
    }
}
