namespace WelviTix
{
    /// <summary>
    /// The details of an error reported by an engine call.
    /// </summary>
    internal class Error : IError
    {
        public ErrorType Type { get; set; }

        public int Code { get; set; }

        public string Source { get; set; }

        public int StartingPosition { get; set; }

        public int Length { get; set; }

        public string ExtraDescription { get; set; }
    }
}
