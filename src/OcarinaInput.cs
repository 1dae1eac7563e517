/// <summary>
/// ST04 オカリナの入力（アイテムのアップ画面）。
/// TenkeySt06 と同じく穴(名前が音の番号)をタップした順に溜めて、そのたびに同じリストを渡す。
/// 間違えた時はステージがそのリストを消す。
/// </summary>
public class OcarinaInput : TenkeySt06
{
	public void Init(OcarinaInputCheck check)
	{
		Init(new St06Check(check));
	}

	/// <summary>
	/// 入力の初期化（アップ画面を開く度）
	/// </summary>
	public void OcarinaInit()
	{
		PushedKeyClear();
	}
}
