/*
 * Wraps three buttons (cancel, save, and save-and-close) into one reusable control whose styles
 * and enabled states are set through dependency properties and whose clicks come out as bubbling
 * routed events. Each property's change callback pushes the new value straight onto the matching
 * named child button, so the buttons themselves hold the effective state. Each click handler turns
 * a button's Click into the control's own routed event, so a hosting view can handle
 * ButtonSaveClick, ButtonSaveAndCloseClick or ButtonCancelClick without reaching into the child
 * buttons.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace ResourceTimePlanner.Ctrl.UserControls
{
    /// <summary>
    /// Interaktionslogik für CSaveAndCloseControls.xaml
    /// </summary>
    public partial class CSaveAndCloseControls : UserControl
    {
        #region DependencyProperties
        /// <summary>
        /// Styles default to null, and a change callback runs only when the value differs from the
        /// current one, so a button keeps its own style until one of these properties is first
        /// assigned.
        /// </summary>
        public static readonly DependencyProperty CloseButtonStyleProperty =
           DependencyProperty.Register("CloseButtonStyle", typeof(Style), typeof(CSaveAndCloseControls),
               new PropertyMetadata(null, CloseButtonStyleChanged));

        public static readonly DependencyProperty SaveButtonStyleProperty =
           DependencyProperty.Register("SaveButtonStyle", typeof(Style), typeof(CSaveAndCloseControls),
               new PropertyMetadata(null, SaveButtonStyleChanged));

        /// <summary>
        /// The CLR wrappers only forward to GetValue and SetValue; bindings and styles bypass them,
        /// so any reaction to a change must live in the change callbacks.
        /// </summary>
        public Style CloseButtonStyle
        {
            get { return (Style)GetValue(CloseButtonStyleProperty); }
            set { SetValue(CloseButtonStyleProperty, value); }
        }

        public Style SaveButtonStyle
        {
            get { return (Style)GetValue(SaveButtonStyleProperty); }
            set { SetValue(SaveButtonStyleProperty, value); }
        }

        public static readonly DependencyProperty SaveAndCloseStyleProperty =
           DependencyProperty.Register("SaveAndCloseStyle", typeof(Style), typeof(CSaveAndCloseControls),
               new PropertyMetadata(null, SaveAndCloseStyleChanged));

        public Style SaveAndCloseStyle
        {
            get { return (Style)GetValue(SaveAndCloseStyleProperty); }
            set { SetValue(SaveAndCloseStyleProperty, value); }
        }

        /// <summary>
        /// The enabled flags default to true. Because a callback fires only on an actual change,
        /// setting true while the value is still the default leaves the button's IsEnabled
        /// untouched; only false, or a later change back to true, reaches the button.
        /// </summary>
        public static readonly DependencyProperty IsEnabledSaveProperty =
            DependencyProperty.Register("IsEnabledSave", typeof(bool), typeof(CSaveAndCloseControls),
                new PropertyMetadata(true, IsEnabledSaveChanged));

        public static readonly DependencyProperty IsEnabledSaveAndCloseProperty =
            DependencyProperty.Register("IsEnabledSaveAndClose", typeof(bool), typeof(CSaveAndCloseControls),
                new PropertyMetadata(true, IsEnabledSaveAndCloseChanged));

        public static readonly DependencyProperty IsEnabledCloseProperty =
            DependencyProperty.Register("IsEnabledClose", typeof(bool), typeof(CSaveAndCloseControls),
                new PropertyMetadata(true, IsEnabledCloseChanged));

        public bool IsEnabledSave
        {
            get { return (bool)GetValue(IsEnabledSaveProperty); }
            set { SetValue(IsEnabledSaveProperty, value); }
        }

        public bool IsEnabledSaveAndClose
        {
            get { return (bool)GetValue(IsEnabledSaveAndCloseProperty); }
            set { SetValue(IsEnabledSaveAndCloseProperty, value); }
        }

        public bool IsEnabledClose
        {
            get { return (bool)GetValue(IsEnabledCloseProperty); }
            set { SetValue(IsEnabledCloseProperty, value); }
        }
        #endregion

        #region DependencyProperties Eventhandler
        /// <summary>
        /// Maps CloseButtonStyle onto buttonCancel. The style is cleared first, so assigning null
        /// leaves the button with no explicit style rather than the previous one: Style A, then
        /// null, ends with no style set.
        /// </summary>
        private static void CloseButtonStyleChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            var control = (CSaveAndCloseControls)source;
            control.buttonCancel.Style = null;
            
            if (args.NewValue is Style)
            {
                control.buttonCancel.Style = args.NewValue as Style;
            }
        }

        /// <summary>
        /// Same clear-then-assign pattern, applied to buttonSave.
        /// </summary>
        private static void SaveButtonStyleChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            var control = (CSaveAndCloseControls)source;
            control.buttonSave.Style = null;

            if (args.NewValue is Style)
            {
                control.buttonSave.Style = args.NewValue as Style;
            }
        }

        /// <summary>
        /// Same clear-then-assign pattern, applied to buttonSaveAndClose.
        /// </summary>
        private static void SaveAndCloseStyleChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            var control = (CSaveAndCloseControls)source;
            control.buttonSaveAndClose.Style = null;

            if (args.NewValue is Style)
            {
                control.buttonSaveAndClose.Style = args.NewValue as Style;
            }
        }

        /// <summary>
        /// The is-bool check guards the unboxing cast; because the property is registered as bool,
        /// the button mirrors the property value.
        /// </summary>
        private static void IsEnabledSaveChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            var control = (CSaveAndCloseControls)source;
            if (args.NewValue is bool)
            {
                control.buttonSave.IsEnabled = (bool)args.NewValue;
            }
        }
        private static void IsEnabledSaveAndCloseChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            var control = (CSaveAndCloseControls)source;
            if (args.NewValue is bool)
            {
                control.buttonSaveAndClose.IsEnabled = (bool)args.NewValue;
            }
        }

        private static void IsEnabledCloseChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            var control = (CSaveAndCloseControls)source;
            if (args.NewValue is bool)
            {
                control.buttonCancel.IsEnabled = (bool)args.NewValue;
            }
        }
        #endregion

        public CSaveAndCloseControls()
        {
            this.InitializeComponent();
        }

        #region Routed Events
        /// <summary>
        /// Bubble routing lets the event travel from this control up through its ancestors, so a
        /// containing element can subscribe once for every instance it hosts.
        /// </summary>
        public static readonly RoutedEvent ButtonCancelClickEvent =
            EventManager.RegisterRoutedEvent("ButtonCancelClick",
                RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CSaveAndCloseControls));

        /// <summary>
        /// The custom add and remove store subscriptions in the element's routed-event handler
        /// table rather than in a delegate field, which is what lets RaiseEvent reach them.
        /// </summary>
        public event RoutedEventHandler ButtonCancelClick
        {
            add { AddHandler(ButtonCancelClickEvent, value); }
            remove { RemoveHandler(ButtonCancelClickEvent, value); }
        }

        public static readonly RoutedEvent ButtonSaveAndCloseClickEvent =
            EventManager.RegisterRoutedEvent("ButtonSaveAndCloseClick",
                RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CSaveAndCloseControls));

        public event RoutedEventHandler ButtonSaveAndCloseClick
        {
            add { AddHandler(ButtonSaveAndCloseClickEvent, value); }
            remove { RemoveHandler(ButtonSaveAndCloseClickEvent, value); }
        }

        public static readonly RoutedEvent ButtonSaveClickEvent =
            EventManager.RegisterRoutedEvent("ButtonSaveClick",
                RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CSaveAndCloseControls));

        public event RoutedEventHandler ButtonSaveClick
        {
            add { AddHandler(ButtonSaveClickEvent, value); }
            remove { RemoveHandler(ButtonSaveClickEvent, value); }
        }

        #endregion

        #region Callbacks
        /// <summary>
        /// Pointing DataContext at the control itself makes bindings in its content resolve against
        /// these dependency properties; this replaces any DataContext inherited from the host, and
        /// takes effect only once the control has loaded.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.DataContext = this;
        }

        /// <summary>
        /// The event is raised from this control rather than from the button, so outside handlers
        /// see the CSaveAndCloseControls instance as Source.
        /// </summary>
        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseEvent(new RoutedEventArgs(ButtonCancelClickEvent));
        }

        /// <summary>
        /// Raises the same cancel event as buttonCancel_Click, so subscribers get one
        /// ButtonCancelClick per invocation whichever of the two handlers runs.
        /// </summary>
        private void buttonCancel_Click_1(object sender, RoutedEventArgs e)
        {
            this.RaiseEvent(new RoutedEventArgs(ButtonCancelClickEvent));
        }

        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseEvent(new RoutedEventArgs(ButtonSaveClickEvent));
        }

        private void buttonSaveAndClose_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseEvent(new RoutedEventArgs(ButtonSaveAndCloseClickEvent));
        }
        #endregion
    }
}
