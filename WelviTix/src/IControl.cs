using System.Collections.Generic;

namespace WelviTix
{
  /// <summary>
  /// An extension control stored as a record, with config and binary data.
  /// </summary>
  public interface IControl : IRecordEntity
  {
    string Name { get; set; }
    string Config { get; set; }
    ICollection<byte> Data { get; set; }
    bool IsSystem { get; set; }

    /// <summary>
    /// Loads all control's properties from chosen directory.
    /// </summary>
    /// <param name="directory">the directory the properties will be load from</param>
    /// <returns>true if loading was successfull on all files, or false on any error</returns>
    bool LoadFromDirectory(string directory);

    /// <summary>
    /// Loads all control's properties from bytes stream.
    /// </summary>
    /// <param name="data">the binary data the properties will be loaded from</param>
    /// <returns>the result of the action</returns>
    IMethodResult LoadFromMemory(byte[] data);

    /// <summary>
    /// Loads all control's properties from file, and extract all its data in a specified directory (files inside meta_dir/ext folder). Control is not inserted in the database, but control ID is modifed with controller ID.
    /// </summary>
    /// <param name="srcPath">the adc file path</param>
    /// <param name="dstDirectory">the extract directory path</param>
    /// <returns>true if loaded successfully; false otherwise</returns>
    bool LoadFromFileAndExtract(string srcPath, string dstDirectory);

    /// <summary>
    /// Loads all control's properties from memory, and extract all its data in a specified directory (files inside meta_dir/ext folder). Control is not inserted in the database, but control ID is modifed with controller ID.
    /// </summary>
    /// <param name="directory">the extract directory path</param>
    /// <returns>true in case of success, false in case of error</returns>
    bool LoadFromMemoryAndExtract(string directory);

    /// <summary>
    /// Renders the control.
    /// </summary>
    /// <param name="survey">the survey where question is located</param>
    /// <param name="interview">the interview</param>
    /// <param name="question">the question the control is inserted in</param>
    /// <param name="ouptutId">the id used for rendering</param>
    /// <param name="properties">the questions properties</param>
    IControlRender RenderForQuestion(ISurvey survey, IInterview interview, string question, string ouptutId, IDictionary<string, string> properties);
  }
}
