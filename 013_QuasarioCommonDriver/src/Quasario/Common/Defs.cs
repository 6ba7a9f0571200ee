/*
 * Shared constants for media kinds, routing roles, transmit types, binding and codec ids, faces,
 * condition logic names and value formats. GetAVConnectionType is the only method besides the
 * empty constructor, and the class holds no state.
 */
namespace Quasario.Common
{
	public class Defs
	{
		public Defs()
		{
		}
	
		//
		// Media values
		//
		public const int Media_Album = 0x01;
		/// <summary>
		/// Media values are separate bits, so they can be combined and tested as flags; for
		/// example, Album | Movie is 0x05.
		/// </summary>
		public const int Media_Song = 0x02;
		public const int Media_Movie = 0x04;
		public const int Media_Broadcast = 0x08;

		//
		// Routing types
		//
		public const bool CONSUMER = true;
		public const bool PROVIDER = false;
		
		public static ConnectionType GetAVConnectionType(int id)
		{
			// Video covers only ids from Bind_Id_Video_Input up to but not including
			// Bind_Id_Audio_Input, so 1000 and 2000 both give Video. Every other id gives Audio,
			// 3000 and 1 alike.
			if (id >= Bind_Id_Video_Input && id < Bind_Id_Audio_Input)
				return Common.ConnectionType.Video;
			else if (id >= Bind_Id_Audio_Input)
				return Common.ConnectionType.Audio;
			else
				return Common.ConnectionType.Audio;
		}

		//
		// Device
		//
		public const int Code_Custom = 10000;

		//
		// Command codes
		//
		public const string Code_Pulse = "PULSE";
		/// <summary>
		/// These are Transmit values for CommandCode, whose short constructors default to PULSE.
		/// </summary>
		public const string Code_Start = "START";
		public const string Code_Stop = "STOP";

		//
		// System types
		//
		public const int IR_LineInput = 31;

		//
		// Binding types
		//
		public const int Bind_Id_Control = 1;
		/// <summary>
		/// GetAVConnectionType depends on both video ids lying below Bind_Id_Audio_Input.
		/// </summary>
		public const int Bind_Id_Video_Input = 1000;
		public const int Bind_Id_Video_Output = 2000;
		public const int Bind_Id_Audio_Input = 3000;
		public const int Bind_Id_Audio_Output = 4000;
		public const int Bind_Id_Proxy = 5001;
		public const int Bind_Id_Network = 6001;
		public const int Bind_Id_Room = 7000;
		public const int Bind_Id_Power_Manage = 8000;
		public const int Bind_Id_Device_Network = 9000;

		//
		// Codec Types
		//
		public const int Type_Control = 1;
		public const int Type_Proxy = 2;
		public const int Type_Audio_Video = 3;
		public const int Type_Network = 4;
		public const int Type_Video = 5;
		public const int Type_Audio = 6;
		public const int Type_Room = 7;
		public const int Type_Device_Network = 8;

		// the values for the faces

		public const int Facing_Front = 0;
		public const int Facing_Back = 1;
		public const int Facing_Top = 2;
		public const int Facing_Bottom = 3;
		public const int Facing_Left = 4;
		public const int Facing_Right = 5;
		/// <summary>
		/// Counts the faces; Facing values 0 to 5 can index an array of this size.
		/// </summary>
		public const int Facing_Count = 6;
				
		//
		// Default Logic for a condition
		//
		public const string Logic_Equal = "EQUAL";
		/// <summary>
		/// These strings are the same names ConditionLogic uses, so they can be compared with its
		/// LogicString.
		/// </summary>
		public const string Logic_NotEqual = "NOT_EQUAL";
		public const string Logic_LessThan = "LESS_THAN";
		public const string Logic_LessThanOrEqual = "LESS_THAN_OR_EQUAL";
		public const string Logic_GreaterThan = "GREATER_THAN";
		public const string Logic_GreaterThanOrEqual = "GREATER_THAN_OR_EQUAL";

		// The Types for Smart Events and the Workflow Engine

		public const string Format_Room = "ROOM";
		public const string Format_Name = "NAME";
		public const string Format_State = "STATE";
		public const string Format_Logic = "LOGIC";
		public const string Format_Device = "DEVICE";
		public const string Format_Time = "TIME";
		/// <summary>
		/// Variable and Number share the text INTEGER, so their values cannot tell the two apart.
		/// </summary>
		public const string Format_Variable = "INTEGER";
		public const string Format_Number = "INTEGER";
		public const string Format_String = "STRING";
		public const string Format_XML = "XML";
		public const string Format_Percent = "PERCENT";
		public const string Format_Bool = "BOOL";

		// Driver constants

		public const string Driver_Export = "Driver";

		public const string Ext_CYVETRO = ".cyvetro.dll";
		public const string Ext_Virtual = ".xml";
	}
}
