/*
 * Holds static, assignable one-character strings in the Unicode private use area. FRSyringe shares
 * its code point with FontAwesome.FADownload, so the drawing font decides which picture appears.
 */
namespace PatientPortalMobileApp.StaticClasses
{
    public class FortAwesomeStrings
    {
        public FortAwesomeStrings()
        {
        }

        public static string FRPill = "\uf014";
        public static string FRXRay = "\uf033";
        public static string FRScalpel = "\uf034";
        public static string FRSyringe = "\uf019";
        public static string FRSearch = "\uf00E";
        public static string FRRX = "\uf036";

        public static string CustUserMed = "\uf037";
    }

}
