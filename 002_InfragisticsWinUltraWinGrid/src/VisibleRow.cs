using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A row as a row scroll region shows it: where it starts and whether the band's headers are drawn above it.</summary>
	public class VisibleRow
	{
		private readonly RowScrollRegion rsr;
		private VisibleRow parentVisibleRow;
		private VisibleRow attachedHeadersRow;
		private UltraGridRow row;
		private int top;
		private bool hasHeader;
		private int clipBottomTo = -1;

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

		/// <summary>The height of the band's headers drawn above the row, or 0.</summary>
		internal int HeaderHeight
		{
			get { return this.hasHeader ? this.Band.GetTotalHeaderHeight() : 0; }
		}

		/// <summary>The row whose headers are drawn with this one's though it isn't shown: with multi-row tiers, the parent of the first row shown, so that each band of its line has its headers.</summary>
		internal VisibleRow AttachedHeadersRow
		{
			get { return this.attachedHeadersRow; }
		}

		/// <summary>Draws the headers of the row's parent rows, which are out of view, with the row's, each on the row's line.</summary>
		internal void AttachParentHeaders()
		{
			for (VisibleRow vr = this; null != vr.parentVisibleRow; vr = vr.parentVisibleRow)
			{
				vr.attachedHeadersRow = vr.parentVisibleRow;
				vr.parentVisibleRow.hasHeader = true;
			}
		}

		/// <summary>Where the row is cut off, from its top; -1 for a row shown whole.</summary>
		internal int ClipBottomTo
		{
			get { return this.clipBottomTo; }
			set { this.clipBottomTo = value; }
		}

		/// <summary>True when the row stands for the card area of a band in card view; a special row (summary footer, empty row) is drawn as itself.</summary>
		internal bool IsCardArea
		{
			get { return this.Band.CardView && !this.row.IsSpecialRow; }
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

		/// <summary>The row's height; for a card area, the height of its cards with the spacing around them and its card scroll bar where the cards are wider than the column region.</summary>
		private int RowHeight
		{
			get
			{
				if (!this.IsCardArea)
					return this.row.Height;

				ColScrollRegion csr = this.Band.Layout.ColScrollRegions[0];
				return CardAreaUIElement.GetCardAreaHeight(this.row.ParentCollection, csr.Extent - csr.GetBandOrigin(this.Band));
			}
		}

		/// <summary>The headers' height and the row's.</summary>
		internal int GetTotalHeight()
		{
			return this.HeaderHeight + this.RowHeight;
		}

		/// <summary>The bottom of the row in the grid's client area.</summary>
		internal int BottomInClientOverall
		{
			get { return this.GetTopInClient() + this.GetTotalHeight(); }
		}

		/// <summary>The row's rectangle on the grid, below its headers: from its band's origin in the column region (kept in place under fixed headers) over the pre-row area, row selector and cells; a group-by row from its indent among the group-by connectors at least to the region's right.</summary>
		internal System.Drawing.Rectangle GetDimensions(ColScrollRegion csr, VisibleRowDimensions dimensions, DimOriginBase origin)
		{
			UltraGridGroupByRow groupByRow = this.row as UltraGridGroupByRow;
			int indent = null == groupByRow ? 0 : this.Band.CalcGroupByRowIndent(groupByRow) - this.Band.Layout.ViewStyleImpl.CalcGroupByConnectorsExtent(this.Band);
			int x = csr.Origin - csr.Position + csr.GetBandOrigin(this.Band) + indent + this.Band.GetFixedHeaders_OriginDelta(csr);
			int width = csr.GetBandExtent(this.Band) - indent - this.Band.GetFixedHeaders_ExtentDelta(csr);

			if (null != groupByRow)
				width = System.Math.Max(width, csr.Origin + csr.ClippedExtent - x);

			return new System.Drawing.Rectangle(x, this.GetTopInClient() + this.HeaderHeight, width, this.RowHeight);
		}

		/// <summary>True when the band's row borders merge and the row starts below the region's top, under the bottom border of a row or headers, so the row leaves out its top border, which would double that one.</summary>
		internal bool SkipDblTopBorderDisplay()
		{
			return this.top + this.HeaderHeight > 0 && this.Band.Layout.CanMergeAdjacentBorders(this.Band.BorderStyleRowResolved);
		}

		/// <summary>Lets go of the row once the visible row is no longer used.</summary>
		internal void Dispose()
		{
			this.row = null;
			this.parentVisibleRow = null;
		}
	}
}
