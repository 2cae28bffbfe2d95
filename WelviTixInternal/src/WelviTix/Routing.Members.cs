/*
 * Routing's members read and write a native filter record through the FiltreModel view that
 * NativeModel.Of gives for the filtre pointer, and the survey through the QuestionnaireModel view
 * of questionnaire. Delete and Restore flip the deleted flag and then call Save, which stamps the
 * record with the context's user and saves the whole questionnaire. CompileEx compiles the
 * condition and then any "Script" parameter, and Compiled turns the first error into a method
 * result; Survey's CompileScript uses Compiled too. Caption reads and writes go through Refused,
 * which rejects types the action has no caption of. RoutingTargetCollection and its iterator work
 * on the record's Targets list of (type, id) pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Scripts;

namespace WelviTix
{
    partial class Routing
    {
        /// <summary>
        /// The API's action of each native action code (CFiltre__GetActionType, 1..24; 0 and the codes that carry
        /// nothing to tell them by are Undefined), read from the parameters and captions each code
        /// has: 1 and 13 are Skip discarding the data or not, 5 and 18 SetValue without and with
        /// skipping the question. Setting an action gives its first code.
        /// </summary>
        private static readonly RoutingActionType[] ActionTypes =
        {
            RoutingActionType.Undefined,
            RoutingActionType.Skip,
            RoutingActionType.ShowMessage,
            RoutingActionType.AbandonInterview,
            RoutingActionType.IgnoreResponses,
            RoutingActionType.SetValue,
            RoutingActionType.RunSQL,
            RoutingActionType.RunProgram,
            RoutingActionType.Ask,
            RoutingActionType.SetLanguage,
            RoutingActionType.SendEmail,
            RoutingActionType.ChangeQuestionOrder,
            RoutingActionType.SetScenario,
            RoutingActionType.Skip,
            RoutingActionType.QueryWebService,
            RoutingActionType.Goto,
            RoutingActionType.StartPredictiveDialing,
            RoutingActionType.Undefined,
            RoutingActionType.SetValue,
            RoutingActionType.StartRecording,
            RoutingActionType.InterruptRecording,
            RoutingActionType.Undefined,
            RoutingActionType.Undefined,
            RoutingActionType.ChangeResponseOrder,
            RoutingActionType.RunSyvonixScript
        };

        /// <summary>
        /// The getter calls NativeModel.Of on filtre at each access, and every member below reads
        /// the record through it instead of keeping a reference of its own.
        /// </summary>
        internal unsafe FiltreModel Model
        {
            get { return NativeModel.Of<FiltreModel>(filtre); }
        }

        private unsafe QuestionnaireModel Survey
        {
            get { return NativeModel.Of<QuestionnaireModel>(questionnaire); }
        }

        /// <summary>
        /// A script's first syntax error as the result of a compilation.
        /// </summary>
        internal static IMethodResult Compiled(ScriptError error)
        {
            // With a null error the result is returned as constructed, with no Error set. Only a
            // real error marks it failed and carries its position and message, so Compile's
            // Success mirrors whether any error came back.
            MethodResult result = new MethodResult();
            if (error != null)
            {
                result.Success = false;
                result.Error = new Error { Type = ErrorType.Script, StartingPosition = error.Position, ExtraDescription = error.Message };
            }
            return result;
        }

        public virtual DateTime CreatedAt
        {
            get { return Model.CreatedAt; }
        }

        public virtual bool Delete()
        {
            // Save writes the whole questionnaire, so any other pending changes in the survey are
            // stored along with the flag.
            Model.IsDeleted = true;
            return Save();
        }

        public virtual DateTime DeletedAt
        {
            get { return Model.DeletedAt; }
        }

        public virtual bool Restore()
        {
            Model.IsDeleted = false;
            return Save();
        }

        /// <summary>
        /// The survey document is the stored record: saving the routing stamps it and saves the
        /// whole document.
        /// </summary>
        public virtual unsafe bool Save()
        {
            // The stamp is set before the save so that it is part of what gets written.
            Model.Stamp(context.UserId);
            return Module1.CQuestionnaire__Save(questionnaire, Persistent_.Database);
        }

        public virtual DateTime UpdatedAt
        {
            get { return Model.UpdatedAt; }
        }

        public virtual RoutingActionType ActionType
        {
            // The unsigned cast sends negative codes past the bounds check too: -1 becomes
            // 4294967295, which is not below 25, so it reads as Undefined, while 13 is in range
            // and reads as Skip.
            get { return (uint)Model.ActionType < (uint)ActionTypes.Length ? ActionTypes[Model.ActionType] : RoutingActionType.Undefined; }
            set
            {
                // An unchanged value keeps the current code, so code 13 is not rewritten to 1 by
                // setting Skip again. Array.IndexOf returns the first matching code (Skip gives 1,
                // SetValue gives 5). A value missing from the table stores -1, which the getter
                // reads back as Undefined.
                if (ActionType != value)
                    Model.ActionType = Array.IndexOf(ActionTypes, value);
            }
        }

        public virtual bool AddToScenario(int scenarioId)
        {
            // This only changes the survey's scenario membership, with true to add and false to
            // remove as in RemoveFromScenario. Nothing is saved.
            return Survey.SetInScenario(scenarioId, ScenarioEntityType.Routing, Id, true);
        }

        public virtual bool Compile()
        {
            return CompileEx().Success;
        }

        /// <summary>
        /// Compiles the condition, then the action's script when it has one.
        /// </summary>
        public virtual IMethodResult CompileEx()
        {
            // The condition is compiled first. The script is compiled only when the condition has
            // no error and the action has a "Script" parameter, so at most one error is reported.
            ScriptError error = ScriptInterpreter.CompileCondition(Condition);
            IRoutingActionParameter script;
            if (error == null && ActionParameters.TryGetValue("Script", out script))
                error = ScriptInterpreter.CompileStatements(script.Value);
            return Compiled(error);
        }

        public virtual RoutingConditionType ConditionType
        {
            get { return Model.ConditionType; }
            set { Model.ConditionType = value; }
        }

        public virtual IMethodResultWithData<IDictionary<int, string>> GetMailFieldTranslations(RoutingCaptionType fieldType)
        {
            MethodResultWithDataResult<IDictionary<int, string>> result = new MethodResultWithDataResult<IDictionary<int, string>>();
            // Refused has already set Success and Error on result, so the result goes back with
            // Data unset.
            if (Refused(result, fieldType))
                return result;
            // The native caption map for this type becomes a dictionary from language id to text.
            result.Data = NativeCaptions.ToDictionary(Model.Caption(fieldType));
            return result;
        }

        public virtual IMethodResultWithData<IDictionary<int, string>> GetMessages()
        {
            // Messages are the Message caption type, so they are refused exactly as other caption
            // types are.
            return GetMailFieldTranslations(RoutingCaptionType.Message);
        }

        public virtual ICollection<int> GetScenarios()
        {
            return Survey.ScenariosOf(ScenarioEntityType.Routing, Id);
        }

        public virtual bool IsOnError
        {
            get { return Model.IsOnError; }
            set { Model.IsOnError = value; }
        }

        public virtual bool RemoveFromScenario(int scenarioId)
        {
            return Survey.SetInScenario(scenarioId, ScenarioEntityType.Routing, Id, false);
        }

        public virtual unsafe IMethodResult SetCondition(string condition)
        {
            // The condition is stored without compiling it. Compile or CompileEx reports its
            // errors later.
            ATL.AtlString.Set(Model.Condition, condition);
            return new MethodResult();
        }

        public virtual IMethodResult SetMailFieldTranslations(IDictionary<int, string> mapLangIdToFieldTranslation, RoutingCaptionType fieldType)
        {
            MethodResult result = new MethodResult();
            // For a refused type the captions are left untouched and the result carries the error.
            if (!Refused(result, fieldType))
                NativeCaptions.Set(Model.Caption(fieldType), mapLangIdToFieldTranslation);
            return result;
        }

        public virtual IMethodResult SetMessages(IDictionary<int, string> messages)
        {
            return SetMailFieldTranslations(messages, RoutingCaptionType.Message);
        }

        /// <summary>
        /// Another routing's name is refused.
        /// </summary>
        public virtual unsafe IMethodResult SetName(string name)
        {
            MethodResult result = new MethodResult();
            // A name held by this routing's own model passes, so renaming to the current name
            // succeeds. The uniqueness check is skipped for an empty name.
            FiltreModel other = Survey.Routing(name);
            if (name.Length > 0 && other != null && other != Model)
            {
                result.Success = false;
                result.Error = new Error { Type = ErrorType.NonUniqueRoutingName };
                return result;
            }
            ATL.AtlString.Set(Model.Name, name);
            return result;
        }

        public virtual RoutingStartType StartType
        {
            get { return Model.StartType; }
        }

        /// <summary>
        /// A caption type the action has no caption of (see Captions) is refused.
        /// </summary>
        private bool Refused(MethodResult result, RoutingCaptionType type)
        {
            // Captions is looked up by caption type. Its keys are the types the current action has
            // a caption of.
            result.Success = Captions.ContainsKey(type);
            if (!result.Success)
                result.Error = new Error { Type = ErrorType.MethodNotForThisTypeOfRouting };
            return !result.Success;
        }

        partial class RoutingTargetCollection
        {
            /// <summary>
            /// Count, Create, Remove and RemoveAll all act on the list this getter returns.
            /// </summary>
            private unsafe List<(RoutingTargetType Type, int Id)> List
            {
                get { return NativeModel.Of<FiltreModel>(filtre).Targets; }
            }

            /// <summary>
            /// The targets type by type, in the order they were added within a type.
            /// </summary>
            partial class RoutingTargetIterator
            {
                private unsafe List<int> Ids
                {
                    // This is rebuilt at each access: the targets of currentType, in list order.
                    get { return NativeModel.Of<FiltreModel>(filtre).Targets.Where(x => x.Type == currentType).Select(x => x.Id).ToList(); }
                }

                public unsafe IRoutingTarget Current
                {
                    // This is only meaningful after MoveNext has returned true, when index is in
                    // range for currentType.
                    get { return new RoutingTarget(filtre, currentType, Ids[index]); }
                }

                public bool MoveNext()
                {
                    // MoveNext steps index, and if the current type has no entry there it moves to
                    // the next type with index 0. Example: with two targets of the first type,
                    // none of the second and one of the third, index 1 becomes 2 (not below 2),
                    // the second type fails at 0 (not below 0), and the third succeeds at 0.
                    for (index++; currentType <= RoutingTargetType.SurveyMilestone; currentType++, index = 0)
                    {
                        if (index < Ids.Count)
                            return true;
                    }
                    return false;
                }
            }

            /// <summary>
            /// This counts the targets of all types together.
            /// </summary>
            public virtual int Count
            {
                get { return List.Count; }
            }

            /// <summary>
            /// A target that is there already is not added twice.
            /// </summary>
            public virtual unsafe IRoutingTarget Create(RoutingTargetType type, int targetId)
            {
                // Pairs are compared by value, and a wrapper is returned whether or not the pair
                // was added.
                if (!List.Contains((type, targetId)))
                    List.Add((type, targetId));
                return new RoutingTarget(filtre, type, targetId);
            }

            public virtual bool Remove(RoutingTargetType type, int targetId)
            {
                // This removes the first equal pair and returns false when there is none.
                return List.Remove((type, targetId));
            }

            public virtual bool RemoveAll()
            {
                // This reports true whether or not there were any targets.
                List.Clear();
                return true;
            }
        }
    }
}
