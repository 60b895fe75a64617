/*
 * Carries the polygon, free point and index that a surface event refers to.
 */
using System;

namespace DemandCalculator.Controls.Document
{
	public class SurfaceEventArgs : System.EventArgs
	{
		public DemandCalculator.Core.GraphicsPolygon Polygon;
		public DemandCalculator.Core.GraphicsFreePoint Point;
		public int Index;
	}
}
