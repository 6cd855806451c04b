namespace PatientPortalMobileApp.Droid.MedicationReference
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://webservices.pp.portal.example/")]
    public class emrMedication
    {

        private int idField;

        private bool idFieldSpecified;

        private System.DateTime prescriptionDateField;

        private bool prescriptionDateFieldSpecified;

        private int parentIdField;

        private bool parentIdFieldSpecified;
        private int pidField;

        private bool pidFieldSpecified;

        private int medIdField;

        private bool medIdFieldSpecified;

        private int drugIdField;

        private bool drugIdFieldSpecified;

        private string drugGroupIdField;

        private string drugGroupNameField;

        private string rxcuiField;

        private string ndcField;

        private string rxNormField;

        private int writtenByUserIdField;

        private int prescribingProviderIdField;

        private bool prescribingProviderIdFieldSpecified;

        private int agentIdField;

        private bool agentIdFieldSpecified;

        private string medNameField;

        private string medSigField;

        private string medQuanField;

        private string unitQualifierField;

        private string medRefillField;

        private string daySupplyField;

        private System.DateTime dateStartedField;

        private bool dateStartedFieldSpecified;

        private System.DateTime dateLastRefilledField;

        private bool dateLastRefilledFieldSpecified;

        private string medCommentsField;

        private string priorRefillsField;

        private bool dawField;

        private bool dawFieldSpecified;

        private bool includeDeaField;

        private bool includeDeaFieldSpecified;

        private bool includeStateIdField;

        private bool includeStateIdFieldSpecified;

        private System.DateTime dateStoppedField;

        private bool dateStoppedFieldSpecified;

        private bool extField;

        private bool extFieldSpecified;

        private string extProviderNameField;

        private int lastModifiedByIdField;

        private bool lastModifiedByIdFieldSpecified;

        private string pharmacyIdField;

        private string pharmacyNameField;

        private System.DateTime submitionDateField;

        private bool submitionDateFieldSpecified;

        private int submittedByIdField;

        private bool submittedByIdFieldSpecified;

        private string electronicStatusField;

        private System.DateTime lastCheckDateField;

        private bool lastCheckDateFieldSpecified;

        private string submitionStatusField;

        private string submitionMethodField;

        private string requesterTypeField;

        private string requesterNameField;

        private string messageIdField;

        private string relatedToMessageIdField;

        private string rxReferenceNumberField;

        private string noteField;

        private string discontinueReasonField;

        private string denialReasonCodeField;

        private string denialReasonField;

        private string drugCoverageStatusCodeField;

        private int scheduleField;

        private bool scheduleFieldSpecified;

        private string orderStatusField;

        private string statusField;

        private bool activeField;

        private System.DateTime dateAddedField;

        private bool dateAddedFieldSpecified;

        private emrEncounters emrEncounterIdXmlField;
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }


        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified
        {
            get
            {
                return this.idFieldSpecified;
            }
            set
            {
                this.idFieldSpecified = value;
            }
        }


        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime prescriptionDate
        {
            get
            {
                return this.prescriptionDateField;
            }
            set
            {
                this.prescriptionDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prescriptionDateSpecified
        {
            get
            {
                return this.prescriptionDateFieldSpecified;
            }
            set
            {
                this.prescriptionDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int parentId
        {
            get
            {
                return this.parentIdField;
            }
            set
            {
                this.parentIdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parentIdSpecified
        {
            get
            {
                return this.parentIdFieldSpecified;
            }
            set
            {
                this.parentIdFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int pid
        {
            get
            {
                return this.pidField;
            }
            set
            {
                this.pidField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pidSpecified
        {
            get
            {
                return this.pidFieldSpecified;
            }
            set
            {
                this.pidFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int medId
        {
            get
            {
                return this.medIdField;
            }
            set
            {
                this.medIdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool medIdSpecified
        {
            get
            {
                return this.medIdFieldSpecified;
            }
            set
            {
                this.medIdFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int drugId
        {
            get
            {
                return this.drugIdField;
            }
            set
            {
                this.drugIdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool drugIdSpecified
        {
            get
            {
                return this.drugIdFieldSpecified;
            }
            set
            {
                this.drugIdFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string drugGroupId
        {
            get
            {
                return this.drugGroupIdField;
            }
            set
            {
                this.drugGroupIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string drugGroupName
        {
            get
            {
                return this.drugGroupNameField;
            }
            set
            {
                this.drugGroupNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string rxcui
        {
            get
            {
                return this.rxcuiField;
            }
            set
            {
                this.rxcuiField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ndc
        {
            get
            {
                return this.ndcField;
            }
            set
            {
                this.ndcField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string rxNorm
        {
            get
            {
                return this.rxNormField;
            }
            set
            {
                this.rxNormField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int writtenByUserId
        {
            get
            {
                return this.writtenByUserIdField;
            }
            set
            {
                this.writtenByUserIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int prescribingProviderId
        {
            get
            {
                return this.prescribingProviderIdField;
            }
            set
            {
                this.prescribingProviderIdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prescribingProviderIdSpecified
        {
            get
            {
                return this.prescribingProviderIdFieldSpecified;
            }
            set
            {
                this.prescribingProviderIdFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int agentId
        {
            get
            {
                return this.agentIdField;
            }
            set
            {
                this.agentIdField = value;
            }
        }


        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool agentIdSpecified
        {
            get
            {
                return this.agentIdFieldSpecified;
            }
            set
            {
                this.agentIdFieldSpecified = value;
            }
        }


        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string medName
        {
            get
            {
                return this.medNameField;
            }
            set
            {
                this.medNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string medSig
        {
            get
            {
                return this.medSigField;
            }
            set
            {
                this.medSigField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string medQuan
        {
            get
            {
                return this.medQuanField;
            }
            set
            {
                this.medQuanField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string unitQualifier
        {
            get
            {
                return this.unitQualifierField;
            }
            set
            {
                this.unitQualifierField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string medRefill
        {
            get
            {
                return this.medRefillField;
            }
            set
            {
                this.medRefillField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string daySupply
        {
            get
            {
                return this.daySupplyField;
            }
            set
            {
                this.daySupplyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime dateStarted
        {
            get
            {
                return this.dateStartedField;
            }
            set
            {
                this.dateStartedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dateStartedSpecified
        {
            get
            {
                return this.dateStartedFieldSpecified;
            }
            set
            {
                this.dateStartedFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime dateLastRefilled
        {
            get
            {
                return this.dateLastRefilledField;
            }
            set
            {
                this.dateLastRefilledField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dateLastRefilledSpecified
        {
            get
            {
                return this.dateLastRefilledFieldSpecified;
            }
            set
            {
                this.dateLastRefilledFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string medComments
        {
            get
            {
                return this.medCommentsField;
            }
            set
            {
                this.medCommentsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string priorRefills
        {
            get
            {
                return this.priorRefillsField;
            }
            set
            {
                this.priorRefillsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool daw
        {
            get
            {
                return this.dawField;
            }
            set
            {
                this.dawField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dawSpecified
        {
            get
            {
                return this.dawFieldSpecified;
            }
            set
            {
                this.dawFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool includeDea
        {
            get
            {
                return this.includeDeaField;
            }
            set
            {
                this.includeDeaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeDeaSpecified
        {
            get
            {
                return this.includeDeaFieldSpecified;
            }
            set
            {
                this.includeDeaFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool includeStateId
        {
            get
            {
                return this.includeStateIdField;
            }
            set
            {
                this.includeStateIdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeStateIdSpecified
        {
            get
            {
                return this.includeStateIdFieldSpecified;
            }
            set
            {
                this.includeStateIdFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime dateStopped
        {
            get
            {
                return this.dateStoppedField;
            }
            set
            {
                this.dateStoppedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dateStoppedSpecified
        {
            get
            {
                return this.dateStoppedFieldSpecified;
            }
            set
            {
                this.dateStoppedFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool ext
        {
            get
            {
                return this.extField;
            }
            set
            {
                this.extField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool extSpecified
        {
            get
            {
                return this.extFieldSpecified;
            }
            set
            {
                this.extFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string extProviderName
        {
            get
            {
                return this.extProviderNameField;
            }
            set
            {
                this.extProviderNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int lastModifiedById
        {
            get
            {
                return this.lastModifiedByIdField;
            }
            set
            {
                this.lastModifiedByIdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastModifiedByIdSpecified
        {
            get
            {
                return this.lastModifiedByIdFieldSpecified;
            }
            set
            {
                this.lastModifiedByIdFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pharmacyId
        {
            get
            {
                return this.pharmacyIdField;
            }
            set
            {
                this.pharmacyIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pharmacyName
        {
            get
            {
                return this.pharmacyNameField;
            }
            set
            {
                this.pharmacyNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime submitionDate
        {
            get
            {
                return this.submitionDateField;
            }
            set
            {
                this.submitionDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool submitionDateSpecified
        {
            get
            {
                return this.submitionDateFieldSpecified;
            }
            set
            {
                this.submitionDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int submittedById
        {
            get
            {
                return this.submittedByIdField;
            }
            set
            {
                this.submittedByIdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool submittedByIdSpecified
        {
            get
            {
                return this.submittedByIdFieldSpecified;
            }
            set
            {
                this.submittedByIdFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string electronicStatus
        {
            get
            {
                return this.electronicStatusField;
            }
            set
            {
                this.electronicStatusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime lastCheckDate
        {
            get
            {
                return this.lastCheckDateField;
            }
            set
            {
                this.lastCheckDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastCheckDateSpecified
        {
            get
            {
                return this.lastCheckDateFieldSpecified;
            }
            set
            {
                this.lastCheckDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string submitionStatus
        {
            get
            {
                return this.submitionStatusField;
            }
            set
            {
                this.submitionStatusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string submitionMethod
        {
            get
            {
                return this.submitionMethodField;
            }
            set
            {
                this.submitionMethodField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string requesterType
        {
            get
            {
                return this.requesterTypeField;
            }
            set
            {
                this.requesterTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string requesterName
        {
            get
            {
                return this.requesterNameField;
            }
            set
            {
                this.requesterNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string messageId
        {
            get
            {
                return this.messageIdField;
            }
            set
            {
                this.messageIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string relatedToMessageId
        {
            get
            {
                return this.relatedToMessageIdField;
            }
            set
            {
                this.relatedToMessageIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string rxReferenceNumber
        {
            get
            {
                return this.rxReferenceNumberField;
            }
            set
            {
                this.rxReferenceNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string note
        {
            get
            {
                return this.noteField;
            }
            set
            {
                this.noteField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string discontinueReason
        {
            get
            {
                return this.discontinueReasonField;
            }
            set
            {
                this.discontinueReasonField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string denialReasonCode
        {
            get
            {
                return this.denialReasonCodeField;
            }
            set
            {
                this.denialReasonCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string denialReason
        {
            get
            {
                return this.denialReasonField;
            }
            set
            {
                this.denialReasonField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string drugCoverageStatusCode
        {
            get
            {
                return this.drugCoverageStatusCodeField;
            }
            set
            {
                this.drugCoverageStatusCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int schedule
        {
            get
            {
                return this.scheduleField;
            }
            set
            {
                this.scheduleField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scheduleSpecified
        {
            get
            {
                return this.scheduleFieldSpecified;
            }
            set
            {
                this.scheduleFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string orderStatus
        {
            get
            {
                return this.orderStatusField;
            }
            set
            {
                this.orderStatusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool active
        {
            get
            {
                return this.activeField;
            }
            set
            {
                this.activeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime dateAdded
        {
            get
            {
                return this.dateAddedField;
            }
            set
            {
                this.dateAddedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dateAddedSpecified
        {
            get
            {
                return this.dateAddedFieldSpecified;
            }
            set
            {
                this.dateAddedFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public emrEncounters emrEncounterIdXml
        {
            get
            {
                return this.emrEncounterIdXmlField;
            }
            set
            {
                this.emrEncounterIdXmlField = value;
            }
        }

        public bool DeleteIsVisible
        {
            get
            {
                if ((System.DateTime.Now - dateAdded).TotalMilliseconds < 3600000)  
                {
                    InfoMessage = null;
                    FontAwesomeIsvisible = false;
                    return true;
                }
                else if ("Active".Equals(status))
                {
                    InfoMessage = "This medication cannot be deleted, please contact your practice.";
                    FontAwesomeIsvisible = true;
                    return false;
                }
                InfoMessage = null;
                FontAwesomeIsvisible = false;
                return false;
            }
            
        }
        public string InfoMessage { get; set; }
        public bool FontAwesomeIsvisible { get; set; }

    }
}
