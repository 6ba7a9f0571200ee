/*
 * Answers whether a device model, given as a string, can be updated.
 */
namespace Quasario.Designer.Interfaces
{
    public interface IUpdateManagerAgent
    {
        bool CanUpdate(string model);
    }
}
