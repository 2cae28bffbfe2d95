/*
 * Tests themes, page templates, controls, resources and medias on a fresh database and a temporary
 * root folder that holds resources and extracted files. Survey and theme caches are cleared for
 * each instance. Survey parts are built, saved with SaveAll and read back through Reloaded, which
 * clears the survey cache so the values come from the database. Templates and controls are loaded
 * from folders built by NewDirectory. Their Data bytes are then extracted again, directly or after
 * being written out as a zip file.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace WelviTix.Tests
{
	/// <summary>
	/// Themes, page templates, controls and resources and media, through the API's
	/// factories on a database and resource folders of their own.
	/// </summary>
	public class MediaTests : IDisposable
	{
		readonly IContext context;
		readonly string root = Path.Combine(Path.GetTempPath(), "welvitix-media-" + Guid.NewGuid().ToString("N"));

		public MediaTests()
		{
			Persistent.InitDatabaseConnection(TestDatabase.Create(), DatabaseTypes.ODBC);
			Directory.CreateDirectory(root);
			// Resource files are stored below root/resources, with the portal id and the survey
			// name as the next folder levels, as the resource test reads them.
			Persistent.ResourcesPath = Path.Combine(root, "resources");
			Persistent.ResourcesUrl = "http://localhost/resources";
			// The factories keep caches across instances, so both are cleared to stop objects from
			// earlier tests being returned.
			SurveyFactory.ClearCache();
			ThemesFactory.ClearCache();
			context = ContextFactory.Create();
			context.UserId = 7;
			context.LanguageId = 1033;
		}

		public void Dispose()
		{
			Persistent.EndDatabaseConnection();
			// Deleting recursively also removes the resource, extracted and imported folders made
			// below root.
			Directory.Delete(root, true);
		}

		/// <summary>
		/// A directory holding the given files (name, content).
		/// </summary>
		string NewDirectory(string name, params string[] files)
		{
			string directory = Path.Combine(root, name);
			Directory.CreateDirectory(directory);
			// Arguments come in name, content pairs, so NewDirectory("Empty") makes an empty
			// folder.
			for (int i = 0; i < files.Length; i += 2)
				File.WriteAllText(Path.Combine(directory, files[i]), files[i + 1]);
			return directory;
		}

		/// <summary>
		/// The template markup the tests expect to be accepted; removing the foot tag makes loading
		/// fail with AdxMissingSyvonixFootTag.
		/// </summary>
		const string Html = "<html><syvonix:head/><body><syvonix:form><syvonix:questions/></syvonix:form><syvonix:foot/></body></html>";

		ISurvey NewSurvey(string name)
		{
			ISurvey survey = SurveyFactory.Create(context);
			survey.SetName(name);
			survey.PortalId = 4;
			foreach (ILanguage language in LanguageFactory.GetAllLanguages().Where(language => language.Id == 1033 || language.Id == 1036))
				survey.Languages.Add(language);
			survey.SetDefaultLanguage(1033);
			return survey;
		}

		/// <summary>
		/// SaveAll must succeed. Clearing the cache makes GetSurvey rebuild the survey from the
		/// database, so the asserts check stored values rather than the object in memory.
		/// </summary>
		ISurvey Reloaded(ISurvey survey)
		{
			Assert.True(survey.SaveAll());
			SurveyFactory.ClearCache();
			return SurveyFactory.GetSurvey(context, survey.Id);
		}

		[Fact]
		public void ThemeIsStoredAndAppliedToASurvey()
		{
			ITheme theme = ThemesFactory.Create(context);
			theme.Name = "Dark";
			theme.Description = "Light text on dark";
			theme.Properties["BackgroundColor"] = "#000";
			// Property names are matched without regard to case and kept under their listed
			// spelling, so "linkcolor" becomes "LinkColor"; an unknown name gives null.
			Assert.Equal("LinkColor", theme.Properties.Create("linkcolor", "#0af").Name);
			Assert.Null(theme.Properties.Create("NoSuchProperty", "x"));
			Assert.True(theme.Save());

			ThemesFactory.ClearCache();
			ITheme read = ThemesFactory.Get(context, theme.Id);
			Assert.Equal(new[] { theme.Id }, ThemesFactory.GetThemesMap(context).Keys);
			// CreatedBy is the context's user 7, and Properties enumerates 25 entries although
			// only two were set.
			Assert.Equal(new object[] { "Dark", "Light text on dark", "#000", 7, 25 },
				new object[] { read.Name, read.Description, read.Properties["BackgroundColor"], read.CreatedBy, read.Properties.Count() });
			Assert.Equal("#0af", read.Properties.Single(property => property.Name == "LinkColor").Value);
			Assert.True(read.Properties.Remove("LinkColor"));
			// After Remove, the indexer gives an empty string, not null.
			Assert.Equal("", read.Properties["LinkColor"]);
			// Delete only marks the theme: IsDeleted becomes true, and Restore succeeds on it
			// afterwards.
			Assert.True(read.Delete());
			Assert.True(read.IsDeleted());
			Assert.True(read.Restore());

			ISurvey survey = NewSurvey("Themed");
			// ApplyTheme takes the first theme instance, which still holds LinkColor, so the
			// reloaded survey has "#0af" beside its own FontColor.
			survey.ApplyTheme(theme);
			survey.ThemeProperties["FontColor"] = "#fff";
			ISurvey reloaded = Reloaded(survey);
			Assert.Equal(new[] { "#000", "#fff", "#0af" },
				new[] { "BackgroundColor", "FontColor", "LinkColor" }.Select(name => reloaded.ThemeProperties[name]));
		}

		[Fact]
		public void PageTemplateIsLoadedStoredAndUsedByASurvey()
		{
			// The template's Name comes from the folder name "Basic", and Config is the text of
			// config.json.
			string directory = NewDirectory("Basic", "page.html", Html, "config.json", "{\"columns\":2}", "style.css", "body{}");
			IPageTemplateCreationResult created = PageTemplatesFactory.CreateFromDirectory(context, directory);
			Assert.True(created.Success);
			IPageTemplate template = created.PageTemplate;
			Assert.Equal(new[] { "Basic", "{\"columns\":2}" }, new[] { template.Name, template.Config });
			Assert.True(template.Save());
			Assert.Equal("Basic", PageTemplatesFactory.Get(context, template.Id).Name);
			Assert.Equal(new[] { template.Id }, PageTemplatesFactory.GetPageTemplatesMap(context).Keys);

			string extracted = Path.Combine(root, "from-bytes");
			// Extracting from the Data bytes gives back the three files the folder held.
			Assert.True(PageTemplatesFactory.CreateFromFileAndExtract(context, template.Data, extracted).Success);
			Assert.Equal(new[] { "config.json", "page.html", "style.css" }, Directory.GetFiles(extracted).Select(Path.GetFileName).OrderBy(name => name));
			string package = Path.Combine(root, "Wide.zip");
			File.WriteAllBytes(package, template.Data.ToArray());
			// Loaded from a file, the template is named after the file ("Wide"), not after the
			// folder it was packed from.
			Assert.Equal("Wide", PageTemplatesFactory.CreateFromFileAndExtract(context, package, Path.Combine(root, "from-file")).PageTemplate.Name);

			ISurvey survey = NewSurvey("Templated");
			IPageTemplate own = survey.PageTemplates.Create("Main");
			own.Data = template.Data;
			// The id after own.Id names no template of this survey, so the call is refused.
			Assert.False(survey.SetDefaultPageTemplate(own.Id + 1).Success);
			Assert.True(survey.SetDefaultPageTemplate(own.Id).Success);
			ISurvey reloaded = Reloaded(survey);
			Assert.Equal(own.Id, reloaded.DefaultPageTemplateId);
			// After reload, the survey's templates can be found both by name and by id.
			Assert.Equal(template.Data, reloaded.PageTemplates["Main"].Data);
			Assert.Equal("Main", reloaded.PageTemplates[own.Id].Name);
		}

		[Fact]
		public void ControlIsLoadedStoredAndSetAsADefault()
		{
			string directory = NewDirectory("Slider", "config.xml", "<control><name>Slider</name></control>", "slider.js", "var s;");
			IControl control = ControlsFactory.CreateFromDirectory(context, directory).Control;
			Assert.Equal("<control><name>Slider</name></control>", control.Config);
			control.IsSystem = true;
			Assert.True(control.Save());
			Assert.True(ControlsFactory.Get(context, control.Id).IsSystem);
			Assert.Equal(new[] { control.Id }, ControlsFactory.GetControlsMap(context).Keys);
			Assert.True(ControlsFactory.CreateFromFileAndExtract(context, control.Data, Path.Combine(root, "extracted")).Success);
			Assert.True(File.Exists(Path.Combine(root, "extracted", "slider.js")));
			// An empty folder fails with AdxMissingFile.
			Assert.Equal(ErrorType.AdxMissingFile, ControlsFactory.CreateFromDirectory(context, NewDirectory("Empty")).Error.Type);

			ISurvey survey = NewSurvey("Controlled");
			IControl own = survey.Controls.Create("Slider");
			survey.DefaultControls[QuestionTypeForDefaultControl.Numeric] = own.Id;
			ISurvey reloaded = Reloaded(survey);
			Assert.Equal(own.Id, reloaded.Controls["Slider"].Id);
			Assert.Equal(own.Id, reloaded.DefaultControls[QuestionTypeForDefaultControl.Numeric]);
			// A question type with no default reads -1 and is not counted, so the map is empty
			// once Numeric is removed.
			Assert.Equal(-1, reloaded.DefaultControls[QuestionTypeForDefaultControl.Open]);
			Assert.True(reloaded.DefaultControls.Remove(QuestionTypeForDefaultControl.Numeric));
			Assert.Empty(reloaded.DefaultControls);
		}

		[Fact]
		public void ResourcesAndMediasAreKeptExtractedAndExchanged()
		{
			ISurvey survey = NewSurvey("Logos");
			IResource logo = survey.Resources.Create("logo.png");
			// The default language's file exists as soon as the resource is created, while French
			// has to be created first.
			logo.TranslatedFiles[1033].Data = new byte[] { 1, 2, 3 };
			IResourceFile french = logo.TranslatedFiles.Create(1036);
			french.FileLocation = "fr/logo.png";
			french.Data = new byte[] { 4, 5 };
			IResourceFile external = survey.Resources.Create("banner").TranslatedFiles[1033];
			external.IsExternal = true;
			// The external file only points elsewhere and is never written: the portal folder
			// below ends up with just the logo's two files.
			external.FileLocation = "http://cdn.example/banner.png";
			// Checks a location against the survey's resource files: the French file's
			// "fr/logo.png" is held, while "logo.gif" is not.
			Assert.True(survey.CheckResourceFileLocationAlreadyExist("fr/logo.png"));
			Assert.False(survey.CheckResourceFileLocationAlreadyExist("logo.gif"));
			Assert.True(logo.AddToScenario(2));
			// ISurvey has no Medias: the engine's Survey has them.
			IMedia media = ((Survey)survey).Medias.Create();
			media.Name = "Intro";
			media.Query = "SELECT 1";

			ISurvey reloaded = Reloaded(survey);
			IResource read = reloaded.Resources["logo.png"];
			Assert.Equal(new[] { 1033, 1036 }, read.TranslatedFiles.Select(file => file.LanguageId));
			// Equal checksums show the logo's data survived the save and reload.
			Assert.Equal(logo.GetChecksum(), read.GetChecksum());
			Assert.Equal(new[] { 2 }, read.GetScenarios());
			Assert.Equal(2, reloaded.Resources.Count);
			Assert.Equal(new[] { "Intro", "SELECT 1" }, new[] { ((Survey)reloaded).Medias.Single().Name, ((Survey)reloaded).Medias.Single().Query });

			// Files are laid out as ResourcesPath/portal/survey name, and a translation keeps its
			// FileLocation subfolder, here fr.
			string folder = Path.Combine(Persistent.ResourcesPath, "4", "Logos");
			Assert.Equal(new byte[] { 4, 5 }, File.ReadAllBytes(Path.Combine(folder, "fr", "logo.png")));
			Assert.Equal(2, Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Length);

			string exchange = Path.Combine(root, "logos.zip"), elsewhere = Path.Combine(root, "elsewhere");
			Assert.True(reloaded.SaveToExchangeFormat(exchange));
			ISurvey imported = SurveyFactory.Create(context);
			// The import writes the files below elsewhere with the same portal and name folders
			// and also restores the data on the resource.
			Assert.True(imported.ReadFromExchangeFormat(exchange, elsewhere));
			Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(elsewhere, "4", "Logos", "logo.png")));
			Assert.Equal(new byte[] { 1, 2, 3 }, imported.Resources["logo.png"].TranslatedFiles[1033].Data);

			IResourceFileCollection files = imported.Resources["logo.png"].TranslatedFiles;
			Assert.True(files.Remove(1036));
			Assert.Equal(1, files.Count);
			// The indexer gives null for a language that has no file.
			Assert.Null(files[1036]);
			string xml = null;
			Assert.True(reloaded.SaveToXML(ref xml));
			ISurvey translated = SurveyFactory.Create(context);
			// Before loading, the text replacement switches the French file's IsTranslated
			// attribute to true wherever it appears; the loaded survey's logo ends up holding only
			// the 1033 file.
			Assert.True(translated.LoadFromXML(xml.Replace("LanguageId=\"1036\" IsTranslated=\"false\"", "LanguageId=\"1036\" IsTranslated=\"true\"")));
			files = translated.Resources["logo.png"].TranslatedFiles;
			Assert.Equal(new[] { 1033 }, files.Select(file => file.LanguageId));
			Assert.Equal(1, files.Count);
		}

		[Fact]
		public void TemplateDirectoryWithoutItsHtmlFileFails()
		{
			// A folder with no page.html fails with AdxMissingFile and gives no template.
			IPageTemplateCreationResult created = PageTemplatesFactory.CreateFromDirectory(context, NewDirectory("NoHtml", "style.css", "body{}"));
			Assert.False(created.Success);
			Assert.Equal(ErrorType.AdxMissingFile, created.Error.Type);
			Assert.Null(created.PageTemplate);
			string noFoot = NewDirectory("NoFoot", "page.html", Html.Replace("<syvonix:foot/>", ""));
			Assert.Equal(ErrorType.AdxMissingSyvonixFootTag, PageTemplatesFactory.CreateFromDirectory(context, noFoot).Error.Type);
		}

		[Fact]
		public void ResourceExtractedTwiceKeepsOneFile()
		{
			IResource logo = NewSurvey("Twice").Resources.Create("logo.png");
			logo.TranslatedFiles[1033].Data = new byte[] { 1 };
			string directory = Path.Combine(root, "twice");
			Assert.True(logo.Extract(directory));
			logo.TranslatedFiles[1033].Data = new byte[] { 2 };
			// The second extract writes under the same name, so the folder holds one file carrying
			// the newer data.
			Assert.True(logo.Extract(directory));
			Assert.Equal(new byte[] { 2 }, File.ReadAllBytes(Directory.GetFiles(directory).Single()));
		}

		[Fact]
		public void ThemeCacheClearedReloadsFromTheDatabase()
		{
			ITheme theme = ThemesFactory.Create(context);
			theme.Name = "Stored";
			theme.Save();
			ITheme cached = ThemesFactory.Get(context, theme.Id);
			cached.Name = "Not saved";
			// Until the cache is cleared, Get returns the same instance, unsaved change and all.
			Assert.Same(cached, ThemesFactory.Get(context, theme.Id));

			ThemesFactory.ClearCache();
			ITheme read = ThemesFactory.Get(context, theme.Id);
			Assert.NotSame(cached, read);
			Assert.Equal("Stored", read.Name);
			// An id with no stored theme gives null.
			Assert.Null(ThemesFactory.Get(context, theme.Id + 1));
		}
	}
}
