/*
 * Declares a node in a tree of survey elements: its type, parent, position, siblings and children,
 * an extension with its properties, theme properties, wrapper markup strings, captions per
 * language id, and methods that render it as a page or a control for a given interview.
 */
namespace WelviTix
{
  public interface IElement : IRecordEntity
  {
    bool IsReachable();

    int QuestionId { get; set; }
    
    /// <summary>
    /// ParentId, PrevSiblingId and NextSiblingId sit beside the matching object properties, and
    /// only ParentId can be set.
    /// </summary>
    int ParentId { get; set; }

    IElement Parent { get; }
       
    int Position { get; set; }

    ElementType Type { get; set; }

    int ExtensionId { get; }

    bool IsExtensionInherited { get; }

    IMethodResult SetExtension(int id);

    void ApplySurveyDefaultControlProperties();

    int GetSurveyDefaultControlId();

    IExtensionPropertyCollection ExtensionProperties { get; }

    IThemePropertyCollection ThemeProperties { get; }

    string BeforeStart { get; set; }

    string AfterStart { get; set; }

    string BeforeEnd { get; set; }

    string AfterEnd { get; set; }

    string Classes { get; set; }

    string Attributes { get; set; }

    string Style { get; set; }

    string GetLanguageCaption(int languageId);

    void SetLanguageCaption(int languageId, string caption);

    IElementCollection Children { get; }

    IPageRender RenderPage(IInterview interview, string outputId = "", string formTag = "");

    IControlRender RenderControl(IInterview interview, string outputId = "");

    IElement PrevSibling { get; }

    int PrevSiblingId { get; }

    IElement NextSibling { get; }

    int NextSiblingId { get; }

    IElement FirstChild { get; }

    IElement LastChild { get; }
  }
}
