/*
 * Exposes the tokens an item can be matched by in a search.
 */
namespace Quasario.Designer.Interfaces
{
    public interface ISearchable
    {
        string[] SearchTokens
        {
            get;
        }

    }
}
