using System.Collections.Generic;
using System.Drawing.Design;
using System.Reflection;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Picks CalcSettings.PropertyName from the properties of the settings' control.
	/// </summary>
	public class CalcSettingsPropertyNameUITypeEditor : UITypeEditor
	{
		/// <summary>
		/// The names of the control's public properties that can be read and written; empty without a control.
		/// </summary>
		public static List<string> GetCommonPropertyList(CalcSettings settings)
		{
			List<string> names = new List<string>();

			if (settings.Control != null)
			{
				foreach (PropertyInfo property in settings.Control.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
				{
					if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
						names.Add(property.Name);
				}
			}

			return names;
		}
	}
}
