/*
 * Backs the state picker for the insurance edit screen. LoadData pages through the built-in state
 * list, and SelectHandler records the tapped state. The submit command announces the choice by
 * message.
 */
using System.Linq;
using Common;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.Utill.UtillClasses;
using Xamarin.Forms;

namespace PatientPortalMobileApp.ViewModel.Insurance
{
    public class StateSelectorViewModel : BaseINotifyViewModel
    {
        /// <summary>
        /// Internal so that the message subscriber, which receives only this view model as sender,
        /// can read the chosen state.
        /// </summary>
        internal US_State selectedState;
        public ClickCommandAction SubmitSelectedCommand { get; }

        public StateSelectorViewModel(string token)
        {
            this.token = token;
            IsBusy = true;
            SubmitSelectedCommand = new ClickCommandAction((obj) =>
            {
                if (selectedState == null)
                {
                    DisplayAlertUtil.ShowShortToastAlert("Alert", "State is required", "OK");
                }
                else
                {
                    // The message has no payload; the receiver reads selectedState from the
                    // sender.
                    MessagingCenter.Instance.Send(this, "SelectedState");
                    NavigationUtil.NavigationPopAsync();
                }
            }, false);
        }

        /// <summary>
        /// Filters the built-in state list locally and returns the requested page; the token is not
        /// used.
        /// </summary>
        public US_State[] LoadData(int firstItem, int maxResult, string searchKey, string token)
        {
            // The first load ends the busy state set in the constructor.
            IsBusy = false;
            // For example, firstItem 10 and maxResult 10 return the 11th to 20th matching states.
            return StateArray.SearchStates(searchKey).Skip(firstItem).Take(maxResult).ToArray();
        }

        public void SelectHandler(object obj)
        {
            // An object that is not a US_State leaves selectedState null, so submit then shows the
            // alert.
            selectedState = obj as US_State;
        }
    }
}
