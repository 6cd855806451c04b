// Stand-in for Telerik.XamarinForms.Input.IAppointment: an entry RadCalendar marks on its day.
using System;
using Xamarin.Forms;

namespace Telerik.XamarinForms.Input
{
    public interface IAppointment
    {
        DateTime StartDate { get; }
        DateTime EndDate { get; }
        string Title { get; }
        string Detail { get; }
        Color Color { get; }
        bool IsAllDay { get; }
    }
}
