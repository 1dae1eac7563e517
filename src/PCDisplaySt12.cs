/*
 * Checks the order in which four folder icons are tapped: each tap swaps a folder for its opened
 * image and records its number, and after four taps the sequence 1,4,3,2 shows the decision
 * display, while any other order locks the toolbar, flashes the error object and restores all
 * folders.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PCDisplaySt12 : MonoBehaviour {
    [SerializeField]
    private GameObject error;
    [SerializeField]
    private GameObject desidedisplay;
    [SerializeField]
    private List<GameObject> folders = new List<GameObject>();
    [SerializeField]
    private List<GameObject> opens = new List<GameObject>();
    /// <summary>
    /// Number of taps recorded in tap, 0 to 4.
    /// </summary>
    private int foldercnt = 0;
    private string[] tap = new string[4];

    //フォルダ01起動
    public void OnFolder01(){
        AudioController.Play("Tenkey");
        folders[0].SetActive(false);
        opens[0].SetActive(true);
        tap[foldercnt] = "1";
        foldercnt++;
        TapCheck();
    }

    //フォルダ02起動
    public void OnFolder02(){
        AudioController.Play("Tenkey");
        folders[1].SetActive(false);
        opens[1].SetActive(true);
        tap[foldercnt] = "2";
        foldercnt++;
        TapCheck();
    }

    //フォルダ03起動
    public void OnFolder03(){
        AudioController.Play("Tenkey");
        folders[2].SetActive(false);
        opens[2].SetActive(true);
        tap[foldercnt] = "3";
        foldercnt++;
        TapCheck();
    }

    //フォルダ04起動
    public void OnFolder04(){
        AudioController.Play("Tenkey");
        folders[3].SetActive(false);
        opens[3].SetActive(true);
        tap[foldercnt] = "4";
        foldercnt++;
        TapCheck();
    }

    void TapCheck(){
        if(foldercnt >= 4){
          // On success nothing is reset, so the folders stay opened.
          if(tap[0] == "1" && tap[1] == "4" && tap[2] == "3" && tap[3] == "2"){
                AudioController.Play("Clear");
                desidedisplay.SetActive(true);     
            }else{
                AudioController.Play("Error");
                // Toolbar events stay locked until IDeference finishes the reset.
                BaseGameManager.Instance.EventLock(UI.ToolBarType.All, true);
				StartCoroutine(IDeference());
            }  
        }
    }

	/// <summary>
	/// Waits 0.5 s, shows the error for 0.5 s, then resets the counter and every folder; opens is
	/// indexed alongside folders, so it needs at least as many entries.
	/// </summary>
	private IEnumerator IDeference(){
		yield return new WaitForSeconds(0.5f);
		error.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		error.SetActive(false);
		foldercnt = 0;
		for(int i = 0; i < folders.Count; i++){
			folders[i].SetActive(true);
			opens[i].SetActive(false);
		}
		BaseGameManager.Instance.EventLock(UI.ToolBarType.All, false);
		yield break;
	}
}
