using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class SurveyIntegrityError
    {
        ScriptErrorType ISurveyIntegrityError.ScriptError
        {
            get { return ScriptError; }
            set { ScriptError = value; }
        }

        SurveyIntegrityErrorSeverity ISurveyIntegrityError.Severity
        {
            get { return Severity; }
            set { Severity = value; }
        }
    }
}
