/*
 * Same key-frame unlock animation, but it first hides the resting defkey object so that only the
 * animated frames show. EventStart stores the callback and starts the coroutine, and the coroutine
 * invokes the callback at the end.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DoorKeySt03 : MonoBehaviour {

    [SerializeField]
    private List<GameObject> keys;
    [SerializeField]
    private GameObject defkey;

    private System.Action animafinished;

    public void EventStart(System.Action callback) {
        animafinished = callback;
        StartCoroutine(IKeyOpen());
    }

    private IEnumerator IKeyOpen() {
        AudioController.Play("unlock");
        defkey.SetActive(false);
        keys[0].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        // Each step hides the previous frame before showing the next, so only one frame is visible
        // at a time and the last one stays on.
        for (int i = 1; i < keys.Count; i++) {
            keys[i - 1].SetActive(false);
            keys[i].SetActive(true);
            yield return new WaitForSeconds(0.5f);
        }
        yield return null;
        animafinished.Invoke();
    }

}
