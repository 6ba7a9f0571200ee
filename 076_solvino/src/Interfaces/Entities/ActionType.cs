/*
 * Names the two kinds of registration change that a response can describe.
 */
namespace solvino.Interfaces.Entities
{
	public enum ActionType
	{
		RegistrationInProgress,
		UnregistrationInProgress

	}
}
