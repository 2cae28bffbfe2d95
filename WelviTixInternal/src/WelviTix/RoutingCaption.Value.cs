/*
 * Shows one routing caption in the context's language, reading and writing that language's text in
 * the filter's caption map for the caption's type.
 */
using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class RoutingCaption
    {
        /// <summary>
        /// The text in the context's language.
        /// </summary>
        public virtual unsafe string Value
        {
            get { return NativeCaptions.Text(NativeModel.Of<FiltreModel>(filtre).Caption(type), context.LanguageId); }
            set { NativeCaptions.Set(NativeModel.Of<FiltreModel>(filtre).Caption(type), context.LanguageId, value); }
        }
    }
}
