/*
 * Holds the label strings for the home page tiles as static fields, so an instance carries no
 * data.
 */
namespace PatientPortalMobileApp.StaticClasses
{
    public class HomePageTilesNames
    {
        public HomePageTilesNames()
        {
        }

        /// <summary>
        /// Ticker, Finance and Settings are not readonly, so code can reassign those labels at
        /// runtime; the rest are fixed after type initialisation.
        /// </summary>
        public static string TickerTileText = "Ticker";
        public static readonly string AppointmentsTileText = "Appointments";
        public static readonly string MessageTileText = "Message";
        public static readonly string ProfileTileText = "Profile";
        public static readonly string InsuranceTileText = "Insurance";
        public static readonly string RecordsTileText = "Records";
        public static string FinanceTileText = "Finance";
        public static readonly string DocumentsTileText = "Documents";
        public static string SettingsTileText = "Settings";
        public static readonly string LogoutTileText = "Logout";
    }
}
