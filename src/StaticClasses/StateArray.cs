using System.Linq;

namespace PatientPortalMobileApp.StaticClasses
{
    /// <summary>
    /// One US state, as the state picker lists it.
    /// </summary>
    public class US_State
    {
        public string Name { get; set; }
        public string Abbreviations { get; set; }

        // The list caches its rows as XML, which needs this constructor.
        public US_State() { }

        public US_State(string abbreviations, string name)
        {
            Abbreviations = abbreviations;
            Name = name;
        }
    }

    /// <summary>
    /// The built-in table of US states.
    /// </summary>
    public static class StateArray
    {
        static readonly US_State[] states =
        {
            new US_State("AL", "Alabama"), new US_State("AK", "Alaska"), new US_State("AZ", "Arizona"),
            new US_State("AR", "Arkansas"), new US_State("CA", "California"), new US_State("CO", "Colorado"),
            new US_State("CT", "Connecticut"), new US_State("DE", "Delaware"), new US_State("DC", "District Of Columbia"),
            new US_State("FL", "Florida"), new US_State("GA", "Georgia"), new US_State("HI", "Hawaii"),
            new US_State("ID", "Idaho"), new US_State("IL", "Illinois"), new US_State("IN", "Indiana"),
            new US_State("IA", "Iowa"), new US_State("KS", "Kansas"), new US_State("KY", "Kentucky"),
            new US_State("LA", "Louisiana"), new US_State("ME", "Maine"), new US_State("MD", "Maryland"),
            new US_State("MA", "Massachusetts"), new US_State("MI", "Michigan"), new US_State("MN", "Minnesota"),
            new US_State("MS", "Mississippi"), new US_State("MO", "Missouri"), new US_State("MT", "Montana"),
            new US_State("NE", "Nebraska"), new US_State("NV", "Nevada"), new US_State("NH", "New Hampshire"),
            new US_State("NJ", "New Jersey"), new US_State("NM", "New Mexico"), new US_State("NY", "New York"),
            new US_State("NC", "North Carolina"), new US_State("ND", "North Dakota"), new US_State("OH", "Ohio"),
            new US_State("OK", "Oklahoma"), new US_State("OR", "Oregon"), new US_State("PA", "Pennsylvania"),
            new US_State("RI", "Rhode Island"), new US_State("SC", "South Carolina"), new US_State("SD", "South Dakota"),
            new US_State("TN", "Tennessee"), new US_State("TX", "Texas"), new US_State("UT", "Utah"),
            new US_State("VT", "Vermont"), new US_State("VA", "Virginia"), new US_State("WA", "Washington"),
            new US_State("WV", "West Virginia"), new US_State("WI", "Wisconsin"), new US_State("WY", "Wyoming")
        };

        /// <summary>
        /// The states whose name or abbreviation contains the search text, ignoring case; all of
        /// them for an empty search.
        /// </summary>
        public static US_State[] SearchStates(string search)
        {
            search = (search ?? "").Trim().ToUpperInvariant();
            return states.Where(s => s.Name.ToUpperInvariant().Contains(search) || s.Abbreviations.Contains(search)).ToArray();
        }

        /// <summary>
        /// The name of the state with this abbreviation, or null when there is none.
        /// </summary>
        public static string GetNameOfAbbreviations(string abbreviation)
        {
            return states.FirstOrDefault(s => s.Abbreviations.EqualsIgnoreCase(abbreviation))?.Name;
        }
    }
}
