// Stand-in for the publisher's utility package: opens the store page, the publisher's page and a
// feedback mail through Application.OpenURL.
using UnityEngine;

public static class AGameUtils
{
	// Settings: where the three links lead.
	public static string store_page = "https://play.google.com/store/apps/details?id=com.example.parking";
	public static string publisher_page = "https://play.google.com/store/apps/developer?id=Example";
	public static string feedback_mail = "feedback@example.com";

	public static void rateUsLink() { Application.OpenURL(store_page); }

	public static void moreAppsLink() { Application.OpenURL(publisher_page); }

	public static void SendFeedbackMail() { Application.OpenURL("mailto:" + feedback_mail + "?subject=Feedback"); }
}
