// Working replacement for the maker's utility library (Utils.WPF): visual tree searches, written from
// this program's callers. Not the maker's code.
using System;
using System.Windows;
using System.Windows.Media;

namespace Utils.WPF
{
    public static class ACVisualTreeHelper
    {
        /// <summary>
        /// The element itself or its nearest visual ancestor of type T; null when there is none.
        /// </summary>
        public static T FindAnchestor<T>(DependencyObject current) where T : DependencyObject
        {
            while (current != null && !(current is T))
            {
                current = current is Visual ? VisualTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current);
            }
            return current as T;
        }

        /// <summary>
        /// The first visual descendant (depth first, the element included) of the given type and,
        /// unless strName is empty, the given name; null when there is none.
        /// </summary>
        public static Visual GetDescendantByType(Visual element, Type type, string strName)
        {
            if (element == null)
            {
                return null;
            }
            FrameworkElement frameworkElement = element as FrameworkElement;
            if (type.IsInstanceOfType(element) && (string.IsNullOrEmpty(strName) || (frameworkElement != null && frameworkElement.Name == strName)))
            {
                return element;
            }
            if (frameworkElement != null)
            {
                frameworkElement.ApplyTemplate();
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                Visual found = GetDescendantByType(VisualTreeHelper.GetChild(element, i) as Visual, type, strName);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
