/*
 * Reports whether a regular expression finds at least one match in a string, and turns any
 * exception into false.
 */
using System.Data.Entity;
using System.Text.RegularExpressions;
using ResourceTimePlanner.Model;


namespace ResourceTimePlanner.Utils
{
    public abstract class ACInputChecker
    {
        public static bool regex_check(string tocheck, string regex_pattern)
        {
            try
            {
                // The pattern is not anchored, so a match anywhere counts; an invalid or null
                // pattern or input falls through to false.
                Regex regex = new Regex(regex_pattern);
                MatchCollection matches = regex.Matches(tocheck);
                if (matches.Count != 0)
                    return true;
            }
            catch
            {
            }
            return false;
        }

    }
}
