using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace WelviTix
{
	// <summary> Question class </summary>
	internal partial class Question : IQuestion
	{
		// <summary> The questionnaire </summary>
		private unsafe CQuestionnaire* questionnaire;

		// <summary> The question </summary>
		private unsafe CQuestion* question;

		// <summary> The context </summary>
		private IContext context;

		// <summary> The categories </summary>
		private Question.CategoryCollection categories;

		// <summary> The responses </summary>
		private Question.ResponseCollection responses;

		// <summary> The linked responses </summary>
		private Question.LinkedResponseCollection linkedResponses;

		// <summary> True if this question is loaded </summary>
		private bool isLoaded;

		// <summary> Question constructor. </summary>
		// <param name="context" > Context </param>
		// <param name="questionnaire"> The questionnaire </param>
		// <param name="question" > The question </param>
		// <param name="alreadyLoaded" > Is it already loaded from database? </param>
		public unsafe Question(IContext context, CQuestionnaire* questionnaire, CQuestion* question, bool alreadyLoaded)
		{
			this.questionnaire = questionnaire;
			this.question = question;
			this.context = context;
			// All three collections share the same native pointers as this question, so they read
			// live data rather than a copy.
			this.categories = new Question.CategoryCollection(context, questionnaire, question);
			this.responses = new Question.ResponseCollection(context, this.questionnaire, this.question);
			this.linkedResponses = new Question.LinkedResponseCollection(context, this.questionnaire, this.question);
			// Callers state whether the native question was already loaded; the shorter
			// constructor assumes it was.
			this.isLoaded = alreadyLoaded;
		}

		// <summary> Question constructor. </summary>
		// <param name="context" > Context </param>
		// <param name="questionnaire"> The questionnaire </param>
		// <param name="question" > The question </param>
		public unsafe Question(IContext context, CQuestionnaire* questionnaire, CQuestion* question)
		{
			this.questionnaire = questionnaire;
			this.question = question;
			this.context = context;
			this.categories = new Question.CategoryCollection(context, questionnaire, question);
			this.responses = new Question.ResponseCollection(context, this.questionnaire, this.question);
			this.linkedResponses = new Question.LinkedResponseCollection(context, this.questionnaire, this.question);
			// Unlike the other constructor, this one always treats the question as loaded.
			this.isLoaded = true;
		}

		public virtual unsafe int Id
		{
			get
			{
				return CQuestion.getId(question);
			}
		}

		public virtual unsafe int CreatedBy
		{
			get
			{
				return CQuestion.getQuiquAut(question);
			}
		}

		public virtual unsafe int UpdatedBy
		{
			get
			{
				return CQuestion.getQuiqMatAut(question);
			}
		}

		public virtual unsafe int DeletedBy
		{
			get
			{
				return CQuestion.getQuiquNetAut(question);
			}
		}

		public virtual IError LastError
		{
			get
			{
				// Always null here, so callers cannot learn why Delete, Restore or a save failed.
				return null;
			}
		}

		public virtual unsafe bool IsLoaded()
		{
			return isLoaded;
		}

		public virtual unsafe bool IsDeleted()
		{
			return CQuestion.isNetAut(question);
		}

		public virtual unsafe bool Reload()
		{
			// Always reports failure; nothing is re-read from the native question.
			return false;
		}

		public virtual unsafe bool Delete()
		{
			// Deletion is a flag on the question followed by a save, so Restore can undo it by
			// clearing the same flag.
			CQuestion.setNetAut(question, true);
			return Save();
		}

		public virtual unsafe bool Restore()
		{
			CQuestion.setNetAut(question, false);
			return Save();
		}

		private void MarkSiblingQuestionsAsMoved()
		{
		}

		public virtual unsafe string Shortcut
		{
			get
			{
				// Each read copies the native string into a new managed string, so later native
				// changes are not seen by earlier results.
				return new string(ATL.AtlString.GetString(CQuestion.getAlias(question)));
			}
		}

		public virtual unsafe string MainCaption
		{
			get
			{
				// The caption is picked by the context's current language, so the same question
				// can return different text per context.
				return new string(ATL.AtlString.GetString(CQuestion.getCaption(question, context.LanguageId)));
			}
		}

		public virtual unsafe string AnalyseCaption
		{
			get
			{
				return new string(ATL.AtlString.GetString(CQuestion.getExpCaption(question, context.LanguageId)));
			}
		}

		public virtual unsafe QuestionType Type
		{
			get
			{
				return Model.Type;
			}
			set
			{
				// Writing the same type again changes nothing, so the input, open and read codes
				// stay as they are.
				if (Type != value)
				{
				    int nQuestionType;

					// Chapter gets code 0, every type from Numeric through DateTime in enum order
					// gets 1, and all others get 2; inserting enum members inside that range
					// changes the result.
					if (value == QuestionType.Chapter)
					{
						nQuestionType = 0;
					}
				    else
				    {
				        nQuestionType = (value >= QuestionType.Numeric && value <= QuestionType.DateTime) 
                            ? 1 
                            : 2;
				    }
				    CQuestion.setTypCod(question, (short)nQuestionType);
					
                    int nReadType;

					// The same read code is shared by several types: Open and Numeric both give 1,
					// DateTime gives 3.
					if (value == QuestionType.Open)
					{
						nReadType = 1;
					}
					else if (value == QuestionType.Numeric)
					{
						nReadType = 1;
					}
					else if (value == QuestionType.DateTime)
					{
						nReadType = 3;
					}
					else
					{
						// Any type not listed, Chapter included, gets read code 0.
						nReadType = 0;
					}

					CQuestion.setTypSai(question, (short)nReadType);

					// Only Open sets the open-type flag; every other type clears it.
					int nTypeOpen = value == QuestionType.Open
					    ? 1
					    : 0;

					CQuestion.setTypOut(question, nTypeOpen);
					Model.Type = value;
				}
			}
		}

		public virtual unsafe bool AllowsNoResponses
		{
			get
			{
			    return CQuestion.getIAutSsReps(question) == 1;
			}
			set
			{
			    CQuestion.setIAutSsReps(question, value ? 1 : 0);
			}
		}

		public virtual unsafe string NoResponseEntry
		{
			get
			{
				return new string(ATL.AtlString.GetString(CQuestion.getObsLibRep(question)));
			}
		}

		public virtual unsafe int DecimalPrecision
		{
			get
			{
				return CQuestion.getQnbDec(question);
			}
			set
			{
				// The value is narrowed to short, so anything outside -32768..32767 wraps instead
				// of failing.
				CQuestion.setQnbDec(question, (short)value);
			}
		}

		public virtual unsafe string Pattern
		{
			get
			{
				return new string(ATL.AtlString.GetString(CQuestion.getLiForm(question)));
			}
		}

		public virtual unsafe double MinValue
		{
			get
			{
			    double minValue = CQuestion.getMinPre(question);

			    // The value -999999.99 marks an unset limit and reads back as 0, so a real limit
			    // of 0 cannot be stored: setting 0 stores the marker, and reading the marker gives
			    // 0.
			    return minValue == -999999.99 ? 0: minValue;
			}
			set
			{
				double minNumericValue = value == 0 ? -999999.99 : value;

				CQuestion.setMinPre(question, minNumericValue);
			}
		}

		public virtual unsafe double MaxValue
		{
			get
			{
			    double maxValue = CQuestion.getMaxPre(question);

                // Same rule as MinValue: the marker -999999.99 reads as 0 and a value of 0 is
                // stored as the marker.
                return maxValue == -999999.99 ? 0: maxValue;
            }
			set
			{
				double maxNumericValue = value == 0 ? -999999.99 : value;

				CQuestion.setMaxPre(question, maxNumericValue);
			}
		}

		public virtual unsafe int MinResponseCount
		{
			get
			{
				return CQuestion.getQMinRep(question);
			}
			set
			{
				// Narrowed to short; counts above 32767 wrap.
				CQuestion.setQMinRep(question, (short)value);
			}
		}

		public virtual unsafe int MaxResponseCount
		{
			get
			{
				return CQuestion.getQnbMax(question);
			}
			set
			{
				CQuestion.setQnbMax(question, (short)value);
			}
		}

		public virtual unsafe QuestionLinkType LinkType
		{
			set
			{
			    int modLiai;
				// The current "always" state is read first so that the new link kind keeps it:
				// include, exclude and regroup map to 2, 3, 4 without it and 6, 7, 8 with it.
				bool bAlways = AlwaysLinkExclusiveResponses;

				if (value == QuestionLinkType.None)
				{
					modLiai = 0;
				}
				else if (value == QuestionLinkType.All)
				{
				    modLiai = 1;
				}
				else if (value == QuestionLinkType.Selected)
				{
					modLiai = (bAlways==false) ? 2 : 6;
				}
				else if (value == QuestionLinkType.NoneSelected)
				{
					modLiai = (bAlways==false) ? 3 : 7;
				}
				else if(value == QuestionLinkType.RecursivelySelected)
				{
					modLiai = (bAlways==false) ? 4 : 8;
				}
				else
				{
				    // Unknown link kinds fall back to no link (0).
				    modLiai = 0;
				}

				CQuestion.setTypLia(question, (short)modLiai);
			}
		}

		public virtual unsafe bool AlwaysLinkExclusiveResponses
		{
			get
			{
			    short modLiai = CQuestion.getTypLia(question);

			    // Codes 6, 7 and 8 are the "always" forms of 2, 3 and 4; code 1, the selection
			    // link, also counts as always on.
			    switch (modLiai)
                {
                    case 1:
                    case 6:
                    case 7:
                    case 8:
                        return true;
                    default:
                        return false;
                }
			}
			set
			{
			    short modLiai;
				// The link kind is kept and only the "always" variant is switched; for example 3
				// becomes 7 when set and 7 becomes 3 when cleared.
				short modLiaiSrc = 
                    CQuestion.getTypLia(question);

				if (value)
				{
					if (modLiaiSrc == 2)
					{
						modLiai = 6;
					}
					else if (modLiaiSrc == 3)
					{
						modLiai = 7;
					}
					else if (modLiaiSrc == 4)
					{
						modLiai = 8;
					}
					else
					{
						// Codes with no "always" variant (0, 1 and any others) are left unchanged,
						// so setting the flag on a question with no link has no effect.
						modLiai = modLiaiSrc;
					}
				}
				else
				{
					if (modLiaiSrc == 6)
					{
						modLiai = 2;
					}
					else if (modLiaiSrc == 7)
					{
						modLiai = 3;
					}
					else if (modLiaiSrc == 8)
					{
						modLiai = 4;
					}
					else
					{
						modLiai = modLiaiSrc;
					}
				}

				CQuestion.setTypLia(question, modLiai);
			}
		}

		public virtual unsafe int LinkedQuestionId
		{
			get
			{
				return CQuestion.getTypLiaVal(question);
			}
			set
			{
				CQuestion.setTypLiaVal(question, value);
			}
		}

		public virtual unsafe bool IsLevelLinked
		{
			get
			{
			    return CQuestion.getFUseLink(question);
			}
			set
			{
			    CQuestion.setFUseLink(question, value);
			}
		}

		public virtual unsafe QuestionRotationType RotationType
		{
			set
			{
			    int rotation;

				if (value == QuestionRotationType.None)
				{
					rotation = 0;
				}
				else if (value == QuestionRotationType.Circular)
				{
					rotation = 1;
				}
				else if (value == QuestionRotationType.Inverted)
				{
					rotation = 2;
				}
				else if (value == QuestionRotationType.Alphabetical)
				{
					rotation = 3;
				}
				else if (value == QuestionRotationType.Random)
				{
					rotation = 4;
				}
				else
				{
					// Unknown rotation kinds fall back to no rotation (0).
					rotation = 0;
				}

				CQuestion.setTypRotate(question, (short)rotation);
			}
		}

		public virtual unsafe int RotationSeed
		{
			get
			{
				return CQuestion.getTypRotRand(question);
			}
			set
			{
				CQuestion.setTypRotRand(question, value);
			}
		}

		public virtual unsafe int MergingPageElementId
		{
			get
			{
				return CQuestion.getIdeBlocFus(question);
			}
			internal set
			{
			    CQuestion.setIdeBlocFus(question, value);
			}
		}

		public virtual bool IsAtPageBorder
		{
			get
			{
				// Depends on IsFirstInPage and IsLastInPage, which are defined elsewhere in this
				// class.
				return IsFirstInPage || IsLastInPage;
			}
		}

		public virtual unsafe QuestionVisibilityType Visibility
		{
			set
			{
			    int visibility;

				// The asked-visibility flag is changed only when the current visibility code is 0,
				// or 2 with input code 3 or 4; it is read before the visibility is overwritten
				// below.
				if (CQuestion.getTypVisi(question) == 0 || (CQuestion.getTypVisi(question) == 2 && (CQuestion.getTypCod(question) == 3 || CQuestion.getTypCod(question) == 4)))
				{
					int nAskVisi = (value == QuestionVisibilityType.Full) ? 1 : 0;
					CQuestion.setAskVisi(question, nAskVisi);
				}

				// Only Visible and AlwaysVisible give 1; every other value gives 0, so the code
				// cannot tell the values apart: the value itself is kept beside it.
				if (value == QuestionVisibilityType.Full || value == QuestionVisibilityType.OnlySubQuestions)
				{
					visibility = 1;
				}
				else
				{
					visibility = 0;
				}

				CQuestion.setTypVisi(question, visibility);
				Model.Visibility = value;
			}
		}

		public virtual unsafe bool IsVisibleInAnalyse
		{
			get
			{
				return CQuestion.getAskVisiExp(question);
			}
			set
			{
				CQuestion.setAskVisiExp(question, value);
			}
		}

		public virtual unsafe bool IsLevelDeveloped
		{
			get
			{
				return CQuestion.getFCachePlusDevel(question);
			}
			set
			{
				CQuestion.setFCachePlusDevel(question, value);
			}
		}

		public virtual unsafe bool IsScaled
		{
			get
			{
			    return CQuestion.getIAutMAJEchelle(question) == 1;
			}
			set
			{
			    CQuestion.setIAutMAJEchelle(question, value ? 1 : 0);
			}
		}

		public virtual unsafe bool IsRanked
		{
			get
			{
			    return CQuestion.getIAutRang(question) == 1;
			}
			set
			{
			    CQuestion.setIAutRang(question, value ? 1 : 0);
			}
		}

		public virtual unsafe bool IsProbability
		{
			get
			{
				return CQuestion.getIAutForceSommeDeux(question);
			}
			set
			{
				CQuestion.setIAutForceSommeDeux(question, value);
			}
		}

		public virtual unsafe bool IsRecordable
		{
			get
			{
				return CQuestion.getNivEnre(question);
			}
			set
			{
				CQuestion.setNivEnre(question, value);
			}
		}

		public virtual unsafe bool IsExcludedFromTranslation
		{
			get
			{
				// The native flag means "to translate", so both getter and setter negate it.
				return !CQuestion.getIntraTraduire(question);
			}
			set
			{
			    CQuestion.setIntraTraduire(question, !value);
			}
		}

		public virtual unsafe int QuestionIdToIncrement
		{
			get
			{
				return CQuestion.getQuioptOrdre(question);
			}
			set
			{
				CQuestion.setQuioptOrdre(question, value);
			}
		}

		public virtual unsafe string IVRNumber
		{
			get
			{
				return new string(ATL.AtlString.GetString(CQuestion.getIVR(question)));
			}
		}

		public virtual unsafe string UserData
		{
			get
			{
				return new string(ATL.AtlString.GetString(CQuestion.getUserData(question)));
			}
		}

		public virtual unsafe QuestionImportationType ImportationType
		{
			set
			{
			    int importationType;

				if (value == QuestionImportationType.None)
				{
					importationType = 0;
				}
				else if (value == QuestionImportationType.ListField)
				{
					importationType = 1;
				}
				else if (value == QuestionImportationType.ODBC)
				{
					importationType = 2;
				}
				else if (value == QuestionImportationType.Panel)
				{
					importationType = 3;
				}
				else if (value == QuestionImportationType.GeoCati)
				{
					importationType = 4;
				}
				else if (value == QuestionImportationType.InternetParameter)
				{
					importationType = 5;
				}
				else if (value == QuestionImportationType.PlatformOne)
				{
					importationType = 6;
				}
				else if (value == QuestionImportationType.Fulcrum)
				{
					importationType = 7;
				}
				else
				{
					// Unknown import kinds fall back to no import (0).
					importationType = 0;
				}

				CQuestion.setTypImport(question, (short)importationType);
			}
		}

		public virtual unsafe string ImportationString
		{
			get
			{
				return new string(ATL.AtlString.GetString(CQuestion.getLiImport(question)));
			}
		}

		public virtual unsafe string ImportationBase
		{
			get
			{
				return new string(ATL.AtlString.GetString(CQuestion.getBase(question)));
			}
		}

		public virtual unsafe QuestionClosedImportationType ClosedImportationType
		{
			set
			{
				int closedImportationType;

				if (value == QuestionClosedImportationType.Caption)
				{
					closedImportationType = 0;
				}
				else if (value == QuestionClosedImportationType.Order)
				{
					closedImportationType = 1;
				}
				else if(value == QuestionClosedImportationType.EntryCode)
				{
					closedImportationType = 2;
				}
				else
				{
					// Unknown closed-import kinds fall back to no import (0).
					closedImportationType = 0;
				}

				CQuestion.setTypEntree(question, (short)closedImportationType);
			}
		}

		public virtual bool MoveResponses(IEnumerable<int> responseIds, int targetParentId, int targetPosition)
		{
			// These convenience overloads throw away the modified-entities output of the full
			// overloads.
			IModifiedEntities modified = null;
			return MoveResponses(responseIds, targetParentId, targetPosition, out modified);
		}

		public virtual bool IndentResponses(IEnumerable<int> responseIds)
		{
			IModifiedEntities modified = null;
			return IndentResponses(responseIds, out modified);
		}

		public virtual bool UnindentResponses(IEnumerable<int> responseIds)
		{
			IModifiedEntities modified = null;
			return UnindentResponses(responseIds, out modified);
		}

		public virtual bool SaveMovedResponsesPositions()
		{
			IEnumerable<IResponse> modifiedEntities = null;
			return SaveMovedResponsesPositions(ref modifiedEntities);
		}

		public virtual ICategoryCollection Categories
		{
			get
			{
				return this.categories;
			}
		}

		public virtual IResponseCollection Responses
		{
			get
			{
				return this.responses;
			}
		}

		public virtual ILinkedResponseCollection LinkedResponses
		{
			get
			{
				return this.linkedResponses;
			}
		}

		// <summary> Categories collection </summary>
		public partial class CategoryCollection : ICategoryCollection
		{
			// <summary> The questionnaire </summary>
			private unsafe CQuestionnaire* questionnaire;

			// <summary> The question </summary>
			private unsafe CQuestion* question;

			// <summary> The context </summary>
			private IContext context;

			// <summary> CategoryCollection constructor. </summary>
			// <param name="context" > The context </param>
			// <param name="questionnaire"> The questionnaire </param>
			// <param name="question" > The question </param>
			public unsafe CategoryCollection(IContext context, CQuestionnaire* questionnaire, CQuestion* question)
			{
				this.questionnaire = questionnaire;
				this.question = question;
				this.context = context;
			}

			// <summary> Gets the enumerator. </summary>
			// <remarks> Get a collection enumerator that can walk through the
			//  collection from the first item, don't forget to Dispose it. </remarks>
			public unsafe IEnumerator<ICategory> GetEnumerator()
			{
				// Each call returns a new iterator that starts before the first category.
				return new CategoryCollection.CategoryIterator(this.context, this.questionnaire, this.question);
			}

            IEnumerator IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

			// <summary> Categories iterator </summary>
			public partial class CategoryIterator : ICategoryIterator
			{
				// <summary> The questionnaire </summary>
				private unsafe CQuestionnaire* questionnaire;

				// <summary> The question </summary>
				private unsafe CQuestion* question;

				// <summary> The context </summary>
				private IContext context;

				// <summary> category index </summary>
				private int index;

				// <summary> CategoryIterator constructor. </summary>
				// <param name="context" > The context </param>
				// <param name="questionnaire"> The questionnaire </param>
				// <param name="question" > The question </param>
				public unsafe CategoryIterator(IContext context, CQuestionnaire* questionnaire, CQuestion* question)
				{
					this.questionnaire = questionnaire;
					this.question = question;
					this.context = context;
					// Index -1 means before the first item; MoveNext must be called before
					// Current.
					this.index = -1;
				}

				object IEnumerator.Current
				{
					get { return this.Current; }
				}

				public virtual void Reset()
				{
					this.index = -1;
				}

				protected virtual void Dispose(bool disposing)
				{
				}

				public void Dispose()
				{
					Dispose(true);
					GC.SuppressFinalize(this);
				}
			}
		}

		// <summary> Responses collection </summary>
		public partial class ResponseCollection : IResponseCollection
		{
			// <summary> The questionnaire </summary>
			private unsafe CQuestionnaire* questionnaire;

			// <summary> The question </summary>
			private unsafe CQuestion* question;

			// <summary> The context </summary>
			private IContext context;

			// <summary> ResponseCollection constructor. </summary>
			// <param name="context" > The context </param>
			// <param name="questionnaire"> The questionnaire </param>
			// <param name="question" > The question </param>
			public unsafe ResponseCollection(IContext context, CQuestionnaire* questionnaire, CQuestion* question)
			{
				this.questionnaire = questionnaire;
				this.question = question;
				this.context = context;
			}

			public virtual unsafe int Count
			{
				get
				{
					int count = 0;

					// System responses are not counted, so Count can be less than the native
					// modality count; the count is re-read on every loop step.
					for (int i = 0; i < CQuestion.getQNbrModa(question); i++)
					{
						if (!CModalite.isSyst(CQuestion.getModality(question, i)))
						{
							count++;
						}
					}

					return count;
				}
			}

			public virtual unsafe IResponse this[int responseId]
			{
				get
				{
					// Unlike Count and the iterator, this lookup also finds system responses.
					// Returns null when no modality has the identifier.
					for (int i = 0; i < CQuestion.getQNbrModa(question); i++)
					{
						CModalite* modality = CQuestion.getModality(question, i);

						if (CModalite.getQuima(modality) == responseId)
						{
							return new Response(this.context, this.questionnaire, modality);
						}
					}

					return null;
				}
			}

			// <summary> Creates a response at the specified position </summary>
			// <param name="position" > Where the response will be placed </param>
			public virtual IResponse Create(int parentId, int position)
			{
				// An empty entry code is passed when the caller gives only a position.
				return Create(parentId, position, "");
			}

			// <summary> Creates a response with the specified entry code </summary>
			// <param name="entryCode" > Specified code for the response </param>
			public virtual IResponse Create(int parentId, string entryCode)
			{
				// Position -1 is passed when the caller gives only an entry code.
				return Create(parentId, -1, entryCode);
			}

			// <summary> Creates a response </summary>
			public virtual IResponse Create()
			{
				return Create("");
			}

			// <summary> Deletes the response with the specified identifier </summary>
			public virtual bool Remove(int responseId)
			{
				IResponse response = this[responseId];

				// Returns false both when the identifier is unknown and when the delete fails.
				return response != null && response.Delete();
			}

			// <summary> Gets the enumerator. </summary>
		    public unsafe IEnumerator<IResponse> GetEnumerator()
			{
				return new ResponseCollection.ResponseIterator(this.context, this.questionnaire, this.question);
			}

		    IEnumerator IEnumerable.GetEnumerator()
		    {
		        return this.GetEnumerator();
		    }

			// <summary> Responses iterator </summary>
			public class ResponseIterator : IResponseIterator
			{
				// <summary> The questionnaire </summary>
				private unsafe CQuestionnaire* questionnaire;

				// <summary> The question </summary>
				private unsafe CQuestion* question;

				// <summary> The context </summary>
				private IContext context;

				// <summary> response index </summary>
				private int index;

				// <summary> ResponseIterator constructor. </summary>
				// <param name="ctx" > The context </param>
				// <param name="questionnaire_source" > The questionnaire </param>
				// <param name="question_source" > The question </param>
				public unsafe ResponseIterator(IContext ctx, CQuestionnaire* questionnaire_source, CQuestion* question_source) : base()
				{
					this.questionnaire = questionnaire_source;
					this.question = question_source;
					this.context = ctx;
					this.index = -1;
				}

				// <summary> Provides the response at the position referred by the iterator. </summary>
			    public virtual unsafe IResponse Current
			    {
			        // Each read wraps the native modality in a new Response object, so two reads
			        // of Current give distinct wrappers.
			        get { return new Response(this.context, this.questionnaire, CQuestion.getModality(question, index)); }
			    }

			    // <summary> Provides the response at the position referred by the iterator. </summary>
			    object IEnumerator.Current
			    {
			        get { return this.Current; }
			    }

			    // <summary> Moves to the next response, skipping system responses and their children. </summary>
			    public virtual unsafe bool MoveNext()
			    {
			        int nModCount = CQuestion.getQNbrModa(this.question);
			        // Moving past the last item returns false and leaves the index past the end;
			        // Reset is needed to iterate again.
			        this.index = this.index + 1;

			        if (this.index >= nModCount)
			        {
			            return false;
			        }

			        CModalite* modality = CQuestion.getModality(this.question, this.index);

			        if (this.index < nModCount)
			        {
			            do
			            {
			                if (!CModalite.isSyst(modality))
			                {
			                    break;
			                }

			                // The system response's code is kept so that its children, which have
			                // higher codes, are skipped with it.
			                short hCode = CModalite.getCode(modality);

			                // Skips later system responses and every item with a code above the
			                // system one; stops at the first non-system item whose code is not
			                // higher, which the outer loop then accepts.
			                do
			                {
			                    this.index = this.index + 1;

			                    if (this.index >= nModCount)
			                    {
			                        return false;
			                    }

			                    modality = CQuestion.getModality(this.question, this.index);
			                }
			                while (this.index < nModCount && (CModalite.isSyst(modality) || CModalite.getCode(modality) > hCode));
			            }
			            while (this.index < nModCount);
			        }

			        return this.index < nModCount;
			    }

			    // <summary> Takes the iterator back to its initial position. </summary>
			    public virtual void Reset()
			    {
			        this.index = -1;
			    }

				protected virtual void Dispose(bool disposing)
				{
				}

				public void Dispose()
				{
					Dispose(true);
					GC.SuppressFinalize(this);
				}
			} // Class
		}

		// <summary> LinkedResponse collection </summary>
		public partial class LinkedResponseCollection : ILinkedResponseCollection
		{
			// <summary> The questionnaire </summary>
			private unsafe CQuestionnaire* questionnaire;

			// <summary> The question </summary>
			private unsafe CQuestion* question;

			// <summary> The context </summary>
			private IContext context;

			// <summary> LinkedResponseCollection constructor. </summary>
			// <param name="context" > The context </param>
			// <param name="questionnaire"> The questionnaire </param>
			// <param name="question" > The question </param>
			public unsafe LinkedResponseCollection(IContext context, CQuestionnaire* questionnaire, CQuestion* question)
			{
				this.questionnaire = questionnaire;
				this.question = question;
				this.context = context;
			}

			public virtual unsafe int Count
			{
				get
				{
					// get the numbers of linked responses
					return CQuestion.getValidLinkedModalities(question)->size();
				}
			}

            // <summary> Gets the enumerator. </summary>
			// <remarks> Get a collection enumerator that can walk through the
			//  collection from the first item, don't forget to Dispose it. </remarks>
			public unsafe IEnumerator<ILinkedResponse> GetEnumerator()
			{
				// The context is not passed to this iterator, unlike the other two collections.
				return new LinkedResponseCollection.LinkedResponseIterator(this.questionnaire, this.question);
			}

            IEnumerator IEnumerable.GetEnumerator()
		    {
		        return this.GetEnumerator();
		    }

			// <summary> LinkedResponse iterator </summary>
			public partial class LinkedResponseIterator : ILinkedResponseIterator
			{
				// <summary> The questionnaire </summary>
				private unsafe CQuestionnaire* questionnaire;

				// <summary> The question </summary>
				private unsafe CQuestion* question;

				// <summary> Iterator on linked responses </summary>
				private unsafe std.ListIterator* it;

				// <summary> LinkedResponseIterator constructor. </summary>
				// <param name="source" > Source questionnaire </param>
				// <param name="question" > The question </param>
				public unsafe LinkedResponseIterator(CQuestionnaire* source, CQuestion* question)
				{
					this.questionnaire = source;
					this.question = question;
					// A null position means iteration has not started; Reset frees any current
					// position and returns to this state.
					this.it = null;
				}

	            // <summary> Provides the response at the position referred by the iterator. </summary>
			    object IEnumerator.Current
			    {
			        get { return this.Current; }
			    }

			    // <summary> Takes the iterator back to its initial position. </summary>
			    public virtual unsafe void Reset()
			    {
			        std.ListIterator* it = this.it;

			        if (it != null)
			        {
			            // The native iterator memory is released here; the pointer is cleared
			            // right after so it is never freed twice.
			            Module1.delete(it, 4u);
			        }

			        this.it = null;
			    }

				protected virtual void Dispose(bool disposing)
				{
					Reset();
				}

				public void Dispose()
				{
					Dispose(true);
					GC.SuppressFinalize(this);
				}
			} // class
		}

	} // class
}
