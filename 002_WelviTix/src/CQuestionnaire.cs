using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WelviTix;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe partial struct CQuestionnaire
{
    internal IntPtr _h;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CQuestion
{
    internal IntPtr _h;

    public static int getId(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static int getQuiquAut(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static int getQuiqMatAut(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static int getQuiquNetAut(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static bool isNetAut(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setNetAut(CQuestion* q, bool deleted)
    {
        throw new NotImplementedException("issue 3");
    }

    public static ATL.AtlString* getAlias(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static ATL.AtlString* getCaption(CQuestion* q, int languageId)
    {
        throw new NotImplementedException("issue 3");
    }

    public static ATL.AtlString* getExpCaption(CQuestion* q, int languageId)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setTypCod(CQuestion* q, short code)
    {
        throw new NotImplementedException("issue 3");
    }

    public static short getTypCod(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setTypSai(CQuestion* q, short code)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setTypOut(CQuestion* q, int open)
    {
        throw new NotImplementedException("issue 3");
    }

    public static int getIAutSsReps(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setIAutSsReps(CQuestion* q, int v)
    {
        throw new NotImplementedException("issue 3");
    }

    public static ATL.AtlString* getObsLibRep(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static short getQnbDec(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setQnbDec(CQuestion* q, short v)
    {
        throw new NotImplementedException("issue 3");
    }

    public static ATL.AtlString* getLiForm(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static double getMinPre(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setMinPre(CQuestion* q, double v)
    {
        throw new NotImplementedException("issue 3");
    }

    public static double getMaxPre(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setMaxPre(CQuestion* q, double v)
    {
        throw new NotImplementedException("issue 3");
    }

    public static short getQMinRep(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setQMinRep(CQuestion* q, short v)
    {
        throw new NotImplementedException("issue 3");
    }

    public static short getQnbMax(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setQnbMax(CQuestion* q, short v)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setTypLia(CQuestion* q, short code)
    {
        throw new NotImplementedException("issue 3");
    }

    public static short getTypLia(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static int getTypLiaVal(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setTypLiaVal(CQuestion* q, int questionId)
    {
        throw new NotImplementedException("issue 3");
    }

    public static bool getFUseLink(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setFUseLink(CQuestion* q, bool v)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setTypRotate(CQuestion* q, short code)
    {
        throw new NotImplementedException("issue 3");
    }

    public static int getTypRotRand(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setTypRotRand(CQuestion* q, int seed)
    {
        throw new NotImplementedException("issue 3");
    }

    public static int getIdeBlocFus(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setIdeBlocFus(CQuestion* q, int elementId)
    {
        throw new NotImplementedException("issue 3");
    }

    public static short getTypVisi(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setTypVisi(CQuestion* q, int v)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setAskVisi(CQuestion* q, int v)
    {
        throw new NotImplementedException("issue 3");
    }

    public static bool getAskVisiExp(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setAskVisiExp(CQuestion* q, bool v)
    {
        throw new NotImplementedException("issue 3");
    }

    public static bool getFCachePlusDevel(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setFCachePlusDevel(CQuestion* q, bool v)
    {
        throw new NotImplementedException("issue 3");
    }

    public static int getIAutMAJEchelle(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setIAutMAJEchelle(CQuestion* q, int v)
    {
        throw new NotImplementedException("issue 3");
    }

    public static int getIAutRang(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setIAutRang(CQuestion* q, int v)
    {
        throw new NotImplementedException("issue 3");
    }

    public static bool getIAutForceSommeDeux(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setIAutForceSommeDeux(CQuestion* q, bool v)
    {
        throw new NotImplementedException("issue 3");
    }

    public static bool getNivEnre(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setNivEnre(CQuestion* q, bool v)
    {
        throw new NotImplementedException("issue 3");
    }

    public static bool getIntraTraduire(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setIntraTraduire(CQuestion* q, bool v)
    {
        throw new NotImplementedException("issue 3");
    }

    public static int getQuioptOrdre(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setQuioptOrdre(CQuestion* q, int v)
    {
        throw new NotImplementedException("issue 3");
    }

    public static ATL.AtlString* getIVR(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static ATL.AtlString* getUserData(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setTypImport(CQuestion* q, short code)
    {
        throw new NotImplementedException("issue 3");
    }

    public static ATL.AtlString* getLiImport(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static ATL.AtlString* getBase(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static void setTypEntree(CQuestion* q, short code)
    {
        throw new NotImplementedException("issue 3");
    }

    public static int getQNbrModa(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    public static CModalite* getModality(CQuestion* q, int index)
    {
        throw new NotImplementedException("issue 3");
    }

    public static CLinkedResponseList* getValidLinkedModalities(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CModalite
{
    internal IntPtr _h;

    public static bool isSyst(CModalite* m)
    {
        throw new NotImplementedException("issue 3");
    }

    public static short getCode(CModalite* m)
    {
        throw new NotImplementedException("issue 3");
    }

    public static int getQuima(CModalite* m)
    {
        throw new NotImplementedException("issue 3");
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

    public int size()
    {
        throw new NotImplementedException("issue 3");
    }
}

/// <summary>
/// The survey document: the flat lists that the questionnaire functions index.
/// </summary>
internal unsafe class QuestionnaireModel : NativeModel
{
    internal readonly List<QuestionModel> Questions = new List<QuestionModel>();
    internal readonly List<LanguageModel> Languages = new List<LanguageModel>();
    internal readonly List<VersionModel> Versions = new List<VersionModel>();
    internal readonly List<QuestionClassModel> Categories = new List<QuestionClassModel>();
    internal readonly List<MediaResourceModel> Media = new List<MediaResourceModel>();
    internal readonly List<FiltreModel> Filters = new List<FiltreModel>();
    internal readonly List<DOMElementModel> Elements = new List<DOMElementModel>();
    internal readonly List<MediaModel> OES = new List<MediaModel>();
}

internal unsafe class QuestionModel : NativeModel
{
}

internal unsafe class ResponseModel : NativeModel
{
}

internal unsafe class LanguageModel : NativeModel
{
}

internal unsafe class VersionModel : NativeModel
{
}

internal unsafe class QuestionClassModel : NativeModel
{
}

internal static unsafe partial class Module1
{
    internal static int rough__questionnaireGetId(CQuestionnaire* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__questionnaireGetCreatedBy(CQuestionnaire* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__questionnaireGetUpdatedBy(CQuestionnaire* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__questionnaireGetDeletedBy(CQuestionnaire* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool rough__questionnaireIsDeleted(CQuestionnaire* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool rough__questionnaireReload(CQuestionnaire* q, bool a1, bool a2, bool a3, bool a4, bool a5, System.Data.Odbc.OdbcConnection db, WelviTix.Persistent_.LoadModeFlags_ mode, bool a8)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool rough__questionnaireSave(CQuestionnaire* q, System.Data.Odbc.OdbcConnection db)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__questionnaireGetPortalId(CQuestionnaire* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void rough__questionnaireSetPortalId(CQuestionnaire* q, int portalId)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__questionnaireGetDefaultLanguageId(CQuestionnaire* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void rough__questionnaireSetDefaultLanguageId(CQuestionnaire* q, int languageId)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__questionnaireGetDefaultPagesTemplateId(CQuestionnaire* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__questionnaireQuestionCount(CQuestionnaire* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CQuestion* rough__questionnaireQuestion(CQuestionnaire* q, int index)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool rough__questionnaireQuestionIsQuestion(CQuestionnaire* q, int index)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__questionnaireLanguageCount(CQuestionnaire* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CLanguage* rough__questionnaireLanguage(CQuestionnaire* q, int index)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void rough__questionnaireInsertLanguage(CQuestionnaire* q, CLanguage* lang)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__questionnaireScenarioCount(CQuestionnaire* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CVersion* rough__questionnaireVersion(CQuestionnaire* q, int index)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__questionnaireCategoryCount(CQuestionnaire* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CQuestionClass* rough__questionnaireCategory(CQuestionnaire* q, int index)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__questionnaireMediaCount(CQuestionnaire* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CMediaResource* rough__questionnaireMedia(CQuestionnaire* q, int index)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__questionnaireFilterCount(CQuestionnaire* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CFiltre* rough__questionnaireFilter(CQuestionnaire* q, int index)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__questionnaireElementCount(CQuestionnaire* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CDOMElement* rough__questionnaireElement(CQuestionnaire* q, int index)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool rough__questionnaireIsHistorised(CQuestionnaire* q, int index)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__questionnaireOESCount(CQuestionnaire* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CMedia* rough__questionnaireOES(CQuestionnaire* q, int index)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int getCount(CQuestionnaire* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CMediaResource* getResource(CQuestionnaire* q, int index)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int dru(CQuestionnaire* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CDOMElement* drt(CQuestionnaire* q, int index)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CQuestion* dsx(CQuestionnaire* q, int questionId)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void NTFreq(CQuestionnaire* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool rough__questionIsValidated(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static short rough__questionGetPosition(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__questionResponseCount(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CModalite* rough__questionResponse(CQuestion* q, int index)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int dsb(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int dsc(CQuestion* q)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__responseGetId(CModalite* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__languageGetId(CLanguage* l)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int dtw(CLanguage* l)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static ATL.AtlString* dtx(CLanguage* l)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool rough__versionIsDeleted(CVersion* v)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__versionGetLanguageId(CVersion* v)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool rough__questionClassIsDeleted(CQuestionClass* c)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__questionClassGetLanguageId(CQuestionClass* c)
    {
        throw new NotImplementedException("issue 3");
    }
}
