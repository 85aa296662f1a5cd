using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Media;

namespace ResourceTimePlanner.Model
{
    /// <summary>
    /// Colours offered by the colour pickers: the base palette less the colours departments and
    /// shifts already have, the department colours in use, and the employee text colours. The
    /// colours are stored as "#RRGGBB" strings, so they are compared without alpha.
    /// </summary>
    public class CColorManager
    {
        #region Fields
        // No black: the pickers take black as "no colour chosen".
        protected static readonly string[] s_astrBaseColors =
        {
            "#FF0000", "#FF8000", "#FFC000", "#FFFF00", "#C0FF00", "#80FF00", "#00FF00", "#00FF80",
            "#00FFFF", "#0080FF", "#0000FF", "#8000FF", "#FF00FF", "#FF0080", "#C00000", "#C06000",
            "#C0C000", "#60C000", "#00C000", "#00C060", "#00C0C0", "#0060C0", "#0000C0", "#6000C0",
            "#C000C0", "#C00060", "#FF8080", "#FFC080", "#FFFF80", "#80FF80", "#80FFFF", "#8080FF",
            "#FF80FF", "#C0C0C0", "#808080", "#804000"
        };

        protected static readonly string[] s_astrTextColors =
        {
            "#000000", "#404040", "#800000", "#804000", "#808000", "#008000", "#008080", "#000080",
            "#800080", "#C00000", "#0000C0", "#FFFFFF"
        };
        #endregion

        #region Methods
        /// <summary>
        /// The base palette; without bIncludeUsed, less the colours of the departments and shifts.
        /// On a database error the whole palette is returned.
        /// </summary>
        public List<Color> GetAvailableColors(bool bIncludeUsed)
        {
            List<Color> liColors = ToColors(s_astrBaseColors);
            if (bIncludeUsed)
                return liColors;

            try
            {
                List<string> liUsed = App.DBEntities.tbl_Departments.Select(d => d.D_Color).ToList();
                liUsed.AddRange(App.DBEntities.tbl_Shifts.Select(s => s.SH_Color));
                List<Color> liUsedColors = ToColors(liUsed);
                return liColors.Where(c => !liUsedColors.Any(u => SameRgb(c, u))).ToList();
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return liColors;
            }
        }

        /// <summary>
        /// The distinct colours the departments have; empty on a database error.
        /// </summary>
        public List<Color> GetDepartmentColorsInUse()
        {
            try
            {
                return ToColors(App.DBEntities.tbl_Departments.Select(d => d.D_Color).ToList()).Distinct().ToList();
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return new List<Color>();
            }
        }

        /// <summary>
        /// The colours offered for an employee's name.
        /// </summary>
        public List<Color> GetEmployeeTextColors()
        {
            return ToColors(s_astrTextColors);
        }

        /// <summary>
        /// Converts colour strings; empty or invalid ones are left out.
        /// </summary>
        protected static List<Color> ToColors(IEnumerable<string> liColors)
        {
            List<Color> liResult = new List<Color>();
            foreach (string strColor in liColors.Where(s => !String.IsNullOrEmpty(s)))
            {
                try
                {
                    liResult.Add((Color)ColorConverter.ConvertFromString(strColor));
                }
                catch (Exception ex)
                {
                    Trace.TraceError(ex.ToString());
                }
            }
            return liResult;
        }

        protected static bool SameRgb(Color c1, Color c2)
        {
            return c1.R == c2.R && c1.G == c2.G && c1.B == c2.B;
        }
        #endregion
    }
}
