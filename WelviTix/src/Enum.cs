/*
 * Declares the enums the public interfaces use for caption owners, element kinds, error kinds,
 * database kinds, setting kinds and over-quota modes. Every member has an explicit number, so
 * values converted to or from int keep their meaning only while those numbers stay fixed. Add new
 * members at the end rather than renumber existing ones.
 */
namespace WelviTix
{
  public enum AllowOverQuotaType
  {
    BySurvey = 0,
    ByAgent = 1,
    Never = 2,
    Always = 3
  };

  /// <summary>
  /// Tells which kind of entity Caption.EntityId refers to; for example, EntityType Response with
  /// EntityId 12 names response 12.
  /// </summary>
  public enum CaptionEntityType
  {
    Question = 0,
    Response = 1,
    Scenario = 2,
    Routing = 3,
    GlobalErrorMessage = 4,
    SurveyErrorMessage = 5,
    Element = 6,
    Category = 7
  };

  /// <summary>
  /// Passed through to the engine by Persistent.InitDatabaseConnection; default(DatabaseTypes) is
  /// NONE because that member is zero.
  /// </summary>
  public enum DatabaseTypes
  {
    NONE = 0,
    DAO = 1,
    ODBC = 2,
    ADO = 3,
    PORTAL = 4
  };

  public enum DynamicSettingType
  {
    Text = 0,
    Responses = 1,
    Resource = 2
  }

  public enum ElementCaptionType
  {
    Content = 0
  }

  /// <summary>
  /// Read and set through IElement.Type; IElementCollection.GetByType is documented to accept only
  /// MergingPage.
  /// </summary>
  public enum ElementType
  {
    Page = 0,
    Container = 1,
    Question = 2,
    Caption = 3,
    Control = 4,
    MergingPage = 5
  }

  /// <summary>
  /// Carried by IError.Type; the numbers run without gaps from 0 to 61, and default(ErrorType) is
  /// Unknown.
  /// </summary>
  public enum ErrorType
  {
    Unknown = 0,
    NoQuestionnaire = 1,
    NoControl = 2,
    NoPage = 3,
    MissingQuestion = 4,
    CannotLoadPageTemplate = 5,
    CannotLoadControl = 6,
    Script = 7,
    ScriptShortcut = 8,
    CaptionShortcut = 9,
    InfiniteLoop = 10,
    RunTime = 11,
    InvalidLanguage = 12,
    InvalidVersion = 13,
    NullPageElement = 14,
    QuestionNotForThisSurvey = 15,
    ODBCStartQuery = 16,
    ODBCImport = 17,
    AdxMissingProperty = 18,
    AdxMissingContent = 19,
    AdxInvalidZip = 20,
    AdxInvalidXMLFile = 21,
    AdxInvalidSWFFile = 22,
    AdxMissingFile = 23,
    AdxInvalidXML = 24,
    AdxMissingCachedFile = 25,
    AdxNoOutput = 26,
    AdxOutputConditionError = 27,
    AdxBinaryNoDynamic = 28,
    AdxBinaryNeedsYield = 29,
    AdxCannotCreateDirectory = 30,
    AdxTextNoStaticOrShare = 31,
    AdxMissingSyvonixHeadTag = 32,
    AdxMissingSyvonixFormTag = 33,
    AdxMissingSyvonixFormCloseTag = 34,
    AdxMissingSyvonixQuestionsTag = 35,
    AdxMissingSyvonixFootTag = 36,
    NonUniqueAdxName = 37,
    InvalidAdxName = 38,
    NonUniqueAdxGuid = 39,
    InvalidAdxGuid = 40,
    InvalidQuestionId = 41,
    InvalidQuestionPosition = 42,
    InvalidRangeIdsOrder = 43,
    UnableToMoveQuestionsOrElements = 44,
    UnableToIndentQuestionsOrElements = 45,
    UnableToUnindentQuestionsOrElements = 46,
    UnableToSaveStructureModifications = 47,
    InvalidElementId = 48,
    UnmovableElementType = 49,
    InvalidElementMove = 50,
    InvalidRoutingId = 51,
    InvalidRoutingName = 52,
    NonUniqueRoutingName = 53,
    InvalidRoutingCondition = 54,
    InvalidRoutingPosition = 55,
    InvalidConditionBlock = 56,
    UnknownConditionType = 57,
    NoConditionFoundForConditionType = 58,
    MethodNotForThisTypeOfRouting = 59,
    InvalidScenarioName = 60,
    NonUniqueScenarioName = 61
  };
}
