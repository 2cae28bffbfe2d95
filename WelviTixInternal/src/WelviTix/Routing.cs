/*
 * Wraps a native filter record (CFiltre) of a questionnaire and exposes it through IRouting. Most
 * properties call Module1 functions with the stored pointer, so each read or write hits the native
 * object directly and nothing is cached. ActionParameters and Captions build a new map on every
 * read. The action type read from the filter picks the entries, and each entry wraps the same
 * filter pointer plus a parameter name or caption type. Targets returns one collection made in the
 * constructor, and every enumeration of it starts a fresh iterator over the same pointers. No code
 * here frees these pointers, so the native objects must outlive this wrapper.
 */
using ATL;
using cliext;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace WelviTix
{
    internal partial class Routing : IRouting
    {
        /// <summary>
        /// Native questionnaire the filter belongs to. It is only stored and passed on to the
        /// target collection.
        /// </summary>
        private unsafe CQuestionnaire* questionnaire;

        /// <summary>
        /// Native filter record that every property reads and writes through. No code here frees
        /// it.
        /// </summary>
        private unsafe CFiltre* filtre;

        /// <summary>
        /// Context passed to the target collection and to each RoutingCaption that Captions builds.
        /// </summary>
        private IContext context;

        /// <summary>
        /// Set to true in the constructor and changed by no code here, so IsLoaded reports true.
        /// </summary>
        private bool isLoaded;

        /// <summary>
        /// Created once in the constructor. Targets returns this same instance on every call.
        /// </summary>
        private RoutingTargetCollection targets;

        public virtual unsafe int Id
        {
            get
            {
                // Read straight from the native filter on each access, with no caching.
                return Module1.CFiltre__GetId(this.filtre);
            }
        }

        public virtual unsafe int CreatedBy
        {
            get
            {
                return Module1.CFiltre__GetCreatedBy(this.filtre);
            }
        }

        public virtual unsafe int UpdatedBy
        {
            get
            {
                return Module1.CFiltre__GetUpdatedBy(this.filtre);
            }
        }

        public virtual unsafe int DeletedBy
        {
            get
            {
                return Module1.CFiltre__GetDeletedBy(this.filtre);
            }
        }
        /// <summary>
        /// U1 marshalling makes the bool a single byte at the native boundary.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool IsDeleted()
        {
            return Module1.CFiltre__IsDeleted(this.filtre);
        }
        /// <summary>
        /// All arguments are stored as given, with no null check. The target collection receives
        /// the same context and pointers.
        /// </summary>
        public unsafe Routing(IContext context, CQuestionnaire* questionnaire, CFiltre* filtre)
        {
            this.questionnaire = questionnaire;
            this.filtre = filtre;
            this.context = context;
            this.isLoaded = true;
            this.targets = new RoutingTargetCollection(context, questionnaire, filtre);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsLoaded()
        {
            return this.isLoaded;
        }

        /// <summary>
        /// Always null. This class records no errors.
        /// </summary>
        public virtual IError LastError
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Always returns false and leaves the wrapped filter untouched.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Reload()
        {
            return false;
        }

        /// <summary>
        /// Copies the native string into a new managed string on every read, so a later change to
        /// the filter shows on the next read.
        /// </summary>
        public virtual unsafe string Name
        {
            get
            {
                return new string(Module1.AtlString__GetString(Module1.CFiltre__GetName(this.filtre)));
            }
        }

        /// <summary>
        /// The setter writes through to the native filter at once. No validation of the id happens
        /// here.
        /// </summary>
        public virtual unsafe int StartQuestionId
        {
            get
            {
                return Module1.CFiltre__GetStartQuestionId(this.filtre);
            }
            set
            {
                Module1.CFiltre__SetStartQuestionId(this.filtre, value);
            }
        }

        /// <summary>
        /// Same write-through pattern as StartQuestionId.
        /// </summary>
        public virtual unsafe int Position
        {
            get
            {
                return Module1.CFiltre__GetPosition(this.filtre);
            }
            set
            {
                Module1.CFiltre__SetPosition(this.filtre, value);
            }
        }

        /// <summary>
        /// Read-only, and copied from the native string on each access like Name.
        /// </summary>
        public virtual unsafe string Condition
        {
            get
            {
                return new string(Module1.AtlString__GetString(Module1.CFiltre__GetCondition(this.filtre)));
            }
        }

        /// <summary>
        /// Each flag maps to one native getter and setter pair, and a set takes effect in the
        /// filter immediately.
        /// </summary>
        public virtual unsafe bool IsRunIfNotAsked
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.CFiltre__IsRunIfNotAsked(this.filtre);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.CFiltre__SetRunIfNotAsked(this.filtre, value);
            }
        }

        public virtual unsafe bool IsBefore
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.CFiltre__IsBefore(this.filtre);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.CFiltre__SetBefore(this.filtre, value);
            }
        }

        public virtual unsafe bool IsDuring
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.CFiltre__IsDuring(this.filtre);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.CFiltre__SetDuring(this.filtre, value);
            }
        }

        public virtual unsafe bool IsAfter
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.CFiltre__IsAfter(this.filtre);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.CFiltre__SetAfter(this.filtre, value);
            }
        }

        public virtual unsafe bool IsEdits
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.CFiltre__IsEdits(this.filtre);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.CFiltre__SetEdits(this.filtre, value);
            }
        }

        /// <summary>
        /// Callers can change the returned map without touching this object's state. Each
        /// RoutingActionParameter still works on the shared filter pointer.
        /// </summary>
        public virtual unsafe IDictionary<string, IRoutingActionParameter> ActionParameters
        {
            get
            {
                ClonableRoutingParameterMap dictionary = new ClonableRoutingParameterMap();
                // Subtracting one makes the cases zero-based, so action type 3 lands in case 2 and
                // yields ResultCode and SubResultCode. A type with no matching case, such as 0
                // (giving -1), falls through and returns an empty map.
                switch (Module1.CFiltre__GetActionType(this.filtre) - 1)
                {
                    case 0:
                        {
                            dictionary["DiscardData"] = new RoutingActionParameter(this.filtre, "DiscardData");
                            break;
                        }
                    case 1:
                        {
                            dictionary["IsBlocking"] = new RoutingActionParameter(this.filtre, "IsBlocking");
                            break;
                        }
                    case 2:
                        {
                            dictionary["ResultCode"] = new RoutingActionParameter(this.filtre, "ResultCode");
                            dictionary["SubResultCode"] = new RoutingActionParameter(this.filtre, "SubResultCode");
                            break;
                        }
                    case 3:
                        {
                            dictionary["Mode"] = new RoutingActionParameter(this.filtre, "Mode");
                            // Action type 4 always exposes Mode and adds Script only when the
                            // filter is not in GUI mode.
                            if (!Module1.CFiltre__IsGuiMode(this.filtre))
                            {
                                dictionary["Script"] = new RoutingActionParameter(this.filtre, "Script");
                            }
                            break;
                        }
                    case 4:
                        {
                            dictionary["SkipQuestion"] = new RoutingActionParameter(this.filtre, "SkipQuestion");
                            // Value and ElseValue come with SkipQuestion. Action type 18 below
                            // builds the same three entries.
                            dictionary["Value"] = new RoutingActionParameter(this.filtre, "Value");
                            dictionary["ElseValue"] = new RoutingActionParameter(this.filtre, "ElseValue");
                            break;
                        }
                    case 5:
                        {
                            dictionary["Database"] = new RoutingActionParameter(this.filtre, "Database");
                            dictionary["Query"] = new RoutingActionParameter(this.filtre, "Query");
                            break;
                        }
                    case 6:
                        {
                            dictionary["Path"] = new RoutingActionParameter(this.filtre, "Path");
                            dictionary["Parameters"] = new RoutingActionParameter(this.filtre, "Parameters");
                            break;
                        }
                    // Action types 8 to 10 add no parameters and return an empty map.
                    case 7:
                    case 8:
                    case 9:
                        {
                            break;
                        }
                    case 10:
                        {
                            // Action type 11 exposes only Order, as type 23 does further down.
                            dictionary["Order"] = new RoutingActionParameter(this.filtre, "Order");
                            break;
                        }
                    // Action type 12 adds nothing.
                    case 11:
                        {
                            break;
                        }
                    case 12:
                        {
                            // Action type 13 shares the DiscardData parameter with type 1.
                            dictionary["DiscardData"] = new RoutingActionParameter(this.filtre, "DiscardData");
                            break;
                        }
                    // Action type 14 adds nothing.
                    case 13:
                        {
                            break;
                        }
                    case 14:
                        {
                            // Action type 15 exposes only Iteration.
                            dictionary["Iteration"] = new RoutingActionParameter(this.filtre, "Iteration");
                            break;
                        }
                    // Action types 16 and 17 add nothing.
                    case 15:
                    case 16:
                        {
                            break;
                        }
                    case 17:
                        {
                            dictionary["SkipQuestion"] = new RoutingActionParameter(this.filtre, "SkipQuestion");
                            dictionary["Value"] = new RoutingActionParameter(this.filtre, "Value");
                            dictionary["ElseValue"] = new RoutingActionParameter(this.filtre, "ElseValue");
                            break;
                        }
                    case 18:
                        {
                            // Action type 19 exposes only FilePrefix.
                            dictionary["FilePrefix"] = new RoutingActionParameter(this.filtre, "FilePrefix");
                            break;
                        }
                    // Action types 20 to 22 add nothing.
                    case 19:
                    case 20:
                    case 21:
                        {
                            break;
                        }
                    case 22:
                        {
                            dictionary["Order"] = new RoutingActionParameter(this.filtre, "Order");
                            break;
                        }
                    case 23:
                        {
                            // Action type 24 yields Script alone, with no Mode entry, unlike type
                            // 4.
                            dictionary["Script"] = new RoutingActionParameter(this.filtre, "Script");
                            break;
                        }
                }
                return dictionary;
            }
        }

        /// <summary>
        /// Returns the instance built in the constructor, not a new one per call.
        /// </summary>
        public virtual IRoutingTargetCollection Targets
        {
            get
            {
                return this.targets;
            }
        }

        public virtual unsafe IDictionary<RoutingCaptionType, IRoutingCaption> Captions
        {
            get
            {
                CaptionMap dictionary = new CaptionMap();
                // Captions switch on the raw one-based action type, unlike ActionParameters: type
                // 2 gets the Message caption, type 10 the five mail captions, every other type an empty map.
                int actionType = Module1.CFiltre__GetActionType(this.filtre);
                if (actionType == 2)
                {
                    // Each caption wraps the context, the filter pointer and its caption type.
                    dictionary[RoutingCaptionType.Message] = new RoutingCaption(this.context, this.filtre, RoutingCaptionType.Message);
                }
                else if (actionType == 10)
                {
                    dictionary[RoutingCaptionType.MailFrom] = new RoutingCaption(this.context, this.filtre, RoutingCaptionType.MailFrom);
                    dictionary[RoutingCaptionType.MailTo] = new RoutingCaption(this.context, this.filtre, RoutingCaptionType.MailTo);
                    dictionary[RoutingCaptionType.MailBcc] = new RoutingCaption(this.context, this.filtre, RoutingCaptionType.MailBcc);
                    dictionary[RoutingCaptionType.MailSubject] = new RoutingCaption(this.context, this.filtre, RoutingCaptionType.MailSubject);
                    dictionary[RoutingCaptionType.MailMessage] = new RoutingCaption(this.context, this.filtre, RoutingCaptionType.MailMessage);
                }
                // A new map is returned on each call, as in ActionParameters.
                return dictionary;
            }
        }

        public partial class RoutingTargetCollection : IRoutingTargetCollection
        {
            /// <summary>
            /// These pointers are kept only so that each new iterator can receive them.
            /// </summary>
            private unsafe CQuestionnaire* questionnaire;

            private unsafe CFiltre* filtre;

            private IContext context;

            /// <summary>
            /// Stores the arguments as given. The context is kept, but GetEnumerator does not pass
            /// it on.
            /// </summary>
            public unsafe RoutingTargetCollection(IContext context, CQuestionnaire* questionnaire, CFiltre* filtre)
            {
                this.questionnaire = questionnaire;
                this.filtre = filtre;
                this.context = context;
            }

            public partial class RoutingTargetIterator : IRoutingTargetIterator
            {
                private unsafe CQuestionnaire* questionnaire;

                private unsafe CFiltre* filtre;

                /// <summary>
                /// Kind of target the iterator is positioned on. It starts at Question.
                /// </summary>
                private RoutingTargetType currentType;

                /// <summary>
                /// Position within the current target type, where -1 means before the first
                /// element.
                /// </summary>
                private int index;

                /// <summary>
                /// The iterator starts before the first target: type Question and index -1, so the first
                /// advance moves onto a real element.
                /// </summary>
                public unsafe RoutingTargetIterator(CQuestionnaire* questionnaire, CFiltre* filtre)
                {
                    this.questionnaire = questionnaire;
                    this.filtre = filtre;
                    this.currentType = RoutingTargetType.Question;
                    this.index = -1;
                }
                /// <summary>
                /// Empty, so no cleanup is done.
                /// </summary>
                private void ReleaseResources()
                {
                }
                /// <summary>
                /// The non-generic Current forwards to the typed Current, so both views report the
                /// same target.
                /// </summary>
                object IEnumerator.Current
                {
                    get
                    {
                        return this.Current;
                    }
                }
                /// <summary>
                /// Returns to the constructor's start state, so the next advance begins again from
                /// the first target.
                /// </summary>
                public virtual void Reset()
                {
                    this.currentType = RoutingTargetType.Question;
                    this.index = -1;
                }
                /// <summary>
                /// Empty body, so disposing releases nothing.
                /// </summary>
                protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
                {
                }
                /// <summary>
                /// Standard dispose pattern: after Dispose(true), SuppressFinalize keeps any
                /// finalizer from running for this object.
                /// </summary>
                public void Dispose()
                {
                    this.Dispose(true);
                    GC.SuppressFinalize(this);
                }
            }
            /// <summary>
            /// Each call makes a new iterator, so separate foreach loops over the same collection
            /// never share a position.
            /// </summary>
            public unsafe IEnumerator<IRoutingTarget> GetEnumerator()
            {
                return new Routing.RoutingTargetCollection.RoutingTargetIterator(this.questionnaire, this.filtre);
            }
            /// <summary>
            /// The non-generic form routes to the typed enumerator.
            /// </summary>
            IEnumerator IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }
    }
}
