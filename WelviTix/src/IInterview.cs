/*
 * Declares an interview run: moving on with named string parameters, current, previous and next
 * pages and positions, text interpretation, and saving or loading its state.
 */
using System.Collections.Generic;

namespace WelviTix
{
  public interface IInterview
  {
    IInterviewMethodResult MoveOn(IDictionary<string, string> parameters);

    IElement CurrentPage { get; }

    int CurrentPosition { get; }

    int PreviousPosition { get; }

    IElement PreviousPage { get; }

    int NextPosition { get; }

    IElement NextPage { get; }

    IInterviewWebInformation WebInformation { get; }

    int Seed { get; }

    string Interpret(string text);

    string ResourcesFolderUrl { get; set; }

    bool Save();

    bool Load();
  }
}
