using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A row as a row scroll region shows it: where it starts and whether the band's headers are drawn above it.</summary>
	public class VisibleRow
	{
		private readonly RowScrollRegion rsr;
		private VisibleRow parentVisibleRow;
		private UltraGridRow row;
		private int top;
		private bool hasHeader;

		internal VisibleRow(RowScrollRegion rsr)
		{
			this.rsr = rsr;
		}

		internal void Initialize(VisibleRow parentVisibleRow, UltraGridRow row)
		{
			this.parentVisibleRow = parentVisibleRow;
			this.row = row;
		}

		public UltraGridRow Row
		{
			get { return this.row; }
		}

		public UltraGridBand Band
		{
			get { return this.row.Band; }
		}

		/// <summary>The visible row of the parent row, or null for a top row.</summary>
		public VisibleRow ParentVisibleRow
		{
			get { return this.parentVisibleRow; }
		}

		/// <summary>True when the band's column headers are drawn above the row.</summary>
		public bool HasHeader
		{
			get { return this.hasHeader; }
			set { this.hasHeader = value; }
		}

		/// <summary>The height of the column headers drawn above the row, or 0.</summary>
		internal int HeaderHeight
		{
			get
			{
				int height = 0;

				if (this.hasHeader)
				{
					foreach (HeaderBase header in this.Band.OrderedColumnHeaders)
						height = Math.Max(height, header.Height);
				}

				return height;
			}
		}

		/// <summary>The top of the row's headers (or of the row, without headers), from the region's origin.</summary>
		internal int GetTop()
		{
			return this.top;
		}

		internal void SetTop(int top)
		{
			this.top = top;
		}

		/// <summary>The top in the grid's client area.</summary>
		internal int GetTopInClient()
		{
			return this.top + this.rsr.Origin;
		}

		/// <summary>The headers' height and the row's.</summary>
		internal int GetTotalHeight()
		{
			return this.HeaderHeight + this.row.Height;
		}

		/// <summary>The bottom of the row in the grid's client area.</summary>
		internal int BottomInClientOverall
		{
			get { return this.GetTopInClient() + this.GetTotalHeight(); }
		}

		/// <summary>The row's rectangle on the grid, below its headers: from its band's indent in the column region over the pre-row area, row selector and cells.</summary>
		internal System.Drawing.Rectangle GetDimensions(ColScrollRegion csr, VisibleRowDimensions dimensions, DimOriginBase origin)
		{
			UltraGridBand band = this.Band;
			UIElement main = this.rsr.Layout.UIElementInternal;
			System.Drawing.Point dataArea = null == main ? System.Drawing.Point.Empty : main.RectInsideBorders.Location;
			int preRow = RowColRegionIntersectionUIElement.HasPreRowArea(band) ? RowColRegionIntersectionUIElement.PREROW_WIDTH : 0;

			return new System.Drawing.Rectangle(dataArea.X + csr.Position + band.HierarchicalLevel * RowColRegionIntersectionUIElement.BAND_INDENT,
				dataArea.Y + this.GetTopInClient() + this.HeaderHeight, preRow + RowColRegionIntersectionUIElement.GetBandExtent(band), this.row.Height);
		}

		/// <summary>Rows are placed edge to edge here, so none skips its top border.</summary>
		internal bool SkipDblTopBorderDisplay()
		{
			return false;
		}

		/// <summary>Lets go of the row once the visible row is no longer used.</summary>
		internal void Dispose()
		{
			this.row = null;
			this.parentVisibleRow = null;
		}
	}
}
