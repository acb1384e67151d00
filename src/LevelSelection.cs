/*
 * Runs a level-picker screen where clicks and taps are found by raycasting from the main camera
 * through the mouse position and comparing the hit object with the assigned buttons. levelNum is
 * the level on display and unlockLevelNum the highest playable one, read from PlayerPrefs
 * "UnlockedLevel". Each selection writes levelNum to PlayerPrefs "level", which LevelManager and
 * LevelTime read in the gameplay scene. OnEnable resets to level 1, hides the lock overlays of
 * unlocked images and requests ads unless ads were removed. The drive button loads GamePlay only
 * for an unlocked level and otherwise opens the lock dialog.
 */
using System;
using UnityEngine;


public class LevelSelection : MonoBehaviour
{

	public GameObject sound;
	public GameObject lockimage;
	
	/// <summary>
	/// Level numbers are 1-based and go straight into sprite paths, so 1 loads "level_num_1" and
	/// "level-1".
	/// </summary>
	private int levelNum =1;
	/// <summary>
	/// Level n counts as playable when unlockLevelNum &gt;= n.
	/// </summary>
	private int unlockLevelNum =1;
	
	public GameObject imagesObj;
	public GameObject levelBtnObj;
	public GameObject levelIcon;
	public GameObject[] LevelImages;
	public GameObject[] Buttons;
	public GameObject leftBtn,images;
	public GameObject rightBtn;
	
	public GameObject backBtn;
	public GameObject driveBtn;
	public GameObject nextbtn;
	public GameObject prvbtn;
	public GameObject levelno;
	public GameObject lockDialog;
	public GameObject lockDialogOkButton;
	
	public GameObject loadingImage;
	
	private Rect touchRect;
	
	public Texture aTexture;
	private RaycastHit hit;
	private Ray myRay;
	private bool isMove;
	
	void OnApplicationQuit() {
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
	}
	
	void OnEnable () {
		
		backBtn.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/Buttons/back", typeof(Sprite));
		driveBtn.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/Buttons/select", typeof(Sprite));
		levelNum = 1;
		levelno.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/levelselection/level_num_"+levelNum, typeof(Sprite));
		levelIcon.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/levelselection/level-"+levelNum, typeof(Sprite));
		// levelSelect reads the field levelNum, not its argument, so the field has to be set
		// before the call, as it is above.
		levelSelect(levelNum);

		if (PlayerPrefs.GetInt (GameConstants.remove_Ads_Preference_Tag) != 1) {			
			MoPubAds.hideBanner (false);
			MoPubAds.requestInterstitalAd(MoPubAds._interstitialOnSelectionId);
		}
		
		PlayerPrefs.SetInt("level", 1);
		// GetInt returns 0 for a missing key, so on the first run 1 is stored and level 1 becomes
		// playable.
		if(PlayerPrefs.GetInt("UnlockedLevel")==0)
		{
			PlayerPrefs.SetInt("UnlockedLevel", 1);
			unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
		}
		else{
			unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");

		}
		Debug.Log("LEvel Selection: Unlcoked Levels:"+ unlockLevelNum);
		unlockLevels(unlockLevelNum);
	}
	
	void OnGUI(){
		
		
	}

	// Update is called once per frame
	void Update () {
		// Physics.Raycast only hits 3D colliders, so each clickable sprite needs one to be picked.
		myRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(myRay, out hit))
        {
            if (Input.GetMouseButtonUp(0))
            {
                myBtnUpFunctions(hit);
            }
            if (Input.GetMouseButtonDown(0))
            {
                myBtnDownFunctions(hit);
            }
        }
		// Keeps imagesObj roughly between x -84 and 8: past the right end it eases back to 0, past
		// the left end to -76, over one second.
		if (imagesObj.transform.position.x > 8f) {
			iTween.MoveTo (imagesObj, iTween.Hash ("x", 0f, "easeType", iTween.EaseType.easeOutBack,
			                                       "loopType", iTween.LoopType.none, "time", 1f));
		}
		if (imagesObj.transform.position.x < -84f) {
			iTween.MoveTo (imagesObj, iTween.Hash ("x", -76, "easeType", iTween.EaseType.easeOutBack,
			                                       "loopType", iTween.LoopType.none, "time", 1f));
		}

	}
	
	void levelSelect(int level){
		
		
		// Compares the field levelNum to decide whether the lock overlay shows; for example, with
		// unlockLevelNum 3, levels 1 to 3 hide it and level 4 shows it.
		if(unlockLevelNum>=levelNum)
		{
			lockimage.SetActive(false);
		}
		else{
			lockimage.SetActive(true);
		}
		Debug.Log("Level Number "+levelNum +" is Clicked ");
		levelno.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/levelselection/level_num_"+levelNum, typeof(Sprite));
		levelIcon.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/levelselection/level-"+levelNum, typeof(Sprite));
		PlayerPrefs.SetInt("level", levelNum);
		PlayerPrefs.Save();
	}
	
	
    void myBtnDownFunctions(RaycastHit mhit)
    {
		
		if(!isMove)
		{
			// The press handler matches an object tagged "Locked", while the release handler below
			// matches by the name "Locked".
			if (mhit.collider.gameObject.tag == "Locked") {
				lockDialog.SetActive (true);
				
			}
		}
    }


    void myBtnUpFunctions(RaycastHit mhit)
    {

		// Each check is its own if, so one hit object runs every branch whose field it matches.
		if (mhit.collider.gameObject == nextbtn.gameObject) {
			sound.audio.Play();
			Debug.Log("rigth hit");
			// The upper bound of 10 matches the highest level that LevelTime gives a time limit.
			if(levelNum<10)
			{
				levelNum =levelNum + 1;
				levelSelect(levelNum);

			}
		}
		if (mhit.collider.gameObject == prvbtn.gameObject) {
			sound.audio.Play();
			Debug.Log("left hit");
			if(levelNum>1)
			{
				levelNum =levelNum - 1;
				levelSelect(levelNum);
				
			}
			
		}

		if (mhit.collider.gameObject.name == "Locked") {
			Debug.Log("locked hit");
			sound.audio.Play();
			lockDialog.SetActive(true);
			
		}

		// Tapping the image at index i picks level i+1, e.g. index 0 is level 1, and swaps that
		// image to the "<n>-2" sprite. Unlike levelSelect, this path does not update the lock
		// overlay or call PlayerPrefs.Save.
		for (int i=0; i<LevelImages.Length; i++) {
			if (mhit.collider.gameObject == LevelImages[i].gameObject) {
				setLevelDefault();
				levelNum =i+1;
				Debug.Log("Level Number "+levelNum +" is Clicked ");
				LevelImages [i].GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load ("2D/levelselection/" + (levelNum) + "-2", typeof(Sprite));
				levelIcon.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/levelselection/level-"+levelNum, typeof(Sprite));
				PlayerPrefs.SetInt("level", levelNum);
			
			}
		}

		if(mhit.collider.gameObject==leftBtn.gameObject)
		{
			sound.audio.Play();
			iTween.MoveTo(levelBtnObj, iTween.Hash("x",0f, "easeType", iTween.EaseType.easeOutBack,  
			                                        "loopType", iTween.LoopType.none,   "time", 1f));
			rightBtn.SetActive(true);
			
		}
		if(mhit.collider.gameObject==rightBtn.gameObject)
		{
			sound.audio.Play();
			// Moves relative to the current position, shifting left by Utils.getX(9.5f).
			iTween.MoveTo(levelBtnObj, iTween.Hash("x", levelBtnObj.transform.position.x-Utils.getX(9.5f), "easeType", iTween.EaseType.easeOutBack,  
			                                       "loopType", iTween.LoopType.none,   "time", 1f));
			rightBtn.SetActive(false);
			leftBtn.SetActive(true);
		}
		if(mhit.collider.gameObject==backBtn.gameObject)
		{
			sound.audio.Play();
			Application.LoadLevel("Main");
		}
		if(mhit.collider.gameObject==driveBtn.gameObject)
		{
			
			sound.audio.Play();

			// Uses the same unlock rule as levelSelect, so a locked level opens the dialog instead
			// of loading.
			if(unlockLevelNum>=levelNum)
			{
				loadingImage.SetActive(true);
				Application.LoadLevel("GamePlay");
			} else {
				Debug.Log("hello");
				lockDialog.SetActive(true); 
			}

		
		}
		
		if(mhit.collider.gameObject == lockDialogOkButton.gameObject){
			sound.audio.Play();
			lockDialog.SetActive(false);
		}
        
		
    }
	void onScreenTouchObjectTranslateFunction(GameObject targetObj)
	{	
		// Only the first touch, in its Moved phase and inside touchRect, drags the object;
		// deltaPosition.x is scaled by 0.01 into world units. A move of more than 20 pixels left
		// in one frame also starts a 10-unit eased slide.
		if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Vector2 touchPos = Input.GetTouch(0).position;
				if (isInBounds(touchPos)) {
					Vector2 touchDeltaPosition = Input.GetTouch (0).deltaPosition;

					targetObj.transform.Translate (touchDeltaPosition.x * 0.01f,0,0);

					if (touchDeltaPosition.x < -20) {

						iTween.MoveTo (targetObj, iTween.Hash ("x", targetObj.transform.position.x - 10f, "easeType", iTween.EaseType.easeOutBack, 
					                                   "loopType", iTween.LoopType.none, "time", 1f));

					}
				}


            }
        }
		isMove=false;
		
	}

	
	void setLevelDefault(){
		
	}
	void unlockLevels(int num)
	{
		for(int i =0; i<num; i++)
		{
			// Child 0 of each level image acts as its lock overlay; with num 3, the overlays of
			// images 0, 1 and 2 are hidden. A num larger than LevelImages.Length throws
			// IndexOutOfRangeException.
			LevelImages[i].transform.GetChild(0).gameObject.SetActive(false);
		}
	}
	
	bool isInBounds(Vector2 position){
		// Touch positions start at the bottom-left, while GUI rectangles start at the top-left, so
		// y is flipped first; on an 800-pixel-high screen a touch at y 100 is tested as 700.
		Vector2 newPosition = new Vector2(position.x, Screen.height - position.y);
		return touchRect.Contains(newPosition);
	}
}
