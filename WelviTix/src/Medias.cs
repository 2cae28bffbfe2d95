/*
 * Declares the contracts for named media with a query and custom properties, and for per-media
 * layout settings of an element, each with a collection type. An IMediaElement ties an ElementId
 * to a MediaId and carries margins, width, height limits, overflow, visibility and style for that
 * pairing.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace WelviTix
{
    /// <summary>
    /// Gives the type of IMediaElement.WidthUnit, which states how Width is measured.
    /// </summary>
    public enum MediaElementUnit
    {
        Percentage,
        Pixel
    }

    #region IMedia

    public interface IMedia : IRecordEntity
    {
        bool IsSystem { get; }
        string Name { get; set; }
        string Query { get; set; }
        string CustomProperties { get; set; }
    }

    public interface IMediaCollection : IRecordEntitiesOwner<IMedia>, IEnumerable<IMedia>
    {
        int Count { get; }
        bool Remove(int id);
    }

    #endregion

    #region IMediaElement

    public interface IMediaElement
    {
        int Id { get; }
        /// <summary>
        /// Save and ReLoad return a bool, and LastError sits beside them to be read after a call.
        /// </summary>
        string LastError { get; }
        bool IsLoaded();
        bool Save();
        bool ReLoad();

        int ElementId { get; }
        int MediaId { get; }

        int MarginLeft { get; set; }
        int MarginRight { get; set; }
        int MarginTop { get; set; }
        int MarginBottom { get; set; }

        /// <summary>
        /// Width is numeric with its own unit, while MinHeight and MaxHeight are strings with no
        /// separate unit.
        /// </summary>
        double Width { get; set; }
        MediaElementUnit WidthUnit { get; set; }
        string MinHeight { get; set; }
        string MaxHeight { get; set; }

        bool IsHorizontal { get; set; }
        string Overflow { get; set; }
        bool IsHidden { get; set; }

        string Style { get; set; }
        string CustomProperties { get; set; }
    }

    public interface IMediaElementCollection : IRecordEntitiesOwner<IMediaElement>, IEnumerable<IMediaElement>
    {
        int Count { get; }
        /// <summary>
        /// Create and GetByMediaId both take a media id, the same value as IMediaElement.MediaId.
        /// </summary>
        IMediaElement Create(int mediaId);
        IMediaElement GetByMediaId(int mediaId);
    }

    #endregion
}
