/*
 * Runs stage eight, whose second room holds a falling statue head, a roped box and a cracked wall,
 * and also moves the stage-seven jar and cat objects in "中央部屋01". Session flags track progress:
 * the knife cuts the box rope, rope and blade combine into an axe, and the axe breaks the wall.
 * Breaking the wall sets IsCleared, so the next door tap clears the stage. The podmove field
 * toggles the jar forward and back, and ICatMove follows it to move the cat and set "右いける", which
 * gates room 02's right door. IMoveFade switches among three rooms behind a camera fade while the
 * toolbar is locked.
 */
using System.Collections;
using UnityEngine;
using EscapeSystem;
using UI;
using System.Collections.Generic;

public class GameStage08 : BaseGameManager
{
    /// <summary>
    /// Background objects cached in IInit; the last two belong to the stage-seven centre room.
    /// </summary>
    private IObjEvent bg_statuebefore;
    private IObjEvent bg_statueafter;
    private IObjEvent bg_boxrope;
    private IObjEvent bg_boxafter;
    private IObjEvent bg_kira;
    private IObjEvent bg_crack;
    private IObjEvent bg_crackafter;
    private IObjEvent bg_waterpod;
    private IObjEvent bg_cat;

    /// <summary>
    /// Box close-up objects; the rope ones are swapped when the rope is cut.
    /// </summary>
    private IObjEvent up_rope;
    private IObjEvent up_itemrod;
    private IObjEvent up_itemrope;
    private IObjEvent up_closerope;

    /// <summary>
    /// Direction of the jar tween: false means at rest, and it flips on every OnPod tap.
    /// </summary>
    private bool podmove;
    

    protected override IEnumerator IInit()
    {
        yield return StartCoroutine(base.IInit());
        
        // Map 5 with "部屋02"/"中央部屋02" matches IMoveFade case 3.
        GetUIManager.GetMap.MapChange(5);

        GetUIManager.ToolBar.MovedLocation("部屋02");

        GetBgObj.ActiveStage("部屋02", "中央部屋02");

        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);

        bg_statuebefore = GetBgObj.GetBgObjEvent("左部屋02", "石像St08");
        bg_statueafter = GetBgObj.GetBgObjEvent("左部屋02", "石像落ちSt08");
        bg_boxrope = GetBgObj.GetBgObjEvent("左部屋02", "箱ロープSt08");
        bg_boxafter = GetBgObj.GetBgObjEvent("左部屋02", "箱St08");
        bg_kira = GetBgObj.GetBgObjEvent("左部屋02", "キラキラSt08");
        bg_crack = GetBgObj.GetBgObjEvent("中央部屋02", "壁ヒビSt08");
        bg_crackafter = GetBgObj.GetBgObjEvent("中央部屋02", "壁壊れSt08");
        bg_waterpod = GetBgObj.GetBgObjEvent("中央部屋01", "水瓶右St07");
        bg_cat = GetBgObj.GetBgObjEvent("中央部屋01", "猫St07");

        up_rope = GetUpScreen.GetUpObjEvent("箱閉St08", "箱ロープSt08");
        up_itemrope = GetUpScreen.GetUpObjEvent("箱開St08", "アイテムロープSt08");
        up_itemrod = GetUpScreen.GetUpObjEvent("箱開St08", "アイテム刃St08");
        up_closerope = GetUpScreen.GetUpObjEvent("箱閉St08", "アイテムロープ後St08");

        // Starts true to match podmove being false; ICatMove keeps the two in step afterwards.
        Session.SetBoolean("右いける", true);
        SetSerif();
    }

    protected override IEnumerator IFadeEnd()
    {
        yield return StartCoroutine(base.IFadeEnd());

        GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
        GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
    }

    protected override void EscapeDoorOpen(bool isfirst = true)
    {
        // The text window is closed first; unlike the door tap itself, input is not locked here.
        GetUIManager.GetTextWindow.OnClose();
        StartCoroutine(ClearMove());
    }

    private IEnumerator ClearMove()
    {
        // A 0.5 s pause precedes the fade to the clear screen.
        yield return CoroutineCommon.Wait(0.5f);
        yield return CameraFade.Trans(speed: 1, waitTime: 1f, onComp: () =>
        {
            if (Singleton<AdManager>.Instance != null)
            {
                Singleton<AdManager>.Instance.BannerHide();
            }
            GetUIManager.GetStageClear.EventStart();
        });
    }

    private void SetSerif()
	{
		// Each close-up gets a stage-eight line shown when it opens.
		var stone = GetUpScreen.GetUpObj("石像St08");
		stone.AddShowEvent(() =>
		{
			TextWindowShow("ステージ8", "頭");
		});

		var knife = GetUpScreen.GetUpObj("アイテムナイフSt08");
		knife.AddShowEvent(() =>
		{
			TextWindowShow("ステージ8", "ナイフ");
		});

		var box = GetUpScreen.GetUpObj("箱閉St08");
		box.AddShowEvent(() =>
		{
			TextWindowShow("ステージ8", "箱");
		});

		var rope = GetUpScreen.GetUpObj("アイテムロープSt08");
		rope.AddShowEvent(() =>
		{
			TextWindowShow("ステージ8", "ロープ");
		});

		var rod = GetUpScreen.GetUpObj("アイテム刃St08");
		rod.AddShowEvent(() =>
		{
			TextWindowShow("ステージ8", "棒と刃");
		});

		var ax = GetUpScreen.GetUpObj("アイテム斧St08");
		ax.AddShowEvent(() =>
		{
			TextWindowShow("ステージ8", "ロープと棒と刃結合");
		});
	}

	//メジェド
    public void OnStatueSt08()
    {
        GetUpScreen.Show("石像St08");
    }

	//ナイフ
    public void OnKnife()
    {
        // The knife can be taken once; the sparkle marker is hidden with it.
        if (!Session.GetBoolean("ナイフゲット",false))
        {
            GetItem.ItemGet("item_08_knife", "アイテムナイフSt08");
            GetUpScreen.Show("アイテムナイフSt08");
            bg_kira.IsActive = false;
            Session.SetBoolean("ナイフゲット", true);
        }
    }

	//箱表示
    public void OnBox()
    {
        GetUpScreen.Show("箱閉St08");
    }

	//箱選択時
    public void OnUpBox()
    {
        // Before the rope is cut, a tap uses the knife if held; afterwards, taps open the box view
        // and slide the rod out.
        if (!Session.GetBoolean("ロープ切った", false))
        {
            if (Session.GetBoolean("アイテムナイフSt08",false))
            {
                GetItem.ItemUsed("アイテムナイフSt08");
                // The roped close-up is swapped for the loose rope item and the cut rope, and the
                // background box is swapped to match.
                up_rope.IsActive = false;
                up_itemrope.IsActive = true;
                up_closerope.IsActive = true;
                bg_boxrope.IsActive = false;
                bg_boxafter.IsActive = true;
                AudioController.Play("knife");
                Session.SetBoolean("ロープ切った", true);
            }
        }
        else
        {
            GetUpScreen.SelectShow("箱開St08");
            GetUpScreen.Show("箱開St08");
            up_itemrod.GetObjComponent<TweenPosition>().PlayForward();
        }
    }

	//箱開
    public void OnUpBoxOpen()
    {
        // Switches back to the closed-box view.
        GetUpScreen.SelectShow("箱閉St08");
        GetUpScreen.Show("箱閉St08");
    }

	//ロープ
    public void OnRope()
    {
        GetItem.ItemGet("item_08_rope", "アイテムロープSt08");
        GetUpScreen.Show("アイテムロープSt08");
        // Taking the rope removes both rope objects from the close-ups.
        up_itemrope.IsActive = false;
        up_closerope.IsActive = false;
    }
    
	//棒
    public void OnRod()
    {
        GetItem.ItemGet("item_08_rod", "アイテム刃St08");
        GetUpScreen.Show("アイテム刃St08");
        up_itemrod.IsActive = false;
    }

	//箱上選択
    public void OnUpItemRod()
    {
        // Tapping the rod while holding the rope consumes both and grants the axe; OnUpItemRope
        // does the same from the other side.
        if(Session.GetBoolean("アイテムロープSt08",false))
        {
            GetItem.ItemUsed("アイテムロープSt08");
            GetItem.ItemUsed("アイテム刃St08");

            GetItem.ItemGet("item_08_ax", "アイテム斧St08");

            GetUpScreen.SelectShow("アイテム斧St08");
            GetUpScreen.Show("アイテム斧St08");
        }
    }
    
	//箱中選択
    public void OnUpItemRope()
    {
        // Mirror of OnUpItemRod: tapping the rope while holding the blade gives the same axe.
        if(Session.GetBoolean("アイテム刃St08",false))
        {
            GetItem.ItemUsed("アイテムロープSt08");
            GetItem.ItemUsed("アイテム刃St08");

            GetItem.ItemGet("item_08_ax", "アイテム斧St08");

            GetUpScreen.SelectShow("アイテム斧St08");
            GetUpScreen.Show("アイテム斧St08");
        }
    }

	//マーク
    public void OnMark()
    {
        TextWindowShow("ステージ8", "目を回すマーク");
    }

	//扉
	public void OnDoor()
    {
	    // IsCleared also stands for the wall having been broken; once set, the door acts as the
	    // exit.
	    if(!IsCleared)
        {
            if (Session.GetBoolean("アイテム斧St08", false))
            {
            	// The axe is consumed and the crack swapped for the hole before IsCleared is set.
            	GetItem.ItemUsed("アイテム斧St08");
	            bg_crack.IsActive = false;
	            bg_crackafter.IsActive = true;
                IsCleared = true;
	            AudioController.Play("ice_ax");
	                TextWindowShow("ステージ8", "穴を開けた時");
            }
            else
            {
                TextWindowShow("ステージ8", "亀裂");
            }
        }else
        {
            EscapeDoorOpen();
        }
    }

    //半回転終了時用
    public void StatueRotaFinished()
    {
        // Input stays locked until IStatueFall has swapped in the fallen head.
        EventLock(true);
        StartCoroutine(IStatueFall());
    }

    private IEnumerator IStatueFall()
    {
        //落下まち
        yield return CoroutineCommon.Wait(0.8f);
        // Closing the text window and close-ups lets the fall be seen on the background.
        GetUIManager.GetTextWindow.OnClose();
        GetUpScreen.AllClose(false);
        yield return CoroutineCommon.Wait(0.5f);
        //落下
        bg_statuebefore.GetObjComponent<TweenPosition>().PlayForward();
        bg_statuebefore.GetObjComponent<TweenRotation>().PlayForward();
        yield return CoroutineCommon.Wait(0.8f);
        //後入替
        bg_statuebefore.IsActive = false;
        bg_statueafter.IsActive = true;
        EventLock(false);

        TextWindowShow("ステージ8","落ちた頭");
    }

    public void OnPod()
    {
        // The first tap plays the jar tween forward and the next plays it back, and each tap locks
        // input until ICatMove finishes.
        if(!podmove)
        {
            bg_waterpod.GetObjComponent<TweenPosition>().PlayForward();
            podmove = true;
            EventLock(true);
            StartCoroutine(ICatMove());
        }else
        {
            bg_waterpod.GetObjComponent<TweenPosition>().PlayReverse();
            podmove = false;
            EventLock(true);
            StartCoroutine(ICatMove());
        }
    }

    private IEnumerator ICatMove()
    {
        // After the jar's 2.2 s the cat follows in the same direction; moving forward clears
        // "右いける" and moving back sets it again.
        yield return CoroutineCommon.Wait(2.2f);
        if(podmove)
        {
            bg_cat.GetObjComponent<TweenPosition>().PlayForward();
            Session.SetBoolean("右いける",false);
        }else
        {
            bg_cat.GetObjComponent<TweenPosition>().PlayReverse();
            Session.SetBoolean("右いける", true);
        }
        EventLock(false);
    }

    //ステージ2左扉
    public void OnRoom02Door()
    {
        EventLock(ToolBarType.All, true);
        StartCoroutine(IMoveFade(1));
    }

    //ステージ２右扉
    public void OnRoom02RightDoor()
    {
        // The right door works only while "右いける" is true, which holds at start and whenever the
        // jar is back in place.
        if(Session.GetBoolean("右いける",false))
        {
            EventLock(ToolBarType.All, true);
            StartCoroutine(IMoveFade(2));
        }
        
    }

    //ステージ３左扉
    public void OnRoom03Door()
    {
        EventLock(ToolBarType.All, true);
        StartCoroutine(IMoveFade(3));
    }

    private IEnumerator IMoveFade(int stagenum)
    {
        // 1 goes to room 01's centre, 2 to its right room and 3 to room 02; the switch runs in
        // onComp while the screen is covered.
        yield return CameraFade.Trans(0.4f, onComp: () =>
        {
            
            if (stagenum == 1)
            {
                GetUIManager.GetMap.MapChange(2);
                GetBgObj.ActiveStage("部屋01", "中央部屋01");
                GetUIManager.ToolBar.MovedLocation("部屋01");

                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false,true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (stagenum == 2)
            {
                GetUIManager.GetMap.MapChange(3);
                GetBgObj.ActiveStage("部屋01_", "右部屋01");
                GetUIManager.ToolBar.MovedLocation("部屋01_");

                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, false);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
            else if (stagenum == 3)
            {
                GetUIManager.GetMap.MapChange(5);
                GetBgObj.ActiveStage("部屋02", "中央部屋02");
                GetUIManager.ToolBar.MovedLocation("部屋02");

                GetUIManager.ToolBar.Bottombar.BackArrow.SetActive(false,true);
                GetUIManager.ToolBar.Bottombar.LeftArrow.SetActive(false, true);
                GetUIManager.ToolBar.Bottombar.RightArrow.SetActive(false, false);
            }
        });
        // The toolbar lock is released after every fade, including for an unmatched stagenum.
        EventLock(ToolBarType.All, false);
    }
}
