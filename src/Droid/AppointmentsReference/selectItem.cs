/*
 * A label and value pair exchanged as XML with the service, each written as an unqualified child
 * element. The busy flags and token inherited from BaseINotifyViewModel are marked XmlIgnore, so
 * only label and value go into the payload.
 */
namespace PatientPortalMobileApp.Droid.AppointmentsReference {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.pp.portal.example/")]
    public partial class selectItem : Common.BaseINotifyViewModel {
        
        private string labelField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string label {
            get {
                return this.labelField;
            }
            set {
                // Plain assignment raises no PropertyChanged, so a view bound to this item does
                // not see later edits.
                this.labelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
