/*
 * Draws a top-down radar of the field and lets a human bowling side preview and pick a fielding
 * arrangement. updatePlayerPos_ scales the world x/z positions of the bowling side, the two
 * batsmen and the ball onto child markers of radarOrigin. zoomRadar toggles a paused, enlarged
 * view in which changeFieldPre_ and changeFieldNext_ step arrangementIndex and redraw the fielder
 * markers from the chosen arrangement. Zooming back out passes that index to FieldManager and
 * snaps the fielders into place. getplayerPos_ must run before any redraw, since it allocates the
 * marker arrays they share.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FieldView : MonoBehaviour {

	public static FieldView instance;
	public bool isZoomed;

	/// <summary>
	/// Index into FieldManager.fm.fieldArrangements. It wraps at both ends and is applied to the
	/// real fielders only when the zoomed view closes.
	/// </summary>
	public int arrangementIndex;

	public GameObject radarOrigin;

	public GameObject radarRoot;

	public GameObject fieldRadar;

	public GameObject radarBg;

	public GameObject dropShadow;

	public float screenW, screenH;

	/// <summary>
	/// Indexed by marker slot: from 0 up to the roster length for fielders, 13 and 14 for striker
	/// and runner, and 15 for the ball.
	/// </summary>
	public RectTransform[] playerRect;

	public Vector3[] playerOnRadar;

	public Vector3[] batsManOnRadar ;

	/// <summary>
	/// World extents that x and z are divided by when mapped to radar units; set in Start.
	/// </summary>
	private Vector2 groundSize;

	public GameObject preField;

	public GameObject nxtField;

	public GameObject fieldName;

	/// <summary>
	/// Set to true in Start. While it is true, zooming in keeps the arrangement buttons hidden, and
	/// the change methods redraw without moving arrangementIndex.
	/// </summary>
	private bool _isFieldChangingLocked;
	public bool isFieldChangingLocked
	{
		get
		{
			return _isFieldChangingLocked;			
		}
		set
		{
			_isFieldChangingLocked=value;
		}
	}

	public Vector2 radarSize;

	void Awake()
	{
		instance = this;
		arrangementIndex = 0;
	}

	// Use this for initialization
	void Start () {
		screenH=Screen.height;
		screenW=Screen.width;
		isZoomed=false;

		isFieldChangingLocked=true;
		preField.SetActive(false);
		nxtField.SetActive(false);
		fieldName.SetActive(false);

		groundSize = new Vector2(73, 78);

	}

	public void showFieldRadar()
	{
		radarRoot.SetActive(true);
		TutorialManager.instance.showRadarZoomInfo();
	}

	public void hideFieldRadar()
	{
		// Zooming out first restores the time scale and applies the picked arrangement, which
		// would otherwise stay paused at timeScale 0.
		if(isZoomed)
			zoomRadar();
		radarRoot.SetActive(false);
		TutorialManager.instance.hideRadarZoomInfo();
	}

	public void getplayerPos_()
	{
		// A roster of 11 gives 16 slots. Slots 13 to 15 are written directly, so the roster must
		// hold at least 11 players for them to exist.
		playerOnRadar = new Vector3[Match.mmd.currentInnings.bowlingTeam.rosterPlayers.Length+2+3];
		playerRect = new RectTransform[Match.mmd.currentInnings.bowlingTeam.rosterPlayers.Length+2+3];
	}

	public void updatePlayerPos_()
	{
		// Skipped while zoomed so live positions do not overwrite the arrangement preview drawn by
		// the change methods.
		if(isZoomed==false&&radarRoot.activeSelf)
		{
			// Children 11 and 12 act as extent markers whose local x and y set the scale. With an
			// 11-player roster, the fielder loop writes children 0 to 10 and leaves these two
			// alone.
			radarSize = new Vector2(radarOrigin.transform.GetChild(11).localPosition.x, radarOrigin.transform.GetChild(12).localPosition.y);

			for(int i = 0; i < Match.mmd.currentInnings.bowlingTeam.rosterPlayers.Length; i++)
			{
				playerOnRadar[i]=Match.mmd.currentInnings.bowlingTeam.rosterPlayers[i].transform.position;
				playerRect[i]=(radarOrigin.transform.GetChild(i).GetComponent<RectTransform>());
				// World x maps to radar x and world z to radar y. Example: with radarSize.x 146, a
				// fielder at x 36.5 lands at 36.5 * 146 / 73 = 73.
				playerRect[i].localPosition = new Vector2((playerOnRadar[i].x * radarSize.x / groundSize.x), (playerOnRadar[i].z * radarSize.y /  groundSize.y));
			}

			playerOnRadar[13]=Match.mmd.currentInnings.battingTeam.currentBatsman.transform.position;
			playerOnRadar[14]=Match.mmd.currentInnings.battingTeam.runner.transform.position;

			playerRect[13]=(radarOrigin.transform.GetChild(13)).GetComponent<RectTransform>();
			playerRect[14]=(radarOrigin.transform.GetChild(14)).GetComponent<RectTransform>();

			playerRect[13].localPosition = new Vector2((playerOnRadar[13].x * radarSize.x / groundSize.x), (playerOnRadar[13].z * radarSize.y /  groundSize.y));
			playerRect[14].localPosition = new Vector2((playerOnRadar[14].x * radarSize.x / groundSize.x), (playerOnRadar[14].z * radarSize.y /  groundSize.y));
		
			playerOnRadar[15]=BallInformationHolder.ballInfo.transform.position;
			playerRect[15]=(radarOrigin.transform.GetChild(15)).GetComponent<RectTransform>();
			playerRect[15].localPosition = new Vector2((playerOnRadar[15].x * radarSize.x / groundSize.x), (playerOnRadar[15].z * radarSize.y /  groundSize.y));
		
	}
	}
	public void zoomRadar()
	{
		// Zooming in freezes the game and hides the 3D ball UI. It flags the ball so that zooming
		// out re-shows only a ball this view hid.
		if(isZoomed==false)
		{
			Time.timeScale=0;
			isZoomed=true;
			if(BallUI3d.ball!=null&&BallUI3d.ball.isVisible())
			{
				BallUI3d.ball.deactivatedFromFieldView=true;
				BallUI3d.ball.gameObject.SetActive(false);
			}

			// Adds 1.2 to the current scale, so a scale of 1 becomes 2.2; the zoom-out branch sets
			// it back to 1.
			transform.GetComponent<RectTransform>().localScale = transform.GetComponent<RectTransform>().localScale + new Vector3(1.2f, 1.2f, 1.2f);
			transform.GetComponent<RectTransform>().anchoredPosition = new Vector2( 150f, 0);

			if(!Match.mmd.currentInnings.isAIBowling&&!isFieldChangingLocked)
			{
			preField.SetActive(true);
			nxtField.SetActive(true);

				TutorialManager.instance.showRadarChangeInstruction();
			}
			else
			{
				preField.SetActive(false);
				nxtField.SetActive(false);
			}
			fieldName.SetActive(true);

			Color radarColor = fieldRadar.GetComponent<Image>().color;
			radarColor.a = 1;
			fieldRadar.GetComponent<Image>().color = radarColor;

			dropShadow.SetActive(true);

		}
		else
		{
			Time.timeScale=0.9f;
			isZoomed=false;
			TutorialManager.instance.hideRadarChangeInstruction();
			if(BallUI3d.ball!=null&&BallUI3d.ball.deactivatedFromFieldView==true)
			{
				BallUI3d.ball.deactivatedFromFieldView=false;
				BallUI3d.ball.gameObject.SetActive(true);
			}

			// Hands the previewed arrangement to the actual fielders and moves them there at once.
			FieldManager.fm.assignFielderPositions(Match.mmd.currentInnings.bowlingTeam.rosterPlayers, FieldManager.fm.fieldArrangements[arrangementIndex]);
			FieldManager.fm.moveToFieldingPositionsInstantly();

			//Now Changing the size of the radar zoom lens in its default state
			transform.GetComponent<RectTransform>().localScale = new Vector3( 1f, 1f, 1f);
			transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
			preField.SetActive(false);
			nxtField.SetActive(false);
			fieldName.SetActive(false);

			Color radarColor = fieldRadar.GetComponent<Image>().color;
			radarColor.a = 0.5f;
			fieldRadar.GetComponent<Image>().color = radarColor;

			dropShadow.SetActive(false);

		}
	}

	public void changeFieldPre_()
	{
		if(Match.mmd.currentInnings.isAIBowling)
			return;
		if(!isFieldChangingLocked)
			arrangementIndex = (arrangementIndex > 0) ? arrangementIndex - 1:FieldManager.fm.fieldArrangements.Length-1;
		
		MyDebug.log(" fielder Nos."+FieldManager.fm.fieldArrangements[arrangementIndex].fieldPositions.Length);

		// Redraws the markers from the arrangement's positions, using radarSize from the last
		// updatePlayerPos_ call. When locked, this only redraws the current arrangement.
		for(int i = 0; i < FieldManager.fm.fieldArrangements[arrangementIndex].fieldPositions.Length; i++)
		{
			playerOnRadar[i]=FieldManager.fm.fieldArrangements[arrangementIndex].fieldPositions[i].position;
			playerRect[i]=(radarOrigin.transform.GetChild(i).GetComponent<RectTransform>());
				playerRect[i].localPosition = new Vector2((playerOnRadar[i].x * radarSize.x / groundSize.x), (playerOnRadar[i].z * radarSize.y /  groundSize.y));
				fieldName.GetComponent<Text>().text=""+FieldManager.fm.fieldArrangements[arrangementIndex].arrangementName;
		}
		MyDebug.log("field Type :::::"+arrangementIndex);
	}

	public void changeFieldNext_()
	{
		if(Match.mmd.currentInnings.isAIBowling)
			return;

		if(!isFieldChangingLocked)
			arrangementIndex = (arrangementIndex < FieldManager.fm.fieldArrangements.Length - 1) ? arrangementIndex + 1:0;
		for(int i = 0; i < FieldManager.fm.fieldArrangements[arrangementIndex].fieldPositions.Length; i++)
		{
			playerOnRadar[i]=FieldManager.fm.fieldArrangements[arrangementIndex].fieldPositions[i].position;
			playerRect[i]=(radarOrigin.transform.GetChild(i).GetComponent<RectTransform>());
			
			playerRect[i].localPosition = new Vector2((playerOnRadar[i].x * radarSize.x / groundSize.x), (playerOnRadar[i].z * radarSize.y /  groundSize.y));
			fieldName.GetComponent<Text>().text=""+ FieldManager.fm.fieldArrangements[arrangementIndex].arrangementName;
		}
		MyDebug.log("field Type :::::"+arrangementIndex);
	}

	
}
