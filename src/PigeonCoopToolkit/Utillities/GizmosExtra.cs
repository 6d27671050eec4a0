/*
 * Draws a wire circle and a line with a two-stroke head, using Gizmos.
 */
using UnityEngine;

namespace PigeonCoopToolkit.Utillities
{
	public static class GizmosExtra 
	{
		public static void GizmosDrawCircle (Vector3 position, Vector3 up, float size, int divisions)
		{
			// Tilting up*size 90 degrees about x gives the first radius; for up = Vector3.up this
			// is size along z.
			var a = Quaternion.Euler(90, 0, 0) * (up * size);
			// Each step turns the radius by 360/divisions degrees about up and draws the chord, so
			// 4 divisions draw a square; 0 or fewer draw nothing.
			for (int i = 0; i < divisions; i++)
			{
				var n = (Quaternion.AngleAxis(360f/divisions, up) * a);
				Gizmos.DrawLine (position + a, position + n);
				a = n;
			}
		}
		
		public static void GizmosDrawArrow (Vector3 from, Vector3 to, float arrowSize)
		{
			Gizmos.DrawLine(from, to);
			Vector3 direction = to - from;
			direction = direction.normalized * arrowSize;
			// The head strokes turn the scaled direction by plus and minus 45 degrees about z, so
			// they lie in the XY plane.
			Gizmos.DrawLine(to, to - (Quaternion.Euler(0, 0, 45) * direction));
			Gizmos.DrawLine(to, to - (Quaternion.Euler(0, 0, -45) * direction));
		}
	}
}
