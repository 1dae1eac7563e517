/*
 * Moves a piece by flicks over a 3x3 grid of cells 1 to 9, row by row, starting at 5. OnRelease
 * classifies the flick and updates the cell, Update starts a 0.2-second animated move, and after
 * six recorded cells the path is compared with a fixed one, reporting to the game manager on a
 * match or snapping back with an error shown.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;

public class FlickTest : MonoBehaviour {
    [SerializeField]
    private GameObject error;
	private bool isdown;
	private bool isrelease;
    private bool isflick;
    private bool ismove;
	private float interval = 1;
	private float starttime;
	private Vector3 self;
	private Vector3 tappoint;
	private Vector3 flickdir;
    /// <summary>
    /// Rows are 1-3, 4-6, 7-9 from top.
    /// </summary>
    private int nowposi = 5;
    /// <summary>
    /// Cells entered in order; movecnt counts them.
    /// </summary>
    private string[] moves = new string[6];
    private int movecnt;

	public Vector3 Position{
		get{
			return transform.position;
		}
		set{
			transform.position = value;
		}
	}

	void Start(){
		self = Position;
	}

	void Update () {
		// StartCoroutine runs IEventStart up to its first yield before isflick is set below, so
		// the coroutine's own isflick check sees false; isflick then blocks new direction moves
		// until the move finishes.
		if(Time.realtimeSinceStartup - starttime <= interval && isrelease){
            isrelease = false;
            EvnetStart();
            isflick = true;
        }
	}

    public void OnDown(){
        starttime = Time.realtimeSinceStartup;
        isdown = true;
        isrelease = false;
        tappoint = InputEventTrigger.UpTapPoint;
    }

    public void OnRelease(){
        // A release seen later than interval seconds after the press is no flick: no move is taken.
        if (!isdown || Time.realtimeSinceStartup - starttime > interval)
        {
            return;
        }
        isrelease = true;
        // A zero drag normalizes to zero, so all dots are 0 and flickdir is zero.
        var dir = Vector3.Normalize(InputEventTrigger.UpTapPoint - tappoint);
        var dotUp = Vector3.Dot(dir, Vector3.up);
        var dotDown = Vector3.Dot(dir, Vector3.down);
        var dotLeft = Vector3.Dot(dir, Vector3.left);
        var dotRight = Vector3.Dot(dir, Vector3.right);

        // 0.55 accepts directions within about 57 degrees of an axis, so the cones overlap; a
        // 45-degree up-right flick has dot 0.71 for both and up wins by order.
        if(dotUp >= 0.55f){
            if (isflick)
            {
                return;
            }
            // Up works only from the lower two rows; e.g. 5 becomes 2.
            if(nowposi >= 4){
				flickdir = Vector3.up;
				nowposi = nowposi - 3;
                moves[movecnt] = nowposi.ToString();
                movecnt++;
                ismove = true; 
            }else{
				flickdir = new Vector3(0,0,0);
			}
        }else if(dotDown >= 0.55f){
            if (isflick)
            {
                return;
            }
            if(nowposi <= 6){
				flickdir = Vector3.down;
                nowposi = nowposi + 3;
                moves[movecnt] = nowposi.ToString();
                movecnt++;
                ismove = true; 
            }else{
                flickdir = new Vector3(0,0,0);
            }
        }else if(dotLeft >= 0.55f){
            if (isflick)
            {
                return;
            }
            if(nowposi != 1 && nowposi != 4 && nowposi != 7){
				flickdir = Vector3.left;
                nowposi = nowposi - 1;
                moves[movecnt] = nowposi.ToString();
                movecnt++;
                ismove = true;
            }else{
				flickdir = new Vector3(0,0,0);
			}
        }else if(dotRight >= 0.55f){
            if (isflick)
            {
                return;
            }
            if(nowposi != 3 && nowposi != 6 && nowposi != 9){
				flickdir = Vector3.right;
                nowposi = nowposi + 1;
                moves[movecnt] = nowposi.ToString();
                movecnt++;
                ismove = true; 
            }else{
				flickdir = new Vector3(0,0,0);
			}
        }else{
            flickdir = new Vector3(0,0,0);
        }
    }

	private void EvnetStart(){
		StartCoroutine(IEventStart());
	}

	private IEnumerator IEventStart(){
        if (isflick)
        {
            yield break;
        }
        var movestarttime = Time.realtimeSinceStartup;
		var diff = Time.realtimeSinceStartup - movestarttime;
		var moveinterval = 0.2f;

		// One cell is 1/1.5 world units; a blocked flick keeps target at Position.
		var target = Position + (flickdir / 1.5f);

        if(ismove){
            AudioController.Play("Picture");
        }

		while(diff <= moveinterval){
            // t grows with real time, so the piece eases toward target.
            Position = Vector3.Lerp(Position, target, diff / moveinterval);
			diff = Time.realtimeSinceStartup - movestarttime;
			yield return null;
		}
		
		yield return null;

		MoveAfterCheck();
        isflick = false;
	}   

    private void MoveAfterCheck(){
        if(movecnt >= 6){
            // From 5, down, left, up, up, right, down enters 8,7,4,1,2,5.
            if(moves[0] == "8" && moves[1] == "7" && moves[2] == "4" && moves[3] == "1" && moves[4] == "2" && moves[5] == "5"){ 
                movecnt = 0;
                BaseGameManager.Instance.ReceiveResult();           
            }else{
                AudioController.Play("Error");
            	// t of 1 snaps to the position stored in Start.
            	Position = Vector3.Lerp(Position, self, 1);
                error.SetActive(true);
                movecnt = 0;
                nowposi = 5;
                StartCoroutine(IError());
            }
        }
        ismove = false;
    }

    private IEnumerator IError(){
        yield return new WaitForSeconds(0.5f);
        error.SetActive(false);
    }
}
