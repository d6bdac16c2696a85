namespace NCMB
{
	/// <summary>
	/// This is a delegate used to pass data back from an NCMBObject#FetchAsync method.
	/// </summary>
	/// <param name='obj'>
	/// Object.
	/// </param>
	/// <typeparam name='T'>
	/// The 1st type parameter.
	/// </typeparam>
	public delegate void NCMBGetCallback<T> (T obj, NCMBException error);

	/// <summary>
	/// This is a delegate used to pass data back from an NCMBObject#SaveAsync method.
	/// </summary>
	/// <param name='error'>
	/// Error.
	/// </param>
	public delegate void NCMBCallback (NCMBException error);

	/// <summary>
	/// This is a delegate used to pass query results back from an NCMBQuery#FindAsync method.
	/// </summary>
	/// <param name='objects'>
	/// Objects.
	/// </param>
	/// <param name='error'>
	/// Error.
	/// </param>
	/// <typeparam name='T'>
	/// The 1st type parameter.
	/// </typeparam>
	public delegate void NCMBQueryCallback<T> (System.Collections.Generic.List<T> objects, NCMBException error);

	/// <summary>
	/// This is a delegate used to pass the count result of a query back.
	/// </summary>
	public delegate void NCMBCountCallback(int count, NCMBException error);
}
