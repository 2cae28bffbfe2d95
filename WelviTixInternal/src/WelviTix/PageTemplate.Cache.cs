namespace WelviTix
{
	/// <summary>
	/// Cache that store PageTemplate from the Quester.
	/// </summary>
	public partial class PageTemplate : IPageTemplate {

		/// <summary>
		/// Static, so it is shared by every PageTemplate instance, keyed by an int.
		/// </summary>
		static private cliext.CloneableIntMap PageTemplatesCache = new cliext.CloneableIntMap();
	}
}
