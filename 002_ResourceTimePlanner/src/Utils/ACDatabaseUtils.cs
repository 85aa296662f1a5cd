using System;
using System.Data.Objects.DataClasses;
using System.Reflection;
using ResourceTimePlanner.Model;

namespace ResourceTimePlanner.Utils
{
    public abstract class ACDatabaseUtils
    {
        /// <summary>
        /// Copys an existing entity in an other context, meaning that an existing entity will be copied
        /// to another context so it can be saved in the other context 
        /// </summary>
        /// <typeparam name="T">The Type of the entity to copy</typeparam>
        /// <param name="entity">The Reference to the DataBase row that should be copied</param>
        /// <param name="copyKeys">Boolean value that indicates if the EntityKeys should be copied or not</param>
        /// <returns>Reference to the copied entity in the new context</returns>
        public static T CopyEntity<T>(NorlaRixResourceTimePlannerEntities ctx, T entity, bool copyKeys = false) where T : EntityObject
        {
            // Creating the object through the target context attaches it to that context's type,
            // so it can be added and saved there.
            T result = ctx.CreateObject<T>();
            PropertyInfo[] properties = entity.GetType().GetProperties();
            foreach (PropertyInfo prop in properties)
            {
                // Only EDM scalar properties are copied; navigation properties and relations are
                // left unset on the copy.
                object[] attributes = prop.GetCustomAttributes(typeof(EdmScalarPropertyAttribute), false);
                foreach (EdmScalarPropertyAttribute at in attributes)
                {
                    // Keys are skipped by default so the copy gets a new key on insert instead of
                    // clashing with the source row.
                    if (copyKeys || !at.EntityKeyProperty)
                    {
                        // Values are copied by reference, so a byte array property is shared
                        // between source and copy.
                        prop.SetValue(result, prop.GetValue(entity, null), null);
                    }
                }
            }
            return result;
        }
    }
}
