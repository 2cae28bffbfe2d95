/*
 * Describes one survey integrity problem through its type and severity and the affected object and
 * its parent.
 */
namespace WelviTix
{
    using System;
    internal class SurveyIntegrityError : ISurveyIntegrityError
    {
        /// <summary>
        /// Starts with Undefined type and severity, -1 ids and null names; ScriptError is not set
        /// here and keeps its enum's zero value.
        /// </summary>
        public SurveyIntegrityError()
        {
            this.Type = SurveyIntegrityErrorType.Undefined;
            this.Severity = SurveyIntegrityErrorSeverity.Undefined;
            this.ObjectId = -1;
            this.ObjectName = null;
            this.ObjectParentId = -1;
            this.ObjectParentName = null;
        }
        public virtual SurveyIntegrityErrorType Type { get; set; }
        public virtual SurveyIntegrityErrorSeverity Severity { get; set; }
        public virtual int ObjectId { get; set; }
        public virtual string ObjectName { get; set; }
        public virtual int ObjectParentId { get; set; }
        public virtual string ObjectParentName { get; set; }
        public virtual ScriptErrorType ScriptError { get; set; }
    }
}
