using System.Drawing.Drawing2D;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A shape given by a GDI+ path.
	/// </summary>
	public class Path : Primitive
	{
		private GraphicsPath graphicsPath;

		public GraphicsPath GraphicsPath
		{
			get { return this.graphicsPath; }
			set { this.graphicsPath = value; }
		}

		internal override GraphicsPath GetPath()
		{
			return this.graphicsPath == null ? null : (GraphicsPath)this.graphicsPath.Clone();
		}
	}
}
