// The import of a disc changer's DVD list from a file (NavigationPanel runs it on a worker
// thread).
using System;
using System.Collections;
using System.IO;
using System.Reflection;

using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Media
{
	/// <summary>
	/// Reads a DVD list, one disc a line as "slot,title" (a CSV file; a title holding commas may
	/// be quoted), and stores each title as the movie in that slot of the changer: the slot's
	/// movie is renamed, an empty slot gets a new movie. Lines without a slot number (a heading)
	/// are skipped.
	/// </summary>
	public class DvdLocationInfoImporter
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private readonly Device m_device;

		public DvdLocationInfoImporter(Device device)
		{
			m_device = device;
		}

		public void parseFile(string fileName)
		{
			try
			{
				ArrayList movies = C4System.Instance.MediaManager.GetMovieMediaByDevice(m_device.ID);
				if (movies == null)
				{
					log.WarnFormat("The movies of {0} could not be read; {1} is not imported", m_device.Name, fileName);
					return;
				}

				foreach (string line in File.ReadAllLines(fileName))
				{
					int comma = line.IndexOf(',');
					int slot;
					if (comma <= 0 || !int.TryParse(line.Substring(0, comma).Trim().Trim('"'), out slot))
						continue;
					string title = line.Substring(comma + 1).Trim();
					if (title.Length > 1 && title.StartsWith("\"") && title.EndsWith("\""))
						title = title.Substring(1, title.Length - 2).Replace("\"\"", "\"");
					if (title.Length == 0)
						continue;

					MovieInfo movie = null;
					foreach (MovieInfo existing in movies)
					{
						if (existing.Location == slot.ToString())
						{
							movie = existing;
							break;
						}
					}
					if (movie == null)
					{
						movie = new MovieInfo();
						movie.Location = slot.ToString();
						movie.Title = title;
						C4System.Instance.MediaManager.AddMovieMedia(m_device.ID, movie);
						movies.Add(movie);
					}
					else if (movie.Title != title)
					{
						movie.Title = title;
						C4System.Instance.MediaManager.EditMovieMedia(m_device.ID, movie);
					}
				}
			}
			catch (Exception ex)
			{
				log.Error(string.Format("Unable to import the DVD list {0} to {1}", fileName, m_device.Name), ex);
			}
		}
	}
}
