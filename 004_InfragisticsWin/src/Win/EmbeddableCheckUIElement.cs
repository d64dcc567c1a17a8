using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Shows an owner's boolean value as a check box, which commits the toggled value to the owner when clicked; no value shows indeterminate.
	/// </summary>
	public class EmbeddableCheckUIElement : UIElement
	{
		private readonly EmbeddableEditorOwnerBase owner;
		private readonly object ownerContext;

		public EmbeddableCheckUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext)
			: base(parent)
		{
			this.owner = owner;
			this.ownerContext = ownerContext;
			this.PrimaryContext = ownerContext;
		}

		protected override void PositionChildElements()
		{
			OwnerCheckBoxUIElement checkBox = (OwnerCheckBoxUIElement)UIElement.ExtractExistingElement(this.ChildElements, typeof(OwnerCheckBoxUIElement), true)
				?? new OwnerCheckBoxUIElement(this);

			this.ChildElements.Clear();
			checkBox.Rect = this.RectInsideBorders;
			this.ChildElements.Add(checkBox);
		}

		/// <summary>
		/// The check box, whose state is the owner's value.
		/// </summary>
		private class OwnerCheckBoxUIElement : CheckBoxUIElement
		{
			public OwnerCheckBoxUIElement(EmbeddableCheckUIElement parent)
				: base(parent)
			{
			}

			private EmbeddableCheckUIElement CheckElement
			{
				get { return (EmbeddableCheckUIElement)this.Parent; }
			}

			public override CheckState CheckState
			{
				get
				{
					object value = this.CheckElement.owner.GetValue(this.CheckElement.ownerContext);

					if (value == null || value is DBNull)
						return CheckState.Indeterminate;

					return Convert.ToBoolean(value) ? CheckState.Checked : CheckState.Unchecked;
				}
				set
				{
					EmbeddableCheckUIElement element = this.CheckElement;

					if (!element.owner.IsReadOnly(element.ownerContext) && element.owner.SetValue(element.ownerContext, value == CheckState.Checked))
						this.Invalidate();
				}
			}
		}
	}
}
