/*
 * Keeps one column's place in a band's row layout: its grid cell origin, spans, weights and
 * preferred sizes. The setters of the origins, spans, weights and ParentGroup call
 * NotifyPropChange with the RowLayoutColumnInfo id, so listeners hear of the change. The two
 * preferred sizes and LabelPosition change without notifying. ISerializable writes the eight
 * placement values by name, and the protected constructor reads them back. ShouldSerialize tells
 * whether any of those eight has left its default.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Where a column sits when its band uses the row layout: its cell, span, weights and preferred sizes.</summary>
	[Serializable]
	public class RowLayoutColumnInfo : SubObjectBase, ISerializable
	{
		/// <summary>
		/// An origin of -1 means none is set, and ShouldSerialize counts any origin of 0 or more as
		/// a change; spans start at 2.
		/// </summary>
		private int originX = -1;
		private int originY = -1;
		private int spanX = 2;
		private int spanY = 2;
		private float weightX;
		private float weightY;
		private Size preferredCellSize = Size.Empty;
		private Size preferredLabelSize = Size.Empty;
		private UltraGridGroup parentGroup;

		internal RowLayoutColumnInfo( )
		{
		}

		protected RowLayoutColumnInfo( SerializationInfo info, StreamingContext context )
		{
			// Entries are matched by name, so their order doesn't matter; an unknown name is
			// skipped, and a missing one leaves its field at the initializer.
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "OriginX":
						this.originX = (int)Utils.DeserializeProperty( entry, typeof( int ), this.originX );
						break;
					case "OriginY":
						this.originY = (int)Utils.DeserializeProperty( entry, typeof( int ), this.originY );
						break;
					case "SpanX":
						this.spanX = (int)Utils.DeserializeProperty( entry, typeof( int ), this.spanX );
						break;
					case "SpanY":
						this.spanY = (int)Utils.DeserializeProperty( entry, typeof( int ), this.spanY );
						break;
					case "WeightX":
						this.weightX = (float)Utils.DeserializeProperty( entry, typeof( float ), this.weightX );
						break;
					case "WeightY":
						this.weightY = (float)Utils.DeserializeProperty( entry, typeof( float ), this.weightY );
						break;
					case "PreferredCellSize":
						// Sizes are cast straight from the entry's value, not passed through
						// Utils.DeserializeProperty with a fallback like the numbers above.
						this.preferredCellSize = (Size)entry.Value;
						break;
					case "PreferredLabelSize":
						this.preferredLabelSize = (Size)entry.Value;
						break;
				}
			}
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// All eight values are written each time, defaults included; LabelPosition,
			// ParentGroup and Column are not written.
			Utils.SerializeProperty( info, "OriginX", this.originX );
			Utils.SerializeProperty( info, "OriginY", this.originY );
			Utils.SerializeProperty( info, "SpanX", this.spanX );
			Utils.SerializeProperty( info, "SpanY", this.spanY );
			Utils.SerializeProperty( info, "WeightX", this.weightX );
			Utils.SerializeProperty( info, "WeightY", this.weightY );
			Utils.SerializeProperty( info, "PreferredCellSize", this.preferredCellSize );
			Utils.SerializeProperty( info, "PreferredLabelSize", this.preferredLabelSize );
		}

		internal bool ShouldSerialize( )
		{
			// Each test compares a field to its initializer (-1 origins, span 2, zero weights,
			// empty sizes), so a changed default must change here too; for example, SpanX of 3
			// alone returns true.
			return this.originX >= 0 || this.originY >= 0 || 2 != this.spanX || 2 != this.spanY || 0 != this.weightX || 0 != this.weightY
				|| ! this.preferredCellSize.IsEmpty || ! this.preferredLabelSize.IsEmpty;
		}

		public int OriginX { get { return this.originX; } set { this.originX = value; this.NotifyPropChange( PropertyIds.RowLayoutColumnInfo ); } }

		public int OriginY { get { return this.originY; } set { this.originY = value; this.NotifyPropChange( PropertyIds.RowLayoutColumnInfo ); } }

		public int SpanX { get { return this.spanX; } set { this.spanX = value; this.NotifyPropChange( PropertyIds.RowLayoutColumnInfo ); } }

		public int SpanY { get { return this.spanY; } set { this.spanY = value; this.NotifyPropChange( PropertyIds.RowLayoutColumnInfo ); } }

		public float WeightX { get { return this.weightX; } set { this.weightX = value; this.NotifyPropChange( PropertyIds.RowLayoutColumnInfo ); } }

		public float WeightY { get { return this.weightY; } set { this.weightY = value; this.NotifyPropChange( PropertyIds.RowLayoutColumnInfo ); } }

		/// <summary>
		/// Unlike the values above, setting a preferred size raises no property change.
		/// </summary>
		public Size PreferredCellSize { get { return this.preferredCellSize; } set { this.preferredCellSize = value; } }

		public Size PreferredLabelSize { get { return this.preferredLabelSize; } set { this.preferredLabelSize = value; } }

		public LabelPosition LabelPosition { get; set; }

		/// <summary>Where the label sits: beside the cell, on its left, unless set.</summary>
		internal LabelPosition LabelPositionResolved
		{
			// Default resolves to Left; any other value passes through unchanged.
			get { return LabelPosition.Default == this.LabelPosition ? LabelPosition.Left : this.LabelPosition; }
		}

		/// <summary>The group the column sits in under the group layout.</summary>
		public UltraGridGroup ParentGroup { get { return this.parentGroup; } set { this.parentGroup = value; this.NotifyPropChange( PropertyIds.RowLayoutColumnInfo ); } }

		/// <summary>The header's rectangle the row layout last worked out: none is kept, so a header wraps in its column's width.</summary>
		internal Rectangle CachedItemRectHeader
		{
			get { return Rectangle.Empty; }
		}

		/// <summary>The column the info places.</summary>
		public UltraGridColumn Column { get; internal set; }

		/// <summary>Cells may be sized in both directions until an allow cell sizing setting comes in.</summary>
		internal RowLayoutSizing AllowCellSizingResolved
		{
			get { return RowLayoutSizing.Both; }
		}
	}
}
