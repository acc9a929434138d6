namespace BrivaRex
{
	public class AssetManager
	{
		public AssetManager (string uri)
		{
		}
	}
}
