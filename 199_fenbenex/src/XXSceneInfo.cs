/*
 * Holds one scene's fixed ID and name together with its discrete-volume flag and its initial and
 * current volumes, which are plain settable values with no range checks or notifications.
 */
using Quasario;
using Quasario.Common;
using System.Security.Permissions;
using System.Windows.Forms;

namespace fenbenex
{
	public class XXSceneInfo
	{
		private const int c_DefaultInitialVolume = 0;

		#region Private Members
		private bool m_UsesDiscreteVolumes;
		private int m_InitialVolume, m_CurrentVolume;

		private readonly int m_SceneID;
		private readonly string m_SceneName = "";
			
		#endregion

		#region Construction
		/// <summary>
		/// The ID and name are fixed here; the flag starts false and both volumes start at 0 until
		/// set.
		/// </summary>
		public XXSceneInfo(int NewSceneID, string NewSceneName)
		{
			m_SceneID = NewSceneID;
			m_SceneName = NewSceneName;
		}
		#endregion

		#region Public Properties
		public bool UsesDiscreteVolumes
		{
			get { return m_UsesDiscreteVolumes; }
			set { m_UsesDiscreteVolumes = value; }
		}

		public int InitialVolume
		{
			get { return m_InitialVolume; }
			set { m_InitialVolume = value; }
		}

		public int CurrentVolume
		{
			get { return m_CurrentVolume; }
			set { m_CurrentVolume = value; }
		}

		public int SceneID
		{
			get { return m_SceneID; }
		}

		public string SceneName
		{
			get { return m_SceneName; }
		}
		#endregion


	}
}
