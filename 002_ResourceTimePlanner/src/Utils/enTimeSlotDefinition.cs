/*
 * Defines the time slot lengths, from a day to a year.
 */
namespace ResourceTimePlanner.Utils
{
    public enum enTimeSlotDefinition { Day, Week, Month, Year };
}
