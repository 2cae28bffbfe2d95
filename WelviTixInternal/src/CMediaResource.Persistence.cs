using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Module.Library;
using WelviTix;

/// <summary>
/// A media resource as XML, and its row in MediaResources when it is a page template or control
/// stored on its own; one of a survey is part of the survey's document. A page template or control
/// keeps its package as its data: a zip of its directory.
/// </summary>
internal unsafe partial class MediaResourceModel
{
    private const string Table = "MediaResources";

    /// <summary>
    /// A copy of the data; setting it copies the bytes into a buffer of the resource's own.
    /// </summary>
    internal byte[] Bytes
    {
        get { return new ReadOnlySpan<byte>(Data, DataLength).ToArray(); }
        set
        {
            byte* data = Module1.AllocData((uint)value.Length);
            value.CopyTo(new Span<byte>(data, value.Length));
            SetData(data);
            DataLength = value.Length;
        }
    }

    internal XElement ToXml()
    {
        return new XElement("MediaResource", RecordAttributes(),
            new XAttribute("MediaId", MediaId),
            new XAttribute("BaseType", BaseType),
            new XAttribute("LanguageId", LanguageId),
            new XAttribute("IsTranslated", IsTranslated),
            new XAttribute("Type", ResourceType),
            new XAttribute("Name", ATL.AtlString.Get(Name)),
            new XAttribute("IsSystem", IsSystem),
            new XAttribute("IsExternal", IsExternal),
            new XAttribute("FileLocation", FileLocation),
            new XAttribute("Scenarios", string.Join(" ", Scenarios)),
            new XElement("Config", ATL.AtlString.Get(Config)),
            new XElement("Data", Convert.ToBase64String(Bytes)));
    }

    internal void FromXml(XElement resource)
    {
        ReadRecord(resource);
        MediaId = (int)resource.Attribute("MediaId");
        BaseType = Enum.Parse<BaseTypeMedia_>((string)resource.Attribute("BaseType"));
        LanguageId = (int)resource.Attribute("LanguageId");
        IsTranslated = (bool)resource.Attribute("IsTranslated");
        ResourceType = (short)(int)resource.Attribute("Type");
        ATL.AtlString.Set(Name, (string)resource.Attribute("Name"));
        IsSystem = (bool)resource.Attribute("IsSystem");
        IsExternal = (bool)resource.Attribute("IsExternal");
        FileLocation = (string)resource.Attribute("FileLocation");
        Scenarios.Clear();
        Scenarios.AddRange(((string)resource.Attribute("Scenarios")).Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse));
        ATL.AtlString.Set(Config, (string)resource.Element("Config"));
        Bytes = Convert.FromBase64String((string)resource.Element("Data"));
    }

    /// <summary>
    /// One of a survey is saved with the survey; any other is its row, whose Kind is its base type.
    /// </summary>
    internal bool Save(OdbcConnection db, int userId)
    {
        if (Owner != null)
        {
            Stamp(userId, Owner.NextMediaId);
            return Owner.Save(db);
        }
        Stamp(userId, () => RecordTable.NextId(db, Table));
        SaveRow(db, Table, (int)BaseType, ToXml());
        return true;
    }

    /// <summary>
    /// Reads the stored record again (one of a survey: its file in the stored document); false when
    /// none is stored.
    /// </summary>
    internal bool Reload(OdbcConnection db)
    {
        XElement stored = Owner == null ? RecordTable.Load(db, Table, (int)BaseType, Id)
            : Owner.Stored(db, "MediaResources").FirstOrDefault(x => (int)x.Attribute("Id") == Id && (int)x.Attribute("LanguageId") == LanguageId);
        if (stored == null)
            return false;
        FromXml(stored);
        return true;
    }

    internal bool SetDeletedAndSave(bool deleted, OdbcConnection db, int userId)
    {
        SetDeleted(deleted, userId);
        return Save(db, userId);
    }

    /// <summary>
    /// The stored page template or control with that id, a model of its own; null when there is none.
    /// </summary>
    internal static MediaResourceModel Load(OdbcConnection db, BaseTypeMedia_ baseType, int id)
    {
        XElement stored = RecordTable.Load(db, Table, (int)baseType, id);
        if (stored == null)
            return null;
        MediaResourceModel model = new MediaResourceModel();
        model.FromXml(stored);
        return model;
    }

    /// <summary>
    /// Every stored page template or control of that base type, wrapped, by id.
    /// </summary>
    internal static Dictionary<int, T> LoadAll<T>(OdbcConnection db, BaseTypeMedia_ baseType, Func<MediaResourceModel, T> wrap)
    {
        return RecordTable.Ids(db, Table, (int)baseType).ToDictionary(id => id, id => wrap(Load(db, baseType, id)));
    }

    /// <summary>
    /// Loads the package of a directory; the resource takes the directory's name.
    /// </summary>
    internal Error LoadDirectory(string directory)
    {
        MemoryStream package = new MemoryStream();
        ZipFile.CreateFromDirectory(directory, package);
        ATL.AtlString.Set(Name, Path.GetFileName(Path.TrimEndingDirectorySeparator(directory)));
        return LoadPackage(package.ToArray());
    }

    /// <summary>
    /// Loads a package, given as its file's path or as its bytes, and extracts it into
    /// dstDirectory; from a file, the resource takes the file's name.
    /// </summary>
    internal Error LoadAndExtract(object file, string dstDirectory)
    {
        string path = file as string;
        if (path != null)
            ATL.AtlString.Set(Name, Path.GetFileNameWithoutExtension(path));
        return LoadPackage(path != null ? File.ReadAllBytes(path) : ((ICollection<byte>)file).ToArray()) ?? ExtractPackage(dstDirectory);
    }

    /// <summary>
    /// Takes a package as the data and its configuration file as the config: config.json for a
    /// page template, whose top holds its HTML file with the five marker tags (PageTemplate.Tags),
    /// and config.xml for a control. Gives the error when the package is not valid.
    /// </summary>
    internal Error LoadPackage(byte[] package)
    {
        string config;
        try
        {
            using (ZipArchive zip = new ZipArchive(new MemoryStream(package)))
            {
                Error error = BaseType == BaseTypeMedia_.BT_PageTemplate ? CheckPageTemplate(zip) : CheckControl(zip);
                if (error != null)
                    return error;
                ZipArchiveEntry entry = zip.GetEntry(BaseType == BaseTypeMedia_.BT_PageTemplate ? "config.json" : "config.xml");
                config = entry == null ? "" : Text(entry);
            }
        }
        catch (InvalidDataException e)
        {
            return new Error { Type = ErrorType.AdxInvalidZip, ExtraDescription = e.Message };
        }
        ATL.AtlString.Set(Config, config);
        Bytes = package;
        return null;
    }

    internal Error ExtractPackage(string directory)
    {
        try
        {
            ZipFile.ExtractToDirectory(new MemoryStream(Bytes), directory, true);
        }
        catch (InvalidDataException e)
        {
            return new Error { Type = ErrorType.AdxInvalidZip, ExtraDescription = e.Message };
        }
        return null;
    }

    /// <summary>
    /// A page template's HTML file, from its package.
    /// </summary>
    internal string TemplateHtml()
    {
        using (ZipArchive zip = new ZipArchive(new MemoryStream(Bytes)))
            return Text(HtmlFile(zip));
    }

    private static ZipArchiveEntry HtmlFile(ZipArchive zip)
    {
        return zip.Entries.FirstOrDefault(x => x.FullName == x.Name && (x.Name.EndsWith(".html", StringComparison.OrdinalIgnoreCase) || x.Name.EndsWith(".htm", StringComparison.OrdinalIgnoreCase)));
    }

    private static Error CheckPageTemplate(ZipArchive zip)
    {
        ZipArchiveEntry html = HtmlFile(zip);
        if (html == null)
            return new Error { Type = ErrorType.AdxMissingFile, ExtraDescription = "The page template has no HTML file." };
        string text = Text(html);
        foreach ((string tag, ErrorType missing) in PageTemplate.Tags)
        {
            if (!text.Contains(tag))
                return new Error { Type = missing, Source = html.Name, ExtraDescription = "The HTML file has no " + tag + "." };
        }
        return null;
    }

    private static Error CheckControl(ZipArchive zip)
    {
        ZipArchiveEntry config = zip.GetEntry("config.xml");
        if (config == null)
            return new Error { Type = ErrorType.AdxMissingFile, ExtraDescription = "The control has no config.xml." };
        try
        {
            XDocument.Parse(Text(config));
        }
        catch (XmlException e)
        {
            return new Error { Type = ErrorType.AdxInvalidXMLFile, Source = config.Name, ExtraDescription = e.Message };
        }
        return null;
    }

    private static string Text(ZipArchiveEntry entry)
    {
        using (StreamReader reader = new StreamReader(entry.Open()))
            return reader.ReadToEnd();
    }

    /// <summary>
    /// Writes a resource file's data under directory, at its location; gives the file's path.
    /// </summary>
    internal string ExtractFile(string directory)
    {
        string path = Path.Combine(directory, FileLocation);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, Bytes);
        return path;
    }
}

internal unsafe partial class MediaModel
{
    internal XElement ToXml()
    {
        return new XElement("Media", RecordAttributes(),
            new XAttribute("IsSystem", IsSystem),
            new XAttribute("Name", ATL.AtlString.Get(Name)),
            new XElement("Query", ATL.AtlString.Get(Query)),
            new XElement("CustomProperties", ATL.AtlString.Get(CustomProperties)));
    }

    internal void FromXml(XElement media)
    {
        ReadRecord(media);
        IsSystem = (bool)media.Attribute("IsSystem");
        ATL.AtlString.Set(Name, (string)media.Attribute("Name"));
        ATL.AtlString.Set(Query, (string)media.Element("Query"));
        ATL.AtlString.Set(CustomProperties, (string)media.Element("CustomProperties"));
    }
}
