using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class SurveyIntegrityError
    {
        ScriptErrorType ISurveyIntegrityError.ScriptError
        {
            get { return ScriptError; }
            set { throw new NotImplementedException("issue 9"); }
        }

        SurveyIntegrityErrorSeverity ISurveyIntegrityError.Severity
        {
            get { return Severity; }
            set { throw new NotImplementedException("issue 9"); }
        }
    }
}
