namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// A 4×4 transform of 3D points (row vectors).
	/// </summary>
	public class Transform3D
	{
		private readonly float[,] matrix = new float[4, 4];

		public Transform3D()
		{
			this.unit();
		}

		/// <summary>Makes the transform the identity.</summary>
		public void unit()
		{
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
					this.matrix[i, j] = i == j ? 1 : 0;
			}
		}

		/// <summary>Follows the transform by a scaling along each axis.</summary>
		public void scale(float x, float y, float z)
		{
			for (int i = 0; i < 4; i++)
			{
				this.matrix[i, 0] *= x;
				this.matrix[i, 1] *= y;
				this.matrix[i, 2] *= z;
			}
		}
	}
}
