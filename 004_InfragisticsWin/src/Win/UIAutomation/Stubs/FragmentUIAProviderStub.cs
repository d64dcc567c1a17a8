using System;
using System.Drawing;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

namespace Infragistics.Win.UIAutomation.Stubs
{
	/// <summary>
	/// Stands for one element of the UI Automation tree: derived classes answer through the virtual methods, and the provider it hands out serves clients from them.
	/// </summary>
	public class FragmentUIAProviderStub
	{
		#region Private Members

		private readonly object context;
		private FragmentProvider provider;
		private string automationId;

		#endregion //Private Members

		#region Constructor

		public FragmentUIAProviderStub(object context)
		{
			this.context = context;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The object this stub stands for.
		/// </summary>
		public object Context
		{
			get { return this.context; }
		}

		/// <summary>
		/// The provider that UI Automation clients use; the same object for the life of the stub.
		/// </summary>
		public IRawElementProviderFragment Provider
		{
			get
			{
				if (this.provider == null)
					this.provider = this.CreateProvider();

				return this.provider;
			}
		}

		public string Name
		{
			get { return this.GetDefaultName(); }
		}

		#endregion //Properties

		#region Virtual Methods

		public virtual IRawElementProviderFragment GetFirstChild()
		{
			return null;
		}

		public virtual IRawElementProviderFragment GetLastChild()
		{
			return null;
		}

		/// <summary>
		/// Returns the child after (forward) or before the child that childStub stands for, or null at either end.
		/// </summary>
		public virtual IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
		{
			return null;
		}

		public virtual IRawElementProviderFragment GetParent()
		{
			return null;
		}

		/// <summary>
		/// The root of the tree, by default the parent's.
		/// </summary>
		public virtual IRawElementProviderFragmentRoot GetFragmentRoot()
		{
			IRawElementProviderFragment parent = this.GetParent();

			return parent == null ? null : parent.FragmentRoot;
		}

		public virtual ControlType GetControlType()
		{
			return ControlType.Custom;
		}

		/// <summary>
		/// The element's bounds in screen coordinates.
		/// </summary>
		public virtual Rectangle GetBoundingRectangle()
		{
			return Rectangle.Empty;
		}

		public virtual bool GetIsPassword()
		{
			return false;
		}

		/// <summary>
		/// Returns the object that serves the pattern: by default this stub, where it implements the pattern's interface.
		/// </summary>
		public virtual object GetPatternProvider(AutomationPatternIds patternId)
		{
			switch (patternId)
			{
				case AutomationPatternIds.ValuePatternId:
					return this as IValueProvider;
				case AutomationPatternIds.ExpandCollapsePatternId:
					return this as IExpandCollapseProvider;
				case AutomationPatternIds.ScrollItemPatternId:
					return this as IScrollItemProvider;
				case AutomationPatternIds.ItemContainerPatternId:
					return this as IItemContainerProvider;
			}

			return null;
		}

		/// <summary>
		/// The automation id: the one CreateAutomationId gave when first asked.
		/// </summary>
		protected virtual string GetAutomationId()
		{
			if (this.automationId == null)
				this.automationId = this.CreateAutomationId() ?? string.Empty;

			return this.automationId;
		}

		protected virtual string CreateAutomationId()
		{
			return string.Empty;
		}

		protected virtual string GetDefaultName()
		{
			return string.Empty;
		}

		protected virtual bool GetIsEnabled()
		{
			return true;
		}

		protected virtual bool GetIsKeyboardFocusable()
		{
			return false;
		}

		/// <summary>
		/// Returns true where it has decided whether the element is off screen; otherwise the bounds decide.
		/// </summary>
		protected virtual bool GetIsOffscreen(out bool isOffScreen)
		{
			isOffScreen = false;
			return false;
		}

		/// <summary>
		/// The control on whose thread the stub is asked, by default the parent's.
		/// </summary>
		protected virtual Control GetMarshallingControl()
		{
			FragmentUIAProviderStub parent = Utilities.GetStub(this.GetParent());

			return parent == null ? null : parent.GetMarshallingControl();
		}

		/// <summary>
		/// Fills in the values of the element's custom properties.
		/// </summary>
		protected virtual void RefreshCustomProperties(CustomProperties customProperties)
		{
		}

		#endregion //Virtual Methods

		#region Provider Support

		internal virtual FragmentProvider CreateProvider()
		{
			return new FragmentProvider(this);
		}

		/// <summary>
		/// Runs func on the marshalling control's thread.
		/// </summary>
		internal T Invoke<T>(Func<T> func)
		{
			Control control = this.GetMarshallingControl();

			if (control != null && control.InvokeRequired)
				return (T)control.Invoke(func);

			return func();
		}

		private IRawElementProviderFragment Navigate(NavigateDirection direction)
		{
			switch (direction)
			{
				case NavigateDirection.Parent:
					return this.GetParent();
				case NavigateDirection.FirstChild:
					return this.GetFirstChild();
				case NavigateDirection.LastChild:
					return this.GetLastChild();
			}

			FragmentUIAProviderStub parent = Utilities.GetStub(this.GetParent());

			return parent == null ? null : parent.NavigateChildren(this, direction == NavigateDirection.NextSibling);
		}

		private object GetPropertyValue(int propertyId)
		{
			switch ((AutomationPropertyIds)propertyId)
			{
				case AutomationPropertyIds.AutomationId:
					return this.GetAutomationId();
				case AutomationPropertyIds.BoundingRectangle:
					return this.GetBoundingRectangle();
				case AutomationPropertyIds.ControlType:
					return this.GetControlType().Id;
				case AutomationPropertyIds.IsEnabled:
					return this.GetIsEnabled();
				case AutomationPropertyIds.IsKeyboardFocusable:
					return this.GetIsKeyboardFocusable();
				case AutomationPropertyIds.IsOffscreen:
					return this.IsOffscreen();
				case AutomationPropertyIds.IsPassword:
					return this.GetIsPassword();
				case AutomationPropertyIds.Name:
					return this.Name;
			}

			string name = CustomProperties.GetPropertyName(propertyId);

			if (name == null)
				return null;

			CustomProperties customProperties = new CustomProperties();
			this.RefreshCustomProperties(customProperties);

			return customProperties[name];
		}

		/// <summary>
		/// Off screen where the stub says so, else where the bounds miss the marshalling control's visible client area.
		/// </summary>
		private bool IsOffscreen()
		{
			bool isOffScreen;

			if (this.GetIsOffscreen(out isOffScreen))
				return isOffScreen;

			Rectangle bounds = this.GetBoundingRectangle();
			Control control = this.GetMarshallingControl();

			if (bounds.IsEmpty || control == null || !control.Visible)
				return true;

			return !control.RectangleToScreen(control.ClientRectangle).IntersectsWith(bounds);
		}

		#endregion //Provider Support

		#region FragmentProvider Class

		/// <summary>
		/// The provider a stub hands out: serves each client request from the stub, on the stub's thread.
		/// </summary>
		internal class FragmentProvider : IRawElementProviderFragment
		{
			internal FragmentProvider(FragmentUIAProviderStub stub)
			{
				this.Stub = stub;
			}

			internal FragmentUIAProviderStub Stub { get; }

			public ProviderOptions ProviderOptions
			{
				get { return ProviderOptions.ServerSideProvider; }
			}

			public IRawElementProviderFragmentRoot FragmentRoot
			{
				get { return this.Stub.Invoke(this.Stub.GetFragmentRoot); }
			}

			public IRawElementProviderFragment Navigate(NavigateDirection direction)
			{
				return this.Stub.Invoke(() => this.Stub.Navigate(direction));
			}

			public object GetPatternProvider(int patternId)
			{
				if (!Enum.IsDefined(typeof(AutomationPatternIds), patternId))
					return null;

				return this.Stub.Invoke(() => this.Stub.GetPatternProvider((AutomationPatternIds)patternId));
			}

			public object GetPropertyValue(int propertyId)
			{
				return this.Stub.Invoke(() => this.Stub.GetPropertyValue(propertyId));
			}
		}

		#endregion //FragmentProvider Class
	}
}
