// Data class of the portal web service, in the form of the web reference's generated classes.
namespace PatientPortalMobileApp.Droid.FlowSheetReference {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.pp.portal.example/")]
    public partial class flowsheetPatientItemHelper {
        
        private System.DateTime dateField;
        
        private flowPatientItem[] flowPatientItemListField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("flowPatientItemList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public flowPatientItem[] flowPatientItemList {
            get {
                return this.flowPatientItemListField;
            }
            set {
                this.flowPatientItemListField = value;
            }
        }
    }
}
