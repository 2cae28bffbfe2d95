/*
 * Holds one recorded action as plain data: the user id, session id and action type are stored and
 * returned unchanged, with no checks.
 */
namespace WelviTix
{
    using System;
    internal class Action
    {
        /// <summary>
        /// QuestionCreation is the enum's zero value, so an Action whose ActionType was never set
        /// reports QuestionCreation.
        /// </summary>
        public enum Type
        {
            QuestionCreation = 0
        }
        public int userId
        {
            get
            {
                return userId_;
            }
            set
            {
                userId_ = value;
            }
        }
        public string sessionId
        {
            get
            {
                return sessionId_;
            }
            set
            {
                sessionId_ = value;
            }
        }
        public Type ActionType
        {
            get
            {
                return type_;
            }
            set
            {
                type_ = value;
            }
        }

        private int userId_;
        private string sessionId_;
        private Type type_;
    }
}
