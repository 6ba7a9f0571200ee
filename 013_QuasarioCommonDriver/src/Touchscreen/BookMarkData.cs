/*
 * Holds a name and an id together; ToString returns only the name, so text display hides the id.
 */
namespace Quasario.Common.Driver.Touchscreen
{
    internal class BookMarkData
    {
        public string name;
        public string id;

        public BookMarkData(string in_name, string in_id)
        {
            name = in_name;
            id = in_id;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
