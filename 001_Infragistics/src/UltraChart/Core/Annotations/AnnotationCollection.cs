#region Using directives
using System;
using System.Collections;
using System.ComponentModel;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Editor;
#endregion  //Using directives

namespace Infragistics.UltraChart.Core.Annotations
{
	/// <summary>
	/// A collection of IAnnotation interface objects.
	/// </summary>
	/// 
    [ListBindable(false)]
	public class AnnotationCollection : CollectionBase, IChartCollection
	{
		/// <summary>
		/// Passed to every Annotation added, inserted or set, so each one can invalidate the chart.
		/// </summary>
		private IChartComponent _component = null;

		#region Constructor
		/// <summary>
		/// Creates a new AnnotationCollection
		/// </summary>
		/// <param name="component"></param>
		public AnnotationCollection( IChartComponent component ) : base()
		{
			this.Component	= component;
		}
		#endregion  //Constructor


		IChartComponent IProvideChartComponent.ChartComponent
		{
			get
			{
				return this.Component;
			}
			set
			{			
				this.Component = value;
			}
		}
		
		/// <summary>
		/// Returns/Sets the inner component being utilized
		/// </summary>
		internal IChartComponent Component
		{
			get
			{
				return this._component;
			}
			set
			{
				this._component = value;
			}
		}
		#region Indexer
		/// <summary>
		/// Gets or sets the annotations in a collection.
		/// </summary>
		public IAnnotation this[int index] 
		{
			get
			{
				return (IAnnotation)List[index];
			}
			set
			{	
				// Items that are not Annotation are stored but get no component.
				this.List[ index ] = value;
				if ( value is Annotation )
				{
					((Annotation)value).SetComponent( this.Component );
				}
			}
		}

		#endregion  //Indexer


		#region Methods


		#region Add
		/// <summary>
		/// Adds an annotation into the collection.
		/// </summary>
		/// <param name="annotation">Annotation to add</param>
		/// <returns>The index at which it is wedged into the list.</returns>
		public	int Add(IAnnotation annotation) 
		{
			// Stores the item before SetComponent runs, so the returned index is valid even if
			// that call throws.
			int index			= List.Add( annotation );
			if ( annotation is Annotation )
			{
				((Annotation)annotation).SetComponent( this.Component );
			}
			if ( this.Component != null )
			{
				this.Component.Invalidate( CacheLevel.LayerLevelCache );
			}
			return index;
		}
		#endregion //Add
		
		#region Remove
		/// <summary>
		/// Removes an annotation from the collection 
		/// </summary>
		/// <param name="annotation">Annotation to remove</param>
		public      void Remove(IAnnotation annotation) 
		{
			// Invalidates even when the item was not in the list.
			List.Remove( annotation );
			if ( this.Component != null )
			{
				this.Component.Invalidate( CacheLevel.LayerLevelCache );
			}
		}
		#endregion //Remove

		/// <summary>
		/// Removes an item at a particular index.
		/// </summary>
		/// <param name="index">Index at which to remove.</param>
		public new	void RemoveAt(int index)
		{
			base.RemoveAt( index );
			if ( this.Component != null )
			{
				this.Component.Invalidate( CacheLevel.LayerLevelCache );
			}
		}

		/// <summary>
		/// Inserts an item at a particular index.
		/// </summary>
		/// <param name="index">Index at which to insert.</param>
		public void		 Insert(int index, IAnnotation annotation)
		{
			List.Insert( index, annotation );
			if ( annotation is Annotation )
			{
				((Annotation)annotation).SetComponent( this.Component );
			}
			if ( this.Component != null )
			{
				this.Component.Invalidate( CacheLevel.LayerLevelCache );
			}
		}

		#region Clone
		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Clones an annotation collection.
		/// </summary>
		/// <returns></returns>
		public AnnotationCollection Clone()
		{
			// The copy shares the same component. Annotation items are deep cloned through Clone;
			// other IAnnotation items are shared by reference.
			AnnotationCollection coll = new AnnotationCollection(	this.Component );

			foreach (IAnnotation annot in this)
			{
				Annotation annotation = annot as Annotation;
				if ( annotation != null )
				{
					coll.Add( annotation.Clone() );
				}
				else
				{
					coll.Add( annot );
				}
			}

			return coll;
		}
		#endregion //Clone

		#endregion //Methods
	}
}
