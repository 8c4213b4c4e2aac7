/*
 * An about view whose button passes rate-and-review navigation to the platform's IRateAndReview
 * implementation.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GlobalRadio
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AboutPage : ContentView
	{
		public AboutPage()
		{
			InitializeComponent();
		}

		void btnRateAndReview_Clicked (object sender, EventArgs e)
		{
			// Resolved from DependencyService on each click; if no implementation is registered,
			// Get returns null and this call throws.
			DependencyService.Get<IRateAndReview> ().GotoRateAndReview ();
		}
	}
}
