/*
 * Shows and hides the in-match purchase panels for batting, the three bowler types and running,
 * and displays how many of each bought item the player holds. Each panel property activates its
 * panel, fires a Coming or Going animator trigger only when its value changes, and stores the new
 * value. Start loads InventoryData once and writes every count. refreshIAPInventoryText rewrites
 * the counts from the data already loaded.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameIAPElements : MonoBehaviour {
	public static InGameIAPElements instance;
	
	/// <summary>
	/// Backing flags that each setter compares with the new value, so setting an unchanged value
	/// fires no trigger.
	/// </summary>
	bool _showBattingPanel;
	bool _showBowlingPanel_FastBowler;
	bool _showBowlingPanel_OffSpinner;
	bool _showBowlingPanel_LegSpinner;
	bool _showRunPanel;


	
	public GameObject BattingPanel;
	public GameObject BowlingPanel_FastBowler;
	public GameObject BowlingPanel_OffSpinner;
	public GameObject BowlingPanel_LegSpinner;
	public GameObject RunningPanel;
	
	/// <summary>
	/// The animators are cached in Awake, so the panel properties must not be set before Awake
	/// runs, and each panel needs an Animator component.
	/// </summary>
	Animator battingPanelAnimator;
	
	public Button helicopterShot;
	public Button reverseSweep;
	public Button scoop;
	public Button upperCut;

	Animator fastBowlerPanelAnimator;
	Animator offSpinnerPanelAnimator;
	Animator legSpinnerPanelAnimator;
	Animator runPanelAnimator;
	
	public Text HelicoptersNo;	
	public Text ReversesNo;
	public Text ScoopsNo;
	public Text Upper_CutsNo;
	public Text YorkersNo;
	public Text Reverse_SwingsNo;
	public Text Carrom_BowlsNo;
	public Text DoosrasNo;
	public Text GooglysNo;
	public Text FlippersNo;
	public Text TwoX_Speed_BoostNo;
	
	public bool showBattingPanel
	{
		get{
			return _showBattingPanel;			
		}
		set{
			
			BattingPanel.SetActive(value);
			
			// Setting true twice in a row plays Coming only once.
			if(value != _showBattingPanel)
			{
				battingPanelAnimator.SetTrigger(value ? "Coming" : "Going");
			}
			
			_showBattingPanel = value;

			// The helicopter shot button follows only the current batsman's handedness, enabled
			// for right-handers whatever value is. It reads the current innings, so Match.mmd must
			// be set up before this setter runs.
			if(Match.mmd.currentInnings.battingTeam.currentBatsman.info.isRightHanded)
				helicopterShot.interactable = true;
			else
				helicopterShot.interactable = false;

		
			// The other three special shots are enabled exactly while the panel is shown.
			reverseSweep.interactable = value;
			scoop.interactable = value;
			upperCut.interactable = value;
		}
	}
	
	public bool showBowlingPanel_FastBowler
	{
		get{
			return _showBowlingPanel_FastBowler;			
		}
		set{
			
			BowlingPanel_FastBowler.SetActive(value);
			
			if(value != _showBowlingPanel_FastBowler)
			{
				fastBowlerPanelAnimator.SetTrigger(value ? "Coming" : "Going");
			}
			
			_showBowlingPanel_FastBowler = value;
		}
	}
	public bool showBowlingPanel_OffSpinner
	{
		get{
			return _showBowlingPanel_OffSpinner;			
		}
		set{
			
			BowlingPanel_OffSpinner.SetActive(value);
			
			if(value != _showBowlingPanel_OffSpinner)
			{
				offSpinnerPanelAnimator.SetTrigger(value ? "Coming" : "Going");
			}
			
			_showBowlingPanel_OffSpinner = value;
		}
	}
	public bool showBowlingPanel_LegSpinner
	{
		get{
			return _showBowlingPanel_LegSpinner;			
		}
		set{
			
			BowlingPanel_LegSpinner.SetActive(value);
			
			if(value != _showBowlingPanel_LegSpinner)
			{
				legSpinnerPanelAnimator.SetTrigger(value ? "Coming" : "Going");
			}
			
			_showBowlingPanel_LegSpinner = value;
		}
	}
	
	public bool showRunPanel
	{
		get{
			return _showRunPanel;
		}
		
		set{
			
			RunningPanel.SetActive(value);
			
			if(value != _showRunPanel)
			{
				runPanelAnimator.SetTrigger(value ? "Coming" : "Going");
			}
			
			_showRunPanel = value;
		}
	}
	
	// Use this for initialization
	void Awake () 
	{
		MyDebug.log("Awake");
		instance = this;
		
		battingPanelAnimator = BattingPanel.GetComponent<Animator>();
		legSpinnerPanelAnimator = BowlingPanel_LegSpinner.GetComponent<Animator> ();
		runPanelAnimator = RunningPanel.GetComponent<Animator>();
		fastBowlerPanelAnimator = BowlingPanel_FastBowler.GetComponent<Animator>();
		offSpinnerPanelAnimator = BowlingPanel_OffSpinner.GetComponent<Animator>();

	
	}
	
	void Start()
	{
		// The inventory is loaded before any count is read.
		InventoryData.instance.getInventory();
		HelicoptersNo.text=""+InventoryData.instance.helicopters;	
		ReversesNo.text=""+InventoryData.instance.reverses;
		ScoopsNo.text=""+InventoryData.instance.scoops;
		Upper_CutsNo.text=""+InventoryData.instance.upper_Cuts;
		YorkersNo.text=""+InventoryData.instance.yorkers;
		Reverse_SwingsNo.text=""+InventoryData.instance.reverse_Swings;
		Carrom_BowlsNo.text=""+InventoryData.instance.carrom_Bowls;
		DoosrasNo.text=""+InventoryData.instance.doosras;
		GooglysNo.text=""+InventoryData.instance.googlys;
		FlippersNo.text=""+InventoryData.instance.flippers;
		TwoX_Speed_BoostNo.text=""+InventoryData.instance.twoX_Speed_Boost;
	}
	/// <summary>
	/// Rewrites the counts without calling getInventory, so it shows whatever InventoryData holds
	/// at that moment.
	/// </summary>
	public void refreshIAPInventoryText()
	{
		HelicoptersNo.text=""+InventoryData.instance.helicopters;	
		ReversesNo.text=""+InventoryData.instance.reverses;
		ScoopsNo.text=""+InventoryData.instance.scoops;
		Upper_CutsNo.text=""+InventoryData.instance.upper_Cuts;
		YorkersNo.text=""+InventoryData.instance.yorkers;
		Reverse_SwingsNo.text=""+InventoryData.instance.reverse_Swings;
		Carrom_BowlsNo.text=""+InventoryData.instance.carrom_Bowls;
		DoosrasNo.text=""+InventoryData.instance.doosras;
		GooglysNo.text=""+InventoryData.instance.googlys;
		FlippersNo.text=""+InventoryData.instance.flippers;
		TwoX_Speed_BoostNo.text=""+InventoryData.instance.twoX_Speed_Boost;
	}
}
