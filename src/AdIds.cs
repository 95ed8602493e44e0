/// <summary>
/// The store links the main menu opens; set them to the game's own store pages.
/// </summary>
public static class AdIds {

    public static string AndroidMoreAppsLink = "market://search?q=pub:YourPublisherName";
    public static string AndroidRateUsLink = "market://details?id=com.yourcompany.yourgame";
}
