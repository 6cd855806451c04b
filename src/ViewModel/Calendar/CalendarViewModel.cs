/*
 * Drives a month calendar screen of appointments. It fetches the displayed month's entries from
 * the appointments service on a background thread and hands them to the calendar control. It then
 * filters them into SelectedEvents for the chosen day. The constructor, a change of the displayed
 * month and the refresh command each lock the UI and run InitView in the background. InitView
 * comes back on the main thread, where UpdateSelectedEvents rebuilds the day list and unlocks.
 * selectedDate is the shared state: it picks the month GetSource asks for and the day the list is
 * filtered to.
 */
using Common;
using PatientPortalMobileApp.Utilities.UtilityClasses;
using PatientPortalMobileApp.Droid.AppointmentsReference;
using PatientPortalMobileApp.Views.Calendar;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using PatientPortalMobileApp.Utill.UtillClasses;
using System.Globalization;

namespace PatientPortalMobileApp.ViewModel.Calendar
{
    public partial class CalendarViewModel : BaseINotifyViewModel
    {

        private ICommand confirmCalendarCommand;
        private ICommand refreshCalendarCommand;
        private ICommand fabClickedCommand;

        private RadCalendar calendar;
        private CalendarView calendarView;
        /// <summary>
        /// The day the user has picked. It decides both the month fetched in GetSource and the day
        /// filter in UpdateSelectedEvents. The constructor and the month-change handler set this
        /// field directly, bypassing the SelectedDate setter and its notifications.
        /// </summary>
        private DateTime? selectedDate;
        // The date the day's list was last built for; DayLabel reads it.
        private DateTime? dayListDate;
        /// <summary>
        /// Backing field of IsBookAble, filled from the service by AbletoBookNewAppointment.
        /// </summary>
        private bool isBookAble;

        public ObservableCollection<webcalEntry> Events { get; set; }
        public ObservableCollection<webcalEntry> SelectedEvents { get; set; }

        public ICommand ConfirmCalendarCommand
        {
            get
            {
                return confirmCalendarCommand;
            }
        }


        public ICommand FabClickedCommand => fabClickedCommand;


        /// <summary>
        /// The UI is locked before anything starts, and the two background tasks started here each
        /// unlock on the main thread when they finish. The DisplayDateChanged handler is attached
        /// before the calendar's SelectedDate is set to today.
        /// </summary>
        public CalendarViewModel(string token, CalendarView calendarView, RadCalendar calendar)
        {
            LockUserInterAction();

            this.token = token;
            this.calendar = calendar;
            this.calendarView = calendarView;

            confirmCalendarCommand = new ClickCommandAction(ConfirmCalendar, false);
            refreshCalendarCommand = new Command(RefreshCalendar);

            ApplyCalendarStyle();

            // Moving to another month takes the new display date as the selected day, so the
            // fetched month and the day list follow the navigation. A change that arrives while
            // IsUnableToReact is true is dropped, not queued.
            calendar.DisplayDateChanged += (s, e) =>
            {
                if (IsUnableToReact())
                {
                    return;
                }
                LockUserInterAction();
                // Only the date part is kept, so the month range and the day filter do not depend
                // on time of day.
                selectedDate = ((DateTime)e.NewValue).Date;
                BackGroundThreadHandler.DoInBackGround(() => InitView());
            };
            // Starts on today. Both the calendar's selection and selectedDate are set before
            // InitView runs, because GetSource reads selectedDate.Value, which throws on null.
            this.calendar.SelectedDate = DateTime.Now.Date;
            selectedDate = this.calendar.SelectedDate.Value.Date;

            // The month load and the bookability check run as separate background jobs, and either
            // may finish first.
            BackGroundThreadHandler.DoInBackGround(() => InitView());
            BackGroundThreadHandler.DoInBackGround(AbletoBookNewAppointment);

            fabClickedCommand = new ClickCommandAction(AddNewAppointment, false);

            Events = new ObservableCollection<webcalEntry>();
            SelectedEvents = new ObservableCollection<webcalEntry>();
        }

        /// <summary>
        /// Asks the service, with the token, whether a new appointment may be booked. The call runs
        /// off the UI thread, and the answer is published on the main thread so the bound view
        /// updates there.
        /// </summary>
        private void AbletoBookNewAppointment()
        {
            var temp = ReferenceUtilities.LoadAppointmentsUtilObject().IsBookability(token);

            Device.BeginInvokeOnMainThread(() =>
            {
                IsBookAble = temp;
                UnLockUserInterAction();
            });

        }

        /// <summary>
        /// Ignored while the screen is busy; otherwise it reloads the current month the same way
        /// the constructor does.
        /// </summary>
        private void RefreshCalendar(object obj)
        {
            if (IsUnableToReact())
            {
                return;
            }
            LockUserInterAction();
            BackGroundThreadHandler.DoInBackGround(() => InitView());
        }

        /// <summary>
        /// Takes the tapped entry as the command parameter, and a null parameter does nothing. The
        /// service call runs on the thread that executes the command, and only the UI change is
        /// posted to the main thread.
        /// </summary>
        private void ConfirmCalendar(object obj)
        {
            if (obj != null)
            {
                webcalEntry app = (webcalEntry)obj;
                var temp = ReferenceUtilities.LoadAppointmentsUtilObject().ConfirmAppointment(token, app);
                // The status is set on the local entry and the day's list is rebuilt only when the
                // call returned a non-null result.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (temp != null)
                    {
                        app.status = "Confirmed";
                        UpdateSelectedEvents(selectedDate);
                    }
                });
            }
        }

        /// <summary>
        /// Opens the booking page for the calendar's currently selected day and passes the token
        /// along to it.
        /// </summary>
        private void AddNewAppointment(object obj)
        {
            NavigationUtil.NavigationPushAsync(new UpdateAppointment(calendar.SelectedDate.Value.Date, token));
        }

        public string DayLabel
        {
            get
            {
                // dayListDate holds the date last passed to UpdateSelectedEvents. The label reads as
                // weekday, month name and day, with the month name taken from the current culture.
                // On Android the whole label is upper-cased. With no date the label is null.
                if (dayListDate != null)
                {

                    DateTime current = dayListDate.Value;

                    // DayOfWeek is formatted by its enum name, so the weekday stays in English
                    // while the month name follows the culture. The day number has no leading
                    // zero.
                    var temp = String.Format("{0}, {1} {2}", current.DayOfWeek, CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(current.Month), current.Day);
                    if (Device.RuntimePlatform.Equals("Android"))
                    {
                        temp = temp.ToUpper();
                    }
                    return temp;
                }

                return null;
            }
        }

        /// <summary>
        /// Runs on a background thread: GetSource blocks on the service, then the control and the
        /// day list are updated on the main thread. A null source leaves the calendar without
        /// appointments and the day list empty.
        /// </summary>
        public void InitView()
        {
            var res = GetSource();

            Device.BeginInvokeOnMainThread(() =>
            {
                calendar.AppointmentsSource = res;

                UpdateSelectedEvents(selectedDate);
                UnLockUserInterAction();

            });
        }

        /// <summary>
        /// Assigning a different date notifies the view and rebuilds the day list from the month
        /// already loaded, without calling the service. Assigning the same date does nothing.
        /// </summary>
        public DateTime? SelectedDate
        {
            get { return this.selectedDate; }
            set
            {

                if (this.selectedDate != value)
                {
                    this.selectedDate = value;
                    this.OnPropertyChanged("SelectedDate");
                    UpdateSelectedEvents(value);
                }
            }
        }
        /// <summary>
        /// Requests the whole month containing selectedDate, from the first of the month to one
        /// month later minus one day. That end is the month's last day whatever its length, 28 to
        /// 31 days. Each entry is prepared for the control with InitCalendarValues. A null reply
        /// gives null, not an empty collection.
        /// </summary>
        private ObservableCollection<webcalEntry> GetSource()
        {
            DateTime firstDayOfMonth = new DateTime(selectedDate.Value.Year, selectedDate.Value.Month, 1);
            DateTime endOfMonth = firstDayOfMonth.AddMonths(1).AddDays(-1);
            webcalEntry[] en = ReferenceUtilities.LoadAppointmentsUtilObject().RetrieveAppointmentList(token, firstDayOfMonth, endOfMonth);
            if (en != null)
            {
                ObservableCollection<webcalEntry> events = new ObservableCollection<webcalEntry>(en);

                foreach (var i in events)
                {
                    i.InitCalendarValues();
                }
                return events;
            }

            return null;

        }



        /// <summary>
        /// Records value as the label date and filters the calendar's current source down to that
        /// day. An entry matches when its start date and value print the same as month/day/year, so
        /// time of day is ignored.
        /// </summary>
        public void UpdateSelectedEvents(DateTime? value)
        {

            this.dayListDate = value;
            // Read from the control rather than from GetSource, so this only sees the month last
            // assigned in InitView.
            var events = calendar.AppointmentsSource;

            if (events != null)
            {

                var en = new List<webcalEntry>();

                foreach (var i in events)
                {
                    // Items are cast to webcalEntry, the type GetSource fills the source with.
                    en.Add((webcalEntry)i);
                }
                var res = en.Where(r1 => r1.StartDate.ToString("MM/dd/yyyy").Equals(value.Value.ToString("MM/dd/yyyy"))).ToList();


                LoadWorkingView(res);
            }
            else
            {
                LoadWorkingView(null);
            }

            // Every path through here ends by unlocking, including calls from the SelectedDate
            // setter and ConfirmCalendar.
            UnLockUserInterAction();
        }

        /// <summary>
        /// Clears and refills the bound SelectedEvents in place, so the view keeps the same
        /// collection. Each entry is prepared with InitSelectedDatesValues before it is added, and
        /// a null list leaves the collection empty.
        /// </summary>
        private void LoadWorkingView(List<webcalEntry> res)
        {
            SelectedEvents.Clear();

            if (res != null)
            {


                foreach (var i in res)
                {
                    i.InitSelectedDatesValues();
                    SelectedEvents.Add(i);
                }
            }
            // DayLabel is computed from dayListDate, so it has to be re-announced each time the list is
            // rebuilt.
            OnPropertyChanged("DayLabel");
        }

        /// <summary>
        /// Sets up the calendar's look from colours in the application resources. Grid lines are
        /// hidden, so their colour and width only matter if the display mode changes. The style of
        /// each cell is handed to EvaluateCellStyle.
        /// </summary>
        private void ApplyCalendarStyle()
        {
            Color calendarTitleBackground = (Color)Application.Current.Resources["calendarTitleBackground"];
            Color calendarTitleTextColor = (Color)Application.Current.Resources["calendarTitleTextColor"];

           
           
            
            calendar.GridLinesDisplayMode = DisplayMode.None;
            calendar.GridLinesColor = calendarTitleBackground;
            calendar.GridLinesWidth = 3;


            calendar.SetStyleForCell = this.EvaluateCellStyle;

            // On Android the title gets only a small top padding; on other platforms it gets a
            // uniform padding of 20 on every side.
            calendar.TitleCellStyle = new CalendarCellStyle
            {
                Padding = Device.RuntimePlatform.Equals("Android") ? new Thickness(0, 2, 0, 0) : 20,
                BackgroundColor = calendarTitleBackground,
                FontAttributes = FontAttributes.Bold,
                TextColor = calendarTitleTextColor,
                HorizontalTextAlignment = TextAlignment.Center,
            };

           
     
        }
        

        /// <summary>
        /// Called by the control for each cell. Week-day name cells get a bold header style. Day
        /// cells start from the default colours and are then adjusted for month membership, today
        /// and selection, in that order, so selection wins. Other cell types get null.
        /// </summary>
        private CalendarCellStyle EvaluateCellStyle(CalendarCell cell)
        {
            // Colours are looked up from the application resources on every call, so they match
            // the resources at the time the cell is styled.
            Color calendarDayNamesBackground = (Color)Application.Current.Resources["calendarDayNamesBackground"];
            Color calendarDayNamesTextColor = (Color)Application.Current.Resources["calendarDayNamesTextColor"];
            Color calendarDefaultBackground = (Color)Application.Current.Resources["calendarDefaultBackground"];
            Color calendarDefaultTextColor = (Color)Application.Current.Resources["calendarDefaultTextColor"];
            Color calendarCurrentDayMonthTextColor = (Color)Application.Current.Resources["calendarCurrentDayMonthTextColor"];
            Color calendarCurrentDayMonthBackground = (Color)Application.Current.Resources["calendarCurrentDayMonthBackground"];
            Color calendarCurrentDayNotInMonthTextColor = (Color)Application.Current.Resources["calendarCurrentDayNotInMonthTextColor"];
            Color calendarCurrentDayNotInMonthBackground = (Color)Application.Current.Resources["calendarCurrentDayNotInMonthBackground"];
            Color calendarDayNotInMonthTextColor = (Color)Application.Current.Resources["calendarDayNotInMonthTextColor"];
            Color calendarSelectedDayTextColor = (Color)Application.Current.Resources["calendarSelectedDayTextColor"];
            Color calendarSelectedDayBackground = (Color)Application.Current.Resources["calendarSelectedDayBackground"];
            Color kBarTextColor = (Color)Application.Current.Resources["kBarTextColor"];
            Color InputTxtColor = (Color)Application.Current.Resources["InputTxtColor"];


            if (cell.Type == CalendarCellType.WeekDayName)
            {
                return new CalendarCellStyle
                {
                    Padding = Device.RuntimePlatform.Equals("Android") ? new Thickness(0, 2, 0, 0) : 20,
                    BackgroundColor = calendarDayNamesBackground,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = calendarDayNamesTextColor,
                    HorizontalTextAlignment = Device.RuntimePlatform.Equals("Android") ? TextAlignment.Center : TextAlignment.Start,
                };
            }

            var eventFutureCellStyle = new CalendarCellStyle
            {
                BackgroundColor = calendarDefaultBackground,
                FontAttributes = FontAttributes.None,
                TextColor = calendarDefaultTextColor
      
            };

            if (Device.RuntimePlatform.Equals("Android"))
            {
                eventFutureCellStyle.HorizontalTextAlignment = TextAlignment.Center;
            }

            var dateCell = cell as CalendarDayCell;


            if (dateCell != null)
            {

                // Today inside the displayed month is shown bold with the current-day colours;
                // other days of the month keep the defaults.
                if (dateCell.IsFromCurrentMonth)
                {
                    if (dateCell.IsToday)
                    {
                        if (Device.RuntimePlatform.Equals("Android"))
                        {
                            eventFutureCellStyle.TextColor =  calendarCurrentDayMonthTextColor;
                        }
                        else
                        {
                            eventFutureCellStyle.TextColor = calendarCurrentDayMonthTextColor;
                        }
                        eventFutureCellStyle.BackgroundColor = calendarCurrentDayMonthBackground;

                        eventFutureCellStyle.FontAttributes = FontAttributes.Bold;
                    }
                }
                else if (dateCell.IsToday)
                {
                    eventFutureCellStyle.TextColor = calendarCurrentDayNotInMonthTextColor;
                    eventFutureCellStyle.BackgroundColor = calendarCurrentDayNotInMonthBackground;
                }
                else
                {
                    eventFutureCellStyle.TextColor = calendarDayNotInMonthTextColor;
                }

                // Selection overrides what was set above. On Android both text and background
                // change; elsewhere only the text colour changes, so the background from the
                // earlier branches stays.
                if (dateCell.IsSelected)
                {

                    if (Device.RuntimePlatform.Equals("Android"))
                    {
                        eventFutureCellStyle.TextColor = calendarSelectedDayTextColor;
                        eventFutureCellStyle.BackgroundColor = calendarSelectedDayBackground;
                    }
                    else
                    {
                        eventFutureCellStyle.TextColor = kBarTextColor;
                    }
                }
                return eventFutureCellStyle;
            }
            return null;
        }

        public ICommand RefreshCalendarCommand { get => refreshCalendarCommand; }

        /// <summary>
        /// Raises a change notification through SetProperty; AbletoBookNewAppointment sets it on
        /// the main thread.
        /// </summary>
        public bool IsBookAble
        {
            get
            {
                return this.isBookAble;
            }
            set
            {
                this.SetProperty(ref isBookAble, value, "IsBookAble");
            }
        }
    }
}
