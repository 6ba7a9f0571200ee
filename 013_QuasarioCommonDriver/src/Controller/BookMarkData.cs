/*
 * Pairs a name with an id; ToString returns only the name, so formatting the object shows the name
 * while the id stays attached.
 */
namespace Quasario.Common.Driver.Controller { 
	internal class BookMarkData
	{
		public string name;
		public string id;

		public BookMarkData(string in_name, string in_id)
		{
			name = in_name;
			id =  in_id;
		}

		public override string ToString()
		{
			return name;
		}


	}
} // end Quasario.Common.Driver.Controller
