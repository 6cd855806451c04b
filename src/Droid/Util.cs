/*
 * Builds labelled log text from the current connection settings in Constants. Each LogTitle method
 * puts a label before a value and a trailing space after it, each LogGet method passes the
 * matching Constants field into it, and LogGetAppState joins those five lines under a header.
 */
using System;

namespace PatientPortalMobileApp.Droid {
	public class Util {

		/// <summary>
		/// A null argument yields just the label and the trailing space, because C# string
		/// concatenation treats null as empty.
		/// </summary>
		public static String LogTitleSyncProtocol(String SyncProtocol) {
			return "Method Name: " + SyncProtocol + " ";
		}

		public static String LogTitleSyncDomain(String SyncDomain) {
			return "Domain: " + SyncDomain + " ";
		}

		public static String LogTitleSyncContext(String SyncContext) {
			return  "Context Path: " + SyncContext + " ";
		}

		public static String LogTitleSyncPath(String SyncPath) {
			return "Service Path: " + SyncPath + " ";
		}

		public static String LogTitleIntakeFormsPath(String IntakeFormsPath) {
			return  "IntakeForms Path  : " + IntakeFormsPath + " ";
		}

		public static String LogGetSyncProtocol() {
			return LogTitleSyncProtocol(Constants.SyncProtocol);
		}

		public static String LogGetSyncDomain() {
			return LogTitleSyncDomain(Constants.SyncDomain);
		}

		public static String LogGetSyncContext() {
			return LogTitleSyncContext(Constants.SyncContext);
		}

		public static String LogGetSyncPath() {
			return LogTitleSyncPath(Constants.SyncPath);
		}

		public static String LogGetIntakeFormsPath() {
			return LogTitleIntakeFormsPath(Constants.IntakeFormsPath);
		}

		public static String LogGetAppState() {
			char newLine = '\n';
			// Lines are joined with a newline character, but none is added after the intake-forms
			// line, so the asterisk row follows it directly on the same line and the text ends
			// with one newline.
			return "============ App State =============" + newLine + LogGetSyncProtocol() + newLine+ LogGetSyncDomain() + newLine+ LogGetSyncContext() + newLine +
				LogGetSyncPath() + newLine + LogGetIntakeFormsPath() + "*******************" + newLine;
		}

		static Util() {
		}
	}
}
