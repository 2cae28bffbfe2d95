namespace WelviTix
{
    internal partial class Language
    {
        /// <summary>
        /// Releases the native record when this wrapper owns it; a borrowed record stays with its
        /// owner.
        /// </summary>
        private unsafe void etw()
        {
            if (hasOwnership && language != null)
                NativeModel.Of<LanguageModel>(language).Free();
            language = null;
        }
    }
}
