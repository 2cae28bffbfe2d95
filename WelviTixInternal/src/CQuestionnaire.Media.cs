using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using System.Xml.Linq;
using Module.Library;
using WelviTix;

/// <summary>
/// The survey's media: its resources, controls and page templates (Media), its OES medias, its
/// theme properties, the properties of its default page template and its default controls. The
/// last two are kept as elements that belong to no page: their extension properties are the
/// properties, and a default control's extension is the control.
/// </summary>
internal unsafe partial class QuestionnaireModel
{
    internal readonly CInternetTheme* Theme = Module1.ConstructTheme((CInternetTheme*)Module1.@new(164u));
    internal readonly DOMElementModel DefaultPageTemplate = new DOMElementModel();
    internal readonly Dictionary<QuestionTypeForDefaultControl, DOMElementModel> DefaultControls = new Dictionary<QuestionTypeForDefaultControl, DOMElementModel>();

    /// <summary>
    /// The address of the survey's resources folder, "portal id/survey name" under
    /// Persistent.ResourcesUrl.
    /// </summary>
    internal string ResourcesUrl
    {
        get { return Persistent_.GetResourcesUrl() + "/" + PortalId + "/" + Uri.EscapeDataString(Survey.SanitizeFolderName(Name)); }
    }

    /// <summary>
    /// The resource files that are extracted: not deleted, and not external.
    /// </summary>
    internal IEnumerable<MediaResourceModel> ResourceFiles
    {
        get { return Media.Where(x => x.BaseType == BaseTypeMedia_.BT_Resource && !x.IsDeleted && !x.IsExternal); }
    }

    internal int NextMediaId()
    {
        return Media.Select(x => x.Id).DefaultIfEmpty(0).Max() + 1;
    }

    /// <summary>
    /// Adds a resource, control or page template (a new one, unless id is given: a file of that
    /// resource). A resource file sits at its name until its location is set.
    /// </summary>
    internal MediaResourceModel AddMedia(BaseTypeMedia_ baseType, string name, int languageId, int id = -1)
    {
        MediaResourceModel media = new MediaResourceModel { BaseType = baseType, LanguageId = languageId, FileLocation = name, Owner = this };
        ATL.AtlString.Set(media.Name, name);
        ATL.AtlString.Set(media.FilePath, Persistent_.GetResourcesPathString());
        media.Stamp(Context.UserId, () => id < 0 ? NextMediaId() : id);
        Media.Add(media);
        return media;
    }

    internal MediaModel AddOES()
    {
        MediaModel media = new MediaModel();
        media.Stamp(Context.UserId, () => OES.Select(x => x.Id).DefaultIfEmpty(0).Max() + 1);
        OES.Add(media);
        return media;
    }

    /// <summary>
    /// The elements of that list in the stored document; none when the survey is not stored.
    /// </summary>
    internal IEnumerable<XElement> Stored(OdbcConnection db, string list)
    {
        return RecordTable.Load(db, "Questionnaires", null, Id)?.Element(list).Elements() ?? Enumerable.Empty<XElement>();
    }

    partial void WriteResources(XElement survey)
    {
        survey.Add(new XElement("MediaResources", Media.Select(x => x.ToXml())),
            new XElement("Medias", OES.Select(x => x.ToXml())),
            new XElement("Theme", Module1.ThemePropertiesXml(Theme)),
            new XElement("DefaultPageTemplate", PropertiesXml(DefaultPageTemplate)),
            new XElement("DefaultControls", DefaultControls.Select(x => new XElement("DefaultControl", new XAttribute("QuestionType", x.Key), new XAttribute("ControlId", x.Value.ExtensionId), PropertiesXml(x.Value)))));
    }

    partial void ReadResources(XElement survey)
    {
        FreeAll(Media);
        foreach (XElement resource in survey.Element("MediaResources").Elements())
        {
            MediaResourceModel media = new MediaResourceModel { Owner = this };
            media.FromXml(resource);
            Media.Add(media);
        }
        FreeAll(OES);
        foreach (XElement oes in survey.Element("Medias").Elements())
        {
            MediaModel media = new MediaModel();
            media.FromXml(oes);
            OES.Add(media);
        }
        Module1.ReadThemeProperties(Theme, survey.Element("Theme"));
        DefaultPageTemplate.ClearProperties();
        ReadProperties(DefaultPageTemplate, survey.Element("DefaultPageTemplate"));
        FreeDefaultControls();
        foreach (XElement control in survey.Element("DefaultControls").Elements())
        {
            DOMElementModel element = new DOMElementModel { ExtensionId = (int)control.Attribute("ControlId") };
            ReadProperties(element, control);
            DefaultControls[Enum.Parse<QuestionTypeForDefaultControl>((string)control.Attribute("QuestionType"))] = element;
        }
    }

    internal static XElement Property(string name, string value)
    {
        return new XElement("Property", new XAttribute("Name", name), value);
    }

    /// <summary>
    /// The element's extension properties, from its property map.
    /// </summary>
    private static List<XElement> PropertiesXml(DOMElementModel element)
    {
        return element.Properties.Select(x => Property(x.Name, x.Value)).ToList();
    }

    private static void ReadProperties(DOMElementModel element, XElement properties)
    {
        foreach (XElement property in properties.Elements("Property"))
            element.SetProperty((string)property.Attribute("Name"), property.Value);
    }

    internal void FreeDefaultControls()
    {
        foreach (DOMElementModel element in DefaultControls.Values)
            element.Free();
        DefaultControls.Clear();
    }

    private void FreeMedia()
    {
        Module1.DestructTheme(Theme);
        Module1.delete(Theme, 164u);
        DefaultPageTemplate.Free();
        FreeDefaultControls();
    }
}
