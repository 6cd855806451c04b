// Stand-in for Telerik's RadCalendar: shows the month of DisplayDate as a title row (with buttons to
// the previous and next month), a row of day names and six weeks of day cells, each styled by
// SetStyleForCell and marked with a dot when an appointment of AppointmentsSource starts that day.
// Tapping a day sets SelectedDate; DisplayDateChanged is raised when the month shown changes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telerik.XamarinForms.Common;
using Xamarin.Forms;

namespace Telerik.XamarinForms.Input
{
    public enum DisplayMode { None, Hidden, Inline }

    public enum CalendarCellType { Title, WeekDayName, Date }

    public class CalendarCell
    {
        public CalendarCellType Type { get; set; }
        public string Text { get; set; }
    }

    public class CalendarDayCell : CalendarCell
    {
        public DateTime Date { get; set; }
        public bool IsFromCurrentMonth { get; set; }
        public bool IsToday { get; set; }
        public bool IsSelected { get; set; }
    }

    public class CalendarCellStyle
    {
        public Thickness Padding { get; set; }
        public Color BackgroundColor { get; set; } = Color.Default;
        public Color TextColor { get; set; } = Color.Default;
        public FontAttributes FontAttributes { get; set; }
        public TextAlignment HorizontalTextAlignment { get; set; } = TextAlignment.Center;
    }

    public class RadCalendar : ContentView
    {
        public static readonly BindableProperty SelectedDateProperty = BindableProperty.Create(nameof(SelectedDate), typeof(DateTime?), typeof(RadCalendar), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((RadCalendar)b).OnSelectedDateChanged());

        public static readonly BindableProperty DisplayDateProperty = BindableProperty.Create(nameof(DisplayDate), typeof(DateTime), typeof(RadCalendar), default(DateTime),
            defaultValueCreator: b => DateTime.Today,
            propertyChanged: (b, o, n) => ((RadCalendar)b).OnDisplayDateChanged((DateTime)o, (DateTime)n));

        readonly Grid grid = new Grid();
        IEnumerable<IAppointment> appointmentsSource;
        Func<CalendarCell, CalendarCellStyle> setStyleForCell;
        CalendarCellStyle titleCellStyle;
        DisplayMode dayNamesDisplayMode = DisplayMode.Inline, gridLinesDisplayMode = DisplayMode.Inline;
        double gridLinesWidth = 1;

        public event EventHandler<ValueChangedEventArgs<object>> DisplayDateChanged;

        public RadCalendar()
        {
            Content = grid;
            Build();
        }

        public DateTime? SelectedDate { get => (DateTime?)GetValue(SelectedDateProperty); set => SetValue(SelectedDateProperty, value); }
        public DateTime DisplayDate { get => (DateTime)GetValue(DisplayDateProperty); set => SetValue(DisplayDateProperty, value); }
        /// <summary>
        /// AppointmentsSource is a plain property here, so a binding cannot set it, and items added
        /// to the collection later appear only at the next Build; Telerik's RadCalendar exposes it
        /// as a bindable property.
        /// </summary>
        public IEnumerable<IAppointment> AppointmentsSource { get => appointmentsSource; set { appointmentsSource = value; Build(); } }
        public Func<CalendarCell, CalendarCellStyle> SetStyleForCell { get => setStyleForCell; set { setStyleForCell = value; Build(); } }
        public CalendarCellStyle TitleCellStyle { get => titleCellStyle; set { titleCellStyle = value; Build(); } }
        public DisplayMode DayNamesDisplayMode { get => dayNamesDisplayMode; set { dayNamesDisplayMode = value; Build(); } }
        // Week numbers are never shown.
        public DisplayMode WeekNumbersDisplayMode { get; set; } = DisplayMode.Hidden;
        public DisplayMode GridLinesDisplayMode { get => gridLinesDisplayMode; set { gridLinesDisplayMode = value; Build(); } }
        public Color GridLinesColor { get => grid.BackgroundColor; set => grid.BackgroundColor = value; }
        public double GridLinesWidth { get => gridLinesWidth; set { gridLinesWidth = value; Build(); } }

        void OnSelectedDateChanged()
        {
            // A date of another month brings that month into view.
            if (SelectedDate.HasValue && (SelectedDate.Value.Year != DisplayDate.Year || SelectedDate.Value.Month != DisplayDate.Month))
                DisplayDate = SelectedDate.Value.Date;
            else
                Build();
        }

        void OnDisplayDateChanged(DateTime oldDate, DateTime newDate)
        {
            Build();
            if (oldDate.Year != newDate.Year || oldDate.Month != newDate.Month)
                DisplayDateChanged?.Invoke(this, new ValueChangedEventArgs<object>(newDate));
        }

        void Build()
        {
            grid.Children.Clear();
            grid.ColumnSpacing = grid.RowSpacing = GridLinesDisplayMode == DisplayMode.Inline ? GridLinesWidth : 0;
            var month = new DateTime(DisplayDate.Year, DisplayDate.Month, 1);

            var title = Cell(new CalendarCell { Type = CalendarCellType.Title, Text = month.ToString("MMMM yyyy", CultureInfo.CurrentCulture) }, TitleCellStyle);
            var previous = new Button { Text = "<" };
            previous.Clicked += (s, e) => DisplayDate = DisplayDate.AddMonths(-1);
            var next = new Button { Text = ">" };
            next.Clicked += (s, e) => DisplayDate = DisplayDate.AddMonths(1);
            grid.Children.Add(previous, 0, 0);
            grid.Children.Add(title, 1, 6, 0, 1);
            grid.Children.Add(next, 6, 0);

            int row = 1;
            var firstDay = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            if (DayNamesDisplayMode == DisplayMode.Inline)
            {
                for (int i = 0; i < 7; i++)
                {
                    var name = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames[((int)firstDay + i) % 7];
                    var cell = new CalendarCell { Type = CalendarCellType.WeekDayName, Text = name };
                    grid.Children.Add(Cell(cell, SetStyleForCell?.Invoke(cell)), i, row);
                }
                row++;
            }

            var starts = new HashSet<DateTime>((AppointmentsSource ?? Enumerable.Empty<IAppointment>()).Select(a => a.StartDate.Date));
            var day = month.AddDays(-(((int)month.DayOfWeek - (int)firstDay + 7) % 7));
            for (int week = 0; week < 6; week++, row++)
            {
                for (int i = 0; i < 7; i++, day = day.AddDays(1))
                {
                    // The appointment dot is added to the cell's Text, so SetStyleForCell gets the
                    // day number followed by " •"; Telerik's calendar draws appointment markers
                    // separately and leaves the text as the day number.
                    var cell = new CalendarDayCell
                    {
                        Type = CalendarCellType.Date,
                        Text = day.Day + (starts.Contains(day) ? " •" : ""),
                        Date = day,
                        IsFromCurrentMonth = day.Month == month.Month,
                        IsToday = day == DateTime.Today,
                        IsSelected = day == SelectedDate?.Date
                    };
                    var view = Cell(cell, SetStyleForCell?.Invoke(cell));
                    var date = day;
                    view.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => SelectedDate = date) });
                    grid.Children.Add(view, i, row);
                }
            }
        }

        static Label Cell(CalendarCell cell, CalendarCellStyle style)
        {
            style = style ?? new CalendarCellStyle();
            return new Label
            {
                Text = cell.Text,
                Padding = style.Padding,
                BackgroundColor = style.BackgroundColor,
                TextColor = style.TextColor,
                FontAttributes = style.FontAttributes,
                HorizontalTextAlignment = style.HorizontalTextAlignment
            };
        }
    }
}
