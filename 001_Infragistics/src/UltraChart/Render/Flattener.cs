/*
 * Reduces a polyline to a subset of its points so that each dropped point lies closer than the
 * resolution to the simplified path. Flatten gathers the kept indexes into one shared list and
 * then copies those points out. The recursive step splits each span at its farthest interior point
 * and appends that index between its two recursive calls, which keeps the list in ascending order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.UltraChart.Render
{
	internal static class Flattener
	{
		internal static Point[] Flatten( Point[] points, double resolution )
		{
			// A zero resolution returns the input array itself rather than a new one.
			if( resolution == 0.0 )
				return points;

			List<int> resultIndices = GetFlattenedIndexes( points, resolution );

			Point[] result = new Point[ resultIndices.Count ];
			for ( int i = 0; i < resultIndices.Count; i++ )
				result[ i ] = points[ resultIndices[ i ] ];

			return result;
		}

		private static List<int> GetFlattenedIndexes( Point[] points, double resolution )
		{
			List<int> result = new List<int>();
			// A single point keeps index 0, and an empty array gives an empty result; otherwise
			// both endpoints are always kept.
			if ( points.Length == 1 )
				result.Add( 0 );

			if ( points.Length > 1 )
			{
				result.Add( 0 );
				GetFlattenedIndexesRecursive( result, points, 0, points.Length - 1, 
					resolution );
				result.Add( points.Length - 1 );
			}

			return result;
		}

		private static void GetFlattenedIndexesRecursive( List<int> result, Point[] points, 
			int startIndex, int endIndex, double resolution )
		{
			int xa = points[ startIndex ].X;
			int ya = points[ startIndex ].Y;
			int xb = points[ endIndex ].X;
			int yb = points[ endIndex ].Y;

			if ( startIndex + 1 >= endIndex )
				return;

			int activeIndex = -1;
			// Seeding with the resolution means only points at least that far away trigger a
			// split; because of >=, the later index wins a tie.
			double maxDist = resolution;
			double lineLength = GetHypot( xb - xa, yb - ya );
			// When the span's endpoints coincide, distance is measured to that single point.
			if ( lineLength == 0 )
			{
				for ( int i = startIndex + 1; i < endIndex; i++ )
				{
					int x = points[ i ].X;
					int y = points[ i ].Y;
					double d = GetHypot( xb - x, yb - y );
					if ( d >= maxDist )
					{
						maxDist = d;
						activeIndex = i;
					}
				}
			}
			else
			{
				int delta_x = xb - xa;
				int delta_y = yb - ya;
				for ( int i = startIndex + 1; i < endIndex; i++ )
				{
					int x = points[ i ].X;
					int y = points[ i ].Y;
					double dist = double.NaN;
					int b_x = points[ i ].X - xa;
					int b_y = points[ i ].Y - ya;
					// The dot product places the point's projection along the segment; a
					// non-positive value means it falls before the start, so the start point is
					// used.
					int len = delta_x * b_x + delta_y * b_y;
					if ( len <= 0 )
						dist = GetHypot( xa - x, ya - y );
					else
					{
						double sq = delta_x * delta_x + delta_y * delta_y;
						// If the dot product reaches the squared length, the projection lies past
						// the end. Example: segment (0,0)-(4,0) and point (2,3) give len=8, sq=16,
						// t=0.5, foot (2,0), dist 3.
						if ( sq <= len )
							dist = GetHypot( xb - x, yb - y );
						else
						{
							double t = len / sq;
							dist = GetHypot( xa + t * delta_x - x, ya + t * delta_y - y );
						}
					}

					if ( dist >= maxDist )
					{
						maxDist = dist;
						activeIndex = i;
					}
				}
			}				

			// Adding the split index between the two recursions keeps the indexes ascending, so
			// the points stay in their original order.
			if ( activeIndex != -1 )
			{
				GetFlattenedIndexesRecursive( result, points, startIndex, 
					activeIndex, resolution );
				result.Add( activeIndex );
				GetFlattenedIndexesRecursive( result, points, activeIndex, 
					endIndex, resolution );
			}
		}

		private static double GetHypot( double x, double y )
		{
			return Math.Sqrt( x * x + y * y );
		}
	}
}
