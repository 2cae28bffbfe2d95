/*
 * Wraps a questionnaire and its entry mask, both native pointers, to expose page navigation for an
 * interview. Positions come from the mask: CurrentPosition is read directly, while
 * PreviousPosition and NextPosition scan the mask's responses for the nearest usable slot and
 * return -1 when none qualifies. Each page property turns a position into a page element through
 * GetPage, then either wraps it in an Element or returns null. The same mask pointer is handed to
 * InterviewWebInformation, and the MoveOn_ helpers report their outcomes as InterviewMethodResult
 * objects.
 */
namespace WelviTix
{
    using System;
    using System.Runtime.InteropServices;
    internal partial class Interview : IInterview, IDisposable
    {
        #region Constructor & destructor
        /// <summary>
        /// Stores the pointers without building the mask; only the MasqueSaisie property builds it
        /// on demand. InputErrors starts as the Block of a fresh ObArrayModel, reinterpreted as a
        /// CObArray pointer.
        /// </summary>
        internal unsafe Interview(IContext context, global::CQuestionnaire* questionnaire, global::CMasqueSaisieErrorStoring* masqueSaisie)
        {
            this.context = context;
            this.questionnaire = questionnaire;
            this.masqueSaisie = masqueSaisie;
            this.wasStarted = false;            
            this.webInformation = new InterviewWebInformation(masqueSaisie);
            this.InputErrors = (global::CObArray*)new global::ObArrayModel().Block;
        }
        /// <summary>
        /// Only the disposing path does work, delegating to InternalDispose; a call with false does
        /// nothing. The U1 attribute marshals the flag as a single byte.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.InternalDispose();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            // Runs after the disposing path so the runtime will not finalize this instance
            // afterwards.
            GC.SuppressFinalize(this);
        }
        #endregion
        #region IInterview members
        public virtual unsafe IElement CurrentPage
        {
            get
            {
                // A position of -1 or one past the end makes GetPage return null, which surfaces
                // here as a null page rather than an exception.
                global::CDOMElement* currentPage = this.GetPage(this.CurrentPosition);
                if (currentPage == null)
                {
                    return null;
                }
                else
                {
                    return new Element(this.context, this.questionnaire, currentPage);
                }
            }
        }
        public virtual unsafe int CurrentPosition
        {
            get
            {
                // Reads the mask field directly, so unlike MasqueSaisie it never triggers a build.
                return global::Module1.CMasqueSaisie__GetCurrentPosition((global::CMasqueSaisie*)this.masqueSaisie);
            }
        }        
        public virtual unsafe int PreviousPosition
        {
            get
            {
                // Scans backward from the slot before the current one. Example: at current
                // position 3, if slot 2 is not askable and slot 1 is askable, has source type 0
                // and MayGoBack is true, the result is 1. At position 0 the loop is skipped and -1
                // is returned.
                int position = global::Module1.CMasqueSaisie__GetCurrentPosition((global::CMasqueSaisie*)this.masqueSaisie) - 1;
                while (position >= 0)
                {
                    global::CReponse* response = global::Module1.CMasqueSaisie__GetResponseAt((global::CMasqueSaisie*)this.masqueSaisie, position);
                    if (global::Module1.CReponse__IsAskable(response))
                    {
                        int responseSourceType = global::Module1.CReponse__GetSourceType(response);
                        // Backward moves accept source types 0, 2, 4 and 5, a wider set than
                        // NextPosition's 0 and 5, and also require MayGoBack.
                        if (responseSourceType == 0 ||
                            responseSourceType == 2 ||
                            responseSourceType == 4 ||
                            responseSourceType == 5)
                        {
                            if (global::Module1.CReponse__MayGoBack(response))
                            {
                                return position;
                            }
                        }                        
                    }
                    --position;
                }
                return -1;
            }
        }
        public virtual unsafe IElement PreviousPage
        {
            get
            {
                // PreviousPosition's -1 fails GetPage's range check, so having no earlier slot
                // yields null.
                global::CDOMElement* previousPage = this.GetPage(this.PreviousPosition);
                if (previousPage == null)
                {
                    return null;
                }
                else
                {
                    return new Element(this.context, this.questionnaire, previousPage);
                }
            }
        }
        public virtual unsafe int NextPosition
        {
            get
            {
                global::CMasqueSaisie* mask = (global::CMasqueSaisie*)this.masqueSaisie;
                // Scans forward from the slot after the current one up to GetPositionCount,
                // skipping slots that are not askable or have another source type. Example:
                // current 2, count 5, slot 3 of type 2 and slot 4 askable of type 5 gives 4.
                int position = global::Module1.CMasqueSaisie__GetCurrentPosition(mask) + 1;
                int maskSize = global::Module1.CMasqueSaisie__GetPositionCount(mask);
                while (position < maskSize)
                {
                    global::CReponse* response = global::Module1.CMasqueSaisie__GetResponseAt(mask, position);
                    if (global::Module1.CReponse__IsAskable(response))
                    {
                        int responseSourceType = global::Module1.CReponse__GetSourceType(response);
                        // Forward moves need no MayGoBack check; only source types 0 and 5
                        // qualify.
                        if (responseSourceType == 0 ||
                            responseSourceType == 5)
                        {
                            return position;
                        }
                    }
                    ++position;
                }
                return -1;
            }
        }
        public virtual unsafe IElement NextPage
        {
            get
            {
                // When no later slot qualifies, NextPosition is -1 and GetPage returns null.
                global::CDOMElement* nextPage = this.GetPage(this.NextPosition);
                if (nextPage == null)
                {
                    return null;
                }
                else
                {
                    return new Element(this.context, this.questionnaire, nextPage);
                }
            }
        }
        public virtual IInterviewWebInformation WebInformation
        {
            get
            {
                // Returns the single instance built in the constructor, which shares this
                // interview's mask pointer.
                return this.webInformation;
            }
        }
        #endregion        
        #region Others
        /// <summary>
        /// Runs CMasqueSaisie__Build on the mask before handing it out if CMasqueSaisie__IsBuilt reports false, so callers receive the
        /// mask after that call.
        /// </summary>
        internal virtual unsafe global::CMasqueSaisieErrorStoring* MasqueSaisie
        {
            get
            {
                if (!global::Module1.CMasqueSaisie__IsBuilt((global::CMasqueSaisie*)this.masqueSaisie))
                {
                     global::Module1.CMasqueSaisie__Build((global::CMasqueSaisie*)this.masqueSaisie, -1, -1, true);
                }
                return this.masqueSaisie;
            }
        }
        /// <summary>
        /// Maps a mask position to the page element of its question. It resolves the response with
        /// GetResponseAtForPage, not GetResponseAt as the position scans do, and searches the
        /// questionnaire's page elements in index order.
        /// </summary>
        private unsafe global::CDOMElement* GetPage(int activeResponse)
        {
            // Positions below zero, including the -1 from the scans, and positions at or past the
            // count give null.
            if (activeResponse < 0 || activeResponse >= global::Module1.CMasqueSaisie__GetPositionCount((global::CMasqueSaisie*)this.masqueSaisie))
            {
                return null;
            }
            int questionId = global::Module1.CReponse__GetQuestionId(global::Module1.CMasqueSaisie__GetResponseAtForPage((global::CMasqueSaisie*)this.masqueSaisie, activeResponse));
            // A question id of -1 ends the lookup with null before any questionnaire search.
            if (questionId == -1)
            {
                return null;
            }
            global::CQuestion* question = global::Module1.CQuestionnaire__FindQuestionById(this.questionnaire, questionId);
            int elementId = global::Module1.CQuestion__GetMergingPageElementId(question);
            if (elementId != -1)
            {
                int elementCount = global::Module1.CQuestionnaire__GetElementCountForPage(this.questionnaire);
                for (int index = 0; index < elementCount; ++index)
                {
                    global::CDOMElement* element = global::Module1.CQuestionnaire__GetElementForPage(this.questionnaire, index);
                    if (global::Module1.CDOMElement__GetIdForPage(element) == elementId)
                    {
                        return element;
                    }
                }
                // Having a merging id but no element with that id yields null without trying the
                // owner-based match below.
                return null;
            }
            // Otherwise takes the first element of type Block whose owner id is the question's owner
            // id.
            int count = global::Module1.CQuestionnaire__GetElementCountForPage(this.questionnaire);
            int ownerId = global::Module1.CQuestion__GetOwnerId(question);
            for (int index = 0; index < count; ++index)
            {
                global::CDOMElement* element = global::Module1.CQuestionnaire__GetElementForPage(this.questionnaire, index);
                if (global::Module1.CDOMElement__GetTypeForPage(element) == global::CDOMElement.Type.Block && global::Module1.CDOMElement__GetOwnerId(element) == ownerId)
                {
                    return element;
                }
            }
            return null;
        }
        #endregion
        #region IInterviewAdvancedFeatures implementation        
        /// <summary>
        /// Returns a default result, Success true and Error null from MethodResult and IsCompleted
        /// false; MoveOn_Save and MoveOn_Pause behave the same.
        /// </summary>
        private InterviewMethodResult MoveOn_CheckQuota()
        {
            return new InterviewMethodResult();
        }
        private InterviewMethodResult MoveOn_Save()
        {
            return new InterviewMethodResult();
        }        
        private InterviewMethodResult MoveOn_Pause()
        {
            return new InterviewMethodResult();
        }
        private unsafe InterviewMethodResult MoveOn_PreparePage(global::CMasqueAjaxImpact* ajaxImpact, global::CObArray* arrErrors)
        {
            // Fails early with a Script error when the current position maps to no page, before
            // PreparePage is called.
            global::CDOMElement* page = this.GetPage(this.CurrentPosition);
            if (page == null)
            {
                InterviewMethodResult returnValue = new InterviewMethodResult();
                Error error = new Error();
                error.Type = ErrorType.Script;
                error.ExtraDescription = "Could not find the current page";
                returnValue.Error = error;
                returnValue.Success = false;
                return returnValue;
            }
            global::Module1.CMasqueSaisie__PreparePage((global::CMasqueSaisie*)this.masqueSaisie, page, ajaxImpact, arrErrors);
            // On this path Success stays true from the MethodResult constructor; the method does
            // not look at arrErrors after PreparePage returns.
            return new InterviewMethodResult();
        }
        #endregion
        #region Fields
        internal unsafe global::CObArray* InputErrors;
        #endregion
        #region Fields
        private unsafe global::CQuestionnaire* questionnaire;
        private IContext context;
        private unsafe global::CMasqueSaisieErrorStoring* masqueSaisie;
        private InterviewWebInformation webInformation;
        private bool wasStarted;
        #endregion
    }
}
