/*
 * Runs stage seven of an escape game on top of BaseGameManager. IInit caches background and
 * close-up objects, wires the statue close-up and the keypad, and restores a pot carried over
 * through PlayerPrefs. The public On… handlers respond to player taps and read or write Session
 * flags such as "テンキー正解", "瓶置いた", "水瓶" and "猫上がる" to gate later steps. Solving the keypad opens
 * the statue's mouth and starts the water, and a pot placed at the sewer spot is then filled.
 * Moving the filled jar sets off the cat tween, which unlocks the doors. Coroutines play
 * animations while input is held with EventLock, and IMoveFade and ClearMove fade to another room
 * or to the clear screen.
 */
using System.Collections;
using UnityEngine;
using EscapeSystem;
using UI;
using System.Collections.Generic;

public class GameStage07 : BaseGameManager
{
    /// <summary>
    /// Background objects looked up once in IInit and shared by the handlers and coroutines below;
    /// they stay null until IInit has run.
    /// </summary>
    private IObjEvent bg_itempod;
    private IObjEvent bg_statuemouse;
    private IObjEvent bg_statuewater;
    private IObjEvent bg_sewerpod;
    private IObjEvent bg_waterpod;
    private IObjEvent bg_waterpodright;
    private IObjEvent bg_cat;
    private IObjEvent bg_emptypod;

	/// <summary>
	/// Close-up counterparts of the statue mouth and water, animated alongside the background ones.
	/// </summary>
	private IObjEvent up_statuemouth;
    private IObjEvent up_statuewater;

    //テンキーの答え
    private List<int> answers = new List<int> { 0, 2, 1};	

	protected override IEnumerator IInit()
    {
        // The base initialisation must complete before any background or close-up lookups below.
        yield return StartCoroutine(base.IInit());

        // Map 2 with "部屋01"/"中央部屋01" is the same combination IMoveFade uses for case 1, so
        // starting here matches returning here later.
        GetUIManager.GetMap.MapChange(2);

        GetUIManager.ToolBar.MovedLocation("部屋01");

		GetBgObj.ActiveStage("部屋01", "中央部屋01");

        // Back and left arrows get a true second argument and the right arrow a false one;
        // IFadeEnd and IMoveFade case 1 repeat this exact set.
        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false,true);
        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false,true);
        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);

        bg_itempod = GetBgObj.GetBgObjEvent("単独部屋01", "ポッドアイテム");
        bg_statuemouse = GetBgObj.GetBgObjEvent("左部屋01", "石像口");
        bg_statuewater = GetBgObj.GetBgObjEvent("左部屋01", "水");
        bg_sewerpod = GetBgObj.GetBgObjEvent("左部屋01", "瓶置き");
        bg_waterpod = GetBgObj.GetBgObjEvent("左部屋01", "水瓶");
        bg_waterpodright = GetBgObj.GetBgObjEvent("中央部屋01", "水瓶右St07");
        bg_cat = GetBgObj.GetBgObjEvent("中央部屋01", "猫St07");
        bg_emptypod = GetBgObj.GetBgObjEvent("中央部屋01", "空瓶スイッチSt07");
        
        up_statuemouth = GetUpScreen.GetUpObjEvent("石像St07", "像口");
        up_statuewater = GetUpScreen.GetUpObjEvent("石像St07", "像水");

        var upstatue = GetUpScreen.GetUpObj("石像St07");
        // Each time the statue close-up opens after the keypad is solved, the water animation and
        // the waterfall sound play again.
        upstatue.SetShowEvent(() =>
            {
                if (Session.GetBoolean("テンキー正解",false))
                {
                    up_statuewater.GetObjComponent<Animator>().Play("move");
                    AudioController.Play("waterfall");
                }
            });

        var tenkey = GetUpScreen.GetUpObjComponent<InputSt07>("テンキーSt07", "テンキーマネSt07");
        // The keypad hands its pushed keys to TenkeyCheckSt07.
        tenkey.Init(TenkeyCheckSt07);

		//アイテムチェック
		if (PlayerPrefs.GetInt("アイテム瓶取得", 0) == 1)
        {
            // The background pot is hidden and the item granted, and the key is then deleted so
            // this carry-over grant happens only once per stored flag.
            bg_itempod.IsActive = false;
            GetItem.ItemGet("item_07_pot", "アイテムポッドSt07");
            PlayerPrefs.DeleteKey("アイテム瓶取得");
        }

		// Speech handlers are registered last, after all objects above are wired.
		SetSerif();
	}

    protected override IEnumerator IFadeEnd()
    {
        yield return StartCoroutine(base.IFadeEnd());

        // Reapplies the arrow state from IInit once the fade has finished.
        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
    }

    protected override void EscapeDoorOpen(bool isfirst = true)
    {
        // The isfirst argument is not read; input is locked before the clear fade so nothing can
        // be tapped during it.
        EventLock(true);
        StartCoroutine(ClearMove());
    }

	private void SetSerif()
	{
		// Each AddShowEvent here opens a text window with a stage-seven line when that close-up is
		// shown.
		var itemPod = GetUpScreen.GetUpObj("アイテムポッドSt07");
		itemPod.AddShowEvent(() =>
		{
			TextWindowShow("ステージ7", "ツボ");
		});

		var statue = GetUpScreen.GetUpObj("石像St07");
		statue.AddShowEvent(() =>
		{
			// The statue's line depends on the keypad flag, so after solving it the "水を吐く頭" line
			// is shown instead of "壁画".
			if(!Session.GetBoolean("テンキー正解",false))
			{
				TextWindowShow("ステージ7", "壁画");
			}
			else
			{
				TextWindowShow("ステージ7", "水を吐く頭");
			}
		});

		var floor = GetUpScreen.GetUpObj("床絵St07");
		floor.AddShowEvent(() =>
		{
			TextWindowShow("ステージ7", "化石");
		});
	}

    private IEnumerator ClearMove()
    {
        // The onComp callback runs after the fade: the banner is hidden only when an AdManager
        // instance exists, then the stage-clear sequence starts.
        yield return CameraFade.Trans(speed: 1, waitTime: 1, onComp: () =>
        {
            if(Singleton<AdManager>.Instance != null)
            {
                Singleton<AdManager>.Instance.BannerHide();
            }
            GetUIManager.GetStageClear.EventStart();
        });
    }

	//bg移動終了時イベント
    protected override void BgMovedEvent(string bgtag)
    {
        base.BgMovedEvent(bgtag);

        // Returning to the left room after solving restarts the background water animation.
        if (bgtag.Contains("左部屋01") && Session.GetBoolean("テンキー正解"))
        {
            bg_statuewater.GetObjComponent<Animator>().Play("move");
        }
        else if(bgtag.Contains("中央部屋01"))
        {
            // Arriving at the centre room turns the back arrow off.
            GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
        }
    }

    private void TenkeyCheckSt07(List<int> pushedkey)
    {
        // Only an exact match triggers ReceiveTenkey; wrong input does nothing here.
        if (pushedkey.Count == answers.Count && pushedkey.ListEqual(answers))
        {
            ReceiveTenkey();
        }
    }

    //テンキー正解時
    private void ReceiveTenkey()
    {
        // The flag is set before the statue is shown in IStatueMouthOpen, so its show events
        // already pick the water branch and the "水を吐く頭" line.
        Session.SetBoolean("テンキー正解", true);
        
		//石像の口を開く
		EventLock(true);
		StartCoroutine(IStatueMouthOpen());
    }

    private IEnumerator IStatueMouthOpen()
    {
        // Waits 0.8 s, opens the statue close-up, then 0.3 s before the mouth tweens and 1.2 s for
        // them to finish.
        yield return CoroutineCommon.Wait(0.8f);
        GetUpScreen.SelectShow("石像St07");
        GetUpScreen.Show("石像St07");
        // Locks again after Show so input stays blocked through the mouth tweens.
        EventLock(true);
        yield return CoroutineCommon.Wait(0.3f);
        bg_statuemouse.GetObjComponent<TweenPosition>().PlayForward();
        up_statuemouth.GetObjComponent<TweenPosition>().PlayForward();
        yield return CoroutineCommon.Wait(1.2f);
        
        // The water objects are enabled before their "move" animation is played.
        bg_statuewater.IsActive = true;
        bg_statuewater.GetObjComponent<Animator>().Play("move");
        up_statuewater.IsActive = true;
        up_statuewater.GetObjComponent<Animator>().Play("move");


        TextWindowShow("ステージ7","入力画面_正解");
        EventLock(true);
        yield return CoroutineCommon.Wait(1f);
        // If the pot was already placed at the sewer before the keypad was solved, it is filled
        // here exactly as OnSewer's solved branch would fill it.
        if (Session.GetBoolean("瓶置いた", false))
        {
            GetUpScreen.AllClose(false);

            bg_waterpod.IsActive = true;
            Session.SetBoolean("水瓶", true);
            EventLock(true);
            yield return StartCoroutine(IWater());
        }

        // On the filled-jar path this runs only after IWater has finished its 1.2 s wait.
        EventLock(false);
	}

	//メジェド石像表示
    public void OnStatueSt06()
    {
        GetUpScreen.Show("メジェド様St07");
    }

	//床絵表示07
    public void OnFloorPic()
    {
        GetUpScreen.Show("床絵St06_7");
    }

	//壺ゲット
    public void OnPod()
    {
        // Picking up the pot hides both the background pot and the pot on the switch.
        GetItem.ItemGet("item_07_pot", "アイテムポッドSt07");
        GetUpScreen.Show("アイテムポッドSt07");
        bg_itempod.IsActive = false;
        bg_emptypod.IsActive = false;
    }

	//空壺スイッチ
    public void OnSwitch()
    {
        // The pot is read as a Session flag under its close-up name; only while it is held is it
        // consumed and placed on the switch.
        if (Session.GetBoolean("アイテムポッドSt07", false))
        {
            GetItem.ItemUsed("アイテムポッドSt07");
            bg_emptypod.IsActive = true;
            TextWindowShow("ステージ7", "スイッチに空ツボ");
        }
    }

	//石像St7表示
    public void OnStatueSt07()
    {
		GetUpScreen.Show("石像St07");
    }

	//テンキー表示
    public void OnTenkeySt07()
    {
        // The keypad stops opening once it has been solved.
        if (!Session.GetBoolean("テンキー正解",false))
        {
            GetUpScreen.Show("テンキーSt07");
        }
    }

	//下水
    public void OnSewer()
    {
        // Pot placed and not yet filled: tapping takes it back. Pot placed and filled: nothing
        // happens. No pot placed: a held pot is placed, and it is filled at once if the keypad is
        // already solved.
        if(Session.GetBoolean("瓶置いた", false))
        {
            if(!Session.GetBoolean("水瓶",false))
            {
                GetItem.ItemGet("item_07_pot", "アイテムポッドSt07");
                GetUpScreen.Show("アイテムポッドSt07");
                bg_sewerpod.IsActive = false;
                Session.SetBoolean("瓶置いた", false);
            }
        }
        else if(Session.GetBoolean("アイテムポッドSt07",false))
        {
            GetItem.ItemUsed("アイテムポッドSt07");
          
            bg_sewerpod.IsActive = true;
            Session.SetBoolean("瓶置いた", true);

            if(Session.GetBoolean("テンキー正解",false))
            {
                EventLock(true);
                bg_waterpod.IsActive = true;
                Session.SetBoolean("水瓶", true);
                StartCoroutine(IWater());
            }
        }    
    }

    private IEnumerator IWater()
    {
        // After 1.2 s the sewer pot is hidden, input is released, and a message is shown.
        yield return CoroutineCommon.Wait(1.2f);
        bg_sewerpod.IsActive = false;
        EventLock(false);
        TextWindowShow("ステージ7", "ツボ_水_一回のみ");
    }

    public void OnWaterPodLeft()
    {
        EventLock(true);
        // The left jar slides over, and ILeftPodMove then waits 2.8 s for the tween.
        bg_waterpod.GetObjComponent<TweenPosition>().PlayForward();
        StartCoroutine(ILeftPodMove());
    }

    private IEnumerator ILeftPodMove()
    {
        yield return CoroutineCommon.Wait(2.8f);
        // The left jar stops taking taps and the right jar appears in its place for the next step.
        bg_waterpod.IsColl = false;
        bg_waterpodright.IsActive = true;
        EventLock(false);
    }

    public void OnWaterPodRight()
    {
        EventLock(true);
        // The left jar is hidden at once so only the right one is seen moving.
        bg_waterpod.IsActive = false;
        bg_waterpodright.GetObjComponent<TweenPosition>().PlayForward();
        StartCoroutine(IRightMove());
    }

    private IEnumerator IRightMove()
    {
        yield return CoroutineCommon.Wait(2.8f);
        // The cat tween starts once the jar has arrived, and "猫上がる" is set to open both doors.
        bg_cat.GetObjComponent<TweenPosition>().PlayForward();
        bg_waterpodright.IsColl = false;
        Session.SetBoolean("猫上がる", true);

        // Input stays locked for 1.2 s more while the cat moves.
        yield return CoroutineCommon.Wait(1.2f);
        EventLock(false);
    }

	//床絵St7表示
    public void OnFloorPicSt07()
    {
        GetUpScreen.Show("床絵St07");
    }
    
	//右扉
    public void OnRightDoor()
    {
        // The right and left doors respond only after "猫上がる" is set; OnRoom01 has no such check.
        if(Session.GetBoolean("猫上がる",false))
        {
            EventLock(ToolBarType.All,true);
            StartCoroutine(IMoveFade(0));
        }
    }

    public void OnLeftDoor()
    {
        if (Session.GetBoolean("猫上がる", false))
        {
            EventLock(ToolBarType.All, true);
            StartCoroutine(IMoveFade(1));
        }
    }

	public void OnRoom01()
	{
        EventLock(ToolBarType.All, true);
		StartCoroutine(IMoveFade(1));
	}

    public void OnClearDoor()
    {
        EscapeDoorOpen();
    }

    //0で右部屋01へ、1で部屋01へ
    private IEnumerator IMoveFade(int stagenum)
    {
        // The room switch happens in onComp, while the fade covers the screen; a stagenum other
        // than 0 or 1 fades without changing anything.
        yield return CameraFade.Trans(0.4f, onComp: () =>
        {
            if (stagenum == 0)
            {
                GetUIManager.GetMap.MapChange(3);
                GetBgObj.ActiveStage("部屋01_", "右部屋01");
                GetUIManager.ToolBar.MovedLocation("右部屋01");

                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (stagenum == 1)
            {
                GetUIManager.GetMap.MapChange(2);
                GetBgObj.ActiveStage("部屋01","中央部屋01");
                GetUIManager.ToolBar.MovedLocation("部屋01");

                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
        });

        // The toolbar lock is released after the fade, whichever branch ran.
        EventLock(ToolBarType.All, false);
    }
}
