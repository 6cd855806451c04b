using PatientPortalMobileApp.ViewModels.Records.Labs;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PatientPortalMobileApp.Views.Records.Labs
{
    public partial class LabsMainScreen : ContentPage
    {
        async void OnStatusClickedAsync()
        {
            string action = await this.DisplayActionSheet("Status", "Cancel", null, "All", "Pending", "Pending REV", "Completed", "Patient FUP");
            // A dismissed sheet gives null and the cancel button gives "Cancel"; both keep the
            // current filter. Choices made while the overlay frame is visible are dropped.
            if (action != null && !action.Equals("Cancel") && !frame.IsVisible)
            {
                // Sheet labels are short forms mapped to the status values used for filtering.
                switch (action)
                {
                    case "Pending":
                        status = "Pending";
                        break;
                    case "Pending REV":
                        status = "Pending  Review";
                        break;
                    case "Completed":
                        status = "Completed";
                        break;
                    case "Patient FUP":
                        status = "Patient Followup";
                        break;
                    case "All":
                        // Null status means no status filter, so all results are listed.
                        status = null;
                        break;
                    default:
                        break;
                }

                // Set before reloading so the reload uses the new filter.
                viewModel.status = status;
                 ReloadPage();
            }
        }
    }
}
