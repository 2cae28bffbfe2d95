/*
 * Presents the questionnaire model's map from question type to DOM element as a set of default
 * controls. Each element's ExtensionId is the control id, and its extension properties are the
 * control's properties. DefaultControl is a view over one such element. The collection reads and
 * edits the map through a model looked up from the native questionnaire pointer on each access.
 * Create reuses any element already stored for a question type, and Remove frees the element it
 * takes out of the map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace WelviTix
{
    /// <summary>
    /// The survey's default control of a question type: an element of no page whose extension is
    /// the control and whose extension properties are the control's properties.
    /// </summary>
    internal class DefaultControl : IDefaultControl
    {
        private unsafe CQuestionnaire* questionnaire;
        private DOMElementModel element;

        public unsafe DefaultControl(CQuestionnaire* questionnaire, QuestionTypeForDefaultControl questionType, DOMElementModel element)
        {
            this.questionnaire = questionnaire;
            this.QuestionType = questionType;
            this.element = element;
        }

        public QuestionTypeForDefaultControl QuestionType { get; private set; }

        public int ControlId
        {
            get { return element.ExtensionId; }
        }

        public unsafe IExtensionPropertyCollection Properties
        {
            // A new wrapper over the same native element each time, so property edits go straight
            // to the element.
            get { return new ExtensionPropertyCollection(questionnaire, (CDOMElement*)element.Block); }
        }
    }

    /// <summary>
    /// At most one default control per question type (QuestionnaireModel.DefaultControls).
    /// </summary>
    internal class DefaultControlCollection : IDefaultControlCollection
    {
        private unsafe CQuestionnaire* questionnaire;

        public unsafe DefaultControlCollection(CQuestionnaire* questionnaire)
        {
            this.questionnaire = questionnaire;
        }

        private unsafe QuestionnaireModel Model
        {
            get { return NativeModel.Of<QuestionnaireModel>(questionnaire); }
        }

        public int Count
        {
            get { return Model.DefaultControls.Count; }
        }

        /// <summary>
        /// Sets the question type's default control; its properties stay.
        /// </summary>
        public unsafe IDefaultControl Create(QuestionTypeForDefaultControl questionType, int controlId)
        {
            DOMElementModel element;
            // A new element is made only for a type not yet mapped. For example, Create with id 5
            // and then id 7 for one type leaves a single entry whose ExtensionId is 7.
            if (!Model.DefaultControls.TryGetValue(questionType, out element))
                Model.DefaultControls[questionType] = element = new DOMElementModel();
            element.ExtensionId = controlId;
            return new DefaultControl(questionnaire, questionType, element);
        }

        /// <summary>
        /// The control id; -1 when the question type has none.
        /// </summary>
        public int this[QuestionTypeForDefaultControl questionType]
        {
            get
            {
                DOMElementModel element;
                return Model.DefaultControls.TryGetValue(questionType, out element) ? element.ExtensionId : -1;
            }
            // The setter is Create, so assigning -1 keeps or adds an entry whose id then reads -1,
            // and Contains still returns true.
            set { Create(questionType, value); }
        }

        public bool Contains(QuestionTypeForDefaultControl questionType)
        {
            return Model.DefaultControls.ContainsKey(questionType);
        }

        public bool Remove(QuestionTypeForDefaultControl questionType)
        {
            DOMElementModel element;
            // Removes the entry and hands back its element in one call, so the element is freed
            // only if it was mapped.
            if (!Model.DefaultControls.Remove(questionType, out element))
                return false;
            // Once freed, earlier DefaultControl wrappers of this element must not be used.
            element.Free();
            return true;
        }

        public void Clear()
        {
            Model.FreeDefaultControls();
        }

        public unsafe IEnumerator<IDefaultControl> GetEnumerator()
        {
            CQuestionnaire* q = questionnaire;
            // ToList takes a snapshot, so changing the map while enumerating does not disturb the
            // enumerator.
            return Model.DefaultControls.Select(x => (IDefaultControl)new DefaultControl(q, x.Key, x.Value)).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
