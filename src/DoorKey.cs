/*
 * Plays an unlock sound and steps through the keys frames one at a time, 0.5 s apart. When the
 * frames finish, it invokes the callback stored by EventStart.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DoorKey : MonoBehaviour {

    [SerializeField]
    private List<GameObject> keys;

    private System.Action animafinished;

    public void EventStart(System.Action callback) {
        animafinished = callback;
        StartCoroutine(IKeyOpen());
    }

    private IEnumerator IKeyOpen() {
        AudioController.Play("unlock");
        keys[0].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        for (int i = 1; i < keys.Count; i++) {
            keys[i - 1].SetActive(false);
            keys[i].SetActive(true);
            yield return new WaitForSeconds(0.5f);
        }
        // With three frames, the callback fires after 1.5 s plus this one extra frame.
        yield return null;
        animafinished.Invoke();
    }

}
