/*
 * Code-behind for the last sign-up step that moves keyboard focus between three question and
 * answer pairs. Taps on the labels and a focus request from the view model pick the control, and
 * the register button hands work to the view model.
 */
using PatientPortalMobileApp.ViewModel.SignUp;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.SignUp
{
    public partial class FinalRegisterPage : ContentPage
    {
        public FinalRegisterPage()
        {
            // Must run first, because the named controls and viewModelObj used by every handler
            // below are created here.
            InitializeComponent();
        }

        private void TapGestureRecognizer_2_Tapped(object s, System.EventArgs e)
        {
            questions2.Focus();
        }

        private void TapGestureRecognizer_3_Tapped(object s, System.EventArgs e)
        {
            questions3.Focus();
        }

        private void btn_RegisterFinal_Clicked(object s, System.EventArgs e)
        {
            // The click passes null as its argument, leaving all registration logic to the view
            // model.
            viewModelObj.FinalRegisterForwardAction(null);
        }

        private void viewModelObj_SetFocus(FinalRegisterPageViewModel sender, string args)
        {
            // A name matching none of the six cases, such as "answer4", falls through with no
            // focus change.
            switch(args)
            {
                case "questions1":
                    questions1.Focus();
                    break;

                case "answer1":
                    answer1.Focus();
                    break;

                case "questions2":
                    questions2.Focus();
                    break;

                case "answer2":
                    answer2.Focus();
                    break;

                case "questions3":
                    questions3.Focus();
                    break;

                case "answer3":
                    answer3.Focus();
                    break;
            }
        }
    }
}
