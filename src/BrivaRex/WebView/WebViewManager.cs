namespace BrivaRex.WebView
{
	public class WebViewManager
	{
	}
}
