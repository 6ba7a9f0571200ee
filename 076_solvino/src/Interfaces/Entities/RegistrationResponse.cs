/*
 * Pairs an action type with an optional error message and derives success from that message.
 */
namespace solvino.Interfaces.Entities
{
	public class RegistrationResponse
	{
		public RegistrationResponse(ActionType actionType)
		{
			this.ActionType = actionType;
		}

		public ActionType ActionType { get; set; }

		public string ErrorMessage { get; set; }

		public bool IsSucceed
		{
			// A null or empty ErrorMessage means success, and any text, even a single space, means
			// failure.
			get { return string.IsNullOrEmpty(this.ErrorMessage) ? true : false; }
		}

	}
}
