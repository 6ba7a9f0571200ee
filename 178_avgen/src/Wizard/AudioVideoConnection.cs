/*
 * Wraps an optional audio and an optional video DriverConnection as one wizard connection and
 * pushes name, direction and RF edits to whichever halves are present. Direction is the Consumer
 * flag: input means Consumer is true, output means false. Most reads prefer the video half, but
 * the initial name and ID prefer audio. A connection is RF when its first class string starts with
 * "RF_".
 */
using System;

namespace av_gen.Wizard
{
	public class AudioVideoConnection
	{
		public Quasario.Common.Driver.DriverConnection AudioConnection;
		public Quasario.Common.Driver.DriverConnection VideoConnection;

		string m_name;

		/// <summary>
		/// The name comes from audio first, then video; with both null it is "New Connection" and
		/// ID later returns -1.
		/// </summary>
		public AudioVideoConnection(Quasario.Common.Driver.DriverConnection audio, Quasario.Common.Driver.DriverConnection video)
		{
			m_name = "";
			AudioConnection = audio;
			VideoConnection = video;

			if (audio != null)
			{
				m_name = audio.Name;
			}
			else if (video != null)
			{
				m_name = video.Name;
			}
			else
			{
				m_name = "New Connection";
			}
		}

		public string Name
		{
			get
			{
				return m_name;
			}
			set
			{
				// Both present halves get the new name so they stay in step; m_name is updated
				// even when neither half exists.
				if (IsVideo())
				{
					VideoConnection.Name = value;
				}

				if (IsAudio())
				{
					AudioConnection.Name = value;
				}

				m_name = value;
			}
		}

		/// <summary>
		/// Input and Output are two views of one Consumer flag, so setting Input true is the same
		/// as setting Output false.
		/// </summary>
		public bool Input
		{
			get
			{
				if (IsVideo())
				{
					return VideoConnection.Consumer;
				}
				else if (IsAudio())
				{
					return AudioConnection.Consumer;
				}
				else
				{
					return false;
				}
			}
			set
			{
				if (IsVideo())
				{
					VideoConnection.Consumer = value;
				}

				if (IsAudio())
				{
					AudioConnection.Consumer = value;
				}
			}
		}

		public bool Output
		{
			get
			{
				if (IsVideo())
				{
					return !VideoConnection.Consumer;
				}
				else if (IsAudio())
				{
					return !AudioConnection.Consumer;
				}
				else
				{
					return false;
				}
			}
			set
			{
				if (IsVideo())
				{
					VideoConnection.Consumer = !value;
				}

				if (IsAudio())
				{
					AudioConnection.Consumer = !value;
				}
			}
		}

		public bool LineLevel
		{
			get
			{
				return !IsRF();
			}
			set
			{
				if ((IsAudio()))
				{
					AudioConnection.LineLevel = true;
				}
				
				if (IsVideo())
				{
					VideoConnection.LineLevel = true;
				}
			}
		}

		/// <summary>
		/// Unlike Input, Output and IsRF, this prefers the audio half when both exist.
		/// </summary>
		public int ID
		{
			get
			{
				if (IsAudio())
				{
					return AudioConnection.ID;
				}
				else if (IsVideo())
				{
					return VideoConnection.ID;
				}
				else
				{
					return -1;
				}
			}
		}

		public bool RF
		{
			get
			{
                return IsRF();
            }
            set
			{
				// Turning RF on replaces every class with the single "RF_DIRECTV" entry, on video
				// if present, else on audio; with both present only video changes.
				if (value && !IsRF())
				{
					if (IsVideo())
					{
						VideoConnection.Classes.Clear();
						VideoConnection.AddClass("RF_DIRECTV");
					}
					else if (IsAudio())
					{
						AudioConnection.Classes.Clear();
						AudioConnection.AddClass("RF_DIRECTV");
					}
				}
				else if (!value)
				{
					// IsRF judges the video half when present, so with both halves present, both
					// are cleared whenever video is RF.
					if (IsVideo() && IsRF())
					{
						VideoConnection.Classes.Clear();
					}

					if (IsAudio() && IsRF())
					{
						AudioConnection.Classes.Clear();
					}
				}
			}
		}

		public bool IsAudioVideo()
		{
			return AudioConnection != null && VideoConnection != null;
		}

		public bool IsVideo()
		{
			return VideoConnection != null;
		}

		public bool IsAudio()
		{
			return AudioConnection != null;
		}


		/// <summary>
		/// Only the first class entry is examined; an entry that is not a string counts as not RF.
		/// </summary>
		public bool IsRF()
		{
			bool rf = false;

			if (IsVideo())
			{
				if (VideoConnection.Classes.Count > 0)
				{
					string tmp = VideoConnection.Classes[0] as string;

					if(tmp != null)
						rf = tmp.StartsWith("RF_");
				}
			}
			else if (IsAudio())
			{
				if (AudioConnection.Classes.Count > 0)
				{
					string tmp = AudioConnection.Classes[0] as string;
					if(tmp != null)
						rf = tmp.StartsWith("RF_");
				}
			}

			return rf;
		}

		public bool IsOutput()
		{
			bool output = false;
			if (IsVideo())
			{
				output = !VideoConnection.Consumer;
			}
			else if (IsAudio())
			{
				output = !AudioConnection.Consumer;
			}

			return output;
		}

		/// <summary>
		/// For example, an output named "Tuner" gives "OUT: Tuner", and a connection with no halves
		/// shows as "IN".
		/// </summary>
		public override string ToString()
		{
			string name = Name;
			return String.Format("{0}: {1}", IsOutput()? "OUT" : "IN", name);
		}
	}
}
