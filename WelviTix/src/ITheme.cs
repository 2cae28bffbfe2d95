namespace WelviTix
{
	/// <summary>
	/// Represents a theme.
	/// </summary>
	public interface ITheme : IRecordEntity
	{
		string Name { get; set; }
		string Description { get; set; }
		/// <summary>
		/// ISurvey.ApplyTheme takes a whole theme, and ISurvey also exposes ThemeProperties of this
		/// same collection type.
		/// </summary>
		IThemePropertyCollection Properties { get; }
	}
}
