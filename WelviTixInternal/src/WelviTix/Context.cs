namespace WelviTix
{
    /// <summary>
    /// The caller's user, session and language; also the key of the engine's caches.
    /// </summary>
    internal class Context : IContext
    {
        public int UserId { get; set; }

        public string SessionId { get; set; }

        public int LanguageId { get; set; }

        public override bool Equals(object obj)
        {
            Context other = obj as Context;
            return other != null && other.UserId == UserId && other.SessionId == SessionId && other.LanguageId == LanguageId;
        }

        public override int GetHashCode()
        {
            return (UserId * 31 + LanguageId) * 31 + (SessionId ?? "").GetHashCode();
        }
    }
}
