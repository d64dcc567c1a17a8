/*
 * Draws each visible annotation that has a Location; DrawChart adds this layer last, so the data
 * primitives are already in the scene. RowColumn annotations attach to the first matching data
 * primitive, Percentage ones scale the core's Width and Height, and any other placement takes
 * LocationX and LocationY as pixels. An annotation whose row and column match nothing drawn is
 * skipped.
 */
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Draws the core's visible annotations at their Location: a pixel point, a percentage, or a data point.
	/// </summary>
	public class AnnotationLayer : ChartLayer
	{
		public AnnotationLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		public override void FillSceneGraph(SceneGraph scene)
		{
			foreach (Annotation annotation in this.ChartCore.Annotations)
			{
				if (!annotation.Visible || annotation.Location == null)
					continue;
				Location location = annotation.Location;
				switch (location.PlacementType)
				{
					case LocationType.RowColumn:
						Primitive parent = FindDataPrimitive(scene, location.Row, location.Column);
						if (parent != null)
							annotation.RenderAnnotation(scene, parent);
						break;
					case LocationType.Percentage:
						// Percentages of the whole chart size, truncated: Width 400 and LocationX
						// 25 give x = 100.
						annotation.RenderAnnotation(scene, new Point((int)(this.ChartCore.Width * location.LocationX / 100), (int)(this.ChartCore.Height * location.LocationY / 100)));
						break;
					default:
						annotation.RenderAnnotation(scene, new Point((int)location.LocationX, (int)location.LocationY));
						break;
				}
			}
		}

		/// <summary>The first data point of a line, or box, that a data layer drew for the row and column.</summary>
		private static Primitive FindDataPrimitive(SceneGraph scene, int row, int column)
		{
			for (int i = 0; i < scene.Count; i++)
			{
				Primitive primitive = (Primitive)scene[i];
				// Primitives without a layer, and all of an axis's lines, labels and strips, are
				// passed over so only data-layer marks can match.
				if (primitive.Layer == null || primitive.Layer is Axis)
					continue;
				Polyline line = primitive as Polyline;
				if (line != null)
				{
					foreach (DataPoint point in line.points)
					{
						// Empty points are passed over, so no annotation is attached to a missing
						// value.
						if (point.Row == row && point.Column == column && !point.Empty)
							return point;
					}
				}
				else if (primitive is Box && primitive.Row == row && primitive.Column == column && primitive.Caps != PrimitiveCaps.None)
					return primitive;
			}
			// Null here makes FillSceneGraph skip the annotation.
			return null;
		}
	}
}
