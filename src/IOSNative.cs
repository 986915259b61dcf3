/// <summary>
/// Static entry points for native dialogs, rating prompts, web redirects and dismissing the current
/// alert; every method body is empty, so each call returns without effect.
/// </summary>
public class IOSNative {

	public static void showRateUsPopUP(string title, string message, string rate, string remind, string declined)
    {

	}
		
	
	public static void showDialog(string title, string message, string yes, string no)
    {
	}

	public static void showMessage(string title, string message, string ok)
    {
	}
	
    public static void RedirectToAppStoreRatingPage(string appleId)
    {
	}

	public static void RedirectToWebPage(string urlString)
    {
	}

	public static void DismissCurrentAlert()
    {
	}
}
