/*
 * Declares a named setting of text, responses or resource kind, with options, defined values, a
 * settable value and mergeable responses.
 */
using System.Collections.Generic;

namespace WelviTix
{
  public interface IDynamicSetting
  {
    DynamicSettingType Type { get; }
    string Name { get; }
    string DisplayName { get; }
    string Description { get; }
    IEnumerable<string> Options { get; }
    IEnumerable<string> DefinedValues { get; }
    string Value { get; set; }

    IMergeableResponseCollection Responses { get; }
  }
}
