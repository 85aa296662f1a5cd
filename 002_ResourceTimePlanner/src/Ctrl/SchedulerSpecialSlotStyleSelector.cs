using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Calendar;
using ResourceTimePlanner.Model;


namespace ResourceTimePlanner.Ctrl
{
    /// <summary>
    /// Functionality to show generate styles for appointment items.
    /// </summary>
    public class SchedulerSpecialSlotStyleSelector : ScheduleViewStyleSelector
    {
        private Style m_readOnlyStyle;

        private Style m_HolidayStyle;

        private Style m_ReadOnlyHolidayStyle;


        /// <summary>
        /// Gets or sets the read-only style.
        /// </summary>
        /// <value>The read-only style.</value>
        public Style ReadOnlyStyle
        {
            get { return m_readOnlyStyle; }
            set { m_readOnlyStyle = value; }
        }


        /// <summary>
        /// Gets or sets the holiday style.
        /// </summary>
        /// <value>The holiday style.</value>
        public Style HolidayStyle
        {
            get { return m_HolidayStyle; }
            set { m_HolidayStyle = value; }
        }
                

        /// <summary>
        /// Gets or sets the read-only holiday style.
        /// </summary>
        /// <value>The read-only holiday style.</value>
        public Style ReadOnlyHolidayStyle
        {
            get { return m_ReadOnlyHolidayStyle; }
            set { m_ReadOnlyHolidayStyle = value; }
        }

        /// <summary>
        /// Applies the specific style based on the item's type.
        /// </summary>
        /// <param name="item">The item to calculate style for.</param>
        /// <param name="container">Container for item.</param>
        /// <param name="activeViewDefinition">Active view definition.</param>
        public override Style SelectStyle(
            object item,
            DependencyObject container,
            ViewDefinitionBase activeViewDefinition)
        {
            // Anything that is not a FrameworkElement falls back to the base style, so a slot
            // style is only applied to rendered elements.
            FrameworkElement element = container as FrameworkElement;
            if (element == null)
            {
                return base.SelectStyle(item, container, activeViewDefinition);
            }

            CSchedulerSlot slot;

            // Slots of any other type keep the base style; only CSchedulerSlot carries the holiday
            // and read-only flags.
            if (item is CSchedulerSlot)
            {
                slot = (CSchedulerSlot)item;
            }
            else
            {
                return base.SelectStyle(item, container, activeViewDefinition);
            }

            // The combined case is tested first so a slot that is both holiday and read-only gets
            // its own style rather than one of the single-flag styles.
            if (slot.IsHoliday && slot.IsReadOnly)
            {
                return ReadOnlyHolidayStyle;
            }
            if (slot.IsHoliday && !slot.IsReadOnly)
            {
                return HolidayStyle;
            }
            // Each branch returns the property as set; an unset style is returned as null rather
            // than falling back to the base style.
            if (!slot.IsHoliday && slot.IsReadOnly)
            {
                return ReadOnlyStyle; 
            }

            // Slots with neither flag keep the default look.
            return base.SelectStyle(item, container, activeViewDefinition);
        }
    }
}
