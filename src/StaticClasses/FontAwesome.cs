/*
 * Holds one-character strings, each a code point in the Unicode private use area. They show as the
 * intended pictures only in a view whose font maps those code points; any other font draws
 * whatever fallback the platform uses for unmapped characters. The fields are public static and
 * not readonly, so an assignment anywhere changes the value seen by every later reader. Several
 * names share one code point, and casing differs between groups, so lookups must use the exact
 * name.
 */
namespace PatientPortalMobileApp.StaticClasses
{
    public static class FontAwesome
    {
        public static string FAMale = "\uf183";
        public static string FACalendar = "\uf073";
        public static string FACalendarNotAvl = "\uf273";
        public static string FAEnvelope = "\uf0e0";
        public static string FATasks = "\uf0ae";
        public static string FAAddressCard = "\uf2bc";
        public static string FACameraRetro = "\uf083";
        public static string FAMedkit = "\uf0fa";
        public static string FAUsers = "\uf0c0";
        /// <summary>
        /// Same value as faExclamationTriangle further down; the two are separate fields, so
        /// assigning one leaves the other unchanged.
        /// </summary>
        public static string FAExclamationTriangle = "\uf071";

        public static string FAExclamationMark = "\uf12a";

        public static string FAArrowUp = "\uf062";
        public static string FAArrowDown = "\uf063";
        public static string FAArrowRight = "\uf061";
        /// <summary>
        /// FANext holds the same character as FARightArrow. FAPrevious matches FALeftArrow but
        /// differs from FAAngleLeft.
        /// </summary>
        public static string FANext = "\uf054";
        public static string FAPrevious = "\uf053";
        public static string FAPlus = "\uf067";
        /// <summary>
        /// FAkey uses a lowercase k, unlike its neighbours, and references must match that
        /// spelling.
        /// </summary>
        public static string FAkey = "\uf084";
        public static string FAPicture = "\uf03e";
        public static string FAClose = "\uf00d";
        public static string FADownload = "\uf019";
        public static string FAPhone = "\uf095";
        /// <summary>
        /// Same code point as FALabs; FAUSD below likewise matches FADollarSign.
        /// </summary>
        public static string FAFlask = "\uf0c3";
        public static string FAUSD = "\uf155";
        public static string FANote = "\uf24a";
        public static string FAPlusSquare = "\uf0fe";
        public static string FAUser = "\uf007";
        public static string FABook = "\uf02d";
        public static string FABirthdayCake = "\uf1fd";
        public static string FALocationPin = "\uf041";
        public static string FAComment = "\uf0e5";
        public static string FASave = "\uf0c7";
        public static string FAPaperClip = "\uf0c6";
        public static string FAUserMd = "\uf0f0";

        /// <summary>
        /// This lowercase-prefixed group sits beside the FA-prefixed names; C# names are
        /// case-sensitive, so faExclamationTriangle and FAExclamationTriangle are two distinct
        /// fields.
        /// </summary>
        public static string faExclamationTriangle = "\uf071";
        public static string faFileExcelO = "\uf1c3";
        public static string faThermometerThreeQuarters="\uf2c8";

        public static string faGlobe="\uf0ac";
        /// <summary>
        /// Same value as FAContract.
        /// </summary>
        public static string faDocument="\uf56c";
        public static string faCircleDownArrow="\uf13a";
        public static string faCircleUpArrow="\uf139";
        public static string faTrash="\uf1f8";


public static string  FALeftArrow="\uf053";
public static string  FARightArrow="\uf054";
public static string  FAMSG="\uf086";
public static string  FAHome="\uf015";
public static string  FAEye="\uf06e";
public static string  FAPencil="\uf040";
public static string  FAPencilSquare="\uf044";
public static string  FASad="\uf119";
public static string  FAArrowRightCircle="\uf18e";
public static string  FAArrowDownCircle="\uf01a";
public static string  FAUserPlus="\uf234";
/// <summary>
/// FAHeartBeat and FAHeartbeat differ only in case and hold the same code point.
/// </summary>
public static string  FAHeartBeat="\uf21e";
public static string  FABuilding="\uf1ad";
public static string  FAContract="\uf56c";
public static string  FAFileAlt = "\uf15c"; 
public static string  FAUserCircle="\uf2bd";
public static string  FASignOutAlt="\uf2f5";
public static string  FAWrench="\uf0ad";
public static string  FAHeartbeat="\uf21e";
public static string  FABriefcase="\uf0b1";
public static string  FACircle="\uf111";
/// <summary>
/// Same code point as FAMedkit.
/// </summary>
public static string  FARecHeathMaint="\uf0fa";
public static string  FARecMedications="\uf484";
public static string  FARecImmunizations="\uf48e";
public static string  FARecAllergies="\uf461";
/// <summary>
/// FAConfirm and FACheck hold the same value.
/// </summary>
public static string  FAConfirm="\uf00c";
public static string  FAInbox="\uf01c";
public static string  FAArchive="\uf187";
public static string  FAPlusCircle="\uf055";
public static string  FADocumentSig="\uf573";
public static string  FAPhoneVolumes="\uf2a0";
public static string  FAAngleLeft="\uf104";
public static string  FACheck="\uf00c";
public static string  FALock="\uf30d";
public static string  FAQuestionSquare="\uf2fd";
public static string  FAMedicalAlt="\uf478";
public static string  FAMedicalHistory="\uf481";
public static string  FABriefcaseMedical="\uf469";
public static string  FADiagnoses="\uf470";
public static string  FAAmbulance="\uf0f9";
public static string  FADatabase="\uf1c0";
/// <summary>
/// Shares its value with FARecImmunizations above.
/// </summary>
public static string  FASyringe="\uf48e";
public static string  FALabs="\uf0c3";
public static string  FAProcedures="\uf487";
public static string  FAXRay="\uf497";
public static string  FAPrescription="\uf572";
public static string  FADollarSign="\uf155";
public static string  FABullhorn="\uf0a1";
/// <summary>
/// Same code point as FASignOutAlt.
/// </summary>
public static string  FASignout="\uf2f5";
public static string  FAVitals="\uf493";
public static string  FAEducation="\uf19d";
public static string  FAPen="\uf304";
public static string  FAIdCard="\uf2c2";
public static string  FAMobile="\uf3ce";
public static string  FARoad="\uf018";
public static string  FAMapMarkerAlt="\uf3c5";
public static string  FAGlobeAmericas="\uf57d";
public static string  FACogs="\uf085";
public static string  FANinja="\uf504";
public static string  FABan="\uf05e";
public static string  FAStopWatch="\uf2f2";
public static string  FAPrescriptionBottle="\uf486";
public static string  FAShock="\uf5c2";
public static string  FAAsthma="\uf5c8";
public static string  FANausea="\uf579";
public static string  FAAnemia="\uf567";
public static string  FAHives="\uf57f";
public static string  FAQuestionCircle="\uf059";
public static string  FACapsules="\uf46b";
public static string  FAAngleDown="\uf107";
public static string  FAStar="\uf005";
public static string  FASex="\uf224";
/// <summary>
/// Same code point as FAIdCard.
/// </summary>
public static string  FASSN="\uf2c2";
public static string  FALanguage="\uf1ab";
public static string  FAAngleRight="\uf105";
public static string  FAAddressBook="\uf2b9";

        public static string FAGoogle = "\uf1a0";

        /// <summary>
        /// Same value as FAUsers.
        /// </summary>
        public static string FAUserGroup = "\uf0c0";

        public static string FAinfo= "\uf129";

    }
}
