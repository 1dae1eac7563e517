/// <summary>
/// 部屋名（背景の親タグ・子タグ）の定数
/// The values are the room tags the other stages write as literals.
/// </summary>
public static class Const
{
    // 親タグ
    public const string mainroom01 = "部屋01";
    public const string mainroom02 = "部屋02";
    public const string mainroom03 = "部屋03";
    public const string mainroom04 = "部屋04";
    public const string mainroom05 = "部屋05";

    // 子タグ
    public const string centerroom01 = "中央部屋01";
    public const string centerroom02 = "中央部屋02";
    public const string centerroom03 = "中央部屋03";
    public const string soloroom04 = "単独部屋04";
    public const string soloroom05 = "単独部屋05";
    public const string leftroom01 = "左部屋01";
    public const string rightroom01 = "右部屋01";
    public const string rightroom02 = "右部屋02";
}
