/// <summary>
/// ST24テンキー。4つのキー（押している間の光りは同じキーの TenkeySt24Btn）。
/// TenkeySt06 と同じくキー(名前が番号)を押した順に溜めて、2つ入った時に渡す。ステージはそのリストを消す。
/// </summary>
public class TenkeySt24 : TenkeySt06
{
	/// <summary>
	/// 1回の入力のキーの数
	/// </summary>
	private const int keycount = 2;

	public void Init(St24Check check)
	{
		// 2つ入ったら答え合わせ
		Init(new St06Check(pushes => { if (pushes.Count == keycount && check != null) check(pushes); }));
	}
}
