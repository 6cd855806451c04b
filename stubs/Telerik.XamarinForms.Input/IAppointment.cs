// Stand-in for Telerik.XamarinForms.Input.IAppointment: an entry RadCalendar marks on its day.
using System;

namespace Telerik.XamarinForms.Input
{
    public interface IAppointment
    {
        DateTime StartDate { get; }
    }
}
