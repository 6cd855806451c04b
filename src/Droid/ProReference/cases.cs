#pragma warning disable 1591

namespace PatientPortalMobileApp.Droid.ProReference {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.pp.portal.example/")]
    public class cases {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private string nameField;
        
        private referring primaryCareIdField;
        
        private facility facilityIdField;
        
        private int employerIdField;
        
        private bool employerIdFieldSpecified;
        
        private int assignedProviderIdField;
        
        private bool assignedProviderIdFieldSpecified;
        
        private System.DateTime creationDateField;
        
        private bool creationDateFieldSpecified;
        
        private bool emergencyField;
        
        private bool emergencyFieldSpecified;
        
        private bool employmentRelatedField;
        
        private bool employmentRelatedFieldSpecified;
        
        private bool autoAccidentRelatedField;
        
        private bool autoAccidentRelatedFieldSpecified;
        
        private string accidentStateField;
        
        private bool otherAccidentRelatedField;
        
        private bool otherAccidentRelatedFieldSpecified;
        
        private string symptomTypeField;
        
        private System.DateTime symptomDateField;
        
        private bool symptomDateFieldSpecified;
        
        private System.DateTime similarIllnessDateField;
        
        private bool similarIllnessDateFieldSpecified;
        
        private System.DateTime initialTreatmentDateField;
        
        private bool initialTreatmentDateFieldSpecified;
        
        private System.DateTime lastSeenDateField;
        
        private bool lastSeenDateFieldSpecified;
        
        private System.DateTime unableToWorkFromField;
        
        private bool unableToWorkFromFieldSpecified;
        
        private System.DateTime unableToWorkToField;
        
        private bool unableToWorkToFieldSpecified;
        
        private System.DateTime hospitalizationFromField;
        
        private bool hospitalizationFromFieldSpecified;
        
        private System.DateTime hospitalizationToField;
        
        private bool hospitalizationToFieldSpecified;
        
        private double labChargesField;
        
        private bool labChargesFieldSpecified;
        
        private bool isLabField;
        
        private bool isLabFieldSpecified;
        
        private string insuranceTypeCodeField;
        
        private string resubmissionNumberField;
        
        private string originalRefField;
        
        private string priorAuthField;
        
        private string specialCodeField;
        
        private string epsdtField;
        
        private short frequencyCodeField;
        
        private bool frequencyCodeFieldSpecified;
        
        private string reportTypeCodeField;
        
        private string reportTransmCodeField;
        
        private string attachmentControlNumberField;
        
        private string conditionCodeField;
        
        private string occurenceCodeField;
        
        private bool independentField;

        private bool default1Field;
        
        private int addedByIdField;
        
        private bool activeField;
        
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
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public referring primaryCareId {
            get {
                return this.primaryCareIdField;
            }
            set {
                this.primaryCareIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public facility facilityId {
            get {
                return this.facilityIdField;
            }
            set {
                this.facilityIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int employerId {
            get {
                return this.employerIdField;
            }
            set {
                this.employerIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool employerIdSpecified {
            get {
                return this.employerIdFieldSpecified;
            }
            set {
                this.employerIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int assignedProviderId {
            get {
                return this.assignedProviderIdField;
            }
            set {
                this.assignedProviderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool assignedProviderIdSpecified {
            get {
                return this.assignedProviderIdFieldSpecified;
            }
            set {
                this.assignedProviderIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime creationDate {
            get {
                return this.creationDateField;
            }
            set {
                this.creationDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool creationDateSpecified {
            get {
                return this.creationDateFieldSpecified;
            }
            set {
                this.creationDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool emergency {
            get {
                return this.emergencyField;
            }
            set {
                this.emergencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool emergencySpecified {
            get {
                return this.emergencyFieldSpecified;
            }
            set {
                this.emergencyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool employmentRelated {
            get {
                return this.employmentRelatedField;
            }
            set {
                this.employmentRelatedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool employmentRelatedSpecified {
            get {
                return this.employmentRelatedFieldSpecified;
            }
            set {
                this.employmentRelatedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool autoAccidentRelated {
            get {
                return this.autoAccidentRelatedField;
            }
            set {
                this.autoAccidentRelatedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool autoAccidentRelatedSpecified {
            get {
                return this.autoAccidentRelatedFieldSpecified;
            }
            set {
                this.autoAccidentRelatedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string accidentState {
            get {
                return this.accidentStateField;
            }
            set {
                this.accidentStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool otherAccidentRelated {
            get {
                return this.otherAccidentRelatedField;
            }
            set {
                this.otherAccidentRelatedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool otherAccidentRelatedSpecified {
            get {
                return this.otherAccidentRelatedFieldSpecified;
            }
            set {
                this.otherAccidentRelatedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string symptomType {
            get {
                return this.symptomTypeField;
            }
            set {
                this.symptomTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime symptomDate {
            get {
                return this.symptomDateField;
            }
            set {
                this.symptomDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool symptomDateSpecified {
            get {
                return this.symptomDateFieldSpecified;
            }
            set {
                this.symptomDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime similarIllnessDate {
            get {
                return this.similarIllnessDateField;
            }
            set {
                this.similarIllnessDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool similarIllnessDateSpecified {
            get {
                return this.similarIllnessDateFieldSpecified;
            }
            set {
                this.similarIllnessDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime initialTreatmentDate {
            get {
                return this.initialTreatmentDateField;
            }
            set {
                this.initialTreatmentDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool initialTreatmentDateSpecified {
            get {
                return this.initialTreatmentDateFieldSpecified;
            }
            set {
                this.initialTreatmentDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime lastSeenDate {
            get {
                return this.lastSeenDateField;
            }
            set {
                this.lastSeenDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastSeenDateSpecified {
            get {
                return this.lastSeenDateFieldSpecified;
            }
            set {
                this.lastSeenDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime unableToWorkFrom {
            get {
                return this.unableToWorkFromField;
            }
            set {
                this.unableToWorkFromField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unableToWorkFromSpecified {
            get {
                return this.unableToWorkFromFieldSpecified;
            }
            set {
                this.unableToWorkFromFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime unableToWorkTo {
            get {
                return this.unableToWorkToField;
            }
            set {
                this.unableToWorkToField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unableToWorkToSpecified {
            get {
                return this.unableToWorkToFieldSpecified;
            }
            set {
                this.unableToWorkToFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime hospitalizationFrom {
            get {
                return this.hospitalizationFromField;
            }
            set {
                this.hospitalizationFromField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hospitalizationFromSpecified {
            get {
                return this.hospitalizationFromFieldSpecified;
            }
            set {
                this.hospitalizationFromFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime hospitalizationTo {
            get {
                return this.hospitalizationToField;
            }
            set {
                this.hospitalizationToField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hospitalizationToSpecified {
            get {
                return this.hospitalizationToFieldSpecified;
            }
            set {
                this.hospitalizationToFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double labCharges {
            get {
                return this.labChargesField;
            }
            set {
                this.labChargesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool labChargesSpecified {
            get {
                return this.labChargesFieldSpecified;
            }
            set {
                this.labChargesFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isLab {
            get {
                return this.isLabField;
            }
            set {
                this.isLabField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isLabSpecified {
            get {
                return this.isLabFieldSpecified;
            }
            set {
                this.isLabFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string insuranceTypeCode {
            get {
                return this.insuranceTypeCodeField;
            }
            set {
                this.insuranceTypeCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string resubmissionNumber {
            get {
                return this.resubmissionNumberField;
            }
            set {
                this.resubmissionNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string originalRef {
            get {
                return this.originalRefField;
            }
            set {
                this.originalRefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string priorAuth {
            get {
                return this.priorAuthField;
            }
            set {
                this.priorAuthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string specialCode {
            get {
                return this.specialCodeField;
            }
            set {
                this.specialCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string epsdt {
            get {
                return this.epsdtField;
            }
            set {
                this.epsdtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short frequencyCode {
            get {
                return this.frequencyCodeField;
            }
            set {
                this.frequencyCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool frequencyCodeSpecified {
            get {
                return this.frequencyCodeFieldSpecified;
            }
            set {
                this.frequencyCodeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string reportTypeCode {
            get {
                return this.reportTypeCodeField;
            }
            set {
                this.reportTypeCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string reportTransmCode {
            get {
                return this.reportTransmCodeField;
            }
            set {
                this.reportTransmCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string attachmentControlNumber {
            get {
                return this.attachmentControlNumberField;
            }
            set {
                this.attachmentControlNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string conditionCode {
            get {
                return this.conditionCodeField;
            }
            set {
                this.conditionCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string occurenceCode {
            get {
                return this.occurenceCodeField;
            }
            set {
                this.occurenceCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool independent {
            get {
                return this.independentField;
            }
            set {
                this.independentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool default1 {
            get {
                return this.default1Field;
            }
            set {
                this.default1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int addedById {
            get {
                return this.addedByIdField;
            }
            set {
                this.addedByIdField = value;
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
    }
}

#pragma warning restore 1591
