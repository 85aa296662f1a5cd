/*
 * Turns one or more bound values into a boolean that is true only when every value is an entity
 * collection of one of five model association types and holds no items. Convert handles the edge
 * cases of the value array and hands each value to IsEmptyCollection, which tests the known
 * collection types one after another. ConvertBack goes the other way and splits a single number
 * into two parts.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace ResourceTimePlanner.Ctrl
{
    public class CEmptyHrAssocConverter  : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // An empty binding list, or a first value the binding has not yet set, counts as not
            // empty.
            if (values.Length == 0)
                return false;
            if (DependencyProperty.UnsetValue.Equals(values[0]))
                return false;
            if (values.Length == 1)
            {
                return IsEmptyCollection(values[0]);
            }
            else
            {
                // With several values the result is true only if all of them are empty; for
                // example, an empty project collection next to a null value gives false.
                foreach (object val in values)
                {
                    if (!IsEmptyCollection(val))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Each known type is tested in turn and reports true only when its Count is zero; null and
        /// any other type, including other kinds of collection, fall through to false.
        /// </summary>
        protected bool IsEmptyCollection(object objCol)
        {
            if (objCol is System.Data.Objects.DataClasses.EntityCollection<ResourceTimePlanner.Model.tbl_HumanTaskAssoc>)
            {
                var collection = objCol as System.Data.Objects.DataClasses.EntityCollection<ResourceTimePlanner.Model.tbl_HumanTaskAssoc>;
                if (collection.Count == 0)
                    return true;
                else
                    return false;
            }
            if (objCol is System.Data.Objects.DataClasses.EntityCollection<ResourceTimePlanner.Model.tbl_ShiftAssignments>)
            {
                var collection = objCol as System.Data.Objects.DataClasses.EntityCollection<ResourceTimePlanner.Model.tbl_ShiftAssignments>;
                if (collection.Count == 0)
                    return true;
                else
                    return false;
            }
            if (objCol is System.Data.Objects.DataClasses.EntityCollection<ResourceTimePlanner.Model.tbl_TaskNotes>)
            {
                var collection = objCol as System.Data.Objects.DataClasses.EntityCollection<ResourceTimePlanner.Model.tbl_TaskNotes>;
                if (collection.Count == 0)
                    return true;
                else
                    return false;
            }
            if (objCol is System.Data.Objects.DataClasses.EntityCollection<ResourceTimePlanner.Model.tbl_Project>)
            {
                var collection = objCol as System.Data.Objects.DataClasses.EntityCollection<ResourceTimePlanner.Model.tbl_Project>;
                if (collection.Count == 0)
                    return true;
                else
                    return false;
            }
            if (objCol is System.Data.Objects.DataClasses.EntityCollection<ResourceTimePlanner.Model.tbl_UserMapping>)
            {
                var collection = objCol as System.Data.Objects.DataClasses.EntityCollection<ResourceTimePlanner.Model.tbl_UserMapping>;
                if (collection.Count == 0)
                    return true;
                else
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Splits the value into its quotient and remainder by 24, so 50 yields 2 and 2; a value
        /// that System.Convert.ToInt32 rejects makes the whole result null.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                object[] convertedObjects = new object[2];
                int iMinutes = System.Convert.ToInt32(value);
                int iDays = iMinutes / 24;
                int iHours = iMinutes - iDays * 24;
                convertedObjects[0] = iDays;
                convertedObjects[1] = iHours;
                return convertedObjects;
            }
            catch (Exception)
            {                
                return null;   
            }
        }
    }
}
