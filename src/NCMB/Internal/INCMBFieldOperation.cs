namespace NCMB.Internal
{
	#pragma warning disable 1591
	/// <summary>
	/// An operation pending on one field of an NCMBObject, to be merged and encoded before saving.
	/// </summary>
	internal interface INCMBFieldOperation
	{
		/// <summary>
		/// Converts this IDataFieldOperation into a form that can be sent to
		/// Data Store, for saving.
		/// </summary>
		object Encode();

		/// <summary>
		/// Attempts to reduce ("merge") this operation with the previous operation,
		/// to avoid sending redundant information to Data Store. The previous
		/// operation may be null. This method returns a new operation to replace the pair,
		/// or null if both operations can be completely eliminated.
		/// </summary>
		INCMBFieldOperation MergeWithPrevious (INCMBFieldOperation previous);

		/// <summary>
		/// Returns a field value that would result from doing this operation on
		/// the given oldValue.You should not modify the oldValue object.
		/// </summary>
		object Apply (object oldValue, NCMBObject obj, string key);
	}
	#pragma warning restore 1591
}
