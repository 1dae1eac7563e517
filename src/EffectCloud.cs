/*
 * Moves a sprite leftward across a rectangular range in an endless loop, using a position tween.
 * Init stores the range and callback, adds the tween, places the sprite at a random spot inside
 * the range, then starts it. Each finish notifies the callback, respawns the sprite past the right
 * edge at a random height, and plays again.
 */
using UnityEngine;

public class EffectCloud : GameExtention.BaseObject {

	public delegate void OnTweenFinished(EffectCloud effectcloud);

	private TweenPosition tweener;

	[SerializeField]
	private SpriteRenderer renderer;

	private OnTweenFinished finish;

	private Rect rang;

	private bool isinit;

	public Sprite GetSprite
	{
		get{
			return renderer.sprite;
		}

		set{
			renderer.sprite = value;
		}
	}

	public SpriteRenderer GetRenderer{
		get{
			return renderer;
		}
	}

	public void Init(Transform parent, Rect _range, OnTweenFinished _finish)
	{
		finish = _finish;

		rang = _range;
		
		tweener = gameObject.AddComponent<TweenPosition> ();
		tweener.enabled = false;
		
		Parent = parent;

		ParamsSet ();

		tweener.style = UITweener.Style.Once;
		tweener.SetOnFinished (OnFinished);

		// Set only after the first ParamsSet, so the initial placement stays inside the range.
		isinit = true;
		
		tweener.PlayForward ();
	}

	public void ParamsSet()
	{
		Vector3 pos = LocalPosition;

		if (!isinit) {
			pos.x = Random.Range (rang.xMin + GetRenderer.bounds.size.x / 2, rang.xMax - GetRenderer.bounds.size.x / 2);
			pos.y = Random.Range (rang.yMin, rang.yMax - GetRenderer.bounds.size.y / 2);
		} else {
			pos.x = rang.xMax + GetRenderer.bounds.size.x;
			pos.y = Random.Range (rang.yMin, rang.yMax);
		}

		LocalPosition = pos;
		
		tweener.from.x = LocalPosition.x;
		tweener.from.y = LocalPosition.y;
		tweener.to.x = rang.xMin - GetRenderer.bounds.size.x / 2;
		tweener.to.y = LocalPosition.y;
		
		float min = Mathf.Min(tweener.to.x, tweener.from.x);
		float max = Mathf.Max (tweener.to.x, tweener.from.x);
		// Longer paths and wider sprites get longer durations; e.g. a 4-unit path, width 2 and
		// random factor 15 give 4*15*1.2 = 72.
		float duration = (max - min) * Random.Range (10f, 20f) * (1 + GetRenderer.bounds.size.x / 10);
		
		tweener.duration = Mathf.Abs (duration);
	}
	
	public void OnFinished()
	{
		if (finish != null) {
			finish(this);
		}
		
		// Rewinds the tween so the endpoints and duration from ParamsSet start from the beginning.
		tweener.ResetToBeginning ();
		
		ParamsSet ();
		
		tweener.PlayForward ();
	}
}
