namespace Jaldara
{
	internal class XamarinInsights
	{
		/// <summary>
		/// Each activity's OnResume uses this key to initialize Insights when it is not yet
		/// initialized.
		/// </summary>
		public const string ApiKey = "YOUR_XAMARIN_INSIGHTS_API_KEY";
	}
}
