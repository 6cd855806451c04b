namespace PatientPortalMobileApp.Droid.AllergiesReference {
    using System.Xml.Serialization;
    using Xamarin.Forms;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.pp.garvalor.com/")]
    public class emrAllergy {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private int encounterIdField;
        
        private string reactantTypeField;
        
        private int reactantIdField;
        
        private string reactantNameField;
        
        private string rxcuiField;
        
        private System.DateTime startedField;
        
        private bool startedFieldSpecified;
        
        private System.DateTime stoppedField;
        
        private bool stoppedFieldSpecified;
        
        private bool rashField;
        
        private bool shockField;
        
        private bool asthmaField;
        
        private bool nauseaField;
        
        private bool anemiaField;
        
        private bool hivesField;
        
        private string otherSymptomField;
        
        private int updatedByField;
        
        private System.DateTime updateDateField;
        
        private bool updateDateFieldSpecified;
        
        private bool warningField;
        
        private int oldReactantIdField;
        
        private string statusField;
        
        private string noteField;
        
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
        public int encounterId {
            get {
                return this.encounterIdField;
            }
            set {
                this.encounterIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string reactantType {
            get {
                return this.reactantTypeField;
            }
            set {
                this.reactantTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int reactantId {
            get {
                return this.reactantIdField;
            }
            set {
                this.reactantIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string reactantName {
            get {
                return this.reactantNameField;
            }
            set {
                this.reactantNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string rxcui {
            get {
                return this.rxcuiField;
            }
            set {
                this.rxcuiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime started {
            get {
                return this.startedField;
            }
            set {
                this.startedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startedSpecified {
            get {
                return this.startedFieldSpecified;
            }
            set {
                this.startedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime stopped {
            get {
                return this.stoppedField;
            }
            set {
                this.stoppedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stoppedSpecified {
            get {
                return this.stoppedFieldSpecified;
            }
            set {
                this.stoppedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool rash {
            get {
                return this.rashField;
            }
            set {
                this.rashField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool shock {
            get {
                return this.shockField;
            }
            set {
                this.shockField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool asthma {
            get {
                return this.asthmaField;
            }
            set {
                this.asthmaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool nausea {
            get {
                return this.nauseaField;
            }
            set {
                this.nauseaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool anemia {
            get {
                return this.anemiaField;
            }
            set {
                this.anemiaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool hives {
            get {
                return this.hivesField;
            }
            set {
                this.hivesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string otherSymptom {
            get {
                return this.otherSymptomField;
            }
            set {
                this.otherSymptomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int updatedBy {
            get {
                return this.updatedByField;
            }
            set {
                this.updatedByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime updateDate {
            get {
                return this.updateDateField;
            }
            set {
                this.updateDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool updateDateSpecified {
            get {
                return this.updateDateFieldSpecified;
            }
            set {
                this.updateDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool warning {
            get {
                return this.warningField;
            }
            set {
                this.warningField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int oldReactantId {
            get {
                return this.oldReactantIdField;
            }
            set {
                this.oldReactantIdField = value;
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
        public string note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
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

        public bool DeleteIsVisible
        {
            get
            {
                if ((long)(System.DateTime.Now - this.updateDate).TotalMilliseconds < 3600000L)
                {
                    this.InfoMessage = null;
                    this.FontAwesomeIsvisible = false;
                    return true;
                }
                else
                {
                    this.InfoMessage = "This allergy cannot be deleted, please contact your practice.";
                    this.FontAwesomeIsvisible = true;
                    return false;
                }
            }
        }

        public string InfoMessage { get; set; }
        public bool FontAwesomeIsvisible { get; set; }

        public Xamarin.Forms.Frame ReactionFrame {
            get { 
                return this.BuildReactionFrame(); 
            } 
        }

        Xamarin.Forms.Frame BuildReactionFrame()
        {
            Xamarin.Forms.Frame reactionFrame = new Xamarin.Forms.Frame()
            {
                BackgroundColor = Xamarin.Forms.Color.White,
                WidthRequest =  200,
                HeightRequest = 190,
                Content = new Telerik.XamarinForms.DataControls.RadListView()
                {
                    LayoutDefinition = new Telerik.XamarinForms.DataControls.ListView.ListViewGridLayout()
                    {
                        HorizontalItemSpacing = 5,
                        VerticalItemSpacing = 5,
                        SpanCount = 2
                    },
                    ItemTemplate = new Xamarin.Forms.DataTemplate(() =>
                    {
                        Xamarin.Forms.Label reactionLabel = new Xamarin.Forms.Label{ TextColor = (Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["LightGray"],
                            HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                            HorizontalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand,
                            VerticalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand,
                        };
                        reactionLabel.SetBinding(Xamarin.Forms.Label.TextProperty, ".");

                        return new Telerik.XamarinForms.DataControls.ListView.ListViewTemplateCell()
                        {
                            View = new Xamarin.Forms.StackLayout()
                            {
                                Orientation = Xamarin.Forms.StackOrientation.Horizontal,
                                Children =
                                {
                                    reactionLabel
                                },
                                WidthRequest = 120,
                                HorizontalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand,
                            }
                        };
                    }),
                }
            };

            Telerik.XamarinForms.DataControls.RadListView listView = reactionFrame.Content as Telerik.XamarinForms.DataControls.RadListView;
            System.Collections.Generic.List<string> reactions = new System.Collections.Generic.List<string>();

            if (this.anemia) { reactions.Add("Anemia"); }
            if (this.asthma) { reactions.Add("Asthma"); }
            if (this.hives) { reactions.Add("Hives"); }
            if (this.nausea) { reactions.Add("Nausea"); }
            if (this.rash) { reactions.Add("Rash"); }
            if (this.shock) { reactions.Add("Shock"); }

            listView.ItemsSource = reactions;

            return reactions.Count > 0 ? reactionFrame : new Xamarin.Forms.Frame { Content = new Xamarin.Forms.Label { Text = "No Reactions" } };

        }
    }

}
