namespace PatientPortalMobileApp.Droid.AppointmentsReference {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.pp.garvalor.com/")]
    public partial class webcalEntry : Common.BaseINotifyViewModel, Telerik.XamarinForms.Input.IAppointment {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private int madeByField;
        
        private bool madeByFieldSpecified;
        
        private System.DateTime calDateField;
        
        private bool calDateFieldSpecified;
        
        private int calTimeField;
        
        private bool calTimeFieldSpecified;
        
        private System.DateTime entryDateField;
        
        private bool entryDateFieldSpecified;
        
        private int durationField;
        
        private bool durationFieldSpecified;
        
        private string noteField;
        
        private int facilityIdField;
        
        private bool facilityIdFieldSpecified;
        
        private int referrerIdField;
        
        private bool referrerIdFieldSpecified;
        
        private string statusField;
        
        private bool checkedInField;
        
        private bool checkedInFieldSpecified;
        
        private int checkedInByField;
        
        private bool checkedInByFieldSpecified;
        
        private bool checkedOutField;
        
        private bool checkedOutFieldSpecified;
        
        private System.DateTime checkedOutDateField;
        
        private bool checkedOutDateFieldSpecified;
        
        private bool visitEligibleField;
        
        private bool visitEligibleFieldSpecified;
        
        private string assignedRoomField;
        
        private System.DateTime waitingRoomTimeField;
        
        private bool waitingRoomTimeFieldSpecified;
        
        private System.DateTime checkedInTimeField;
        
        private bool checkedInTimeFieldSpecified;
        
        private System.DateTime examRoomTimeField;
        
        private bool examRoomTimeFieldSpecified;
        
        private System.DateTime internalExamTimeField;
        
        private bool internalExamTimeFieldSpecified;
        
        private System.DateTime readyExamTimeField;
        
        private bool readyExamTimeFieldSpecified;
        
        private bool multipleField;
        
        private bool multipleFieldSpecified;
        
        private string recurrenceIdField;
        
        private bool kioskCheckedInField;
        
        private bool kioskCheckedInFieldSpecified;
        
        private int lastUpdatedByIdField;
        
        private bool lastUpdatedByIdFieldSpecified;
        
        private bool activeField;
        
        private webcalBook bookIdField;
        
        private webcalCategories categoryIdField;
        
        private bool seenTempPatientField;
        
        private bool sharePortalNoteField;
        
        private bool sharePortalNoteFieldSpecified;
        
        private int patientIdField;
        
        private bool isTimeReadyToConvert;
        
        public webcalEntry() {
            isTimeReadyToConvert = true;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int madeBy {
            get {
                return this.madeByField;
            }
            set {
                this.madeByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool madeBySpecified {
            get {
                return this.madeByFieldSpecified;
            }
            set {
                this.madeByFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime calDate {
            get {
                return this.calDateField;
            }
            set {
                this.calDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool calDateSpecified {
            get {
                return this.calDateFieldSpecified;
            }
            set {
                this.calDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int calTime {
            get {
                return this.calTimeField;
            }
            set {
                this.calTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool calTimeSpecified {
            get {
                return this.calTimeFieldSpecified;
            }
            set {
                this.calTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime entryDate {
            get {
                return this.entryDateField;
            }
            set {
                this.entryDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool entryDateSpecified {
            get {
                return this.entryDateFieldSpecified;
            }
            set {
                this.entryDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool durationSpecified {
            get {
                return this.durationFieldSpecified;
            }
            set {
                this.durationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int facilityId {
            get {
                return this.facilityIdField;
            }
            set {
                this.facilityIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool facilityIdSpecified {
            get {
                return this.facilityIdFieldSpecified;
            }
            set {
                this.facilityIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int referrerId {
            get {
                return this.referrerIdField;
            }
            set {
                this.referrerIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool referrerIdSpecified {
            get {
                return this.referrerIdFieldSpecified;
            }
            set {
                this.referrerIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool checkedIn {
            get {
                return this.checkedInField;
            }
            set {
                this.checkedInField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checkedInSpecified {
            get {
                return this.checkedInFieldSpecified;
            }
            set {
                this.checkedInFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int checkedInBy {
            get {
                return this.checkedInByField;
            }
            set {
                this.checkedInByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checkedInBySpecified {
            get {
                return this.checkedInByFieldSpecified;
            }
            set {
                this.checkedInByFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool checkedOut {
            get {
                return this.checkedOutField;
            }
            set {
                this.checkedOutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checkedOutSpecified {
            get {
                return this.checkedOutFieldSpecified;
            }
            set {
                this.checkedOutFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime checkedOutDate {
            get {
                return this.checkedOutDateField;
            }
            set {
                this.checkedOutDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checkedOutDateSpecified {
            get {
                return this.checkedOutDateFieldSpecified;
            }
            set {
                this.checkedOutDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool visitEligible {
            get {
                return this.visitEligibleField;
            }
            set {
                this.visitEligibleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool visitEligibleSpecified {
            get {
                return this.visitEligibleFieldSpecified;
            }
            set {
                this.visitEligibleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string assignedRoom {
            get {
                return this.assignedRoomField;
            }
            set {
                this.assignedRoomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime waitingRoomTime {
            get {
                return this.waitingRoomTimeField;
            }
            set {
                this.waitingRoomTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool waitingRoomTimeSpecified {
            get {
                return this.waitingRoomTimeFieldSpecified;
            }
            set {
                this.waitingRoomTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime checkedInTime {
            get {
                return this.checkedInTimeField;
            }
            set {
                this.checkedInTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checkedInTimeSpecified {
            get {
                return this.checkedInTimeFieldSpecified;
            }
            set {
                this.checkedInTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime examRoomTime {
            get {
                return this.examRoomTimeField;
            }
            set {
                this.examRoomTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool examRoomTimeSpecified {
            get {
                return this.examRoomTimeFieldSpecified;
            }
            set {
                this.examRoomTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime internalExamTime {
            get {
                return this.internalExamTimeField;
            }
            set {
                this.internalExamTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool internalExamTimeSpecified {
            get {
                return this.internalExamTimeFieldSpecified;
            }
            set {
                this.internalExamTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime readyExamTime {
            get {
                return this.readyExamTimeField;
            }
            set {
                this.readyExamTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool readyExamTimeSpecified {
            get {
                return this.readyExamTimeFieldSpecified;
            }
            set {
                this.readyExamTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool multiple {
            get {
                return this.multipleField;
            }
            set {
                this.multipleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool multipleSpecified {
            get {
                return this.multipleFieldSpecified;
            }
            set {
                this.multipleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string recurrenceId {
            get {
                return this.recurrenceIdField;
            }
            set {
                this.recurrenceIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool kioskCheckedIn {
            get {
                return this.kioskCheckedInField;
            }
            set {
                this.kioskCheckedInField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool kioskCheckedInSpecified {
            get {
                return this.kioskCheckedInFieldSpecified;
            }
            set {
                this.kioskCheckedInFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int lastUpdatedById {
            get {
                return this.lastUpdatedByIdField;
            }
            set {
                this.lastUpdatedByIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastUpdatedByIdSpecified {
            get {
                return this.lastUpdatedByIdFieldSpecified;
            }
            set {
                this.lastUpdatedByIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public webcalBook bookId {
            get {
                return this.bookIdField;
            }
            set {
                this.bookIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public webcalCategories categoryId {
            get {
                return this.categoryIdField;
            }
            set {
                this.categoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool seenTempPatient {
            get {
                return this.seenTempPatientField;
            }
            set {
                this.seenTempPatientField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool sharePortalNote {
            get {
                return this.sharePortalNoteField;
            }
            set {
                this.sharePortalNoteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sharePortalNoteSpecified {
            get {
                return this.sharePortalNoteFieldSpecified;
            }
            set {
                this.sharePortalNoteFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int patientId {
            get {
                return this.patientIdField;
            }
            set {
                this.patientIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.DateTime StartDate { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.DateTime EndDate { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Xamarin.Forms.Color Color { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsConfirm { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string FullTime { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string FullDateTime { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Title {
            get {
                return this.categoryIdField == null ? null : this.categoryIdField.name;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Detail {
            get {
                return this.bookIdField == null ? null : this.bookIdField.name;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsAllDay {
            get {
                return false;
            }
        }
        public void InitCalendarValues() {
            if(isTimeReadyToConvert) {
                calDate = PatientPortalMobileApp.Utilities.UtilityClasses.DateUtil.ConvertToServerTime(calDate, "America/Chicago");
                isTimeReadyToConvert = false;
            }
            StartDate = calDate; EndDate = calDate.AddMinutes(duration); Color = Xamarin.Forms.Color.FromHex(categoryId.catBG);
        }

        public void InitSelectedDatesValues() {
            if(isTimeReadyToConvert) {
                calDate = PatientPortalMobileApp.Utilities.UtilityClasses.DateUtil.ConvertToServerTime(calDate, "America/Chicago");
                isTimeReadyToConvert = false;
            }
            StartDate = calDate; EndDate = calDate.AddMinutes(duration); Color = Xamarin.Forms.Color.FromHex(categoryId.catBG);

            IsConfirm = ("Not Confirmed".Equals(status)) && PatientPortalMobileApp.Utilities.UtilityClasses.DateUtil.isDateBetweenDateInclusive(calDate, System.DateTime.Now.Date, System.DateTime.Now.Date.AddDays(2));
            FullTime = calDate.ToString("hh:mm tt") + " - " + calDate.AddMinutes(duration).ToString("hh:mm tt");
            FullDateTime = calDate.ToString("MM/dd/yyyy hh:mm tt") + " - " + calDate.AddMinutes(duration).ToString("hh:mm tt");
        }
    }
}
