using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using Scripts;

namespace WelviTix
{
    partial class Interview
    {
        /// <summary>
        /// Set when this interview built its own mask, which it then frees.
        /// </summary>
        private bool ownsMask;

        private int seed;

        private string resourcesFolderUrl;

        internal unsafe Interview(IContext context, CQuestionnaire* questionnaire)
            : this(context, questionnaire, Random.Shared.Next())
        {
        }

        /// <summary>
        /// The seed names the interview's file under Persistent.InterviewsPath.
        /// </summary>
        internal unsafe Interview(IContext context, CQuestionnaire* questionnaire, int seed)
            : this(context, questionnaire, Module1.CreateMasqueSaisie(questionnaire))
        {
            ownsMask = true;
            this.seed = seed;
        }

        internal unsafe void InternalDispose()
        {
            if (ownsMask && masqueSaisie != null)
                Module1.DeleteMasqueSaisie(masqueSaisie);
            masqueSaisie = null;
            Errors?.Free();
            InputErrors = null;
        }

        private unsafe MasqueSaisieModel Mask
        {
            get { return NativeModel.Of<MasqueSaisieModel>(MasqueSaisie); }
        }

        private unsafe QuestionnaireModel Survey
        {
            get { return NativeModel.Of<QuestionnaireModel>(questionnaire); }
        }

        /// <summary>
        /// The errors of the last move (InputErrors).
        /// </summary>
        private unsafe ObArrayModel Errors
        {
            get { return NativeModel.Of<ObArrayModel>(InputErrors); }
        }

        private string FilePath
        {
            get { return Path.Combine(Persistent_.GetInterviewsPath(), seed + ".xml"); }
        }

        /// <summary>
        /// The value of an expression of the script language over the interview's answers, as
        /// text.
        /// </summary>
        public virtual string Interpret(string text)
        {
            return Convert.ToString(ScriptInterpreter.Evaluate(text, Mask.ValueOf), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads the interview saved under its seed back; false when none is.
        /// </summary>
        public virtual bool Load()
        {
            if (!File.Exists(FilePath))
                return false;
            Mask.FromXml(XElement.Load(FilePath));
            wasStarted = CurrentPosition != -1;
            return true;
        }

        /// <summary>
        /// The first call starts the interview. Every later one records the answers of the current
        /// page by question shortcut and checks them: a question (not a chapter) that does not
        /// allow no response and has no answer is an error, and the page is kept. The routings
        /// after the page's questions fire, then the interview goes on to the next page that has a
        /// question left to ask once prepared, or to the end, which completes it. The errors of
        /// the move are the interview's input errors.
        /// </summary>
        public virtual unsafe IInterviewMethodResult MoveOn(IDictionary<string, string> parameters)
        {
            MasqueSaisieModel mask = Mask;
            int? jump = null;
            Errors.Items.Clear();
            if (wasStarted)
            {
                CDOMElement* page = GetPage(CurrentPosition);
                if (page == null)
                    return new InterviewMethodResult { IsCompleted = true };
                List<ReponseModel> positions = mask.Shown(NativeModel.Of<DOMElementModel>(page));
                foreach (ReponseModel position in positions)
                {
                    QuestionModel question = Survey.Question(position.QuestionId);
                    string shortcut = ATL.AtlString.Get(question.Alias), answer;
                    if (parameters.TryGetValue(shortcut, out answer))
                        ATL.AtlString.Set(position.Answer, answer);
                    if (question.Type != QuestionType.Chapter && question.IAutSsReps != 1 && ATL.AtlString.Get(position.Answer).Length == 0)
                        Errors.Items.Add(new Error { Type = ErrorType.MissingQuestion, Source = shortcut, ExtraDescription = "The question " + shortcut + " needs an answer." });
                }
                if (Errors.Items.Count > 0)
                    return new InterviewMethodResult { Success = false, Error = Errors.Items[0] };
                jump = mask.Route(positions, false, Errors);
            }
            wasStarted = true;
            InterviewMethodResult result = MoveOn_CheckQuota();
            // Only gotos come back to a position already prepared in this move.
            HashSet<int> prepared = new HashSet<int>();
            while (result.Success)
            {
                mask.Current = jump ?? NextPagePosition();
                if (mask.Current >= mask.Positions.Count)
                    return new InterviewMethodResult { IsCompleted = true };
                if (!prepared.Add(mask.Current))
                    return new InterviewMethodResult { Success = false, Error = new Error { Type = ErrorType.InfiniteLoop, ExtraDescription = "The routings go round in a loop." } };
                int position = mask.Current;
                result = MoveOn_PreparePage(null, InputErrors);
                jump = mask.Current != position ? mask.Current : null;
                if (result.Success && jump == null && mask.Shown(NativeModel.Of<DOMElementModel>(GetPage(position))).Count > 0)
                    break;
            }
            return result;
        }

        /// <summary>
        /// The first position after the current page that going forward accepts; the end of the
        /// mask when there is none.
        /// </summary>
        private unsafe int NextPagePosition()
        {
            CDOMElement* page = GetPage(CurrentPosition);
            int position;
            while ((position = NextPosition) != -1 && GetPage(position) == page)
                Mask.Current = position;
            return position == -1 ? Mask.Positions.Count : position;
        }

        /// <summary>
        /// The survey's resources folder, unless one is set for the interview.
        /// </summary>
        public virtual string ResourcesFolderUrl
        {
            get { return resourcesFolderUrl ?? Survey.ResourcesUrl; }
            set { resourcesFolderUrl = value; }
        }

        /// <summary>
        /// Writes the interview to its file, seed.xml under Persistent.InterviewsPath.
        /// </summary>
        public virtual bool Save()
        {
            Directory.CreateDirectory(Persistent_.GetInterviewsPath());
            Mask.ToXml().Save(FilePath);
            return true;
        }

        public virtual int Seed
        {
            get { return seed; }
        }
    }
}
