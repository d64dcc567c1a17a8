using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// An accessible object that accessibility clients reach through AccessibleObject, a proxy that runs each call on the thread of GetMarshallingControl.
	/// </summary>
	public class AccessibleObjectWrapper : AccessibleObject
	{
		private MarshallingProxy proxy;

		/// <summary>
		/// The object to hand to accessibility clients for this one.
		/// </summary>
		public AccessibleObject AccessibleObject
		{
			get
			{
				if (this.proxy == null)
					this.proxy = new MarshallingProxy(this);

				return this.proxy;
			}
		}

		/// <summary>
		/// The wrapper behind an accessible object: the object itself if it is one, the wrapper a proxy stands for, else null.
		/// </summary>
		public static AccessibleObjectWrapper FromAccessibleObject(AccessibleObject accessibleObject)
		{
			MarshallingProxy proxy = accessibleObject as MarshallingProxy;

			return proxy != null ? proxy.Wrapper : accessibleObject as AccessibleObjectWrapper;
		}

		/// <summary>
		/// The control on whose thread the calls from clients run; null runs them on the caller's.
		/// </summary>
		protected virtual Control GetMarshallingControl()
		{
			return null;
		}

		/// <summary>This object where the screen point is within its bounds, else null (the base asks an owner control, which a wrapper has none of).</summary>
		public override AccessibleObject HitTest(int x, int y)
		{
			return this.Bounds.Contains(x, y) ? this : null;
		}

		/// <summary>The first or last child; the siblings are the parent's to give.</summary>
		public override AccessibleObject Navigate(AccessibleNavigation navdir)
		{
			int count = this.GetChildCount();

			if (count <= 0)
				return null;

			if (navdir == AccessibleNavigation.FirstChild)
				return this.GetChild(0);

			return navdir == AccessibleNavigation.LastChild ? this.GetChild(count - 1) : null;
		}

		private T Invoke<T>(Func<T> func)
		{
			Control control = this.GetMarshallingControl();

			if (control != null && control.InvokeRequired && !control.IsDisposed)
				return (T)control.Invoke(func);

			return func();
		}

		private static AccessibleObject ToProxy(AccessibleObject accessibleObject)
		{
			AccessibleObjectWrapper wrapper = accessibleObject as AccessibleObjectWrapper;

			return wrapper != null ? wrapper.AccessibleObject : accessibleObject;
		}

		/// <summary>
		/// Hands each call on to the wrapper on the marshalling control's thread, and the wrappers it answers with as their proxies.
		/// </summary>
		private class MarshallingProxy : AccessibleObject
		{
			internal readonly AccessibleObjectWrapper Wrapper;

			internal MarshallingProxy(AccessibleObjectWrapper wrapper)
			{
				this.Wrapper = wrapper;
			}

			public override Rectangle Bounds
			{
				get { return this.Wrapper.Invoke(() => this.Wrapper.Bounds); }
			}

			public override string DefaultAction
			{
				get { return this.Wrapper.Invoke(() => this.Wrapper.DefaultAction); }
			}

			public override string Description
			{
				get { return this.Wrapper.Invoke(() => this.Wrapper.Description); }
			}

			public override string Help
			{
				get { return this.Wrapper.Invoke(() => this.Wrapper.Help); }
			}

			public override string KeyboardShortcut
			{
				get { return this.Wrapper.Invoke(() => this.Wrapper.KeyboardShortcut); }
			}

			public override string Name
			{
				get { return this.Wrapper.Invoke(() => this.Wrapper.Name); }
				set { this.Wrapper.Invoke(() => this.Wrapper.Name = value); }
			}

			public override string Value
			{
				get { return this.Wrapper.Invoke(() => this.Wrapper.Value); }
				set { this.Wrapper.Invoke(() => this.Wrapper.Value = value); }
			}

			public override AccessibleObject Parent
			{
				get { return this.Wrapper.Invoke(() => ToProxy(this.Wrapper.Parent)); }
			}

			public override AccessibleRole Role
			{
				get { return this.Wrapper.Invoke(() => this.Wrapper.Role); }
			}

			public override AccessibleStates State
			{
				get { return this.Wrapper.Invoke(() => this.Wrapper.State); }
			}

			public override void DoDefaultAction()
			{
				this.Wrapper.Invoke(() => { this.Wrapper.DoDefaultAction(); return 0; });
			}

			public override AccessibleObject GetChild(int index)
			{
				return this.Wrapper.Invoke(() => ToProxy(this.Wrapper.GetChild(index)));
			}

			public override int GetChildCount()
			{
				return this.Wrapper.Invoke(() => this.Wrapper.GetChildCount());
			}

			public override AccessibleObject GetFocused()
			{
				return this.Wrapper.Invoke(() => ToProxy(this.Wrapper.GetFocused()));
			}

			public override AccessibleObject GetSelected()
			{
				return this.Wrapper.Invoke(() => ToProxy(this.Wrapper.GetSelected()));
			}

			public override AccessibleObject HitTest(int x, int y)
			{
				return this.Wrapper.Invoke(() => ToProxy(this.Wrapper.HitTest(x, y)));
			}

			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				return this.Wrapper.Invoke(() => ToProxy(this.Wrapper.Navigate(navdir)));
			}

			public override void Select(AccessibleSelection flags)
			{
				this.Wrapper.Invoke(() => { this.Wrapper.Select(flags); return 0; });
			}
		}
	}
}
