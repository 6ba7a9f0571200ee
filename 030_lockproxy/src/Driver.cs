// The lock proxy driver (Driver) and its Command list.
using System;
using System.Xml;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace lock_proxy
{
	// List of Commands; CommandsControl reads Commands[0..2] as unlock, lock, toggle.
	enum Command
	{
		UNLOCK = 0,
		LOCK = 1,
		TOGGLE = 2
	}

	/// <summary>
	/// Proxy driver of a door lock: its commands, conditionals and events, the lock status the
	/// device reports (lock_status: LOCKED, UNLOCKED, FAULT or UNKNOWN) and its pages.
	/// </summary>
	public class Driver : ProxyBase
	{
		private LockStatus m_CurrentLockStatus = LockStatus.UNKNOWN;

		public Driver() : base("lock_proxy", "lockproxy", "lock")
		{
			RegisterDeviceDataHandler("lock_status", OnDriverData_LockStatus);

			// Each command and conditional is reachable at its enum value as well as by its name.
			AddCommand(Command.UNLOCK, "Unlock NAME");
			AddCommand(Command.LOCK, "Lock NAME");
			AddCommand(Command.TOGGLE, "Toggle NAME");

			AddConditional(Conditional.IS_LOCKED, "NAME is locked");
			AddConditional(Conditional.IS_UNLOCKED, "NAME is unlocked");
			AddConditional(Conditional.IS_FAULT, "NAME is in fault");
			AddConditional(Conditional.IS_UNKNOWN, "NAME is in an unknown state");
			AddConditional(Conditional.IS_BATTERY_NORMAL, "NAME battery is normal");
			AddConditional(Conditional.IS_BATTERY_WARNING, "NAME battery is low");
			AddConditional(Conditional.IS_BATTERY_CRITICAL, "NAME battery is critical");

			Events.Add(new DriverEvent((int)Event.LOCKED, "Locked", "When NAME is locked"));
			Events.Add(new DriverEvent((int)Event.UNLOCKED, "Unlocked", "When NAME is unlocked"));
			Events.Add(new DriverEvent((int)Event.LOCKED_MANUALLY, "Locked Manually", "When NAME is locked manually"));
			Events.Add(new DriverEvent((int)Event.UNLOCKED_MANUALLY, "Unlocked Manually", "When NAME is unlocked manually"));
			Events.Add(new DriverEvent((int)Event.LOCKED_PROXY, "Locked by Proxy", "When NAME is locked by a command"));
			Events.Add(new DriverEvent((int)Event.UNLOCKED_PROXY, "Unlocked by Proxy", "When NAME is unlocked by a command"));
			Events.Add(new DriverEvent((int)Event.FAULT, "Fault", "When NAME reports a fault"));
			Events.Add(new DriverEvent((int)Event.BATTERY_NORMAL, "Battery Normal", "When the battery of NAME is normal"));
			Events.Add(new DriverEvent((int)Event.BATTERY_WARNING, "Battery Warning", "When the battery of NAME is low"));
			Events.Add(new DriverEvent((int)Event.BATTERY_CRITICAL, "Battery Critical", "When the battery of NAME is critical"));
		}

		private void AddCommand(Command command, string description)
		{
			Commands.Add(new DriverCommand(command.ToString(), description));
			Commands[(int)command] = Commands[command.ToString()];
		}

		private void AddConditional(Conditional conditional, string description)
		{
			Conditionals.Add(new DriverConditional(conditional.ToString(), description));
			Conditionals[(int)conditional] = Conditionals[conditional.ToString()];
		}

		/// <summary>
		/// The lock status last reported by the device, UNKNOWN until then.
		/// </summary>
		public LockStatus CurrentLockStatus
		{
			get { return m_CurrentLockStatus; }
		}

		private void OnDriverData_LockStatus(string xml, XmlAttributeCollection attributes)
		{
			LockStatus status;
			if (Enum.TryParse(xml.Trim(), true, out status))
			{
				m_CurrentLockStatus = status;
				DoUpdateDisplay();
			}
		}

		public void SendCommandUnlock()
		{
			SendCommandToDriver(Command.UNLOCK.ToString());
		}

		public void SendCommandLock()
		{
			SendCommandToDriver(Command.LOCK.ToString());
		}

		public void SendCommandToggle()
		{
			SendCommandToDriver(Command.TOGGLE.ToString());
		}

		public override System.Windows.Forms.Control ControlControl { get { return new ControlControl(this); } }

		public override System.Windows.Forms.Control CommandsControl { get { return new CommandsControl(this); } }

		public override System.Windows.Forms.Control ConditionalsControl { get { return new ConditionalsControl(this, CodeItemType.Condition); } }

		public override System.Windows.Forms.Control LoopsControl { get { return new ConditionalsControl(this, CodeItemType.Loop); } }
	}
}
