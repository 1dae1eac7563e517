/// <summary>
/// 定数
/// </summary>
public static class Constans
{
    public const string バンドル名 = "jp.dorlero.pyramid";
    public const string アプリ名 = "Pyramid";
    public const string バンドルバージョン = "1.0.4";
    /// <summary>
    /// Holds the bundle version with its dots removed, so "1.0.4" becomes "104"; the two are kept
    /// in step by hand.
    /// </summary>
    public const string バージョン = "104";
    public const string OS = "android";
    public const string AppBundle = "pyramid";

    //***** http *****
    public const string and_aid = "YOUR_ANDROID_AID";
    public const string ios_aid = "YOUR_IOS_AID";
    //通信URL
    public const string baseurl = "https://game-portal.example/";
    public const string subbaseurl = "http://sub-server.example/pyramid/";

    public const string ActPackageURL = "adview.php";
    public const string TwitterURL = "twitter/str.php";
    public const string LINEURL = "line/str.php";
    public const string ShareURL = "share/str.php";
    /// <summary>
    /// The two init paths differ only in their and/ios part, the same split as the two aid
    /// constants above.
    /// </summary>
    public const string LoadXML_a_URL = "init_and.php";
    public const string LoadXML_i_URL = "init_ios.php";
    public const string RegistryURL = "appli_log.php";
    public const string InstallCheck = "installcheck.php";
    public const string EscapeBannerURL = "escape_webview/escape_banner.php";
    //***** http *****

    public const float FadeInterval = 0.25f;
}
