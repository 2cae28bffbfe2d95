/*
 * Declares one typed enumerator interface for each collection kind of the engine. Each one is an
 * empty extension of IEnumerator<T> over that element interface, so a caller walks it with
 * MoveNext and Current and then disposes it.
 */
using System.Collections.Generic;

namespace WelviTix
{
  /// <summary>
  /// Typed enumerators of the engine's collections.
  /// </summary>
  public interface ILanguageIterator : IEnumerator<ILanguage> { }
  /// <summary>
  /// Since the body is empty, Reset, Dispose and the untyped Current come only from the inherited
  /// IEnumerator&lt;T&gt;, IEnumerator and IDisposable.
  /// </summary>
  public interface IScenarioIterator : IEnumerator<IScenario> { }
  public interface ICategoryIterator : IEnumerator<ICategory> { }
  public interface IResourceIterator : IEnumerator<IResource> { }
  public interface IQuestionIterator : IEnumerator<IQuestion> { }
  public interface IRoutingIterator : IEnumerator<IRouting> { }
  public interface IElementIterator : IEnumerator<IElement> { }
  public interface IMediaIterator : IEnumerator<IMedia> { }
  public interface IControlIterator : IEnumerator<IControl> { }
  public interface IPageTemplateIterator : IEnumerator<IPageTemplate> { }
  public interface IResponseIterator : IEnumerator<IResponse> { }
  public interface ILinkedResponseIterator : IEnumerator<ILinkedResponse> { }
  public interface IRoutingTargetIterator : IEnumerator<IRoutingTarget> { }
  public interface IResourceFileIterator : IEnumerator<IResourceFile> { }
  public interface IMediaElementIterator : IEnumerator<IMediaElement> { }
  public interface IExtensionPropertyIterator : IEnumerator<IExtensionProperty> { }
  public interface IThemePropertyIterator : IEnumerator<IThemeProperty> { }
  public interface IQuotaQuestionIterator : IEnumerator<IQuotaQuestion> { }
  /// <summary>
  /// The quota iterators follow the same pattern and add no members.
  /// </summary>
  public interface IQuotaResponseIterator : IEnumerator<IQuotaResponse> { }
}
