namespace Infragistics.Win
{
	/// <summary>
	/// An object that supplies the image list its images are taken from.
	/// </summary>
	public interface IImageListProvider
	{
	}
}
