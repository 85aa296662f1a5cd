/*
 * Lets XAML cap how many characters can be typed into an editable Telerik RadComboBox. Setting the
 * attached MaxLength value queues work on the combo's dispatcher. That work finds the template
 * part named PART_EditableTextBox and copies the value onto its TextBox.MaxLength.
 */
#region Imports using directives

using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;

using Telerik.Windows.Controls;
using ResourceTimePlanner.Model;
using System.Windows.Threading;

#endregion

namespace ResourceTimePlanner.Ctrl
{
    public class CEditableComboBox
    {
        public static readonly DependencyProperty MaxLengthProperty =
                     DependencyProperty.RegisterAttached("MaxLength",
                     typeof(int),
                     typeof(CEditableComboBox),
                     new PropertyMetadata(OnMaxLengthChanged));

        public static int GetMaxLength(DependencyObject obj)
        {
            return (int)obj.GetValue(MaxLengthProperty);
        }

        public static void SetMaxLength(DependencyObject obj, int value)
        {
            obj.SetValue(MaxLengthProperty, value);
        }

        private static void OnMaxLengthChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            RadComboBox combo = obj as RadComboBox;

            // Any element that is not a RadComboBox is ignored, so the attached value has no
            // effect there.
            if (combo == null)
                return;

            // Queued rather than run inline so the control template can be applied first; if the
            // combo still has no visual children when this runs, the value is dropped and not
            // retried.
            combo.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (VisualTreeHelper.GetChildrenCount(combo) == 0)
                    return;

                // The template part is looked up by name from the combo's first visual child, the
                // template root.
                FrameworkElement grid = VisualTreeHelper.GetChild(combo, 0) as FrameworkElement;

                PickerTextBox tb = (PickerTextBox)grid.FindName("PART_EditableTextBox");

                if (tb != null)
                    tb.SetValue(TextBox.MaxLengthProperty, e.NewValue);
            }));
        }
    }
}
