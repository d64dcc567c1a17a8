using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Automation;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Shows a value as text and edits it in a text box placed over the owner's context; a value list's items drop down with Alt+Down or F4.
	/// </summary>
	public class EditorWithText : EmbeddableEditorBase
	{
		#region Private Members

		/// <summary>Space between the text and the edge of its area, on each side.</summary>
		private const int TextPadding = 2;

		private TextBox textBox;
		private EmbeddableEditorOwnerBase editOwner;
		private object editContext;

		#endregion //Private Members

		#region Text

		internal override ControlType AutomationControlType
		{
			get { return ControlType.Edit; }
		}

		/// <summary>
		/// Any type that converts from text.
		/// </summary>
		public override bool CanEditType(Type type)
		{
			type = Nullable.GetUnderlyingType(type) ?? type;

			return type == typeof(string) || type == typeof(object) || TypeDescriptor.GetConverter(type).CanConvertFrom(typeof(string));
		}

		/// <summary>
		/// Masks text with the owner's password character; false where the owner has none.
		/// </summary>
		public static bool ApplyPasswordChar(EmbeddableEditorOwnerBase owner, object ownerContext, ref string text)
		{
			char passwordChar;

			if (text == null || owner == null || !owner.GetPasswordChar(ownerContext, out passwordChar) || passwordChar == '\0')
				return false;

			text = new string(passwordChar, text.Length);
			return true;
		}

		/// <summary>
		/// Puts text in the owner's character casing.
		/// </summary>
		public static void ApplyCharacterCasing(EmbeddableEditorOwnerBase owner, object ownerContext, ref string text)
		{
			if (text == null || owner == null)
				return;

			switch (owner.GetCharacterCasing(ownerContext))
			{
				case CharacterCasing.Upper:
					text = text.ToUpper(CultureInfo.CurrentCulture);
					break;
				case CharacterCasing.Lower:
					text = text.ToLower(CultureInfo.CurrentCulture);
					break;
			}
		}

		public override Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool fullSize, bool border, int maxWidth, int maxHeight)
		{
			int extra = 2 * TextPadding + (border ? 2 : 0);
			Size size = this.MeasureText(this.GetDisplayText(owner, ownerContext), owner.GetFont(ownerContext), maxWidth > 0 ? Math.Max(1, maxWidth - extra) : 0, !fullSize);

			size.Width += extra;
			size.Height += extra;

			if (maxHeight > 0)
				size.Height = Math.Min(size.Height, maxHeight);

			return size;
		}

		public override UIElement GetEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, UIElement previousElement)
		{
			TextUIElement element = previousElement as TextUIElement ?? new TextUIElement(parent, null);

			element.Text = this.GetDisplayText(owner, ownerContext);
			element.Padding = new Size(TextPadding, TextPadding);
			return element;
		}

		/// <summary>
		/// The item of the value list that shows the text, else the text converted to the owner's data type; an empty text is no value.
		/// </summary>
		protected override bool TextToDataValue(string text, EmbeddableEditorOwnerBase owner, object ownerContext, out object value, out string error)
		{
			int index = -1;
			IValueList valueList = owner == null ? null : owner.GetValueList(ownerContext);

			error = null;
			value = valueList == null ? null : valueList.GetValue(text, out index);

			if (index >= 0)
				return true;

			Type dataType = owner == null ? null : owner.GetDataType(ownerContext);

			if (dataType == null || dataType == typeof(string) || dataType == typeof(object))
			{
				value = text;
				return true;
			}

			if (string.IsNullOrEmpty(text))
				return true;

			string format;
			IFormatProvider formatProvider;

			owner.GetFormatInfo(ownerContext, out format, out formatProvider);
			value = ValueConstraint.ValueToDataValue(text, dataType, formatProvider, format);

			if (value != null)
				return true;

			error = SR.GetString("LE_EditorWithText_InvalidText", text, dataType.Name);
			return false;
		}

		#endregion //Text

		#region Edit Mode

		public override bool IsInEditMode
		{
			get { return this.editOwner != null; }
		}

		/// <summary>
		/// Places a text box holding the context's text over rect and gives it the focus; Enter commits, Escape cancels.
		/// </summary>
		public override bool EnterEditMode(EmbeddableEditorOwnerBase owner, object ownerContext, Rectangle rect)
		{
			Control control = owner.GetControl(ownerContext);

			if (this.IsInEditMode || control == null)
				return false;

			if (this.textBox == null)
			{
				this.textBox = new TextBox();
				this.textBox.BorderStyle = BorderStyle.None;
				this.textBox.KeyDown += new KeyEventHandler(this.OnTextBoxKeyDown);
			}

			char passwordChar;
			object value = this.GetDataFilteredDestinationValue(owner.GetValue(ownerContext), ConversionDirection.OwnerToEditor, owner, ownerContext);

			this.textBox.PasswordChar = owner.GetPasswordChar(ownerContext, out passwordChar) ? passwordChar : '\0';
			this.textBox.CharacterCasing = owner.GetCharacterCasing(ownerContext);
			this.textBox.ReadOnly = owner.IsReadOnly(ownerContext);
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.FontData;
			owner.ResolveAppearance(ownerContext, ref appearance, ref flags);
			this.textBox.BackColor = appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) ? appearance.BackColor : SystemColors.Window;
			this.textBox.ForeColor = appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) ? appearance.ForeColor : SystemColors.WindowText;
			this.textBox.Font = appearance.CreateFont(owner.GetFont(ownerContext)) ?? owner.GetFont(ownerContext);
			this.textBox.Text = this.GetDataFilteredDestinationValue(value, ConversionDirection.EditorToDisplay, owner, ownerContext) as string ?? string.Empty;
			this.textBox.Bounds = rect;

			this.editOwner = owner;
			this.editContext = ownerContext;

			control.Controls.Add(this.textBox);
			this.textBox.BringToFront();
			this.textBox.Focus();
			this.textBox.SelectAll();
			return true;
		}

		/// <summary>
		/// Leaves edit mode; with applyChanges the text's value is committed to the owner first, and edit mode stays, the text box taking
		/// the focus, where the text doesn't convert (the owner is told) or the owner refuses the value. The focus the text box had goes
		/// back to the owner's control.
		/// </summary>
		public override bool ExitEditMode(bool applyChanges)
		{
			if (!this.IsInEditMode)
				return true;

			if (applyChanges && !this.textBox.ReadOnly)
			{
				object value;
				string error;

				bool converted = this.TryConvertTextToOwnerValue(this.textBox.Text, this.editOwner, this.editContext, out value, out error);

				if (!converted)
					this.editOwner.OnInvalidValue(this.editContext, this.textBox.Text, error);

				if (!converted || !this.editOwner.SetValue(this.editContext, value))
				{
					this.textBox.Focus();
					return false;
				}
			}

			Control control = this.textBox.Parent;
			bool focused = this.textBox.Focused;

			if (control != null && DropDownManager.GetCurrentDropDownControl(control) == control)
				DropDownManager.CloseDropDown(control);

			this.editOwner = null;
			this.editContext = null;

			if (control != null)
				control.Controls.Remove(this.textBox);

			if (control != null && focused)
				control.Focus();

			return true;
		}

		private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
				this.ExitEditMode(true);
			else if (e.KeyCode == Keys.Escape)
				this.ExitEditMode(false);
			else if (e.KeyCode == Keys.F4 || (e.KeyCode == Keys.Down && e.Alt))
				this.DropDownValueList();
			else
				return;

			e.Handled = true;
			e.SuppressKeyPress = true;
		}

		/// <summary>
		/// Drops down the items of the owner's value list under the text box; picking one puts its text in the box.
		/// </summary>
		private void DropDownValueList()
		{
			ValueList valueList = this.editOwner.GetValueList(this.editContext) as ValueList;

			if (valueList == null || valueList.ValueListItems.Count == 0 || this.textBox.ReadOnly)
				return;

			int index;
			ListBox list = new ListBox();

			list.Font = this.textBox.Font;
			list.BorderStyle = BorderStyle.FixedSingle;

			foreach (ValueListItem item in valueList.ValueListItems)
				list.Items.Add(item);

			valueList.GetValue(this.textBox.Text, out index);
			list.SelectedIndex = index;
			list.Size = new Size(this.textBox.Width, list.ItemHeight * Math.Min(8, list.Items.Count) + 4);

			list.MouseClick += delegate { this.PickValueListItem(list); };
			list.KeyDown += delegate (object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter)
					this.PickValueListItem(list);
			};

			DropDownManager.DropDown(this.textBox.Parent, list, this.textBox.RectangleToScreen(this.textBox.ClientRectangle));
		}

		private void PickValueListItem(ListBox list)
		{
			ValueListItem item = list.SelectedItem as ValueListItem;

			if (item != null)
				this.textBox.Text = item.DisplayText;

			DropDownManager.CloseDropDown(list);
			this.textBox.Focus();
			this.textBox.SelectAll();
		}

		#endregion //Edit Mode
	}
}
