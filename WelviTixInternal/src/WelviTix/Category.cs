/*
 * Wraps a native question class as a category entity. The category name is read from and written
 * to the record model that the base class holds for the same native pointer.
 */
using System;
using System.Collections.Generic;

namespace WelviTix
{
    /// <summary>
    /// A category of questions (a native question class).
    /// </summary>
    internal partial class Category : RecordEntity, ICategory
    {
        internal unsafe CQuestionClass* category;

        public unsafe Category(IContext context, CQuestionnaire* questionnaire, CQuestionClass* category) : base(context, questionnaire, category)
        {
            this.category = category;
        }

        public virtual string Name
        {
            get { return ((QuestionClassModel)Record).Name; }
            set { ((QuestionClassModel)Record).Name = value; }
        }
    }
}
