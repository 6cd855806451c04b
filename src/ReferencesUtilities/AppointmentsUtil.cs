/*
 * Exposes the appointment web service through synchronous wrappers plus one asynchronous count,
 * each guarded by a connectivity check and the shared BaseUtill dialogs. The webcalBook and
 * webcalCategories objects returned by the list methods are the types that
 * SearchAvailableAppointmentList and BookNewAppointment take. The search returns DateTime slots of
 * the same kind that BookNewAppointment sends as calDate. Every date handed to the endpoint is
 * followed by a literal true argument. Methods returning references give null, and the bool method
 * false, whether the device is offline, the call throws, or the server itself returns that value.
 */
using System;
using PatientPortalMobileApp.Droid.AppointmentsReference;
using Plugin.Connectivity;

namespace PatientPortalMobileApp.ReferencesUtilities
{
    public class AppointmentsUtil : BaseUtill
    {

        /// <summary>
        /// Replaced by a new instance on each CountFutureAppointments call, so every method called
        /// after that uses the newer endpoint.
        /// </summary>
        private AppointmentsEndpoint endpint;
        public AppointmentsUtil()
        {
            endpint = new AppointmentsEndpoint();
        }

        /// <summary>
        /// Argument order differs from the endpoint's: calDate is moved after duration and followed
        /// by true.
        /// </summary>
        public string BookNewAppointment(string token, DateTime calDate, webcalBook bookId, webcalCategories apptType, int duration)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return endpint.bookNewAppointment(token, bookId, apptType, duration, calDate, true);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }

        }

        /// <summary>
        /// A false result covers three cases the caller cannot tell apart: offline, a thrown
        /// exception, or the server answering false.
        /// </summary>
        public bool IsBookability(string token)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return false;
                }
                return endpint.getBookability(token);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return false;
            }
        }


        /// <summary>
        /// Starts the count and returns at once; the result reaches countAsyncHandler later, with
        /// this utility as sender rather than the endpoint. When offline the handler is never
        /// invoked. The try covers only setup, so an exception thrown inside the handler is not
        /// routed to ShowDialog here.
        /// </summary>
        public void CountFutureAppointments(string token, EventHandler<countFutureAppointmentsCompletedEventArgs> countAsyncHandler)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return;
                }
                // With a fresh endpoint, the lambda below is the only completion subscriber on it.
                // Repeated calls therefore do not pile up handlers that would each fire on one
                // completion.
                endpint = new AppointmentsEndpoint();
                endpint.countFutureAppointmentsCompleted += (sender, e) =>
                {
                    // Completion events with null args are dropped instead of forwarded.
                    if (e != null)
                    {
                        countAsyncHandler(this, e);
                    }
                };
                endpint.countFutureAppointmentsAsync(token);

            }
            catch (Exception ex)
            {
                ShowDialog(ex);
            }
        }

        public webcalEntry[] RetrieveAppointmentList(string token, DateTime startDate, DateTime endDate)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return endpint.retrieveAppointmentList(token, startDate, true, endDate, true);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

        public webcalBook[] RetrieveWebcalBookList(string token)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return endpint.retrieveWebcalBookList(token);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }

        }


        public webcalCategories[] RetrieveWebcalCategoryList(string token)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return endpint.retrieveWebcalCategoryList(token);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }


        /// <summary>
        /// The selected entry is sent whole, and the returned string is passed back unchanged, or
        /// null when offline or on error.
        /// </summary>
        public string ConfirmAppointment(string token, webcalEntry selectedAppointment)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return endpint.confirmAppointment(token, selectedAppointment);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }

        }
        /// <summary>
        /// Search for available Appointment List
        /// </summary>
        public DateTime[] SearchAvailableAppointmentList(string token, webcalBook bookId, webcalCategories apptType, int duration, DateTime startDate, DateTime endDate, string[] daysOfTheWeek = null, string period = "Any")
        {
            // daysOfTheWeek and period are forwarded as given. When omitted they become null and
            // "Any", the same values the single-date overload below sends.
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return endpint.searchAvailableAppointmentList(token, bookId, apptType, duration, startDate, true, endDate, true, daysOfTheWeek, period);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

        /// <summary>
        /// Queries a window whose start and end are both selectedAppointment.calDate. A null
        /// selectedAppointment throws inside the try and so ends in ShowDialog and a null return.
        /// </summary>
        public webcalEntry[] RetrieveAppointmentList(string token, webcalEntry selectedAppointment)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return endpint.retrieveAppointmentList(token, selectedAppointment.calDate, true, selectedAppointment.calDate, true);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

        /// <summary>
        /// Single-day variant of the search above: callDate is sent as both start and end, with no
        /// weekday filter and period "Any".
        /// </summary>
        public DateTime[] SearchAvailableAppointmentList(string token, webcalBook bookId, webcalCategories apptType, int duration, DateTime callDate)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return endpint.searchAvailableAppointmentList(token, bookId, apptType, duration, callDate, true, callDate, true, null, "Any");
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

        public selectItem[] RetrieveAppiontmentDaysOfWeekList(string token)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return endpint.retrieveAppiontmentDaysOfWeekList(token);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

        public selectItem[] RetrieveAppiontmentWhenList(string token)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return endpint.retrieveAppiontmentWhenList(token);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }
        }

        /// <summary>
        /// Takes providerId before token, unlike the other methods, and passes them to
        /// retrieveBookTimezone in that order.
        /// </summary>
        public string loadTimeZone(int providerId, string token)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    CloseAppDialog();
                    return null;
                }
                return endpint.retrieveBookTimezone(providerId, token);
            }
            catch (Exception ex)
            {
                ShowDialog(ex);
                return null;
            }

        }
    }

}
