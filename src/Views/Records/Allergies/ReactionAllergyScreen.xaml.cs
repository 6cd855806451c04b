/*
 * Code-behind for a page where the user marks reaction symptoms for a selected allergy record with
 * six checkboxes and a free-text entry. The constructor builds the page's view model and passes it
 * the page itself, and read-only properties give outside code the named controls. A change event
 * on a checkbox and a tap on a symptom frame both go through ChangeColor, which flips the box's
 * checked state and restyles it.
 */
using PatientPortalMobileApp.Droid.AllergiesReference;
using PatientPortalMobileApp.ViewModel.Records.AllergiesViewModel;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Telerik.XamarinForms.Primitives;

namespace PatientPortalMobileApp.Views.Records.Allergies
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReactionAllergyScreen : ContentPage
    {
        private string token;
        private emrAllergy selected;
        CustomControls.CustomListViewScreen<emrAllergy> tempview;
        ReactionAllergyViewModel viewModel;
        /// <summary>
        /// The My* properties return the controls named in the XAML so that code holding the page,
        /// such as the view model given this page, can reach them.
        /// </summary>
        public RadCheckBox MyShock
        {
            get
            {
                return shock;
            }
        }
        public RadCheckBox MyAsthma
        {
            get
            {
                return asthma;
            }
        }
        public RadCheckBox MyNausea
        {
            get
            {
                return nausea;
            }
        }
        public RadCheckBox MyAnemia
        {
            get
            {
                return anemia;
            }
        }
        public RadCheckBox MyHives
        {
            get
            {
                return hives;
            }
        }
        public RadCheckBox MyRash
        {
            get
            {
                return rash;
            }
        }

        public CustomControls.CustomEntry MyOtherSymptoms
        {
            get
            {
                return otherSymptoms;
            }
        }
        public ReactionAllergyScreen(string token, emrAllergy selected)
        {
            // InitializeComponent runs first so the named controls these properties return exist
            // before the page is handed to the view model.
            InitializeComponent();
            this.token = token;
            this.selected = selected;
            viewModel = new ReactionAllergyViewModel(Navigation, selected, token, this);
            BindingContext = viewModel;
        }

        private void CheckBox_IsCheckedChanged(object sender, Telerik.XamarinForms.Primitives.CheckBox.IsCheckedChangedEventArgs e)
        {
            ChangeColor(sender as RadCheckBox);
        }

        /// <summary>
        /// Inverts IsChecked and sets colours for the new state. An unchecked box becomes checked
        /// with a DarkBlue fill and White symbol. A checked box becomes unchecked with a White fill
        /// and DarkGray symbol. Colours are read by key from the application resources and cast to
        /// Color. The same checkbox is returned.
        /// </summary>
        private RadCheckBox ChangeColor(RadCheckBox checkBox)
        {
            if (checkBox.IsChecked == false)
            {
                checkBox.CheckedColor = (Color)Xamarin.Forms.Application.Current.Resources["DarkBlue"];
                checkBox.CheckedSymbolColor = (Color)Xamarin.Forms.Application.Current.Resources["WhiteColor"];
                checkBox.IsChecked = true;

            }
            else
            {
                checkBox.CheckedColor = (Color)Xamarin.Forms.Application.Current.Resources["WhiteColor"];
                checkBox.CheckedSymbolColor = (Color)Xamarin.Forms.Application.Current.Resources["DarkGray"];

                checkBox.IsChecked = false;
            }
            return checkBox;
        }

        /// <summary>
        /// Maps the tapped frame's ClassId, compared case-insensitively, to one checkbox. For
        /// example, "SKINRASH" toggles rash. A ClassId matching none of the six changes nothing.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            var frame = sender as Frame;
            if (frame.ClassId.EqualsIgnoreCase("skinrash"))
            {
                ChangeColor(rash);
            }
            else if (frame.ClassId.EqualsIgnoreCase("ShockUnconsciousness"))
            {
                ChangeColor(shock);
            }
            else if (frame.ClassId.EqualsIgnoreCase("AsthmaShortness"))
            {
                ChangeColor(asthma);
            }
            else if (frame.ClassId.EqualsIgnoreCase("NauseaVomating"))
            {
                ChangeColor(nausea);
            }
            else if (frame.ClassId.EqualsIgnoreCase("AnemiaBlood"))
            {
                ChangeColor(anemia);
            }
            else if (frame.ClassId.EqualsIgnoreCase("Hives"))
            {
                ChangeColor(hives);
            }

        }
    }
}
