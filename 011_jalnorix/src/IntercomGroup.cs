// One intercom group as the intercom agent lists it (name, groupId, its devices' ids).
using System.Collections;

namespace jalnorix
{
	public class IntercomGroup
	{
		public IntercomGroup(string text, int groupId, ArrayList devices)
		{
			Text = text;
			this.groupId = groupId;
			Devices = devices;
		}

		public string Text { get; private set; }

		public int groupId { get; private set; }

		// The ids of the group's devices (null when the agent listed none).
		public ArrayList Devices { get; private set; }

		// The group combos show, and the broadcast command sends, the name.
		public override string ToString()
		{
			return Text;
		}
	}
}
