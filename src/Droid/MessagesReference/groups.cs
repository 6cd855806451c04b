/*
 * Maps a message group to XML as two unqualified elements, id and aliasName, inside the type's
 * namespace; messages nests one of these as its groupId.
 */
namespace PatientPortalMobileApp.Droid.MessagesReference {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.pp.portal.example/")]
    public partial class groups : Common.BaseINotifyViewModel {
        
        private int idField;
        
        private string aliasNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int id {
            get {
                return this.idField;
            }
            // Setters here only store the value and call no change notification, so a bound view
            // is not told of later changes.
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string aliasName {
            get {
                return this.aliasNameField;
            }
            set {
                this.aliasNameField = value;
            }
        }
    }
}
