/*
 * While the bag is held, from OnBag until ReleaseBag, Update raises oil by 0.01 per frame with z
 * forced to 0; at y 14.46 or more oilok is set, which stops all further movement and sends
 * OilAfter.
 */
using UnityEngine;

/// <summary>
/// ST17γ油を入れます
/// </summary>
public class OilIn : MonoBehaviour
{
    [SerializeField]
	private GameObject oil;
	bool istap;
	bool oilok;

	void Update () 
	{
		if(istap && !oilok)
		{
			Vector3 pos = oil.transform.position;
			pos.y += 0.01f;
			pos.z = 0f;
			oil.transform.position = pos;
			Debug.Log(oil.transform.position.y);
			if(oil.transform.position.y >= 14.46f)
			{
				oilok = true;
				Singleton<BaseGameManager>.Instance.SendMessage("OilAfter");
			}
		}
	}

    public void OnBag()
    {
			istap = true;
    }
	public void ReleaseBag()
	{
		istap = false;
	}
}
