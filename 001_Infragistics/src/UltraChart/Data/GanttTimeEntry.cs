using System;
using System.ComponentModel;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Data
{
    
	/// <summary>
	/// One bar on a timeline: a start and end time, an ID, the ID it links from, an owner and a
	/// completion figure. An ID or LinkToID of -1 means none was given.
	/// </summary>
	public class GanttTimeEntry : DataPointBase
	{
		private DateTime _start;
		private DateTime _end;
		private double _percentComplete;

        protected override DataPointBase OnClone()
        {
            // Routes the base clone through the typed Clone so a copy keeps every Gantt field.
            return this.Clone();
        }

        public GanttTimeEntry Clone()
        {
             // Copies the fields to a new entry. PE and DataBound are not copied here, unlike the
             // candle and four-value points.
             return new GanttTimeEntry(this.Start, this.End) {
                 ID = this.ID,
                 LinkToID = this.LinkToID,
                 Owner = this.Owner,
                 PercentComplete = this.PercentComplete,
                 Label = this.Label,
                 Empty = this.Empty
             };
        }
		/// <summary>
		/// Both ends read DateTime.Now separately, so End can come out a few ticks after Start
		/// rather than equal to it.
		/// </summary>
		public GanttTimeEntry( ) : this( System.DateTime.Now, System.DateTime.Now ) { }
		/// <summary>
		/// The defaults here (-1 for ID and link, empty owner, 0 percent) match the DefaultValue
		/// attributes below. Designer serialization relies on that match to skip unchanged values.
		/// </summary>
		public GanttTimeEntry(DateTime startTime, DateTime endTime) : this(startTime, endTime, -1, -1, "",0) { }

		private int _id = -1;
		private int _linkToID = -1;
		private string _owner = "";

		/// <summary>
		/// Nothing checks that End is after Start or that percentComplete falls in any range.
		/// </summary>
		public GanttTimeEntry(DateTime startTime, DateTime endTime, int id, int linkToID, string owner, double percentComplete)
		{
			Start			= startTime;
			End				= endTime;
			ID				= id;
			LinkToID		= linkToID;
			Owner			= owner;
			PercentComplete	= percentComplete;
		}


		/// <summary>
		/// The start date for the GanttEntry.
		/// </summary>
		[LocalizedDescription("SR_20053_39")]
		public DateTime Start
		{
			get
			{
				return _start;
			}
			set
			{
				_start = value;
			}
		}

		/// <summary>
		/// The end date for the GanttEntry.
		/// </summary>
		[LocalizedDescription("SR_20053_40")]
		public DateTime End
		{
			get
			{
				return _end;
			}
			set
			{
				_end = value;
			}
		}

		/// <summary>
		/// Derived from Start and End and never stored, so it is hidden from the designer. It is
		/// negative when End is before Start. For example, Start 10:00 and End 09:30 give
		/// -00:30:00.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeSpan Length
		{
			get
			{
				return End.Subtract(Start);
			}
		}

		/// <summary>
		/// The identifier for the GanttEntry.
		/// </summary>
		[LocalizedDescription("SR_20053_41")]
		[DefaultValue(-1)]
		public int ID
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		/// <summary>
		/// This serves as a "back-pointer" - if it is not blank, it shows the ID of the GanttEntry that this one is "linked" from.
		/// </summary>
		[LocalizedDescription("SR_20053_42")]
		[DefaultValue(-1)]
		public int LinkToID
		{
			get
			{
				return _linkToID;
			}
			set
			{
				_linkToID = value;
			}
		}

		/// <summary>
		/// The percentage of the item that has been completed.
		/// </summary>
		[LocalizedDescription("SR_20053_43")]
		[DefaultValue(0d)]
		public double PercentComplete
		{
			get
			{
				return _percentComplete;
			}
			set
			{
				_percentComplete = value;
			}
		}

		/// <summary>
		/// Identifies the owner of the GanttEntry.
		/// </summary>
		[LocalizedDescription("SR_20053_44")]
		[DefaultValue("")]
		[Localizable(true)]
		[Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [NotifyParentProperty(true)]
		public string Owner
		{
			get
			{
				return _owner;
			}
			set
			{
				_owner = value;
			}
		}
	}
}
