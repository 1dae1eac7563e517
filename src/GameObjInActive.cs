/*
 * Passes false to SetActive on the given SpriteRenderer whenever Execute is called.
 */
using UnityEngine;

public class GameObjInActive : MonoBehaviour
{
    public void Execute(SpriteRenderer sprite)
    {
        sprite.SetActive(false);
    }
}
