/*
 * Hosts an appointment search page. The constructor builds a view model from the token and date,
 * binds it, and relays its completion event as SearchCompleted after copying the chosen date,
 * type, book and duration onto the page. Appearing publishes the view model and navigation through
 * App's static fields.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Globalization;
using Xamarin.Forms.Internals;
using PatientPortalMobileApp;
using PatientPortalMobileApp.StaticClasses;
using PatientPortalMobileApp.Droid.AppointmentsReference;
using PatientPortalMobileApp.ViewModel.Calendar;
using PatientPortalMobileApp.CustomControls;

namespace PatientPortalMobileApp.Views.Calendar
{
	[global::Xamarin.Forms.Xaml.XamlCompilation(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	public partial class SearchAvailableAppts : global::Xamarin.Forms.ContentPage
	{
		string token;
		DateTime date;
		SearchAvailableApptsViewModel viewModelObj;

		public DateTime CalDate { get; internal set; }
		public webcalCategories ApptType { get; internal set; }
		public webcalBook BookId { get; internal set; }
		public int Duration { get; internal set; }

		public event EventHandler SearchCompleted;

		public SearchAvailableAppts(string token, DateTime date)
		{
			
			InitializeComponent();
			this.token = token;
			this.date = date;
			viewModelObj = new SearchAvailableApptsViewModel(token, this, date);
			// The values are copied before SearchCompleted is raised, so handlers that read
			// CalDate, ApptType, BookId and Duration get the view model's current results.
			viewModelObj.SearchViewModelCompleted += (s, e) =>
			{
				CalDate = viewModelObj.CalDate;
				ApptType = viewModelObj.ApptType;
				BookId = viewModelObj.BookId;
				Duration = viewModelObj.Duration;

				SearchCompleted?.Invoke(this, EventArgs.Empty);
			};

			this.BindingContext = viewModelObj;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// App's static fields are reset to this page's objects each time the page appears,
			// replacing whatever another page stored there.
			App.viewModelObj = viewModelObj;
			App.MainNavigation = Navigation;
		}
	}
}
