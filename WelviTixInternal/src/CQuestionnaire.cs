/*
 * Native-shaped handle structs (CQuestionnaire, CQuestion, CModalite and the rest) are backed here
 * by managed models. Each struct carries one handle field, and each static accessor resolves the
 * pointer it is given to its model through NativeModel.Of, then reads or writes one field.
 * QuestionnaireModel owns flat lists of questions, languages, scenarios, categories, media,
 * routings, elements and OES. The Module1 functions index into those lists through At, which
 * returns a model's Block pointer, or null when the index is out of range. Captions live in
 * per-language maps of owned AtlString slots, handled by NativeCaptions. Freeing runs top down:
 * the questionnaire frees its lists, each question frees its responses and strings, and each
 * response frees its captions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WelviTix;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe partial struct CQuestionnaire
{
    /// <summary>
    /// Opaque handle to the managed model. The accessors never read it directly; they go through
    /// NativeModel.Of with the struct pointer instead.
    /// </summary>
    internal IntPtr _h;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CQuestion
{
    internal IntPtr _h;

    /// <summary>
    /// Shorthand used by every CQuestion accessor below: it resolves the pointer to the
    /// QuestionModel whose fields they read or write.
    /// </summary>
    private static QuestionModel M(CQuestion* q)
    {
        return NativeModel.Of<QuestionModel>(q);
    }

    public static int getId(CQuestion* q)
    {
        return M(q).Id;
    }

    public static int getQuiquAut(CQuestion* q)
    {
        return M(q).CreatedBy;
    }

    public static int getQuiqMatAut(CQuestion* q)
    {
        return M(q).UpdatedBy;
    }

    public static int getQuiquNetAut(CQuestion* q)
    {
        return M(q).DeletedBy;
    }

    public static bool isNetAut(CQuestion* q)
    {
        // Deletion is only a flag: a deleted question stays in the questionnaire's list and is
        // still counted and indexed. The integrity checks filter on this flag.
        return M(q).IsDeleted;
    }

    public static void setNetAut(CQuestion* q, bool deleted)
    {
        M(q).IsDeleted = deleted;
    }

    public static ATL.AtlString* getAlias(CQuestion* q)
    {
        return M(q).Alias;
    }

    public static ATL.AtlString* getCaption(CQuestion* q, int languageId)
    {
        // Goes through NativeCaptions.Get, so asking for a language that has no caption adds an
        // empty one to the question's map. The returned pointer stays owned by the question and is
        // freed with it.
        return NativeCaptions.Get(M(q).Captions, languageId);
    }

    public static ATL.AtlString* getExpCaption(CQuestion* q, int languageId)
    {
        return NativeCaptions.Get(M(q).AnalyseCaptions, languageId);
    }

    public static void setTypCod(CQuestion* q, short code)
    {
        M(q).TypCod = code;
    }

    public static short getTypCod(CQuestion* q)
    {
        return M(q).TypCod;
    }

    public static void setTypSai(CQuestion* q, short code)
    {
        M(q).TypSai = code;
    }

    public static void setTypOut(CQuestion* q, int open)
    {
        M(q).TypOut = open;
    }

    public static int getIAutSsReps(CQuestion* q)
    {
        return M(q).IAutSsReps;
    }

    public static void setIAutSsReps(CQuestion* q, int v)
    {
        M(q).IAutSsReps = v;
    }

    public static ATL.AtlString* getObsLibRep(CQuestion* q)
    {
        return M(q).ObsLibRep;
    }

    public static short getQnbDec(CQuestion* q)
    {
        return M(q).QnbDec;
    }

    public static void setQnbDec(CQuestion* q, short v)
    {
        M(q).QnbDec = v;
    }

    public static ATL.AtlString* getLiForm(CQuestion* q)
    {
        return M(q).LiForm;
    }

    public static double getMinPre(CQuestion* q)
    {
        return M(q).MinPre;
    }

    public static void setMinPre(CQuestion* q, double v)
    {
        M(q).MinPre = v;
    }

    public static double getMaxPre(CQuestion* q)
    {
        return M(q).MaxPre;
    }

    public static void setMaxPre(CQuestion* q, double v)
    {
        M(q).MaxPre = v;
    }

    public static short getQMinRep(CQuestion* q)
    {
        return M(q).QMinRep;
    }

    public static void setQMinRep(CQuestion* q, short v)
    {
        M(q).QMinRep = v;
    }

    public static short getQnbMax(CQuestion* q)
    {
        return M(q).QnbMax;
    }

    public static void setQnbMax(CQuestion* q, short v)
    {
        M(q).QnbMax = v;
    }

    public static void setTypLia(CQuestion* q, short code)
    {
        M(q).TypLia = code;
    }

    public static short getTypLia(CQuestion* q)
    {
        return M(q).TypLia;
    }

    public static int getTypLiaVal(CQuestion* q)
    {
        return M(q).TypLiaVal;
    }

    public static void setTypLiaVal(CQuestion* q, int questionId)
    {
        M(q).TypLiaVal = questionId;
    }

    public static bool getFUseLink(CQuestion* q)
    {
        return M(q).FUseLink;
    }

    public static void setFUseLink(CQuestion* q, bool v)
    {
        M(q).FUseLink = v;
    }

    public static void setTypRotate(CQuestion* q, short code)
    {
        M(q).TypRotate = code;
    }

    public static int getTypRotRand(CQuestion* q)
    {
        return M(q).TypRotRand;
    }

    public static void setTypRotRand(CQuestion* q, int seed)
    {
        M(q).TypRotRand = seed;
    }

    public static int getIdeBlocFus(CQuestion* q)
    {
        return M(q).IdeBlocFus;
    }

    public static void setIdeBlocFus(CQuestion* q, int elementId)
    {
        M(q).IdeBlocFus = elementId;
    }

    public static short getTypVisi(CQuestion* q)
    {
        return M(q).TypVisi;
    }

    /// <summary>
    /// The int is narrowed to short with no range check. For example, 70000 is stored as 4464
    /// (70000 − 65536).
    /// </summary>
    public static void setTypVisi(CQuestion* q, int v)
    {
        M(q).TypVisi = (short)v;
    }

    public static void setAskVisi(CQuestion* q, int v)
    {
        M(q).AskVisi = v;
    }

    public static bool getAskVisiExp(CQuestion* q)
    {
        return M(q).AskVisiExp;
    }

    public static void setAskVisiExp(CQuestion* q, bool v)
    {
        M(q).AskVisiExp = v;
    }

    public static bool getFCachePlusDevel(CQuestion* q)
    {
        return M(q).FCachePlusDevel;
    }

    public static void setFCachePlusDevel(CQuestion* q, bool v)
    {
        M(q).FCachePlusDevel = v;
    }

    public static int getIAutMAJEchelle(CQuestion* q)
    {
        return M(q).IAutMAJEchelle;
    }

    public static void setIAutMAJEchelle(CQuestion* q, int v)
    {
        M(q).IAutMAJEchelle = v;
    }

    public static int getIAutRang(CQuestion* q)
    {
        return M(q).IAutRang;
    }

    public static void setIAutRang(CQuestion* q, int v)
    {
        M(q).IAutRang = v;
    }

    public static bool getIAutForceSommeDeux(CQuestion* q)
    {
        return M(q).IAutForceSommeDeux;
    }

    public static void setIAutForceSommeDeux(CQuestion* q, bool v)
    {
        M(q).IAutForceSommeDeux = v;
    }

    public static bool getNivEnre(CQuestion* q)
    {
        return M(q).NivEnre;
    }

    public static void setNivEnre(CQuestion* q, bool v)
    {
        M(q).NivEnre = v;
    }

    public static bool getIntraTraduire(CQuestion* q)
    {
        return M(q).IntraTraduire;
    }

    public static void setIntraTraduire(CQuestion* q, bool v)
    {
        M(q).IntraTraduire = v;
    }

    public static int getQuioptOrdre(CQuestion* q)
    {
        return M(q).QuioptOrdre;
    }

    public static void setQuioptOrdre(CQuestion* q, int v)
    {
        M(q).QuioptOrdre = v;
    }

    public static ATL.AtlString* getIVR(CQuestion* q)
    {
        return M(q).IVR;
    }

    public static ATL.AtlString* getUserData(CQuestion* q)
    {
        return M(q).UserData;
    }

    public static void setTypImport(CQuestion* q, short code)
    {
        M(q).TypImport = code;
    }

    public static ATL.AtlString* getLiImport(CQuestion* q)
    {
        return M(q).LiImport;
    }

    public static ATL.AtlString* getBase(CQuestion* q)
    {
        return M(q).Base;
    }

    public static void setTypEntree(CQuestion* q, short code)
    {
        M(q).TypEntree = code;
    }

    /// <summary>
    /// Counts every response, deleted ones included, because it is the raw length of Responses.
    /// </summary>
    public static int getQNbrModa(CQuestion* q)
    {
        return M(q).Responses.Count;
    }

    public static CModalite* getModality(CQuestion* q, int index)
    {
        // Out-of-range indices, negative ones included, yield null rather than throwing (see At).
        return (CModalite*)QuestionnaireModel.At(M(q).Responses, index);
    }

    public static CLinkedResponseList* getValidLinkedModalities(CQuestion* q)
    {
        // Hands out the Block of the question's own linked-response model, so the pointer lives
        // only as long as the question does.
        return (CLinkedResponseList*)M(q).LinkedResponses.Block;
    }
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CModalite
{
    internal IntPtr _h;

    public static bool isSyst(CModalite* m)
    {
        return NativeModel.Of<ResponseModel>(m).IsSystem;
    }

    public static short getCode(CModalite* m)
    {
        return NativeModel.Of<ResponseModel>(m).Code;
    }

    public static int getQuima(CModalite* m)
    {
        return NativeModel.Of<ResponseModel>(m).Id;
    }
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CLanguage
{
    internal IntPtr _h;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CVersion
{
    internal IntPtr _h;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CQuestionClass
{
    internal IntPtr _h;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CLinkedResponseList
{
    internal IntPtr _h;

    /// <summary>
    /// Unlike the other structs, this one reads its handle directly as a GCHandle to the
    /// LinkedResponseListModel, and returns the number of entries.
    /// </summary>
    public int size()
    {
        return ((LinkedResponseListModel)GCHandle.FromIntPtr(_h).Target).Entries.Count;
    }
}

/// <summary>
/// Captions per language id, each an AtlString slot owned by the map's model. Reading a language
/// that has no caption yet adds an empty one, as the native map's operator[] does.
/// </summary>
internal static unsafe class NativeCaptions
{
    /// <summary>
    /// The returned pointer belongs to the map. On a miss, a new empty AtlString is stored under
    /// the language before it is returned, so the map grows even on reads.
    /// </summary>
    internal static ATL.AtlString* Get(Dictionary<int, IntPtr> captions, int languageId)
    {
        if (!captions.TryGetValue(languageId, out IntPtr s))
            captions[languageId] = s = (IntPtr)ATL.AtlString.New("");
        return (ATL.AtlString*)s;
    }

    /// <summary>
    /// Routing through Get means a language that has no slot yet is created first, then overwritten
    /// with the text.
    /// </summary>
    internal static void Set(Dictionary<int, IntPtr> captions, int languageId, string text)
    {
        ATL.AtlString.Set(Get(captions, languageId), text);
    }

    /// <summary>
    /// Only the languages named in texts are touched; captions in any other language keep their
    /// current text.
    /// </summary>
    internal static void Set(Dictionary<int, IntPtr> captions, IDictionary<int, string> texts)
    {
        foreach (KeyValuePair<int, string> text in texts)
            Set(captions, text.Key, text.Value);
    }

    /// <summary>
    /// Because this reads through Get, checking a caption, as CheckQuestions does, leaves an empty
    /// entry behind for a language that had none.
    /// </summary>
    internal static string Text(Dictionary<int, IntPtr> captions, int languageId)
    {
        return ATL.AtlString.Get(Get(captions, languageId));
    }

    /// <summary>
    /// The texts of the languages the map holds.
    /// </summary>
    internal static IDictionary<int, string> ToDictionary(Dictionary<int, IntPtr> captions)
    {
        // The strings are copied into managed ones. Empty slots created by earlier reads show up
        // here as "" under their language id.
        return captions.ToDictionary(x => x.Key, x => ATL.AtlString.Get((ATL.AtlString*)x.Value));
    }

    /// <summary>
    /// Every slot is freed before the map is cleared. A second call therefore finds nothing to
    /// free.
    /// </summary>
    internal static void Free(Dictionary<int, IntPtr> captions)
    {
        foreach (IntPtr s in captions.Values)
            ATL.AtlString.Free((ATL.AtlString*)s);
        captions.Clear();
    }
}

/// <summary>
/// The survey document: the flat lists that the questionnaire functions index. It owns every
/// model in its lists (the element list included: elements do not free their children) and frees
/// them all in Free (NTFreq).
/// </summary>
internal unsafe partial class QuestionnaireModel : NativeModel
{
    /// <summary>
    /// Questions are stored in document order. Nesting is not held by references: it is read from
    /// each entry's Position level, as FlatTree does.
    /// </summary>
    internal readonly List<QuestionModel> Questions = new List<QuestionModel>();
    internal readonly List<LanguageModel> Languages = new List<LanguageModel>();
    internal readonly List<VersionModel> Versions = new List<VersionModel>();
    internal readonly List<QuestionClassModel> Categories = new List<QuestionClassModel>();
    internal readonly List<MediaResourceModel> Media = new List<MediaResourceModel>();
    internal readonly List<FiltreModel> Filters = new List<FiltreModel>();
    /// <summary>
    /// Elements, like the other lists, are freed only through FreeAll in Free.
    /// </summary>
    internal readonly List<DOMElementModel> Elements = new List<DOMElementModel>();
    /// <summary>
    /// Handed out by CQuestionnaire__GetOES as CMedia pointers, and freed with the other lists.
    /// </summary>
    internal readonly List<MediaModel> OES = new List<MediaModel>();

    /// <summary>
    /// Elements of the list that are not historised; every other element is.
    /// </summary>
    internal readonly HashSet<DOMElementModel> NotHistorised = new HashSet<DOMElementModel>();

    internal int Id;
    /// <summary>
    /// The audit and link ids default to -1, which the code uses as "none".
    /// </summary>
    internal int CreatedBy = -1;
    internal int UpdatedBy = -1;
    internal int DeletedBy = -1;
    internal bool IsDeleted;
    internal int PortalId = -1;
    internal int DefaultLanguageId = -1;
    internal int DefaultPagesTemplateId = -1;

    /// <summary>
    /// The questionnaire's kind, as stored: 0 survey, 1 survey template, 2 questions template.
    /// </summary>
    internal int Kind;
    internal string Name = "";
    internal string Description = "";
    /// <summary>
    /// A new document starts at the engine's own version.
    /// </summary>
    internal string Version = EngineVersion;
    internal DateTime CreatedAt;
    internal DateTime UpdatedAt;
    internal DateTime DeletedAt;
    /// <summary>
    /// Plain managed strings per final-page type. Unlike Messages, these need no freeing.
    /// </summary>
    internal readonly Dictionary<SurveyFinalPageType, string> FinalPages = new Dictionary<SurveyFinalPageType, string>();
    /// <summary>
    /// One caption map is created for every SurveyMessage value at construction, so a lookup by
    /// message never misses. Free releases the AtlString slots of all of them.
    /// </summary>
    internal readonly Dictionary<SurveyMessage, Dictionary<int, IntPtr>> Messages = Enum.GetValues<SurveyMessage>().ToDictionary(x => x, x => new Dictionary<int, IntPtr>());

    /// <summary>
    /// The session that holds the survey: its user is stamped on the audit fields when it is saved.
    /// </summary>
    internal IContext Context;

    /// <summary>
    /// The document version this engine writes; Upgrade brings a survey to it.
    /// </summary>
    internal static readonly string EngineVersion = typeof(QuestionnaireModel).Assembly.GetName().Version.ToString();

    /// <summary>
    /// Last error text (CQuestionnaire->Error).
    /// </summary>
    internal readonly ATL.AtlString* Error = ATL.AtlString.New("");

    /// <summary>
    /// The type of the last error, which Survey.LastError reports with its text.
    /// </summary>
    internal ErrorType ErrorType;

    /// <summary>
    /// Without an id the questionnaire gets -1.
    /// </summary>
    internal QuestionnaireModel(int id = -1)
    {
        Id = id;
    }

    /// <summary>
    /// The block of the model at index, or null for an index out of range.
    /// </summary>
    internal static void* At<T>(List<T> list, int index) where T : NativeModel
    {
        // The unsigned cast rejects negative indices in the same comparison. For example, -1
        // becomes 4294967295, which exceeds any Count, so the result is null.
        return (uint)index < (uint)list.Count ? list[index].Block : null;
    }

    internal QuestionModel Question(int questionId)
    {
        // A linear search that returns the first question with that id, deleted and validated
        // entries included, or null when none matches.
        return Questions.Find(x => x.Id == questionId);
    }

    /// <summary>
    /// Creates a question and appends it to the flat list.
    /// </summary>
    internal QuestionModel AddQuestion(int questionId, short position = 0)
    {
        // The id is not checked against the list, so a duplicate id is shadowed by the earlier
        // entry in Question. The default position 0 puts the new entry at the top level.
        QuestionModel question = new QuestionModel(questionId) { Position = position };
        Questions.Add(question);
        return question;
    }

    /// <summary>
    /// Adds a language record of its own (a copy), unless one with that id is there already.
    /// </summary>
    internal LanguageModel AddLanguage(int languageId, string localeName)
    {
        // When the id is already present, the existing record is returned and the localeName given
        // is ignored.
        LanguageModel language = Languages.Find(x => x.Id == languageId);
        if (language == null)
            Languages.Add(language = new LanguageModel(languageId, localeName));
        return language;
    }

    /// <summary>
    /// Questions free their own responses, captions and strings, so freeing the Questions list
    /// releases the whole question tree.
    /// </summary>
    internal override void Free()
    {
        // Each FreeAll also empties its list, so no freed model stays reachable through these
        // lists.
        FreeAll(Questions);
        FreeAll(Languages);
        FreeAll(Versions);
        FreeAll(Categories);
        FreeAll(Media);
        FreeAll(Filters);
        FreeAll(Elements);
        FreeAll(OES);
        FreeAll(Revisions);
        FreeMedia();
        foreach (Dictionary<int, IntPtr> texts in Messages.Values)
            NativeCaptions.Free(texts);
        NotHistorised.Clear();
        // Error was allocated at construction and is released here, just before the base model.
        ATL.AtlString.Free(Error);
        base.Free();
    }

    /// <summary>
    /// Frees each model, then clears the list, so a later FreeAll over the same list does nothing.
    /// </summary>
    internal static void FreeAll<T>(List<T> list) where T : NativeModel
    {
        foreach (T model in list)
            model.Free();
        list.Clear();
    }
}

/// <summary>
/// One entry of the flat question list. The field names follow the native getters (TypCod, TypSai,
/// ...); see native.md §2.2 for their meaning.
/// </summary>
internal unsafe partial class QuestionModel : RecordModel
{
    /// <summary>
    /// Nesting level in the flat list; a validated entry hides the following entries of a greater
    /// position from the question iterator.
    /// </summary>
    internal short Position;
    /// <summary>
    /// Marks a container entry of the flat list rather than a real question.
    /// CQuestionnaire__IsQuestionAt and the integrity checks both skip such entries.
    /// </summary>
    internal bool IsValidated;

    /// <summary>
    /// Id of the enclosing block or page (CQuestion__GetOwnerId), matched against the elements' owner id.
    /// </summary>
    internal int OwnerId = -1;

    /// <summary>
    /// Owned AtlString: it is allocated with the question and freed in Free.
    /// </summary>
    internal readonly ATL.AtlString* Alias = ATL.AtlString.New("");
    internal readonly Dictionary<int, IntPtr> Captions = new Dictionary<int, IntPtr>();
    internal readonly Dictionary<int, IntPtr> AnalyseCaptions = new Dictionary<int, IntPtr>();

    internal short TypCod;
    internal short TypSai;
    internal int TypOut;
    internal int IAutSsReps;
    internal readonly ATL.AtlString* ObsLibRep = ATL.AtlString.New("");
    internal short QnbDec;
    internal readonly ATL.AtlString* LiForm = ATL.AtlString.New("");
    /// <summary>
    /// -999999.99 serves as "no limit". CheckQuestions compares MinPre with MaxPre only when
    /// neither one holds that value.
    /// </summary>
    internal double MinPre = -999999.99;
    internal double MaxPre = -999999.99;
    /// <summary>
    /// CheckQuestions flags QMinRep above QnbMax only when QnbMax is positive, so a QnbMax of 0
    /// disables the check.
    /// </summary>
    internal short QMinRep;
    internal short QnbMax;
    /// <summary>
    /// A nonzero TypLia makes CheckLink follow TypLiaVal as the id of the linked question. A
    /// TypLiaVal of -1 names no question.
    /// </summary>
    internal short TypLia;
    internal int TypLiaVal = -1;
    internal bool FUseLink;
    internal short TypRotate;
    internal int TypRotRand;

    /// <summary>
    /// Element explicitly attached to the question (MergingPageElementId, CQuestion__GetMergingPageElementId); -1 = none.
    /// </summary>
    internal int IdeBlocFus = -1;
    internal short TypVisi = 1;
    internal int AskVisi;
    internal bool AskVisiExp = true;
    internal bool FCachePlusDevel;
    internal int IAutMAJEchelle;
    internal int IAutRang;
    internal bool IAutForceSommeDeux;
    internal bool NivEnre = true;
    internal bool IntraTraduire = true;
    /// <summary>
    /// Defaults to -1 like the other ids that can be unset.
    /// </summary>
    internal int QuioptOrdre = -1;
    internal readonly ATL.AtlString* IVR = ATL.AtlString.New("");
    internal readonly ATL.AtlString* UserData = ATL.AtlString.New("");
    internal short TypImport;
    internal readonly ATL.AtlString* LiImport = ATL.AtlString.New("");
    internal readonly ATL.AtlString* Base = ATL.AtlString.New("");
    internal short TypEntree;

    /// <summary>
    /// The responses (modalities), owned by the question, in list order.
    /// </summary>
    internal readonly List<ResponseModel> Responses = new List<ResponseModel>();

    /// <summary>
    /// The valid linked responses (getValidLinkedModalities), owned by the question.
    /// </summary>
    internal readonly LinkedResponseListModel LinkedResponses = new LinkedResponseListModel();

    internal QuestionModel(int id = -1)
    {
        Id = id;
    }

    /// <summary>
    /// Creates a response and appends it to the question's responses.
    /// </summary>
    internal ResponseModel AddResponse(int responseId, short code = 0, bool isSystem = false)
    {
        // Sets the back reference to the owning question. The new response is appended last, with
        // the given code as its level.
        ResponseModel response = new ResponseModel(responseId, code) { IsSystem = isSystem, Question = this };
        Responses.Add(response);
        return response;
    }

    /// <summary>
    /// Responses and the linked-response list are freed first, then the caption maps and owned
    /// strings, and base.Free comes last.
    /// </summary>
    internal override void Free()
    {
        QuestionnaireModel.FreeAll(Responses);
        LinkedResponses.Free();
        NativeCaptions.Free(Captions);
        NativeCaptions.Free(AnalyseCaptions);
        ATL.AtlString.Free(Alias);
        ATL.AtlString.Free(ObsLibRep);
        ATL.AtlString.Free(LiForm);
        ATL.AtlString.Free(IVR);
        ATL.AtlString.Free(UserData);
        ATL.AtlString.Free(LiImport);
        ATL.AtlString.Free(Base);
        base.Free();
    }
}

/// <summary>
/// The list behind getValidLinkedModalities: the ids and visibility of the linked responses.
/// </summary>
internal unsafe class LinkedResponseListModel : NativeModel
{
    /// <summary>
    /// The entries hold response ids, not references. Insert shifts each ResponseId when it moves
    /// questions from another document.
    /// </summary>
    internal readonly List<(int ResponseId, LinkedResponseVisibility Visibility)> Entries = new List<(int, LinkedResponseVisibility)>();
}

internal unsafe partial class ResponseModel : RecordModel
{
    /// <summary>
    /// Hierarchy code: the responses that follow a system response with a higher code are its
    /// children.
    /// </summary>
    internal short Code;
    /// <summary>
    /// A system response heads the responses that follow it with a higher Code.
    /// </summary>
    internal bool IsSystem;
    internal readonly Dictionary<int, IntPtr> Captions = new Dictionary<int, IntPtr>();

    /// <summary>
    /// Code doubles as the hierarchy level that ResponseModel.SetLevel writes.
    /// </summary>
    internal ResponseModel(int id = -1, short code = 0)
    {
        Id = id;
        Code = code;
    }

    /// <summary>
    /// Only the captions are owned here; the response holds no other native strings.
    /// </summary>
    internal override void Free()
    {
        NativeCaptions.Free(Captions);
        base.Free();
    }
}

/// <summary>
/// A plain NativeModel with its own Id field, unlike the RecordModel-based types.
/// </summary>
internal unsafe class LanguageModel : NativeModel
{
    internal int Id;
    /// <summary>
    /// A private copy of the locale name, made at construction and freed in Free. This is why
    /// CQuestionnaire__InsertLanguage can copy a language out of a caller's record.
    /// </summary>
    internal readonly ATL.AtlString* LocaleName;

    internal LanguageModel(int id = -1, string localeName = "")
    {
        Id = id;
        LocaleName = ATL.AtlString.New(localeName);
    }

    internal override void Free()
    {
        ATL.AtlString.Free(LocaleName);
        base.Free();
    }
}

/// <summary>
/// A scenario (native "version"): the questions, responses, routings and resources it holds.
/// </summary>
internal unsafe class VersionModel : RecordModel
{
    internal string Name = "";
    internal string Description = "";
    internal readonly List<(ScenarioEntityType Type, int Id)> Entities = new List<(ScenarioEntityType, int)>();

    internal VersionModel(int id = -1)
    {
        Id = id;
    }

    /// <summary>
    /// False when the scenario holds the entity already.
    /// </summary>
    internal bool AddEntity(ScenarioEntityType type, int id)
    {
        // The lookup compares the (type, id) pairs by value. A duplicate leaves the list
        // unchanged.
        if (Entities.Contains((type, id)))
            return false;
        Entities.Add((type, id));
        return true;
    }
}

/// <summary>
/// A category (native "question class").
/// </summary>
internal unsafe class QuestionClassModel : RecordModel
{
    internal string Name = "";

    internal QuestionClassModel(int id = -1)
    {
        Id = id;
    }
}

internal static unsafe partial class Module1
{
    /// <summary>
    /// Shared by every CQuestionnaire__ function below; each one resolves the pointer again on
    /// every call.
    /// </summary>
    private static QuestionnaireModel QuestionnaireOf(CQuestionnaire* q)
    {
        return NativeModel.Of<QuestionnaireModel>(q);
    }

    internal static int CQuestionnaire__GetId(CQuestionnaire* q)
    {
        return QuestionnaireOf(q).Id;
    }

    internal static int CQuestionnaire__GetCreatedBy(CQuestionnaire* q)
    {
        return QuestionnaireOf(q).CreatedBy;
    }

    internal static int CQuestionnaire__GetUpdatedBy(CQuestionnaire* q)
    {
        return QuestionnaireOf(q).UpdatedBy;
    }

    internal static int CQuestionnaire__GetDeletedBy(CQuestionnaire* q)
    {
        return QuestionnaireOf(q).DeletedBy;
    }

    internal static bool CQuestionnaire__IsDeleted(CQuestionnaire* q)
    {
        return QuestionnaireOf(q).IsDeleted;
    }

    /// <summary>
    /// Reloads the stored document, with the components the four flags name (the questions are
    /// always read). What a5 and a8 select is not known; Survey.Reload passes false and true.
    /// </summary>
    internal static bool CQuestionnaire__Reload(CQuestionnaire* q, bool responses, bool routings, bool screens, bool resources, bool a5, System.Data.Odbc.OdbcConnection db, WelviTix.Persistent_.LoadModeFlags_ mode, bool a8)
    {
        // Only the connection and the four component flags reach Load, in the order responses,
        // routings, screens, resources; mode is not passed on either. The result is whatever Load
        // returns.
        return QuestionnaireOf(q).Load(db, responses, routings, screens, resources);
    }

    internal static bool CQuestionnaire__Save(CQuestionnaire* q, System.Data.Odbc.OdbcConnection db)
    {
        // Writes through the given connection; success is whatever Save returns.
        return QuestionnaireOf(q).Save(db);
    }

    internal static int CQuestionnaire__GetPortalId(CQuestionnaire* q)
    {
        return QuestionnaireOf(q).PortalId;
    }

    internal static void CQuestionnaire__SetPortalId(CQuestionnaire* q, int portalId)
    {
        QuestionnaireOf(q).PortalId = portalId;
    }

    internal static int CQuestionnaire__GetDefaultLanguageId(CQuestionnaire* q)
    {
        return QuestionnaireOf(q).DefaultLanguageId;
    }

    internal static void CQuestionnaire__SetDefaultLanguageId(CQuestionnaire* q, int languageId)
    {
        QuestionnaireOf(q).DefaultLanguageId = languageId;
    }

    internal static int CQuestionnaire__GetDefaultPagesTemplateId(CQuestionnaire* q)
    {
        return QuestionnaireOf(q).DefaultPagesTemplateId;
    }

    internal static int CQuestionnaire__GetQuestionCount(CQuestionnaire* q)
    {
        // Counts every entry of the flat list, validated containers and deleted questions
        // included.
        return QuestionnaireOf(q).Questions.Count;
    }

    internal static CQuestion* CQuestionnaire__GetQuestion(CQuestionnaire* q, int index)
    {
        return (CQuestion*)QuestionnaireModel.At(QuestionnaireOf(q).Questions, index);
    }

    /// <summary>
    /// A real question, as opposed to a validated (container) entry of the flat list.
    /// </summary>
    internal static bool CQuestionnaire__IsQuestionAt(CQuestionnaire* q, int index)
    {
        List<QuestionModel> questions = QuestionnaireOf(q).Questions;
        // Out-of-range indices give false, through the same unsigned comparison that At uses.
        return (uint)index < (uint)questions.Count && !questions[index].IsValidated;
    }

    internal static int CQuestionnaire__GetLanguageCount(CQuestionnaire* q)
    {
        return QuestionnaireOf(q).Languages.Count;
    }

    internal static CLanguage* CQuestionnaire__GetLanguage(CQuestionnaire* q, int index)
    {
        return (CLanguage*)QuestionnaireModel.At(QuestionnaireOf(q).Languages, index);
    }

    /// <summary>
    /// Adds the language to the survey. The survey keeps a copy of its own, so the caller's record
    /// stays the caller's (an owning Language wrapper may still free it).
    /// </summary>
    internal static void CQuestionnaire__InsertLanguage(CQuestionnaire* q, CLanguage* lang)
    {
        LanguageModel language = NativeModel.Of<LanguageModel>(lang);
        // The new record is built from the id and a copy of the caller's locale text. If the id is
        // already present, the survey keeps its existing record.
        QuestionnaireOf(q).AddLanguage(language.Id, ATL.AtlString.Get(language.LocaleName));
    }

    internal static int CQuestionnaire__GetVersionCount(CQuestionnaire* q)
    {
        return QuestionnaireOf(q).Versions.Count;
    }

    internal static CVersion* CQuestionnaire__GetVersion(CQuestionnaire* q, int index)
    {
        return (CVersion*)QuestionnaireModel.At(QuestionnaireOf(q).Versions, index);
    }

    internal static int CQuestionnaire__GetCategoryCount(CQuestionnaire* q)
    {
        return QuestionnaireOf(q).Categories.Count;
    }

    internal static CQuestionClass* CQuestionnaire__GetCategory(CQuestionnaire* q, int index)
    {
        return (CQuestionClass*)QuestionnaireModel.At(QuestionnaireOf(q).Categories, index);
    }

    internal static int CQuestionnaire__GetMediaCount(CQuestionnaire* q)
    {
        return QuestionnaireOf(q).Media.Count;
    }

    internal static CMediaResource* CQuestionnaire__GetMedia(CQuestionnaire* q, int index)
    {
        return (CMediaResource*)QuestionnaireModel.At(QuestionnaireOf(q).Media, index);
    }

    internal static int CQuestionnaire__GetFilterCount(CQuestionnaire* q)
    {
        return QuestionnaireOf(q).Filters.Count;
    }

    internal static CFiltre* CQuestionnaire__GetFilter(CQuestionnaire* q, int index)
    {
        return (CFiltre*)QuestionnaireModel.At(QuestionnaireOf(q).Filters, index);
    }

    internal static int CQuestionnaire__GetElementCount(CQuestionnaire* q)
    {
        return QuestionnaireOf(q).Elements.Count;
    }

    internal static CDOMElement* CQuestionnaire__GetElement(CQuestionnaire* q, int index)
    {
        return (CDOMElement*)QuestionnaireModel.At(QuestionnaireOf(q).Elements, index);
    }

    /// <summary>
    /// Whether the element at index is historised (kept in the survey's history); only historised,
    /// not deleted elements are enumerated by Survey.Elements. Elements are unless marked
    /// otherwise.
    /// </summary>
    internal static bool CQuestionnaire__IsHistorised(CQuestionnaire* q, int index)
    {
        QuestionnaireModel model = QuestionnaireOf(q);
        // Membership is tested by reference against NotHistorised. An out-of-range index gives
        // false.
        return (uint)index < (uint)model.Elements.Count && !model.NotHistorised.Contains(model.Elements[index]);
    }

    internal static int CQuestionnaire__GetOESCount(CQuestionnaire* q)
    {
        return QuestionnaireOf(q).OES.Count;
    }

    internal static CMedia* CQuestionnaire__GetOES(CQuestionnaire* q, int index)
    {
        return (CMedia*)QuestionnaireModel.At(QuestionnaireOf(q).OES, index);
    }

    internal static int getCount(CQuestionnaire* q)
    {
        // Returns the same count as CQuestionnaire__GetMediaCount, and getResource below indexes
        // the same Media list.
        return QuestionnaireOf(q).Media.Count;
    }

    internal static CMediaResource* getResource(CQuestionnaire* q, int index)
    {
        return (CMediaResource*)QuestionnaireModel.At(QuestionnaireOf(q).Media, index);
    }

    internal static int CQuestionnaire__GetElementCountForPage(CQuestionnaire* q)
    {
        // Takes no page and returns the length of the whole element list, the same value as
        // CQuestionnaire__GetElementCount.
        return QuestionnaireOf(q).Elements.Count;
    }

    internal static CDOMElement* CQuestionnaire__GetElementForPage(CQuestionnaire* q, int index)
    {
        // Indexes the whole element list, exactly like CQuestionnaire__GetElement.
        return (CDOMElement*)QuestionnaireModel.At(QuestionnaireOf(q).Elements, index);
    }

    /// <summary>
    /// The question with that id, or null.
    /// </summary>
    internal static CQuestion* CQuestionnaire__FindQuestionById(CQuestionnaire* q, int questionId)
    {
        // Resolves through Question, so when ids repeat, the first entry with the id wins.
        QuestionModel question = QuestionnaireOf(q).Question(questionId);
        return question == null ? null : (CQuestion*)question.Block;
    }

    /// <summary>
    /// Frees the whole questionnaire graph; every pointer into it dangles afterwards.
    /// </summary>
    internal static void NTFreq(CQuestionnaire* q)
    {
        // Runs QuestionnaireModel.Free, which frees every list, the message captions and the error
        // string.
        QuestionnaireOf(q).Free();
    }

    internal static bool CQuestion__IsValidated(CQuestion* q)
    {
        return NativeModel.Of<QuestionModel>(q).IsValidated;
    }

    internal static short CQuestion__GetPosition(CQuestion* q)
    {
        // Returns the entry's nesting level in the flat list, the value FlatTree edits through
        // SetLevel.
        return NativeModel.Of<QuestionModel>(q).Position;
    }

    internal static int CQuestion__GetResponseCount(CQuestion* q)
    {
        return NativeModel.Of<QuestionModel>(q).Responses.Count;
    }

    internal static CModalite* CQuestion__GetResponse(CQuestion* q, int index)
    {
        return (CModalite*)QuestionnaireModel.At(NativeModel.Of<QuestionModel>(q).Responses, index);
    }

    internal static int CQuestion__GetOwnerId(CQuestion* q)
    {
        // -1 when the question has no owner.
        return NativeModel.Of<QuestionModel>(q).OwnerId;
    }

    internal static int CQuestion__GetMergingPageElementId(CQuestion* q)
    {
        // Returns IdeBlocFus, which is -1 when no element is attached.
        return NativeModel.Of<QuestionModel>(q).IdeBlocFus;
    }

    internal static int CModalite__GetId(CModalite* r)
    {
        return NativeModel.Of<ResponseModel>(r).Id;
    }

    internal static int CLanguage__GetId(CLanguage* l)
    {
        return NativeModel.Of<LanguageModel>(l).Id;
    }

    internal static int CLanguage__GetIdForWrapper(CLanguage* l)
    {
        // Reads the same Id as CLanguage__GetId.
        return NativeModel.Of<LanguageModel>(l).Id;
    }

    internal static ATL.AtlString* CLanguage__GetLocaleName(CLanguage* l)
    {
        // Returns the language's own copy, owned by the record and freed with it.
        return NativeModel.Of<LanguageModel>(l).LocaleName;
    }

    internal static bool CVersion__IsDeleted(CVersion* v)
    {
        // Deleted scenarios stay in Versions and are still counted and indexed.
        return NativeModel.Of<VersionModel>(v).IsDeleted;
    }

    internal static int CVersion__GetId(CVersion* v)
    {
        return NativeModel.Of<VersionModel>(v).Id;
    }

    internal static bool CQuestionClass__IsDeleted(CQuestionClass* c)
    {
        // Deleted categories, likewise, remain in the Categories list.
        return NativeModel.Of<QuestionClassModel>(c).IsDeleted;
    }

    internal static int CQuestionClass__GetId(CQuestionClass* c)
    {
        return NativeModel.Of<QuestionClassModel>(c).Id;
    }
}
