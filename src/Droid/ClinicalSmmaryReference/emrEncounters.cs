// Data class of the portal web service, in the form of the web reference's generated classes.
namespace PatientPortalMobileApp.Droid.ClinicalSmmaryReference {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.pp.portal.example/summary/")]
    public partial class emrEncounters {
        
        private int idField;
        
        private System.DateTime dateField;
        
        private string chiefComplaintField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string chiefComplaint {
            get {
                return this.chiefComplaintField;
            }
            set {
                this.chiefComplaintField = value;
            }
        }
        
        public Xamarin.Forms.View ChiefFrame {
            get {
                return new Xamarin.Forms.Label { Text = this.chiefComplaint };
            }
        }
    }
}
