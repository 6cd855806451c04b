// Stand-in for the portal web service and its generated SOAP proxy: the patient's appointments
// and the practice's appointment books. Times are kept in UTC; a time the app sends without a
// zone is the wall-clock time of the book's provider.
using System;
using System.Collections.Generic;
using System.Linq;
using PortalService;

namespace PatientPortalMobileApp.Droid.AppointmentsReference
{
    public class AppointmentsEndpoint
    {
        public event countFutureAppointmentsCompletedEventHandler countFutureAppointmentsCompleted;

        /// <summary>
        /// Books the slot when it is free; a reply with "Error" when not.
        /// </summary>
        public string bookNewAppointment(string token, webcalBook bookId, webcalCategories apptType, int duration, DateTime calDate, bool calDateSpecified)
        {
            lock (PortalStore.Sync)
            {
                int patientId = PortalStore.PatientId(token);
                var book = Book(bookId);
                var type = PortalStore.Portal.Categories.FirstOrDefault(c => apptType != null && c.id == apptType.id);
                if (book == null || type == null)
                {
                    return "Error: unknown book or appointment type";
                }
                duration = duration > 0 ? duration : type.duration;
                DateTime start = PortalStore.ToUtc(calDate, Provider(book).timezone);
                if (!IsOpen(book, start, duration))
                {
                    return "Error: this time is not available";
                }
                PortalStore.Portal.Entries.Add(new webcalEntry
                {
                    id = PortalStore.NextId(PortalStore.Portal.Entries, e => e.id),
                    idSpecified = true,
                    patientId = patientId,
                    calDate = start,
                    calDateSpecified = true,
                    duration = duration,
                    durationSpecified = true,
                    entryDate = DateTime.UtcNow,
                    entryDateSpecified = true,
                    status = "Not Confirmed",
                    active = true,
                    bookId = book,
                    categoryId = type
                });
                return "Appointment booked";
            }
        }

        public bool getBookability(string token)
        {
            lock (PortalStore.Sync)
            {
                return PortalStore.Patient(PortalStore.PatientId(token)).bookable;
            }
        }

        /// <summary>
        /// Counts the appointments still to come; the count arrives through
        /// countFutureAppointmentsCompleted, on the caller's context as a generated proxy posts it.
        /// </summary>
        public void countFutureAppointmentsAsync(string token)
        {
            PortalStore.CountAsync(() => Mine(token).Count(e => e.calDate > DateTime.UtcNow), (results, error) => countFutureAppointmentsCompleted?.Invoke(this, new countFutureAppointmentsCompletedEventArgs(results, error, false, null)));
        }

        /// <summary>
        /// The appointments whose day, in the practice's time zone, is from startDate to endDate.
        /// </summary>
        public webcalEntry[] retrieveAppointmentList(string token, DateTime startDate, bool startDateSpecified, DateTime endDate, bool endDateSpecified)
        {
            lock (PortalStore.Sync)
            {
                return PortalStore.Wire(Mine(token).Where(e => PortalStore.ClinicTime(e.calDate).Date >= startDate.Date && PortalStore.ClinicTime(e.calDate).Date <= endDate.Date)
                    .OrderBy(e => e.calDate).Select(e =>
                    {
                        var copy = PortalStore.Wire(e);
                        copy.calDate = e.calDate.ToLocalTime();
                        return copy;
                    }).ToArray());
            }
        }

        public webcalBook[] retrieveWebcalBookList(string token)
        {
            lock (PortalStore.Sync)
            {
                PortalStore.PatientId(token);
                return PortalStore.Portal.Books.Select(PortalStore.Wire).ToArray();
            }
        }

        public webcalCategories[] retrieveWebcalCategoryList(string token)
        {
            lock (PortalStore.Sync)
            {
                PortalStore.PatientId(token);
                return PortalStore.Portal.Categories.Select(PortalStore.Wire).ToArray();
            }
        }

        /// <summary>
        /// Confirms an appointment of the patient that is not confirmed yet; null otherwise.
        /// </summary>
        public string confirmAppointment(string token, webcalEntry selectedAppointment)
        {
            lock (PortalStore.Sync)
            {
                var entry = Mine(token).FirstOrDefault(e => selectedAppointment != null && e.id == selectedAppointment.id && e.status == "Not Confirmed");
                if (entry == null)
                {
                    return null;
                }
                entry.status = "Confirmed";
                return "Appointment confirmed";
            }
        }

        /// <summary>
        /// The free slots of the book on the provider's days from startDate to endDate, one
        /// duration apart within its hours, on the given week days (all when null) and period ("Any", "Morning",
        /// "Afternoon").
        /// </summary>
        public DateTime[] searchAvailableAppointmentList(string token, webcalBook bookId, webcalCategories apptType, int duration, DateTime startDate, bool startDateSpecified, DateTime endDate, bool endDateSpecified, string[] daysOfTheWeek, string period)
        {
            lock (PortalStore.Sync)
            {
                PortalStore.PatientId(token);
                var book = Book(bookId);
                if (book == null || apptType == null)
                {
                    return null;
                }
                duration = duration > 0 ? duration : apptType.duration;
                var provider = Provider(book);
                var slots = new List<DateTime>();
                var last = PortalStore.ClinicTime(endDate, provider.timezone).Date;
                for (var day = PortalStore.ClinicTime(startDate, provider.timezone).Date; day <= last; day = day.AddDays(1))
                {
                    if (daysOfTheWeek != null && daysOfTheWeek.Length > 0 && !daysOfTheWeek.Any(d => day.DayOfWeek.ToString().Equals(d, StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }
                    for (var time = day.AddHours(provider.openHour); time.AddMinutes(duration) <= day.AddHours(provider.closeHour); time = time.AddMinutes(duration))
                    {
                        DateTime start = PortalStore.ToUtc(time, provider.timezone);
                        if (IsOpen(book, start, duration) && (period == "Morning" ? time.Hour < 12 : period != "Afternoon" || time.Hour >= 12))
                        {
                            slots.Add(start.ToLocalTime());
                        }
                    }
                }
                return PortalStore.Wire(slots.ToArray());
            }
        }

        public selectItem[] retrieveAppiontmentDaysOfWeekList(string token)
        {
            return Items(token, "Monday", "Tuesday", "Wednesday", "Thursday", "Friday");
        }

        public selectItem[] retrieveAppiontmentWhenList(string token)
        {
            return Items(token, "Any", "Morning", "Afternoon");
        }

        /// <summary>
        /// The time zone id of the provider's practice.
        /// </summary>
        public string retrieveBookTimezone(int providerId, string token)
        {
            lock (PortalStore.Sync)
            {
                PortalStore.PatientId(token);
                return PortalStore.Portal.Providers.FirstOrDefault(p => p.id == providerId)?.timezone;
            }
        }

        static IEnumerable<webcalEntry> Mine(string token)
        {
            int patientId = PortalStore.PatientId(token);
            return PortalStore.Portal.Entries.Where(e => e.patientId == patientId && e.active);
        }

        static webcalBook Book(webcalBook book)
        {
            return book == null ? null : PortalStore.Portal.Books.FirstOrDefault(b => b.id == book.id);
        }

        static PortalProvider Provider(webcalBook book)
        {
            return PortalStore.Portal.Providers.First(p => p.id == book.providerId);
        }

        /// <summary>
        /// True when the time is to come, on a week day within the provider's hours, and the book
        /// has nothing else then.
        /// </summary>
        static bool IsOpen(webcalBook book, DateTime start, int duration)
        {
            var provider = Provider(book);
            DateTime local = PortalStore.ClinicTime(start, provider.timezone);
            DateTime end = start.AddMinutes(duration);
            return start > DateTime.UtcNow && local.DayOfWeek != DayOfWeek.Saturday && local.DayOfWeek != DayOfWeek.Sunday
                && local.Hour >= provider.openHour && local.AddMinutes(duration) <= local.Date.AddHours(provider.closeHour)
                && !PortalStore.Portal.Entries.Any(e => e.active && e.bookId.id == book.id && e.calDate < end && start < e.calDate.AddMinutes(e.duration));
        }

        static selectItem[] Items(string token, params string[] names)
        {
            lock (PortalStore.Sync)
            {
                PortalStore.PatientId(token);
                return names.Select(n => new selectItem { label = n, value = n }).ToArray();
            }
        }
    }
}
