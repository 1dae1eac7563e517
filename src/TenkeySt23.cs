/// <summary>
/// ST23テンキー。3つのキー（名前が番号。押している間の光りは同じオブジェクトの TenkeySt23Btn）。
/// TenkeySt06 と同じく押した順に溜めて、押すたびに全部渡す。3つで間違いならステージがこのリストを消すので、
/// リストはいつも同じ物。
/// </summary>
public class TenkeySt23 : TenkeySt06
{
	public void Init(St23Check check)
	{
		Init(new St06Check(check));
	}
}
