/*
 * Static connection settings for the sync service, in four groups of protocol, domain, context and
 * intake-forms path: an unsuffixed set plus Dev, Local and Local2 variants. Util's logging helpers
 * read the unsuffixed set.
 */
using System;

namespace PatientPortalMobileApp.Droid {
	public class Constants {
		/// <summary>
		/// These fields are public static and not readonly, so any code can reassign them at
		/// runtime; Util reports whatever values are current when called.
		/// </summary>
		public static String SyncProtocol = "https";
		public static String SyncDomain = "portal-dev.example";
		public static String SyncContext = "mobapp-lightweight";
		public static String IntakeFormsPath = "/Uploads/Dev/";
		public static String SyncPath = "/ws/";

		public static String SyncProtocolDev = "https";
		public static String SyncDomainDev = "portal-dev.example";
		public static String SyncContextDev = "mobapp-lightweight";
		public static String IntakeFormsPathDev = "/Uploads/Dev/";

		public static String SyncProtocolLocal = "http";
		public static String SyncDomainLocal = "10.1.90.190:8080";
		public static String SyncContextLocal = "Patient_Portal_WS";
		public static String IntakeFormsPathLocal = "/Uploads/Local/";

		public static String SyncProtocolLocal2 = "https";
		public static String SyncDomainLocal2 = "portal-dev.example";
		public static String SyncContextLocal2 = "mobapp-lightweight";
		public static String IntakeFormsPathLocal2 = "/Uploads/Local/";

		public static String SyncPath2 = "/ws/";
	}
}
