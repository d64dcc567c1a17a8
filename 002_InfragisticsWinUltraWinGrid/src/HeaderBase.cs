using System;
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Base of column, group and band headers: caption, visibility, sort indicator.</summary>
	[Serializable]
	public abstract class HeaderBase : SubObjectBase, ISerializable, Infragistics.Win.Layout.ILayoutChildItem, Infragistics.Win.Layout.IGridBagConstraint
	{
		private string caption;
		private bool hidden;
		private FixedHeaderIndicator fixedHeaderIndicator = FixedHeaderIndicator.Default;
		private bool isFixed;
		private bool fixOnRight;
		private AppearanceHolder appearanceHolder;

		protected HeaderBase( )
		{
		}

		protected HeaderBase( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Caption":
						this.caption = (string)entry.Value;
						break;
					case "Hidden":
						this.hidden = (bool)Utils.DeserializeProperty( entry, typeof( bool ), false );
						break;
					case "FixedHeaderIndicator":
						this.fixedHeaderIndicator = (FixedHeaderIndicator)Utils.DeserializeProperty( entry, typeof( FixedHeaderIndicator ), this.fixedHeaderIndicator );
						break;
					case "Fixed":
						this.isFixed = (bool)Utils.DeserializeProperty( entry, typeof( bool ), false );
						break;
					case "FixOnRight":
						this.fixOnRight = (bool)Utils.DeserializeProperty( entry, typeof( bool ), false );
						break;
					case "Appearance":
						this.AppearanceHolder.Appearance = (Appearance)entry.Value;
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( null != this.caption )
				Utils.SerializeProperty( info, "Caption", this.caption );

			if ( this.hidden )
				Utils.SerializeProperty( info, "Hidden", this.hidden );

			if ( FixedHeaderIndicator.Default != this.fixedHeaderIndicator )
				Utils.SerializeProperty( info, "FixedHeaderIndicator", this.fixedHeaderIndicator );

			if ( this.isFixed )
				Utils.SerializeProperty( info, "Fixed", this.isFixed );

			if ( this.fixOnRight )
				Utils.SerializeProperty( info, "FixOnRight", this.fixOnRight );

			if ( null != this.appearanceHolder && this.appearanceHolder.HasAppearance )
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder.RootAppearance );

			this.SerializeTag( info );
		}

		/// <summary>Takes the source header's settings, with a copy of its appearance.</summary>
		internal void InitializeFrom( HeaderBase source )
		{
			this.caption = source.caption;
			this.hidden = source.hidden;
			this.fixedHeaderIndicator = source.fixedHeaderIndicator;
			this.isFixed = source.isFixed;
			this.fixOnRight = source.fixOnRight;
			this.Appearance = (Appearance)Utils.Clone( null == source.appearanceHolder ? null : source.appearanceHolder.RootAppearance );
		}

		/// <summary>The band the header belongs to.</summary>
		public abstract UltraGridBand Band { get; }

		/// <summary>The column of a column header; null for other headers.</summary>
		public virtual UltraGridColumn Column
		{
			get { return null; }
		}

		/// <summary>The caption shown when none is set.</summary>
		protected abstract string DefaultCaption { get; }

		/// <summary>The text the header shows.</summary>
		public string Caption
		{
			get { return this.caption ?? this.DefaultCaption; }
			set
			{
				if ( this.caption != value )
				{
					this.caption = value;
					this.NotifyPropChange( PropertyIds.Caption );
				}
			}
		}

		public bool Hidden
		{
			get { return this.hidden; }
			set
			{
				if ( this.hidden != value )
				{
					this.hidden = value;
					this.NotifyPropChange( PropertyIds.Hidden );
				}
			}
		}

		public virtual bool HiddenResolved
		{
			get { return this.hidden || ( null != this.Band && this.Band.HiddenResolved ); }
		}

		internal FixedHeaderIndicator FixedHeaderIndicatorResolved
		{
			get
			{
				if ( FixedHeaderIndicator.Default != this.fixedHeaderIndicator )
					return this.fixedHeaderIndicator;

				return null == this.Band ? FixedHeaderIndicator.None : this.Band.Override.FixedHeaderIndicatorResolved( this.Band );
			}
		}

		/// <summary>The sort direction the header shows.</summary>
		public virtual SortIndicator SortIndicator
		{
			get { return SortIndicator.None; }
		}

		internal TextOrientationInfo TextOrientationResolved
		{
			get { return TextOrientationInfo.Horizontal; }
		}

		/// <summary>True for the first header that shows in its band.</summary>
		public abstract bool FirstItem { get; }

		/// <summary>The height of the header's caption with its borders (and a column's with the band's check boxes above or below captions); 0 outside a band.</summary>
		public int Height
		{
			get
			{
				if ( null == this.Band )
					return 0;

				AppearanceData appData = new AppearanceData( );
				this.ResolveAppearance( ref appData );
				int checkBoxHeight = null != this.Column && this.Band.ContainsColumnWithVisibleHeaderCheckBoxOnTopOrBottom ? this.Band.GetHeaderCheckBoxSize( GlyphType.None, null ).Height : 0;
				return this.Band.Layout.CalculateFontSize( ref appData, this.Caption, this.TextOrientationResolved ).Height + 2 * this.Band.HeaderBorderThickness + checkBoxHeight;
			}
		}

		/// <summary>The width of the row selectors, which the first header spans (not in cards or row layout).</summary>
		internal int RowSelectorExtent
		{
			get { return this.FirstItem && !this.Band.CardView && !this.Band.UseRowLayoutResolved ? this.Band.RowSelectorExtent : 0; }
		}

		/// <summary>The header's look: the override's ActiveCellColumnHeaderAppearance on the active cell's column, the header's Appearance, the override's HeaderAppearance, then the layout's.</summary>
		internal void ResolveAppearance( ref AppearanceData appData, AppearancePropFlags flags )
		{
			UltraGridBand band = this.Band;
			UltraGridCell activeCell = null == band || null == band.Layout.Grid ? null : band.Layout.Grid.ActiveCell;

			if ( null != activeCell && null != this.Column && activeCell.Column == this.Column )
				UltraGridOverride.ResolveAppearance( band, PropertyIds.ActiveCellColumnHeaderAppearance, ref appData, ref flags );

			if ( null != this.appearanceHolder && this.appearanceHolder.HasAppearance )
				this.appearanceHolder.RootAppearance.MergeData( ref appData, ref flags );

			if ( null == band )
				return;

			UltraGridOverride.ResolveAppearance( band, PropertyIds.HeaderAppearance, ref appData, ref flags );
			band.Layout.ResolveAppearance( ref appData, ref flags, false );
		}

		/// <summary>The header's look, over the override's HeaderAppearance.</summary>
		public Appearance Appearance
		{
			get { return this.AppearanceHolder.Appearance; }
			set
			{
				this.AppearanceHolder.Appearance = value;
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		private AppearanceHolder AppearanceHolder
		{
			get { return this.appearanceHolder ?? ( this.appearanceHolder = new AppearanceHolder( ( sender, e ) => this.NotifyPropChange( PropertyIds.Appearance, e.ChangeInfo ) ) ); }
		}

		/// <summary>The header's font and image with its side.</summary>
		internal void ResolveAppearance( ref AppearanceData appData )
		{
			this.ResolveAppearance( ref appData, AppearancePropFlags.FontRender | AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign );
		}

		internal bool AllowSwapping
		{
			get { return null != this.Band && AllowColSwapping.NotAllowed != this.Band.Override.AllowColSwappingResolved( this.Band ); }
		}

		internal virtual bool HasFilterIcons
		{
			get { return false; }
		}

		internal virtual bool AllowRowSummaries
		{
			get { return false; }
		}

		/// <summary>True where the override's AllowHeaderEdit lets a click edit the caption in place.</summary>
		internal bool CanEnterEditMode
		{
			get { return null != this.Band && DefaultableBoolean.True == this.Band.Override.AllowHeaderEditResolved( this.Band ); }
		}

		/// <summary>The text editor of the layout's header captions.</summary>
		internal EmbeddableEditorBase Editor
		{
			get { return null == this.Band ? null : this.Band.Layout.HeaderEditor; }
		}

		/// <summary>Repaints the header wherever it shows.</summary>
		internal void InvalidateItemAllRegions( )
		{
			UltraGridBase grid = null == this.Band || null == this.Band.Layout ? null : this.Band.Layout.Grid;

			if ( null != grid )
				grid.Invalidate( );
		}

		internal bool ShouldSerialize( )
		{
			return null != this.caption || this.hidden || FixedHeaderIndicator.Default != this.fixedHeaderIndicator || this.isFixed || this.fixOnRight
				|| ( null != this.appearanceHolder && this.appearanceHolder.HasAppearance );
		}

		internal void Reset( )
		{
			this.caption = null;
			this.hidden = false;
			this.fixedHeaderIndicator = FixedHeaderIndicator.Default;
			this.NotifyPropChange( PropertyIds.Caption );
		}

		/// <summary>The group of a group header; null for other headers.</summary>
		public virtual UltraGridGroup Group
		{
			get { return null; }
		}

		/// <summary>The header's width.</summary>
		public abstract int Extent { get; }

		/// <summary>Under the layout's UseFixedHeaders, keeps the header's column (or group) in view while the others scroll: at the left, or at the right with FixOnRight.</summary>
		public bool Fixed
		{
			get { return this.isFixed; }
			set
			{
				if ( this.isFixed != value )
				{
					this.isFixed = value;
					this.NotifyPropChange( PropertyIds.Fixed );
				}
			}
		}

		/// <summary>Keeps a fixed header at the right of the region instead of the left.</summary>
		public bool FixOnRight
		{
			get { return this.fixOnRight; }
			set
			{
				if ( this.fixOnRight != value )
				{
					this.fixOnRight = value;
					this.NotifyPropChange( PropertyIds.FixOnRight );
				}
			}
		}

		/// <summary>The header whose Fixed and FixOnRight apply: a column's group header where groups show, else this one.</summary>
		internal virtual HeaderBase FixingHeader
		{
			get { return this; }
		}

		internal bool FixOnRightResolved
		{
			get { return this.FixingHeader.fixOnRight; }
		}

		/// <summary>Where the header stays under fixed headers; None where it scrolls.</summary>
		internal FixedState FixedState
		{
			get { return null == this.Band || ! this.Band.IsHeaderFixed( null, this ) ? FixedState.None : this.FixOnRightResolved ? FixedState.Right : FixedState.Left; }
		}

		/// <summary>How the header may be used; a column header follows its column's cell activation.</summary>
		internal virtual Activation ActivationResolvedInternal
		{
			get { return Activation.AllowEdit; }
		}

		/// <summary>The header's left in the grid's client area, less its row selector where it has one and that is asked for.</summary>
		internal int GetOnScreenOrigin( ColScrollRegion csr, bool includeRowSelector )
		{
			int x = csr.Origin - csr.Position + this.Band.GetOrigin( BandOrigin.RowCellArea ) + this.Band.GetFixedHeaders_OriginDelta( csr ) - this.Band.GetFixedHeaders_HeaderDelta( csr, this );

			foreach ( HeaderBase header in this.Band.OrderedHeaders )
			{
				if ( header == this )
					break;

				x += header.Extent;
			}

			return includeRowSelector ? x - this.RowSelectorExtent : x;
		}

		Size Infragistics.Win.Layout.ILayoutItem.PreferredSize
		{
			get { return new Size( this.Extent, this.Height ); }
		}

		Size Infragistics.Win.Layout.ILayoutItem.MinimumSize
		{
			get { return new Size( 0, this.Height ); }
		}

		bool Infragistics.Win.Layout.ILayoutItem.IsVisible
		{
			get { return !this.HiddenResolved; }
		}

		/// <summary>In row layout a header sits where its column (or group) sits, inside the header of the column's group.</summary>
		private Infragistics.Win.Layout.IGridBagConstraint Constraint
		{
			get { return (Infragistics.Win.Layout.IGridBagConstraint)this.Column ?? this.Group; }
		}

		Infragistics.Win.Layout.ILayoutGroup Infragistics.Win.Layout.ILayoutChildItem.ParentGroup
		{
			get { return null == this.Column || null == this.Column.GroupResolved ? null : this.Column.GroupResolved.Header; }
		}

		int Infragistics.Win.Layout.IGridBagConstraint.OriginX { get { return this.Constraint.OriginX; } }

		int Infragistics.Win.Layout.IGridBagConstraint.OriginY { get { return this.Constraint.OriginY; } }

		int Infragistics.Win.Layout.IGridBagConstraint.SpanX { get { return this.Constraint.SpanX; } }

		int Infragistics.Win.Layout.IGridBagConstraint.SpanY { get { return this.Constraint.SpanY; } }

		float Infragistics.Win.Layout.IGridBagConstraint.WeightX { get { return this.Constraint.WeightX; } }

		float Infragistics.Win.Layout.IGridBagConstraint.WeightY { get { return this.Constraint.WeightY; } }

		public override string ToString( )
		{
			return this.Caption;
		}
	}
}
