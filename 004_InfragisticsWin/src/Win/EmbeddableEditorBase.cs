using System;
using System.Drawing;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win
{
	/// <summary>
	/// Base of the editors a control embeds: shows and converts the values an owner holds for each of its contexts, one editor serving many contexts.
	/// </summary>
	public abstract class EmbeddableEditorBase
	{
		#region Private Members

		private int measurementCachingCount;
		private Bitmap measurementBitmap;
		private Graphics measurementGraphics;

		#endregion //Private Members

		#region Properties

		/// <summary>
		/// Takes over the conversions of values, where set.
		/// </summary>
		public IEditorDataFilter DataFilter { get; set; }

		/// <summary>
		/// The control type the editor's UI Automation element reports.
		/// </summary>
		internal abstract ControlType AutomationControlType { get; }

		#endregion //Properties

		#region Abstract Methods

		public abstract bool CanEditType(Type type);

		/// <summary>
		/// The size the context's value needs: all of it with fullSize, else one line; border adds the border; maxWidth and maxHeight limit it where above 0.
		/// </summary>
		public abstract Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool fullSize, bool border, int maxWidth, int maxHeight);

		/// <summary>
		/// The element that shows the context's value inside parent, reusing previousElement where it is of the editor's kind; the caller adds and places it.
		/// </summary>
		public abstract UIElement GetEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, UIElement previousElement);

		#endregion //Abstract Methods

		#region Edit Mode

		public virtual bool IsInEditMode
		{
			get { return false; }
		}

		/// <summary>
		/// Starts editing the context's value over rect, in the coordinates of the owner's control; false where the editor can't.
		/// </summary>
		public virtual bool EnterEditMode(EmbeddableEditorOwnerBase owner, object ownerContext, Rectangle rect)
		{
			return false;
		}

		/// <summary>
		/// Ends editing; with applyChanges the edited value goes to the owner first. False where the editor stays in edit mode.
		/// </summary>
		public virtual bool ExitEditMode(bool applyChanges)
		{
			return true;
		}

		#endregion //Edit Mode

		#region Size

		public Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool fullSize, bool border)
		{
			return this.GetSize(owner, ownerContext, valueOnly, fullSize, border, 0, 0);
		}

		/// <summary>
		/// Keeps one measuring Graphics until the matching EndGdiTextMeasurementCaching, for many measurements in a row.
		/// </summary>
		public void BeginGdiTextMeasurementCaching()
		{
			this.measurementCachingCount++;
		}

		public void EndGdiTextMeasurementCaching()
		{
			if (this.measurementCachingCount > 0 && --this.measurementCachingCount == 0)
				this.ReleaseMeasurementGraphics();
		}

		/// <summary>
		/// Measures text with the font as GDI draws it in a control, within maxWidth where above 0.
		/// </summary>
		protected Size MeasureText(string text, Font font, int maxWidth, bool singleLine)
		{
			TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.TextBoxControl
				| (singleLine ? TextFormatFlags.SingleLine : TextFormatFlags.WordBreak);
			Size proposedSize = new Size(maxWidth > 0 ? maxWidth : int.MaxValue, int.MaxValue);

			if (this.measurementGraphics == null)
			{
				this.measurementBitmap = new Bitmap(1, 1);
				this.measurementGraphics = Graphics.FromImage(this.measurementBitmap);
			}

			try
			{
				return TextRenderer.MeasureText(this.measurementGraphics, string.IsNullOrEmpty(text) ? " " : text, font, proposedSize, flags);
			}
			finally
			{
				if (this.measurementCachingCount == 0)
					this.ReleaseMeasurementGraphics();
			}
		}

		private void ReleaseMeasurementGraphics()
		{
			if (this.measurementGraphics != null)
			{
				this.measurementGraphics.Dispose();
				this.measurementBitmap.Dispose();
				this.measurementGraphics = null;
				this.measurementBitmap = null;
			}
		}

		#endregion //Size

		#region Conversions

		/// <summary>
		/// Whether values compare as they are rather than by the text shown, which differs where a value list shows its own texts.
		/// </summary>
		public bool ComparesByValue(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return owner == null || owner.GetValueList(ownerContext) == null;
		}

		/// <summary>
		/// The text shown for a value: the value list's text where it has one, else the value formatted as the owner says; the owner's null text for no value.
		/// </summary>
		public virtual string DataValueToText(object value, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			if (value == null || value is DBNull)
				return owner == null ? null : owner.GetNullText(ownerContext);

			int index;
			IValueList valueList = owner == null ? null : owner.GetValueList(ownerContext);
			string text = valueList == null ? null : valueList.GetText(value, out index);

			if (text != null)
				return text;

			string format = null;
			IFormatProvider formatProvider = null;

			if (owner != null)
				owner.GetFormatInfo(ownerContext, out format, out formatProvider);

			IFormattable formattable = value as IFormattable;

			return formattable != null ? formattable.ToString(format, formatProvider) : Convert.ToString(value, formatProvider);
		}

		/// <summary>
		/// The text shown for the context's value, masked with the password character or else in the owner's casing.
		/// </summary>
		internal string GetDisplayText(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			object value = this.GetDataFilteredDestinationValue(owner.GetValue(ownerContext), ConversionDirection.OwnerToEditor, owner, ownerContext);
			string text = this.GetDataFilteredDestinationValue(value, ConversionDirection.EditorToDisplay, owner, ownerContext) as string ?? string.Empty;

			if (!EditorWithText.ApplyPasswordChar(owner, ownerContext, ref text))
				EditorWithText.ApplyCharacterCasing(owner, ownerContext, ref text);

			return text;
		}

		/// <summary>
		/// Converts text shown to the value it stands for; false, with the error, where it can't.
		/// </summary>
		protected virtual bool TextToDataValue(string text, EmbeddableEditorOwnerBase owner, object ownerContext, out object value, out string error)
		{
			value = null;
			error = SR.GetString("LE_EmbeddableEditorBase_CannotConvertText", text);
			return false;
		}

		public object GetDataFilteredDestinationValue(object value, ConversionDirection direction, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			bool convertPerformed;
			string error;
			object destinationValue = this.GetDataFilteredDestinationValue(value, direction, out convertPerformed, owner, ownerContext, out error);

			return convertPerformed ? destinationValue : value;
		}

		public object GetDataFilteredDestinationValue(object value, ConversionDirection direction, out bool convertPerformed, EmbeddableEditorOwnerBase owner, object ownerContext, out string error)
		{
			bool changed = false;
			error = null;
			convertPerformed = false;

			return this.GetDataFilteredDestinationValue(value, direction, ref changed, owner, ownerContext, ref error, true, false, ref convertPerformed);
		}

		/// <summary>
		/// Converts value in the direction: through the data filter unless skipDataFilter, then, with defaultConversion, as the editor does.
		/// changed tells whether the result differs from value, converted whether a conversion took place; error tells why one failed.
		/// </summary>
		public object GetDataFilteredDestinationValue(object value, ConversionDirection direction, ref bool changed, EmbeddableEditorOwnerBase owner, object ownerContext,
			ref string error, bool defaultConversion, bool skipDataFilter, ref bool converted)
		{
			object destinationValue = value;
			converted = false;

			if (!skipDataFilter && this.DataFilter != null && this.DataFilter.Convert(direction, ref destinationValue, owner, ownerContext))
				converted = true;
			else if (defaultConversion)
				converted = this.ConvertValue(value, direction, owner, ownerContext, out destinationValue, out error);
			else
				return value;

			if (!converted)
				return null;

			changed = !object.Equals(destinationValue, value);
			return destinationValue;
		}

		private bool ConvertValue(object value, ConversionDirection direction, EmbeddableEditorOwnerBase owner, object ownerContext, out object destinationValue, out string error)
		{
			error = null;
			destinationValue = value;

			switch (direction)
			{
				case ConversionDirection.EditorToDisplay:
					destinationValue = this.DataValueToText(value, owner, ownerContext);
					return true;
				case ConversionDirection.DisplayToEditor:
					return this.TextToDataValue(value as string ?? Convert.ToString(value), owner, ownerContext, out destinationValue, out error);
			}

			// The editor holds its owner's values as they are.
			return true;
		}

		#endregion //Conversions

		#region UI Automation

		/// <summary>
		/// Creates the UI Automation element of the editor for the context that contextProvider gives, under parent.
		/// </summary>
		public virtual EmbeddableEditorUIAProviderStub CreateUIAutomationProvider(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub root, EmbeddableEditorOwnerBase owner, IProvideEditorContext contextProvider)
		{
			return new EmbeddableEditorUIAProviderStub(this, parent, root, owner, contextProvider);
		}

		/// <summary>
		/// The UI Automation element of an editor inside its owner's element; serves the Value pattern where the editor edits text.
		/// </summary>
		public class EmbeddableEditorUIAProviderStub : FragmentUIAProviderStub, IValueProvider
		{
			private readonly FragmentUIAProviderStub parent;
			private readonly FragmentRootUIAProviderStub root;
			private readonly EmbeddableEditorOwnerBase owner;
			private readonly IProvideEditorContext contextProvider;

			public EmbeddableEditorUIAProviderStub(EmbeddableEditorBase editor, FragmentUIAProviderStub parent, FragmentRootUIAProviderStub root, EmbeddableEditorOwnerBase owner, IProvideEditorContext contextProvider)
				: base(editor)
			{
				this.parent = parent;
				this.root = root;
				this.owner = owner;
				this.contextProvider = contextProvider;
			}

			private EmbeddableEditorBase Editor
			{
				get { return (EmbeddableEditorBase)this.Context; }
			}

			private object OwnerContext
			{
				get { return this.contextProvider.GetOwnerContext(); }
			}

			public override ControlType GetControlType()
			{
				return this.Editor.AutomationControlType;
			}

			public override IRawElementProviderFragment GetParent()
			{
				return this.parent.Provider;
			}

			public override IRawElementProviderFragmentRoot GetFragmentRoot()
			{
				return this.root == null ? base.GetFragmentRoot() : (IRawElementProviderFragmentRoot)this.root.Provider;
			}

			/// <summary>
			/// The editor fills its owner's element.
			/// </summary>
			public override Rectangle GetBoundingRectangle()
			{
				return this.parent.GetBoundingRectangle();
			}

			public override bool GetIsPassword()
			{
				char passwordChar;

				return this.owner.GetPasswordChar(this.OwnerContext, out passwordChar) && passwordChar != '\0';
			}

			public override object GetPatternProvider(AutomationPatternIds patternId)
			{
				if (patternId == AutomationPatternIds.ValuePatternId && !this.Editor.CanEditType(typeof(string)))
					return null;

				return base.GetPatternProvider(patternId);
			}

			protected override Control GetMarshallingControl()
			{
				return this.owner.GetControl(this.OwnerContext);
			}

			#region IValueProvider Members

			bool IValueProvider.IsReadOnly
			{
				get { return this.owner.IsReadOnly(this.OwnerContext); }
			}

			string IValueProvider.Value
			{
				get
				{
					return this.Editor.GetDisplayText(this.owner, this.OwnerContext);
				}
			}

			/// <summary>
			/// Converts the text to a value and commits it to the owner.
			/// </summary>
			void IValueProvider.SetValue(string text)
			{
				object ownerContext = this.OwnerContext;

				if (this.owner.IsReadOnly(ownerContext))
					throw new InvalidOperationException(SR.GetString("LE_EmbeddableEditorBase_ReadOnly"));

				string error;
				object value;

				if (!this.Editor.TryConvertTextToOwnerValue(text, this.owner, ownerContext, out value, out error))
					throw new ArgumentException(error, "text");

				if (!this.owner.SetValue(ownerContext, value))
					throw new InvalidOperationException(SR.GetString("LE_EmbeddableEditorBase_ValueRefused"));
			}

			#endregion //IValueProvider Members
		}

		/// <summary>
		/// Converts text shown to the owner's value, as a commit does: display to editor, then editor to owner.
		/// </summary>
		internal bool TryConvertTextToOwnerValue(string text, EmbeddableEditorOwnerBase owner, object ownerContext, out object value, out string error)
		{
			bool performed;

			value = this.GetDataFilteredDestinationValue(text, ConversionDirection.DisplayToEditor, out performed, owner, ownerContext, out error);

			if (performed)
				value = this.GetDataFilteredDestinationValue(value, ConversionDirection.EditorToOwner, out performed, owner, ownerContext, out error);

			return performed;
		}

		#endregion //UI Automation
	}
}
