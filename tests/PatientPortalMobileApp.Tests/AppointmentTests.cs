using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FormsHost;
using PatientPortalMobileApp.Droid.AppointmentsReference;
using PatientPortalMobileApp.ViewModel.Calendar;
using PatientPortalMobileApp.Views.Calendar;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xunit;

namespace PatientPortalMobileApp.Tests
{
    public class AppointmentTests
    {
        // The seed's dates are moved so that its base date is the clinic's today.
        static DateTime ClinicToday => TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.UtcNow, "America/Chicago").Date;

        // John Doe's appointments in the seed, in days from the base date: a past visit, two
        // unconfirmed ones (an office visit with Dr. Patel at 10:00 on day 1) and a physical.
        static readonly int[] seedDays = { -7, 1, 2, 9 };

        static void Open(string user = "jdoe", string password = "Passw0rd!")
        {
            Driver.LogIn(user, password);
            Driver.OpenTile("Appointments");
            Assert.IsType<CalendarView>(Phone.CurrentPage);
            Idle();
        }

        // The page's background work done: its view model no longer busy.
        static void Idle()
        {
            var viewModel = (Common.BaseINotifyViewModel)Phone.CurrentPage.BindingContext;
            Assert.True(Phone.WaitUntil(() => !viewModel.IsBusy), Phone.Describe());
            Phone.WaitIdle(300);
        }

        static string Token => ((Common.BaseINotifyViewModel)Phone.CurrentPage.BindingContext).token;

        // A day tapped on the calendar.
        static void Select(DateTime day)
        {
            Driver.Named<RadCalendar>("calendar").SelectedDate = day;
            Idle();
        }

        static string DayLabel(DateTime day) =>
            $"{day.DayOfWeek}, {CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(day.Month)} {day.Day}".ToUpper();

        static List<string> Marks() =>
            Driver.Descendants(Driver.Named<RadCalendar>("calendar")).OfType<Label>().Where(l => l.Text.EndsWith(" •")).Select(l => l.Text).ToList();

        static List<string> SeedMarks(DateTime month) =>
            seedDays.Select(d => ClinicToday.AddDays(d)).Where(d => d.Year == month.Year && d.Month == month.Month).Select(d => d.Day + " •").ToList();

        static string Row(Cell cell) => string.Join(" | ", Driver.Descendants(cell).OfType<Label>().Select(l => l.Text));

        static Button ConfirmButton(Cell cell) => Driver.Descendants(cell).OfType<Button>().Single();

        // Book → the date row → the slot search for the book, type and typed duration, from the
        // calendar's day to `days` later; the slots listed.
        static List<DateTime> Search(string book = null, string type = null, string duration = null, int days = 6)
        {
            Driver.Tap("Book");
            Driver.Tap(Driver.Named<Label>("SearchAppValue").Parent.Parent as View);
            Assert.IsType<SearchAvailableAppts>(Phone.CurrentPage);
            Idle();
            var pickers = Driver.Descendants(Phone.CurrentPage).OfType<Picker>().ToList();
            if (book != null)
                pickers[0].SelectedIndex = pickers[0].ItemsSource.Cast<webcalBook>().ToList().FindIndex(b => b.name == book);
            var entry = Driver.Find<Entry>(e => true);
            if (type != null)
            {
                pickers[1].SelectedIndex = pickers[1].ItemsSource.Cast<webcalCategories>().ToList().FindIndex(c => c.name == type);
                // The type picked sets its duration.
                Assert.Equal(((webcalCategories)pickers[1].SelectedItem).duration.ToString(), entry.Text);
            }
            if (duration != null)
                entry.Text = duration;
            var to = Driver.Find<DatePicker>(d => true);
            to.Date = to.Date.AddDays(days);
            Driver.Tap("Search");
            Idle();
            return Driver.Find<ListView>(l => true).ItemsSource.Cast<DateTime>().ToList();
        }

        // The slot tapped, then Submit: back on the booking form.
        static void Pick(DateTime slot)
        {
            Driver.Find<ListView>(l => true).SelectedItem = slot;
            Driver.TapToolbar("Submit");
            Assert.IsType<UpdateAppointment>(Phone.CurrentPage);
        }

        // Job B1: the Appointments tile opens today's month with a mark on each day that has an
        // appointment of the patient, today's label and the Book button.
        [Fact]
        public void AppointmentsTileShowsTheMonthWithItsMarks()
        {
            Open();
            var today = DateTime.Today;
            Assert.Contains(today.ToString("MMMM yyyy"), Phone.Describe());
            Assert.Equal(SeedMarks(today), Marks());
            Assert.True(Phone.WaitUntil(() => Driver.Button("Book").IsVisible));
            Assert.Contains(DayLabel(today) + " | [Book]", Phone.Describe());
        }

        // Job B2: a tapped day lists its appointments: colour of the type, type, book, time, status.
        [Fact]
        public void TappedDayListsItsAppointments()
        {
            Open();
            var day = ClinicToday.AddDays(1);
            Select(day);
            Assert.Contains(DayLabel(day), Phone.Describe());
            var cell = Driver.Cells().Single();
            Assert.Equal("Office Visit | Dr. Patel | 10:00 AM - 10:30 AM | Not Confirmed", Row(cell));
            Assert.Equal(Color.FromHex("#1E88E5"), Driver.Descendants(cell).OfType<BoxView>().Single().BackgroundColor);
        }

        // Job B3: the next-month arrow shows that month with its own marks.
        [Fact]
        public void NextMonthShowsItsMarks()
        {
            Open();
            Driver.Tap(">");
            Idle();
            var month = DateTime.Today.AddMonths(1);
            Assert.Contains(month.ToString("MMMM yyyy"), Phone.Describe());
            Assert.Contains(DayLabel(month), Phone.Describe());
            Assert.Equal(SeedMarks(month), Marks());
        }

        // Job B4, and a confirm the portal refuses (G2): the appointment was confirmed elsewhere,
        // so the ✓ of the old row gets a null reply and the row stays; Refresh then shows it
        // confirmed.
        [Fact]
        public void RefreshShowsWhatChangedAtThePortal()
        {
            Open();
            Select(ClinicToday.AddDays(1));
            new AppointmentsEndpoint().confirmAppointment(Token, (webcalEntry)Driver.Cells().Single().BindingContext);
            Driver.Tap(ConfirmButton(Driver.Cells().Single()));
            Assert.EndsWith("| Not Confirmed", Row(Driver.Cells().Single()));
            Driver.TapToolbar("Refresh");
            Idle();
            Assert.EndsWith("| Confirmed", Row(Driver.Cells().Single()));
        }

        // Job B5: the ✓ of an upcoming unconfirmed appointment confirms it at the portal; the row
        // then reads "Confirmed" without the ✓.
        [Fact]
        public void ConfirmingAnUpcomingAppointment()
        {
            Open();
            var day = ClinicToday.AddDays(1);
            Select(day);
            Assert.True(ConfirmButton(Driver.Cells().Single()).IsVisible);
            Driver.Tap(ConfirmButton(Driver.Cells().Single()));
            Assert.EndsWith("| Confirmed", Row(Driver.Cells().Single()));
            Assert.False(ConfirmButton(Driver.Cells().Single()).IsVisible);
            Assert.Equal("Confirmed", new AppointmentsEndpoint().retrieveAppointmentList(Token, day, true, day, true).Single().status);
        }

        // Job B6: Book Now on the picked slot: "Appointment saved", the calendar lists the new
        // appointment on its day, and the home tile's badge counts it.
        [Fact]
        public void BookedAppointmentShowsOnCalendarAndHomeBadge()
        {
            Open();
            var slot = Search().First();
            Pick(slot);
            Driver.Tap("Book Now");
            Assert.Contains("Appointment saved", Phone.Toasts);
            Assert.IsType<CalendarView>(Phone.CurrentPage);
            Select(slot.Date);
            var row = $"Office Visit | Dr. Patel | {slot:hh:mm tt} - {slot.AddMinutes(30):hh:mm tt} | Not Confirmed";
            Assert.True(Phone.WaitUntil(() => Driver.Cells().Select(Row).Contains(row)), string.Join("\n", Driver.Cells().Select(Row)));
            Driver.Back();
            var tile = Driver.Tiles().First(t => t.CommandParameterIcon == "Appointments");
            Assert.True(Phone.WaitUntil(() => tile.Item.IconNotificationText == "4"), tile.Item.IconNotificationText);
        }

        // Job B7: the search for Dr. Nguyen's Annual Physical with a typed 45 minutes lists his
        // free times 45 minutes apart in his hours (8 to 16), none over a booked one; the
        // picked slot fills the booking form.
        [Fact]
        public void SearchingFreeSlotsAndPickingOne()
        {
            Open();
            var slots = Search("Dr. Nguyen", "Annual Physical", "45");
            Assert.NotEmpty(slots);
            Assert.All(slots, s => Assert.True(s.Hour >= 8 && s.AddMinutes(45) <= s.Date.AddHours(16) && s.Subtract(s.Date.AddHours(8)).TotalMinutes % 45 == 0, s.ToString()));
            Assert.DoesNotContain(ClinicToday.AddDays(2).AddHours(11), slots);
            Pick(slots[0]);
            var form = Phone.Describe();
            foreach (var text in new[] { slots[0].ToString("MM/dd/yyyy"), "Dr. Nguyen", "Annual Physical", $"{slots[0]:hh:mm tt} -{slots[0].AddMinutes(45):hh:mm tt}", "45", "Not confirmed", "[Book Now]" })
                Assert.Contains("\n  " + text + "\n", form + "\n");
            Assert.Equal(Color.FromHex("#43A047"), Driver.Find<Label>(l => l.Text == "Appointment Details").TextColor);
        }

        // Job B8: a patient the practice does not let book (Brian White) gets no Book button.
        [Fact]
        public void BookIsHiddenWhenBookingIsNotAllowed()
        {
            Open("bwhite", "Gr33n!Tea");
            Assert.False(Driver.Button("Book").IsVisible);
        }

        // The slot search's checks: a Saturday has no free time ("No result found"), and Submit
        // with no slot picked gives "Date is required" and stays.
        [Fact]
        public void SlotSearchWithoutResultOrPick()
        {
            Open();
            Select(DateTime.Today.AddDays(((int)DayOfWeek.Saturday - (int)DateTime.Today.DayOfWeek + 7) % 7));
            Assert.Empty(Search(days: 0));
            Assert.Contains("No result found", Phone.Toasts);
            Driver.TapToolbar("Submit");
            Assert.Contains("Date is required", Phone.Toasts);
            Assert.IsType<SearchAvailableAppts>(Phone.CurrentPage);
        }

        // A slot booked meanwhile elsewhere: the portal refuses it, "Appointment saving failed"
        // shows and the form stays.
        [Fact]
        public void BookingASlotTakenMeanwhileFails()
        {
            Open();
            Pick(Search().First());
            var form = (UpdateAppointmentViewModel)Phone.CurrentPage.BindingContext;
            new AppointmentsEndpoint().bookNewAppointment(form.token, form.BookId, form.ApptType, form.Duration, form.CalDate, true);
            Driver.Tap("Book Now");
            Assert.Contains("Appointment saving failed", Phone.Toasts);
            Assert.IsType<UpdateAppointment>(Phone.CurrentPage);
        }
    }
}
