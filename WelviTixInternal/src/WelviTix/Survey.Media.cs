using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace WelviTix
{
    /// <summary>
    /// The survey's resource files live in its resources folder, "portal id/survey name", under
    /// Persistent.ResourcesPath on disk and under Persistent.ResourcesUrl on the web. In the
    /// exchange format they sit beside the XML, under "resources/", at their locations.
    /// </summary>
    partial class Survey
    {
        private const string ExchangeResourcesEntry = "resources/";

        private Theme surveyTheme;

        /// <summary>
        /// The survey's theme properties, as a theme of its own.
        /// </summary>
        private unsafe Theme SurveyTheme
        {
            get { return surveyTheme ?? (surveyTheme = new Theme(context, Model.Theme)); }
        }

        private string ResourcesFolder(string root)
        {
            return Path.Combine(root, PortalId.ToString(), SanitizeFolderName(Name));
        }

        private static unsafe QuestionnaireModel ModelOf(CQuestionnaire* questionnaire)
        {
            return NativeModel.Of<QuestionnaireModel>(questionnaire);
        }

        /// <summary>
        /// The first resource, control or page template of that base type that matches, wrapped;
        /// null when none does.
        /// </summary>
        private static unsafe T FindMedia<T>(CQuestionnaire* questionnaire, Module.Library.BaseTypeMedia_ baseType, Func<MediaResourceModel, bool> match, Func<MediaResourceModel, T> wrap) where T : class
        {
            MediaResourceModel media = ModelOf(questionnaire).Media.FirstOrDefault(x => x.BaseType == baseType && match(x));
            return media == null ? null : wrap(media);
        }

        /// <summary>
        /// The files are taken from the survey's folder under resourcePath, once extracted there.
        /// </summary>
        partial void WriteExchangeResources(ZipArchive zip, string resourcePath)
        {
            foreach (MediaResourceModel file in Model.ResourceFiles)
                zip.CreateEntryFromFile(file.ExtractFile(ResourcesFolder(resourcePath)), ExchangeResourcesEntry + file.FileLocation);
        }

        partial void ReadExchangeResources(ZipArchive zip, string resourcePath)
        {
            foreach (ZipArchiveEntry entry in zip.Entries.Where(x => x.FullName.StartsWith(ExchangeResourcesEntry)))
            {
                string path = Path.Combine(ResourcesFolder(resourcePath), entry.FullName.Substring(ExchangeResourcesEntry.Length));
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                entry.ExtractToFile(path, true);
            }
        }
    }
}
