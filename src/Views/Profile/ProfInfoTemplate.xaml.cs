using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Profile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfInfoTemplate : ControlTemplate
    {
        /// <summary>
        /// The SSN entry routes Focused and Unfocused through these two fields, so both must be
        /// assigned by the host before it can take focus.
        /// </summary>
        public Action<object, FocusEventArgs> SSNEntryFocusedAction;
        public Action<object, FocusEventArgs> SSNEntryUnFocusedAction;
        public ProfInfoTemplate()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Invokes the delegate without a null check, so an unassigned action throws on first
        /// focus.
        /// </summary>
        void SSNEntryFocusedEvent(object sender, FocusEventArgs e)
        {
            SSNEntryFocusedAction(sender, e);
        }
        void SSNEntryUnFocusedEvent(object sender, FocusEventArgs e)
        {
            SSNEntryUnFocusedAction(sender, e);
        }
    }
}
