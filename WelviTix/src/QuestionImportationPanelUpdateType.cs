using System;

namespace WelviTix
{
    /// <summary>
    /// Type of updating a panel field
    /// </summary>
    /// <remarks>
    /// Reading a panel will import datas and makes them available in a question
    /// Writing a panel will write the answer to the panel
    /// </remarks>
    public enum QuestionImportationPanelUpdateType
    {
        /// <summary>
        /// Direction of panel field access. ReadWrite covers both the Read and the Write behaviour
        /// described above.
        /// </summary>
        ReadWrite,
        Read,
        Write,
    }
}
