/// <summary>
/// ST05 どくろとへび像の高さ入力（背景オブジェクト）。
/// StatueHigher と同じ入力で、上げた順を St05 のチェックに渡す。
/// </summary>
public class StatueHigherSt05 : StatueHigher
{
	public void Init(StatueHighCheckSt05 check)
	{
		Init(new StatueHighCheck(check));
	}
}
