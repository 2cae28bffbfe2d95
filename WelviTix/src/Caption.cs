using System.Collections.Generic;

namespace WelviTix
{
    /// <summary>
    /// Immutable caption value, set once in the constructor.
    /// </summary>
    public class Caption
    {
        // ReadOnly properties
        public int CaptionType { get; }
        /// <summary>
        /// Its meaning depends on EntityType; the same id can refer to different entities of
        /// different types.
        /// </summary>
        public int EntityId { get; }
        public CaptionEntityType EntityType { get; }
        public string ReferenceText { get; }
        /// <summary>
        /// Keyed by language id; the dictionary is stored as given, so the caller keeps ownership
        /// and later changes show through.
        /// </summary>
        public IDictionary<int, string> Translations { get; }

        /// <summary>
        /// Creates a caption.
        /// </summary>
        /// <param name="captionType">the type of the caption</param>
        /// <param name="entityId">the id of the question, response, scenario, routing, message or element</param>
        /// <param name="entityType">the type of the entity referings by the caption</param>
        /// <param name="referenceText">the content of the caption in the default language</param>
        /// <param name="translations">the dictionary containing the translations</param>
        public Caption(int captionType, int entityId, CaptionEntityType entityType, string referenceText, IDictionary<int, string> translations)
        {
            this.CaptionType = captionType;
            this.EntityId = entityId;
            this.EntityType = entityType;
            this.ReferenceText = referenceText;
            this.Translations = translations;
        }
    }
}
