/*
 * Carries one plan view's data: its id and name, its elevation and top and bottom clips, its
 * level's id, name and elevation, and whether it is a floor.
 */
using System.Runtime.InteropServices;

namespace OfflineInterOp
{
    public class PlanClipView
    {
		public string m_Name;
		public int m_PlanId;
		public double m_Elevation;
		public double m_TopClip;
		public double m_BottomClip;
		public bool m_IsFloor;
		public string m_LevelName;
		public int m_LevelId;
		public double m_LevelElevation;

		/// <summary>
		/// MarshalAs U1 marks isFloor as a one-byte boolean for callers across interop.
		/// </summary>
		public PlanClipView(int planId, string name, double elevation, double topClip, double bottomClip, int levelId, string levelName, double levelElevation, [MarshalAs(UnmanagedType.U1)] bool isFloor)
		{
			m_Name = name;
			m_PlanId = planId;
			m_Elevation = elevation;
			m_TopClip = topClip;
			m_BottomClip = bottomClip;
			m_IsFloor = isFloor;
			m_LevelName = levelName;
			m_LevelId = levelId;
			m_LevelElevation = levelElevation;
		}
    }
}
