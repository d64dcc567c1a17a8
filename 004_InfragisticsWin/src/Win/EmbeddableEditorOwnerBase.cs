using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The side of an editor that holds the values: a control or grid answers for each context (such as a cell) that it hands the editor.
	/// </summary>
	public abstract class EmbeddableEditorOwnerBase
	{
		/// <summary>The value the owner holds for the context.</summary>
		public abstract object GetValue(object ownerContext);

		/// <summary>The type of the values the owner holds for the context.</summary>
		public abstract Type GetDataType(object ownerContext);

		/// <summary>Takes the value an editor commits for the context; false where the owner refuses it.</summary>
		public abstract bool SetValue(object ownerContext, object value);

		/// <summary>Told of a value an editor can't convert for the context, with why; the edit goes on.</summary>
		public virtual void OnInvalidValue(object ownerContext, object invalidValue, string error)
		{
		}

		/// <summary>The control the context is shown on, over which the editor places its edit control.</summary>
		public abstract Control GetControl(object ownerContext);

		public virtual Font GetFont(object ownerContext)
		{
			Control control = this.GetControl(ownerContext);

			return control == null ? Control.DefaultFont : control.Font;
		}

		/// <summary>Returns true, with the character, where the text is shown masked.</summary>
		public virtual bool GetPasswordChar(object ownerContext, out char passwordChar)
		{
			passwordChar = '\0';
			return false;
		}

		public virtual CharacterCasing GetCharacterCasing(object ownerContext)
		{
			return CharacterCasing.Normal;
		}

		/// <summary>The format string and format provider that values are shown with, where the owner has them.</summary>
		public virtual void GetFormatInfo(object ownerContext, out string format, out IFormatProvider formatProvider)
		{
			format = null;
			formatProvider = null;
		}

		/// <summary>The list whose texts are shown for its data values, or null.</summary>
		public virtual IValueList GetValueList(object ownerContext)
		{
			return null;
		}

		/// <summary>The text shown for no value (null or DBNull), or null where the owner has none.</summary>
		public virtual string GetNullText(object ownerContext)
		{
			return null;
		}

		public virtual bool IsReadOnly(object ownerContext)
		{
			return false;
		}

		/// <summary>Fills the properties still requested in flags with the look of the context while it is edited, taking each out as it is set.</summary>
		public virtual void ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags flags)
		{
		}
	}
}
