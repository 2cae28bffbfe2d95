namespace WelviTix {
	/// <summary>
	/// Pairs a MethodResult with a payload of type ItemType.
	/// </summary>
	internal class MethodResultWithDataResult<ItemType> : MethodResult, IMethodResultWithData<ItemType> {
		ItemType itmData;

		/// <summary>
		/// Virtual, so subclasses may override access.
		/// </summary>
		public virtual ItemType Data {
			get { return itmData; }
			set { itmData = value; }
		}
	}
}
