/*
 * Backs the new-appointment page. Tapping the date area opens the slot search page; when that page
 * reports completion, the chosen date, type, book and duration are copied here and turned into
 * display text. Saving books the appointment through the appointments reference. On a reply
 * without "Error", the page is popped, a toast is shown and UpdateAppointmentEventViewModel is
 * raised. Until a slot is picked, the date text reads "Search available appointments".
 */
using System;
using System.Windows.Input;
using PatientPortalMobileApp.Droid.AppointmentsReference;
using PatientPortalMobileApp.Utill.UtillClasses;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using Common;
using PatientPortalMobileApp.Views.Calendar;
using Xamarin.Forms;

namespace PatientPortalMobileApp.ViewModel.Calendar
{
    public class UpdateAppointmentViewModel: BaseINotifyViewModel
    {
        #region variables
        private UpdateAppointment updateAppointment;
        private DateTime date;
        private string fullDateTime;
        private string fullTime;
        private string status;
        private DateTime calDate;
        private webcalCategories apptType;
        private webcalBook bookId;
        /// <summary>
        /// Slot length in minutes; it is added to CalDate with AddMinutes to build the end time
        /// shown in FullTime.
        /// </summary>
        private int duration;

        public ICommand SaveAppointmentClickedCommand { get; }
        // TapToCommandBehavior takes a TapCommandAction.
        public TapCommandAction DateStackClickedCommand { get; }

        public string FullDateTime
        {
            get 
                {
                    return fullDateTime;
                }
            set
                {
                    fullDateTime = value;
                    RaisePropertyChanged("FullDateTime");
                }
            }

        public string FullTime
        {
            get
                {
                    return fullTime;
                }
            set
                {
                    fullTime = value;
                    RaisePropertyChanged("FullTime");
                }
            }

        public string Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
                RaisePropertyChanged("Status");
            }
        }

        public DateTime CalDate
        
        {
            get
                {
                    return calDate;
                }
            set
                {
                    calDate = value;
                    RaisePropertyChanged("CalDate");
                }
            }

        public webcalCategories ApptType
        {
            get
            {
                return apptType;
            }
            set
            {
                apptType = value;
                RaisePropertyChanged("ApptType");
            }
        }


      
        public webcalBook BookId
        {
            get
            {
                return bookId;
            }
            set
            {
                bookId = value;
                RaisePropertyChanged("BookId");
            }
        }

        // The appointment being booked; the details title takes its Color (the type's colour).
        public webcalEntry CurrentEvent { get; private set; }

        public int Duration
        {
            get
            {
                return duration;
            }
            set
            {
                duration = value;
                RaisePropertyChanged("Duration");
            }
        }
       

        #endregion
        
        /// <summary>
        /// Raised after a successful booking, once the page has been popped.
        /// </summary>
        public event EventHandler UpdateAppointmentEventViewModel;
        public UpdateAppointmentViewModel(string token, DateTime date, UpdateAppointment updateAppointment)
        {
            this.token = token;
            this.updateAppointment = updateAppointment;
            this.date = date;
            this.token = token;
            IsBusy = false;
            FullDateTime = "Search available appointments";
            FullTime = "";
            SaveAppointmentClickedCommand = new ClickCommandAction(SaveAppointment,false);
            DateStackClickedCommand = new TapCommandAction(DateStackClickedAction);
            
        }




            
        private void SaveAppointment(object obj)
        {
            // Without a picked book and type, nothing is sent to the server.
            if (bookId == null || ApptType == null)
            {
                DisplayAlertUtil.ShowShortToastAlert("Appointment Saved", "Appointment is required", "ok");
                return;
            }
            // CalDate and duration come from the last completed search.
            string result = ReferenceUtilities.LoadAppointmentsUtilObject().BookNewAppointment(token, CalDate, bookId, ApptType, duration);
            Device.BeginInvokeOnMainThread(()=> {
                // A null reply shows nothing. A reply containing "Error" shows the failure toast
                // and keeps the page open, and any other reply counts as success.
                if(result != null)
                {
                    if (result.Contains("Error"))
                    {
                        DisplayAlertUtil.ShowShortToastAlert("Appointment didn't saved", "Appointment saving failed", "ok");
                        return;
                    }
                    NavigationUtil.NavigationPopAsync(true);
                    DisplayAlertUtil.ShowShortToastAlert("Appointment Saved", "Appointment saved", "ok");
                    UpdateAppointmentEventViewModel?.Invoke(this, EventArgs.Empty);
                }
            });
        }

        public void DateStackClickedAction(object obj)
        {
            // A new search page is built on each tap, starting from this view model's date, so the
            // handler below is attached to that page only.
            SearchAvailableAppts searchPage = new SearchAvailableAppts(token, date);
            searchPage.SearchCompleted += (se, ev) =>
            {
                // The sender is the search page itself, whose properties carry the selections.
                var sPage = (SearchAvailableAppts)se;
                Device.BeginInvokeOnMainThread(() =>
                {
                    CalDate = sPage.CalDate;
                    ApptType = sPage.ApptType;
                    BookId = sPage.BookId;
                    // CurrentEvent has a private setter with no notification, so the change is
                    // raised by hand after a new entry is built with the type's catBG colour.
                    CurrentEvent = new webcalEntry { Color = Color.FromHex(ApptType.catBG) };
                    RaisePropertyChanged("CurrentEvent");
                    // Duration is set before FullTime is built because FullTime reads the duration
                    // field. For example, CalDate 9:30 AM with a duration of 45 gives "09:30 AM
                    // -10:15 AM".
                    this.Duration = sPage.Duration;
                    Status = "Not confirmed";
                    FullTime = calDate.ToString("hh:mm tt") + " -" + this.calDate.AddMinutes(duration).ToString("hh:mm tt");
                    // The date is shown as month/day/year, with a two-digit month and day.
                    FullDateTime = this.CalDate.ToString("MM/dd/yyyy");
                });
            };
          NavigationUtil.NavigationPushAsync(searchPage);
        }
    }
}
