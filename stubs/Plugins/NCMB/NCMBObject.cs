// Stand-in for the ranking data store's SDK and its server: nothing goes over the network; SaveAsync keeps
// the object's fields in this process's store, logs them and calls back with no error.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace NCMB
{
	public class NCMBObject
	{
		static readonly List<NCMBObject> store = new List<NCMBObject> ();

		readonly string className;
		readonly Dictionary<string, object> fields = new Dictionary<string, object> ();

		public NCMBObject (string className)
		{
			this.className = className;
		}

		public void Add (string key, object value)
		{
			fields [key] = value;
		}

		public void SaveAsync (NCMBCallback callback)
		{
			store.Add (this);
			Debug.Log ("NCMB saved " + className + ": " + string.Join (", ", fields.Select (f => f.Key + "=" + f.Value)));
			callback (null);
		}
	}

	public class NCMBException : System.Exception
	{
	}
}
