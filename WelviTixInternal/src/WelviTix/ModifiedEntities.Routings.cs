/*
 * Adds routings to the set of entities that an edit changed. It builds that set from a list of
 * changed native models, wrapping each model by its type as a question, element, response or
 * routing of the same survey.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelviTix
{
    partial class ModifiedEntities
    {
        public virtual IEnumerable<IRouting> Routings
        {
            get
            {
                return Routings_;
            }
            set
            {
                Routings_ = value;
            }
        }
        private IEnumerable<IRouting> Routings_ = new List<IRouting>();

        /// <summary>
        /// The entities of the models an edit changed, by kind.
        /// </summary>
        internal static unsafe ModifiedEntities Of(IContext context, CQuestionnaire* questionnaire, List<NativeModel> changed)
        {
            CQuestionnaire* q = questionnaire;
            return new ModifiedEntities(changed.OfType<QuestionModel>().Select(x => (IQuestion)new Question(context, q, (CQuestion*)x.Block)).ToList(),
                changed.OfType<DOMElementModel>().Select(x => (IElement)new Element(context, q, (CDOMElement*)x.Block)).ToList(),
                changed.OfType<ResponseModel>().Select(x => (IResponse)new Response(context, q, (CModalite*)x.Block)).ToList())
            {
                // Models of any other type in the list are left out; the routings are set through
                // the property after the constructor has received the other three lists.
                Routings = changed.OfType<FiltreModel>().Select(x => (IRouting)new Routing(context, q, (CFiltre*)x.Block)).ToList()
            };
        }
    }
}
