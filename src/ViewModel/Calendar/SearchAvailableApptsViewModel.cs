/*
 * Backs the page that searches for free appointment slots. The constructor locks interaction, sets
 * both search dates and the end-date minimum to the given date, and loads appointment types and
 * books in the background; the lists are filled and interaction unlocked back on the main thread.
 * Search asks the appointments reference for slots between the two chosen days for the selected
 * book, type and duration. It converts each slot to the book provider's time zone and shows the
 * results in SearchDateList. Submit hands the picked CalDate to whoever listens on
 * SearchViewModelCompleted and closes the page.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using PatientPortalMobileApp.Droid.AppointmentsReference;
using PatientPortalMobileApp.Utill.UtillClasses;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using Common;
using PatientPortalMobileApp.Views.Calendar;
using Xamarin.Forms;

namespace PatientPortalMobileApp.ViewModel.Calendar
{
    class SearchAvailableApptsViewModel : BaseINotifyViewModel
    {
        private DateTime date;
        private SearchAvailableAppts searchAvailableApptView;
        private ObservableCollection<DateTime> searchDateList;
        /// <summary>
        /// Holds the selected webcalBook object; Search reads its providerId for the time zone and
        /// passes the whole object to the slot search.
        /// </summary>
        private webcalBook bookId;
        private webcalCategories apptType;
        /// <summary>
        /// Slot length passed to the search; it is set from the selected type's duration on load
        /// and by UpdateDurationCommand.
        /// </summary>
        private int duration;
        private ObservableCollection<webcalBook> booksList;
        private ObservableCollection<webcalCategories> appointmentsTypeList;
        private DateTime searchEventEndDate;
        private DateTime searchEventStartDate;
        private DateTime calDate;
        private bool labelSearch;
        private DateTime minSearchEventEndDate;

        public ICommand SearchToolbarCommand { get; }
        public ICommand SubmitToolbarCommand { get; }
        public ICommand UpdateDurationCommand { get; }

        /// <summary>
        /// The "To" picker cannot go before the date the search starts from.
        /// </summary>
        public DateTime MinSearchEventEndDate
        {
            get { return minSearchEventEndDate; }
            set { minSearchEventEndDate = value; RaisePropertyChanged("MinSearchEventEndDate"); }
        }

        public SearchAvailableApptsViewModel(string token, SearchAvailableAppts searchAvailableApptView, DateTime date)
        {
            LockUserInterAction();
            this.token = token;
            this.date = date;
            this.searchAvailableApptView = searchAvailableApptView;
            SearchDateList = new ObservableCollection<DateTime>();
            AppointmentsTypeList = new ObservableCollection<webcalCategories>();
            BooksList = new ObservableCollection<webcalBook>();
            SearchToolbarCommand = new ClickCommandAction(Search, true);
            SubmitToolbarCommand = new Command(Submit);
            UpdateDurationCommand = new Command(UpdateDurationCommandAction);
            SearchEventStartDate = this.date;
            SearchEventEndDate = this.date;
            MinSearchEventEndDate = this.date;
            // Init runs after all properties are set, so its main-thread callback can add to the
            // lists created above; the interaction lock taken at the start holds until that
            // callback ends.
            BackGroundThreadHandler.DoInBackGround(Init);
        }




        private void Submit()
        {
            if (IsUnableToReact()) return;
            LockUserInterAction();
            // Nothing happens unless a listener is attached to SearchViewModelCompleted.
            if(SearchViewModelCompleted != null)
            {
                // DateTime.MinValue is the default of an unset DateTime, so it means no slot has
                // been picked yet.
                if(CalDate == DateTime.MinValue)
                {
                    UnLockUserInterAction();
                    DisplayAlertUtil.ShowShortToastAlert("Alert", "Date is required", "ok");
                    return;
                }
                // The event is raised before the page is popped, while this view model still holds
                // the chosen values.
                SearchViewModelCompleted.Invoke(this, EventArgs.Empty);
                UnLockUserInterAction();
                NavigationUtil.NavigationPopAsync(true);
            }
        }




        //delegate for view
        public event EventHandler SearchViewModelCompleted;



        //back thread
        private void Init()
        {
            // Both lists are fetched on the background thread; a null or empty array leaves its
            // list empty, but interaction is still unlocked.
            webcalCategories[] ApptsTypeArray = ReferenceUtilities.LoadAppointmentsUtilObject().RetrieveWebcalCategoryList(token);
            webcalBook[] booksArray = ReferenceUtilities.LoadAppointmentsUtilObject().RetrieveWebcalBookList(token);
            Device.BeginInvokeOnMainThread(() =>
            {
                if (ApptsTypeArray != null && ApptsTypeArray.Length > 0)
                {
                    appointmentsTypeList.AddAll(ApptsTypeArray);
                    // The first type and first book are preselected, and Duration follows the
                    // selected type; an empty array preselects nothing.
                    ApptType = appointmentsTypeList[0];
                    Duration = ApptType.duration;
                }
                if (booksArray != null && booksArray.Length > 0)
                {
                    booksList.AddAll(booksArray);
                    BookId = booksList[0];
                }
                UnLockUserInterAction();
            });
        }




        private void UpdateDurationCommandAction(object obj)
        {
            // Re-reads the selected type's duration; with no type selected, the current duration
            // is kept.
            if (ApptType != null)
            {
                Duration = ApptType.duration;
            }
        }




        private void Search(object obj)
        {
            // Book and type are both required; a missing type also produces the "Book is required"
            // message.
            if (ApptType == null || BookId == null)
            {
                DisplayAlertUtil.ShowShortToastAlert("Error", "Book is required", "Ok");
                return;
            }
            // Each day is cut to midnight and moved to 10:00, so the time of day the pickers hold
            // plays no part. For example, a start of 3:45 PM and an end of 9:00 AM on the same day
            // both become 10:00 that day, which passes the order check.
            var fromDateTime = SearchEventStartDate.Date;
            fromDateTime = fromDateTime.AddHours(10);
            var toDateTime = SearchEventEndDate.Date;
            toDateTime = toDateTime.AddHours(10);
            // Only a start day later than the end day is rejected; equal days are allowed.
            if (DateTime.Compare(fromDateTime, toDateTime) > 0)
            {
                DisplayAlertUtil.ShowShortToastAlert("Error", "Invalid date", "Ok");
                return;
            }
            // The provider's time-zone code is looked up once and used for all returned slots.
            string code = ReferenceUtilities.LoadAppointmentsUtilObject().loadTimeZone(bookId.providerId, token);
            DateTime[] timeArray = ReferenceUtilities.LoadAppointmentsUtilObject().SearchAvailableAppointmentList(token, bookId, ApptType, duration, fromDateTime, toDateTime, null, "Any");
            // Old results are cleared before the new ones are checked, so a search with no slots
            // leaves the list empty.
            SearchDateList.Clear();
            if (timeArray != null && timeArray.Length != 0)
            {
                // The Select pairs each slot with its index so that the converted value can be
                // written back into the same array position.
                foreach (var item in timeArray.Select((value, i) => new { i, value }))
                {
                    try
                    {
                        timeArray.SetValue(DateUtil.ConvertToServerTime(item.value, code), item.i);
                    }
                    catch (Exception e)
                    {
                        timeArray.SetValue(DateUtil.ConvertToServerTime(item.value, "America/Chicago"), item.i);
                    }
                }
                SearchDateList.AddAll(timeArray);
            }
            else
            {
                DisplayAlertUtil.ShowShortToastAlert("Error", "No result found", "Ok");
            }
        }




        //getter - setter
        public ObservableCollection<DateTime> SearchDateList
        {
            get
            {
                return searchDateList;
            }
            set
            {
                searchDateList = value;
                RaisePropertyChanged("SearchDateList");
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




        public ObservableCollection<webcalBook> BooksList
        {
            get
            {
                return booksList;
            }
            set
            {
                booksList = value;
                RaisePropertyChanged("BooksList");
            }
        }




        public ObservableCollection<webcalCategories> AppointmentsTypeList
        {
            get
            {
                return appointmentsTypeList;
            }
            set
            {
                appointmentsTypeList = value;
                RaisePropertyChanged("AppointmentsTypeList");
            }
        }




        public DateTime SearchEventEndDate
        {
            get
            {
                return searchEventEndDate;
            }
            set
            {
                searchEventEndDate = value;
                RaisePropertyChanged("SearchEventEndDate");
            }
        }




        public DateTime SearchEventStartDate
        {
            get
            {
                return searchEventStartDate;
            }
            set
            {
                searchEventStartDate = value;
                RaisePropertyChanged("SearchEventStartDate");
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




        public bool LabelSearch
        {
            get
            {
                return labelSearch;
            }
            set
            {
                labelSearch = value;
                RaisePropertyChanged("LabelSearch");
            }
        }

    }
}
