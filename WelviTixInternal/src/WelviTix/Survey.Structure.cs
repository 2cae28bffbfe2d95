using System;
using System.Collections.Generic;
using System.Linq;

namespace WelviTix
{
    /// <summary>
    /// Structure edits and integrity checks, on the survey's model (QuestionnaireModel).
    /// </summary>
    partial class Survey
    {
        /// <summary>
        /// Runs a structure edit: when it fails, the result carries its error and nothing has
        /// changed; otherwise it lists the entities whose place changed.
        /// </summary>
        private unsafe IStructureModificationResult Edit(Func<ErrorType?> edit)
        {
            Dictionary<NativeModel, object> before = Model.Shape();
            ErrorType? error = edit();
            StructureModificationResult result = new StructureModificationResult();
            if (error != null)
            {
                result.Success = false;
                result.Error = new Error { Type = error.Value };
            }
            else
                result.ModifiedEntities = ModifiedEntities.Of(context, questionnaire, Model.Changed(before));
            return result;
        }

        /// <summary>
        /// True when the checks find no error.
        /// </summary>
        private static bool Check(out ICollection<ISurveyIntegrityError> errors, params Func<List<ISurveyIntegrityError>>[] checks)
        {
            errors = checks.SelectMany(check => check()).ToList();
            return errors.Count == 0;
        }
    }
}
