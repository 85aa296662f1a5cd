/*
 * Names the four license kinds; license files store each one as its integer value, 0 to 3.
 */
using System;

namespace LicenseXmlHandler
{
    public abstract class ACLicDefinitions
    {
        public enum enType : int
        {
            Span = 0,
            Runs,
            Restricted,
            UnRestricted
        }
    }
}
