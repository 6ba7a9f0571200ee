/*
 * Holds the panel-specific settings of a security zone and the partitions it belongs to, and sends
 * the zone to the driver after an edit. Each editable setter checks InEditor. Outside an edit it
 * only stores the value; inside one it stores it and marks the zone dirty if it differs. Setting
 * InEditor back to false then calls SendZone once if anything changed. Callers must set InEditor
 * true before the setters and false after them, or edits are stored without being sent.
 */
namespace securitypanel
{
    using System;
    using System.Collections.Generic;
    using System.Timers;
    
    using Quasario.Common;

	/// <summary>
	/// SecurityZoneInfo additions for Panels
	/// </summary>
	public class PanelZoneInfo : SecurityZoneInfo
	{
		public  UpdatePanelZoneInfoDisplayHandler	UpdatePanelZoneInfoDisplay;

		private Driver								m_driver = null;
		private List<int>							m_PartitionsList;
		private bool								m_PulseControl = true;
		private bool								m_InEditor = false;
		private bool								m_HideFromUI = false;
		private bool								m_Chimes = false;
		/// <summary>
		/// Set only by setters that run while InEditor is true, and cleared right after SendZone.
		/// </summary>
		private bool								m_Dirty = false;

		public PanelZoneInfo( Driver InDriver, int InZoneNumber, string InZoneName, bool InCanControl, bool InCanBypass, int ZoneTypeID ) : 
			base( InZoneNumber, InZoneName, InCanControl, InCanBypass, ZoneTypeID )
		{
			m_driver = InDriver;
			// Subscribing an empty handler keeps the delegate non-null, so code that invokes it
			// needs no null check.
			UpdatePanelZoneInfoDisplay += new UpdatePanelZoneInfoDisplayHandler( DisplayDummy );
			m_PartitionsList = new List<int>();
		}

		//
		// Public
		//

		public void AddToPartition( int PartitionID )
		{
			// The list allows duplicates. Adding the same ID twice stores two entries, and one
			// RemoveFromPartition then removes only the first, so IsInPartition stays true.
			m_PartitionsList.Add( PartitionID );
		}

		public void RemoveFromPartition( int PartitionID )
		{
			m_PartitionsList.Remove( PartitionID );
		}

		public bool IsInPartition( int PartitionID )
		{
		    return m_PartitionsList.Contains( PartitionID ); 
		}

		//
		// Properties
		//

		public string OpenState
		{
			get
			{ 
				if( IsOpen == false )
					return "Closed";
				else
					return "Open";
			}
		}

		public bool InEditor
		{
			get
			{
				return m_InEditor;
			}
			set
			{
				if( m_InEditor != value )
				{
					m_InEditor = value;
					// Only the change from true to false can send. For example, a Save that
					// changes Chimes and ZoneName sends once, and a Save that changes nothing
					// sends nothing.
					if( m_InEditor == false )
					{
						if( m_Dirty == true )
						{
							m_driver.SendZone( this );
							m_Dirty = false;
						}
					}
				}
			}
		}

		public override string ZoneName
		{
			get
			{
				return base.ZoneName;
			}
			set
			{
				if( InEditor == true )
				{
					if( base.ZoneName != value )
					{
						base.ZoneName = value;
						m_Dirty = true;
					}
				}
				else
					base.ZoneName = value;
			}
		}

		public override ZoneType ZType
		{
			get
			{
				return base.ZType;
			}
			set
			{
				if( InEditor == true )
				{
					if( base.ZType != value )
					{
						base.ZType = value;
						m_Dirty = true;
					}
				}
				else
					base.ZType = value;
			}
		}

		public override bool CanControl
		{
			get
			{
				return base.CanControl;
			}
			set
			{
				if( InEditor == true )
				{
					if( base.CanControl != value )
					{
						base.CanControl = value;
						m_Dirty = true;
					}
				}
				else
					base.CanControl = value;
			}
		}

		public bool PulseControl
		{
			get
			{
				return m_PulseControl;
			}
			set
			{
				if( InEditor == true )
				{
					if( m_PulseControl != value )
					{
						m_PulseControl = value;
						m_Dirty = true;
					}
				}
				else
					m_PulseControl = value;
			}
		}

		public bool HideFromUI
		{
			get
			{
				return m_HideFromUI;
			}
			set
			{
				if( InEditor == true )
				{
					if( m_HideFromUI != value )
					{
						m_HideFromUI = value;
						m_Dirty = true;
					}
				}
				else
					m_HideFromUI = value;
			}
		}

		public bool Chimes
		{
			get
			{
				return m_Chimes;
			}
			set
			{
				if( InEditor == true )
				{
					if( m_Chimes != value )
					{
						m_Chimes = value;
						m_Dirty = true;
					}
				}
				else
					m_Chimes = value;
			}
		}

		private void DisplayDummy()
		{
		}
	}
}
