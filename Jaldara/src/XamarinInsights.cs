namespace Jaldara
{
	internal class XamarinInsights
	{
		/// <summary>
		/// The tab, group and field screens use this key in OnResume to initialize Insights when
		/// it is not yet initialized.
		/// </summary>
		public const string ApiKey = "YOUR_XAMARIN_INSIGHTS_API_KEY";
	}
}
