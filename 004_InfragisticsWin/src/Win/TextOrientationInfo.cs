namespace Infragistics.Win
{
	/// <summary>
	/// The angle, in degrees counter-clockwise, at which text is drawn.
	/// </summary>
	public class TextOrientationInfo
	{
		/// <summary>Text drawn left to right.</summary>
		public static readonly TextOrientationInfo Horizontal = new TextOrientationInfo(0);

		private int degrees;

		public TextOrientationInfo(int degrees)
		{
			this.degrees = ((degrees % 360) + 360) % 360;
		}

		public int Degrees
		{
			get { return this.degrees; }
		}

		public override bool Equals(object obj)
		{
			TextOrientationInfo other = obj as TextOrientationInfo;
			return other != null && other.degrees == this.degrees;
		}

		public override int GetHashCode()
		{
			return this.degrees;
		}
	}
}
