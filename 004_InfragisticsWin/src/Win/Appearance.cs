using System;
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>A look set on an object of a control: colours, font, images and alignments; tells its owners of each change.</summary>
	[Serializable]
	public class Appearance : KeyedSubObjectBase, ISerializable
	{
		private AppearanceData data;

		public Appearance()
		{
		}

		protected Appearance(SerializationInfo info, StreamingContext context)
		{
			this.Key = info.GetString("Key");
			this.data = (AppearanceData)info.GetValue("Data", typeof(AppearanceData));
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Key", this.Key);
			info.AddValue("Data", this.data);
		}

		/// <summary>The colour behind the element's content.</summary>
		public Color BackColor
		{
			get { return this.data.BackColor; }
			set
			{
				this.data.BackColor = value;
				this.NotifyPropChange(AppearancePropIds.BackColor);
			}
		}

		/// <summary>The colour the back colour fades to, top to bottom.</summary>
		public Color BackColor2
		{
			get { return this.data.BackColor2; }
			set
			{
				this.data.BackColor2 = value;
				this.NotifyPropChange(AppearancePropIds.BackColor2);
			}
		}

		/// <summary>The colour of the element's text.</summary>
		public Color ForeColor
		{
			get { return this.data.ForeColor; }
			set
			{
				this.data.ForeColor = value;
				this.NotifyPropChange(AppearancePropIds.ForeColor);
			}
		}

		/// <summary>The colour of the element's border.</summary>
		public Color BorderColor
		{
			get { return this.data.BorderColor; }
			set
			{
				this.data.BorderColor = value;
				this.NotifyPropChange(AppearancePropIds.BorderColor);
			}
		}

		/// <summary>An Image, or the index or key of an image in the control's image list.</summary>
		public object Image
		{
			get { return this.data.Image; }
			set
			{
				this.data.Image = value;
				this.NotifyPropChange(AppearancePropIds.Image);
			}
		}

		/// <summary>An image stretched over the element's background.</summary>
		public Image ImageBackground
		{
			get { return this.data.ImageBackground; }
			set
			{
				this.data.ImageBackground = value;
				this.NotifyPropChange(AppearancePropIds.ImageBackground);
			}
		}

		/// <summary>Where the image sits across the element.</summary>
		public HAlign ImageHAlign
		{
			get { return this.data.ImageHAlign; }
			set
			{
				this.data.ImageHAlign = value;
				this.NotifyPropChange(AppearancePropIds.ImageHAlign);
			}
		}

		/// <summary>Where the image sits down the element.</summary>
		public VAlign ImageVAlign
		{
			get { return this.data.ImageVAlign; }
			set
			{
				this.data.ImageVAlign = value;
				this.NotifyPropChange(AppearancePropIds.ImageVAlign);
			}
		}

		/// <summary>Where the text sits across the element.</summary>
		public HAlign TextHAlign
		{
			get { return this.data.TextHAlign; }
			set
			{
				this.data.TextHAlign = value;
				this.NotifyPropChange(AppearancePropIds.TextHAlign);
			}
		}

		/// <summary>Where the text sits down the element.</summary>
		public VAlign TextVAlign
		{
			get { return this.data.TextVAlign; }
			set
			{
				this.data.TextVAlign = value;
				this.NotifyPropChange(AppearancePropIds.TextVAlign);
			}
		}

		/// <summary>The font settings; assign a whole FontData to change them.</summary>
		public FontData FontData
		{
			get { return this.data.FontData; }
			set
			{
				this.data.FontData = value;
				this.NotifyPropChange(AppearancePropIds.FontData);
			}
		}

		/// <summary>Copies into appData each property still requested in flags that this appearance sets and appData lacks, taking it out of flags.</summary>
		public void MergeData(ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			AppearanceData.Merge(ref appData, ref this.data, ref flags);
		}
	}
}
