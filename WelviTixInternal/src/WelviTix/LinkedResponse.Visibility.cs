using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class LinkedResponse
    {
        /// <summary>
        /// Sets the visibility of the question's entry for the response too, while it has one.
        /// </summary>
        unsafe LinkedResponseVisibility ILinkedResponse.Visibility
        {
            get { return Visibility; }
            set
            {
                List<(int ResponseId, LinkedResponseVisibility Visibility)> entries = NativeModel.Of<QuestionModel>(question).LinkedResponses.Entries;
                int index = entries.FindIndex(x => x.ResponseId == id);
                if (index >= 0)
                    entries[index] = (id, value);
                visibility = value;
            }
        }
    }
}
