/// <summary>
/// Set while a full-screen ad is showing.
/// </summary>
public static class AppController
{
    public static bool adShowing;
}
