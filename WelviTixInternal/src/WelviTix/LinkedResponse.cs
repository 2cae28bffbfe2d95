namespace WelviTix
{
	// <summary> Response linked to a question </summary>
	internal partial class LinkedResponse : ILinkedResponse
	{
		// <summary> The question </summary>
		private unsafe CQuestion* question;

		// <summary> The identifier </summary>
		private int id;

		// <summary> The visibility </summary>
		private LinkedResponseVisibility visibility;

		// <summary> LinkedResponse constructor. </summary>
		// <param name="question"> The question. </param>
		// <param name="id"> The identifier. </param>
		// <param name="visibility"> The visibility. </param>
		public unsafe LinkedResponse(CQuestion* question, int id, LinkedResponseVisibility visibility)
		{
			// The pointer is stored as given and not owned here; it must outlive this wrapper,
			// which never frees it.
			this.question = question;
			this.id = id;
			this.visibility = visibility;
		}

		/// <summary>
		/// The identifier and visibility are fixed at construction, so later changes to the
		/// question are not reflected here.
		/// </summary>
		public virtual int Id
		{
			get
			{
				return id;
			}
		}

		public virtual LinkedResponseVisibility Visibility
		{
			get
			{
				return visibility;
			}
		}
	}

}
