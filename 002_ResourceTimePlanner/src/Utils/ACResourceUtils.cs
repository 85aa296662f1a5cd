/*
 * Maps enum values and names to display resources. It gives localized state, section, weekday and
 * note-state texts from the project's resource file, note flag images looked up in the
 * application's resources, and Telerik theme objects chosen by name. Each method is a separate
 * static lookup with its own fallback, and none of them share state.
 */
using System;

using System.Windows;
using ResourceTimePlanner.Model;
using Telerik.Windows.Controls;

namespace ResourceTimePlanner.Utils
{
    public abstract class ACResourceUtils
    {

        /// <summary>
        /// Proposal, Contract and Planning each get their own text; any other value returns an
        /// empty string.
        /// </summary>
        public static String GetStateString(enDisplayStates state)
        {
            string strResult = String.Empty;
            if (state.Equals(enDisplayStates.Proposal))
            {
                strResult = ResourceTimePlanner.Properties.Resources.TaskStateProposal;
            }
            else if (state.Equals(enDisplayStates.Contract))
            {
                strResult = ResourceTimePlanner.Properties.Resources.TaskStateContract;
            }
            else if (state.Equals(enDisplayStates.Planning))
            {
                strResult = ResourceTimePlanner.Properties.Resources.TaskStatePlanning;
            }
            return strResult;
        }

        /// <summary>
        /// Proposal gets the proposal name, while Contract and Planning both return the contract
        /// name; any other value returns an empty string.
        /// </summary>
        public static String GetSectionNameByState(enDisplayStates state)
        {
            string strResult = String.Empty;
            if (state.Equals(enDisplayStates.Proposal))
            {
                strResult = ResourceTimePlanner.Properties.Resources.ProposalStateName;
            }
            else if (state.Equals(enDisplayStates.Contract))
            {
                strResult = ResourceTimePlanner.Properties.Resources.ContractStateName;
            }
            else if (state.Equals(enDisplayStates.Planning))
            {
                strResult = ResourceTimePlanner.Properties.Resources.ContractStateName;
            }
            return strResult;
        }

        /// <summary>
        /// All seven days are covered, so the empty string only comes back for a value outside
        /// DayOfWeek's defined range.
        /// </summary>
        public static String GetDatyOfWeekString(DayOfWeek day)
        {
            string strResult = String.Empty;
            if (day.Equals(DayOfWeek.Monday))
            {
                strResult = ResourceTimePlanner.Properties.Resources.DayMonday;
            }
            else if (day.Equals(DayOfWeek.Tuesday))
            {
                strResult = ResourceTimePlanner.Properties.Resources.DayTuesday;
            }
            else if (day.Equals(DayOfWeek.Wednesday))
            {
                strResult = ResourceTimePlanner.Properties.Resources.DayWednesday;
            }
            else if (day.Equals(DayOfWeek.Thursday))
            {
                strResult = ResourceTimePlanner.Properties.Resources.DayThursday;
            }
            else if (day.Equals(DayOfWeek.Friday))
            {
                strResult = ResourceTimePlanner.Properties.Resources.DayFriday;
            }
            else if (day.Equals(DayOfWeek.Saturday))
            {
                strResult = ResourceTimePlanner.Properties.Resources.DaySaturday;
            }
            else if (day.Equals(DayOfWeek.Sunday))
            {
                strResult = ResourceTimePlanner.Properties.Resources.DaySunday;
            }
            return strResult;
        }

        /// <summary>
        /// Returns an image path: the green flag pack URI by default, or the string stored under
        /// the state's resource key.
        /// </summary>
        public static String GetImageForNoteState(enNoteState state)
        {
            string strResult = "/ResourceTimePlanner;component/img/Flag_Green.png";
            string strDefault = strResult;

            string strResourceIdentifier = "";

            // A state that is not listed leaves the key empty, so the green default is returned
            // without a lookup.
            switch (state)
            {
                case enNoteState.Green:
                    strResourceIdentifier = "Flag_Green_ResPath";
                    break;
                case enNoteState.Yellow:
                    strResourceIdentifier = "Flag_Yellow_ResPath";
                    break;
                case enNoteState.Purple:
                    strResourceIdentifier = "Flag_Purple_ResPath";
                    break;
                case enNoteState.Blue:
                    strResourceIdentifier = "Flag_Blue_ResPath";
                    break;
                case enNoteState.Red:
                    strResourceIdentifier = "Flag_Red_ResPath";
                    break;
            }

            if (!String.IsNullOrEmpty(strResourceIdentifier))
            {
                try
                {
                    // TryFindResource returns null for an unknown key, so such a key yields null
                    // rather than the default. The default comes back only when the lookup or the
                    // string cast throws, for example for a resource that is not a string.
                    strResult = (string)Application.Current.TryFindResource(strResourceIdentifier);
                }
                catch (Exception)
                {
                    strResult = strDefault;
                }
            }
            return strResult;
        }


        /// <summary>
        /// Returns the resource object itself, such as an image defined in the application's
        /// resources, rather than a path.
        /// </summary>
        public static object GetImageResForNoteState(enNoteState state)
        {
            // The red key is the starting value, so a state that is not listed falls back to the
            // red flag resource.
            string strResourceIdentifier = "Flag_Red";

            switch (state)
            {
                case enNoteState.Green:
                    strResourceIdentifier = "Flag_Green";
                    break;
                case enNoteState.Yellow:
                    strResourceIdentifier = "Flag_Yellow";
                    break;
                case enNoteState.Purple:
                    strResourceIdentifier = "Flag_Purple";
                    break;
                case enNoteState.Blue:
                    strResourceIdentifier = "Flag_Blue";
                    break;
                case enNoteState.Red:
                    strResourceIdentifier = "Flag_Red";
                    break;
            }

            // The key is never empty at this point, so a lookup always happens; null comes back
            // when the key is not found or the lookup throws.
            if (!String.IsNullOrEmpty(strResourceIdentifier))
            {
                try
                {
                    object res = Application.Current.TryFindResource(strResourceIdentifier);
                    return res;
                }
                catch (Exception)
                {   
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// The red text is the starting value, so a state that is not listed gets the red label.
        /// </summary>
        public static String GetNoteStateString(enNoteState state)
        {
            string strResult = ResourceTimePlanner.Properties.Resources.NoteStateRed;
            string strDefault = strResult;

            switch (state)
            {
                case enNoteState.Green:
                    strResult = ResourceTimePlanner.Properties.Resources.NoteStateGreen;
                    break;
                case enNoteState.Yellow:
                    strResult = ResourceTimePlanner.Properties.Resources.NoteStateYellow;
                    break;
                case enNoteState.Purple:
                    strResult = ResourceTimePlanner.Properties.Resources.NoteStatePurple;
                    break;
                case enNoteState.Blue:
                    strResult = ResourceTimePlanner.Properties.Resources.NoteStateBlue;
                    break;
                case enNoteState.Red:
                    strResult = ResourceTimePlanner.Properties.Resources.NoteStateRed;
                    break;
            }

            return strResult;
        }


        /// <summary>
        /// Matches exact, case-sensitive names; a null or unknown name returns null, so callers
        /// must handle having no theme.
        /// </summary>
        public static Theme GetThemeForName(string strThemeName)
        {
            Theme resTheme = null;

            switch (strThemeName)
            {
                case "Office_Blue":
                {
                    resTheme = new Office_BlueTheme();
                    break;
                }
                case "Office_Black":
                {
                    resTheme = new Office_BlackTheme();
                    break;
                }
                case "Office_Silver":
                {
                    resTheme = new Office_SilverTheme();
                    break;
                }
                case "Summer":
                {
                    resTheme = new SummerTheme();
                    break;
                }
                case "Vista":
                {
                    resTheme = new VistaTheme();
                    break;
                }
                case "Windows7":
                {
                    resTheme = new Windows7Theme();
                    break;
                }
            }
            return resTheme;
        }
    }
}
