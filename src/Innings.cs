/*
 * Runs one innings of a match as a string-keyed state machine. startInnings sets up the over
 * manager and player roles, or restores roles when resuming, and then enters "beginState_0". Match
 * calls UpdateInning each frame, and it dispatches on inningStates. The changeState_* methods move
 * the innings between states, and every assignment goes through the inningStates setter, which
 * resets InningStates.deltaStateTime and runs entry side effects. The begin state queues cutscenes
 * through CutSceneManager and returns early on each frame until their hasShownCutScene flags let
 * it go on. After that it repositions the players and hands over to the bowler-waiting state.
 */
using UnityEngine;
using VoxelBusters.RuntimeSerialization;

[System.Serializable]
[RuntimeSerializable]
public class Innings
{
	/// <summary>
	/// Set in startInnings, so it refers to whichever innings was started most recently.
	/// </summary>
	public static Innings instance;
	public Team battingTeam;
	public Team bowlingTeam;
	public bool isComplete;
	public bool isFirstInnings;
	public bool inningsJustStarted;
	public OverManagement overManager;
	public bool ballEndedAtGameplayCam;
	/// <summary>
	/// Backing field for inningStates; write through the property so logging, the timer reset and
	/// the entry effects run.
	/// </summary>
	public string _inningState;
	public bool isAIBatting;
	public bool isAIBowling;
	public bool executedStartBowling;
	/// <summary>
	/// Makes the striker and runner swap at the start of an over happen once, even though the begin
	/// state runs again on every frame while cutscenes are pending; it is cleared once the begin
	/// state completes.
	/// </summary>
	public bool endsChanged;



	public Innings()
	{

	}

	/// <summary>
	/// The AI flags compare references with Match.mmd.opponentTeam, so Match.mmd and its teams must
	/// be set before this constructor runs.
	/// </summary>
	public Innings(Team battingTeam, Team bowlingTeam, bool isFirstInnings)
	{
		this.battingTeam = battingTeam;
		this.bowlingTeam = bowlingTeam;
		this.isFirstInnings = isFirstInnings;
		isAIBatting = (battingTeam == Match.mmd.opponentTeam);
		isAIBowling = (bowlingTeam == Match.mmd.opponentTeam);
	}



	public string inningStates
	{
		get
		{
			return _inningState;
		}
		// Every assignment logs the change and sets InningStates.deltaStateTime to 0, even when
		// the value is unchanged; UpdateInning adds Time.deltaTime to that timer on each frame.
		set
		{
			MyDebug.log("<color=white>INNING STATE Change: " + _inningState+" >> "+ value + "</color>,   1st INNING :" + isFirstInnings);
			_inningState = value;
			InningStates.deltaStateTime = 0;

			// The check runs after the assignment, so this block runs when the new state is
			// "balldelivered_3": the bowling controls and the field radar are hidden once the ball
			// is released.
			if (_inningState == "balldelivered_3")
			{
				MyDebug.log("changed to any state from balldelivered");
				BowlingUser.bUI.hideControls();

				FieldView.instance.hideFieldRadar();

			}

			// On entering the begin state, the umpire is readied, the score shown, the wickets
			// reset and the fielding flag cleared.
			if (value == "beginState_0")
			{
				CommentryAudio.ca.beginStateStarted(this);
				CrowdSoundModulator.csm.SetEnthusiasmTo(0.13f, 0.2f);

				Debug.Log("ReadyUmpire");
				// The umpire trigger is sent only while the animator's GameObject is active.
				if (Umpire.ump.animator.gameObject.activeSelf)
				{
					Umpire.ump.animator.SetTrigger("ReadyUmpire");
				}
				Debug.Log("ReadyUmpireDone");

				GameHUD.instance.setHUDScore();
				WicketCollider.wcl.resetWickets();
				FieldManager.fm.justEnteredBallBallHitTravelling = false;
				string technique = string.Empty;
				// Records whether the ball ended with the gameplay camera as the main camera;
				// Update_bowlerWaiting reads this to choose which stats cutscene to show.
				ballEndedAtGameplayCam = CamManager.cm.currentMainCamera.transform == CamManager.cm.gamePlayCam;

				PlayerGOholder.pp.setAnimatorSpeed1();
				GameHUD.instance.showPopUps(technique);
			}

		}
	}



	void Awake()
	{

	}





	public void startInnings()
	{
		// instance is assigned here, before any state change, so code called from the setter can
		// already reach this innings through Innings.instance.
		StadiumBanners.instance.assignMat(1);

		instance = this;
		Umpire.ump.resetUmpireBools();


		// A fresh setup runs unless PlayerPrefs "ResumeMatchPossible" is "Yes". It also runs for a
		// second innings that has no over manager yet. For example, a resumed match entering its
		// second innings with overManager null still takes this branch.
		if (PlayerPrefs.GetString("ResumeMatchPossible") != "Yes" ||
			(!isFirstInnings && overManager == null)
		   )
		{
			inningsJustStarted = true;

			if (isFirstInnings)
			{
				MyDebug.log("startInnings 1st");
				overManager = OverManagement.overManager1;
				overManager.reset();
			}
			else
			{
				MyDebug.log("startInnings 2nd");
				overManager = OverManagement.overManager2;
				overManager.reset();
			}

			battingTeam.assignDefaultBattingRoles();
			// The bowling roles depend on overManager.currentOver, so the over manager must be
			// chosen and reset before this call.
			bowlingTeam.assignDefaultBowlingRoles(overManager.currentOver);
			assignPositions();
		}
		else
		{
			// On resume, each player's playerRole is rebuilt from its stored _playerRole on both
			// sides, and the over manager is left as it was.
			Debug.Log("<color=green>Reassigning Roles from earlier data</color>");
			foreach (Player player in PlayerGOholder.pp.yourPlayers)
			{
				player.playerRole = player._playerRole;
			}

			foreach (Player player in PlayerGOholder.pp.oppPlayers)
			{
				player.playerRole = player._playerRole;
			}
		}

		// Entering the begin state last means the setter's umpire, HUD and wicket resets run with
		// the roles already in place.
		inningStates = "beginState_0";
		GameHUD.instance.showGameHUD();
		GameHUD.instance.setHUDScore();
	}

	public void assignPositions()
	{
		// The ball holder is put at (0, 0.5, -40) before the field layout is assigned.
		BallInformationHolder.ballInfo.transform.position = new Vector3(0, 0.5f, -40);
		FieldManager.fm.assignPositions();
	}

	public void moveToPositions()
	{
		// Animated variant: the player machines are reset first, then each group of players is
		// sent walking to its spot.
		PlayerGOholder.pp.resetPlayerMachines();
		FieldManager.fm.moveToFieldingPositions();
		BattingManager.bm.moveBatsmanNRunnerToPosition();
		BowlerManager.bm.moveBowlerToBowlingPosition();
		WicketKeeperManager.wkm.moveWicketKeeperToPosition();
	}

	public void moveToPositionsInstantly()
	{
		// Same order as moveToPositions, but each group is placed at once.
		PlayerGOholder.pp.resetPlayerMachines();
		FieldManager.fm.moveToFieldingPositionsInstantly();
		BattingManager.bm.moveBatsmanToPositionInstantly();
		BowlerManager.bm.moveBowlerToBowlingPositionInstantly();
		WicketKeeperManager.wkm.moveWicketKeeperToPositionInstantly();
	}

	//a method which processes the current inning
	public void UpdateInning()
	{
		// Called each frame while this innings is active; the radar positions update and the state
		// timer advances before the dispatch.
		FieldView.instance.updatePlayerPos_();
		InningStates.deltaStateTime += Time.deltaTime;
		switch (inningStates)
		{
			case "beginState_0":
				// First pass of the innings: opening cutscenes are queued; only the else branch
				// clears inningsJustStarted.
				if (inningsJustStarted)
				{
					// If the team walk-in has not been shown, this queues the innings-over
					// cutscene (second innings only), bat selection (when the user bats) and then
					// the team walk-in.
					if (!TeamWalkinCutScene.instance.hasShownCutScene)
					{
						if (Match.mmd.currentInnings == Match.mmd.secondInnings)
						{
							
							CutSceneManager.csm.addCutScene(InningOverCutScene.instance);
						}
						
						if (battingTeam == Match.mmd.yourTeam)
						{
							CutSceneManager.csm.addCutScene(BatSelectionCutscene.instance);
							BatSelectionCutscene.instance.instruction.text = string.Empty;
						}

						if (battingTeam.currentBatsman.ballsFaced == 0)
						{

						}

						CutSceneManager.csm.addCutScene(TeamWalkinCutScene.instance);

					}
					else
					{
						TeamWalkinCutScene.instance.hasShownCutScene = true;
						assignPositions();
						moveToPositionsInstantly();
						inningsJustStarted = false;
						BeginningCamera.instance.Hide();
					}

					// A human bowler gets the bowler selection cutscene unless it has already been
					// shown.
					if (!isAIBowling)
					{
						Debug.Log ("!isAiBowling");
						if (!BowlerSelectionCutScene.instance.hasShownCutScene)
						{
							CutSceneManager.csm.addCutScene(BowlerSelectionCutScene.instance);
						}
					}
				}
				else
				{
					// An empty current over means a new over has begun, so striker and runner swap
					// ends and their roles are rewritten, once, though a cutscene returns early.
					if (overManager.currentOver.balls.Count == 0 && !endsChanged)
					{
						endsChanged = true;
						Player p = battingTeam.currentBatsman;
						battingTeam.currentBatsman = battingTeam.runner;
						battingTeam.runner = p;
						battingTeam.currentBatsman.playerRole = "Batsman0";
						battingTeam.runner.playerRole = "Runner1";
					}


					// If either batsman is out and bat selection has not been shown, each
					// dismissed player's role is cleared and its reference set to null. The
					// selection cutscene is then queued and the frame ends; later frames come back
					// here until the flag is set.
					if (battingTeam.runner.isOut || battingTeam.currentBatsman.isOut)
					{
						if (!BatSelectionCutscene.instance.hasShownCutScene)
						{
							if (battingTeam.currentBatsman.isOut)
							{
								battingTeam.currentBatsman.playerRole = "unAssigned";
								battingTeam.currentBatsman = null;
							}

							if (battingTeam.runner.isOut)
							{
								battingTeam.runner.playerRole = "unAssigned";
								battingTeam.runner = null;
							}

							CutSceneManager.csm.addCutScene(BatSelectionCutscene.instance);
							BatSelectionCutscene.instance.instruction.text = "Select next Player to bat";
							return;
						}


					}
					else if (overManager.currentOver.balls.Count == 0)
					{
						if (isAIBowling)
						{
							if (!BattingScoreCardCutScene.instance.hasShownCutScene)
							{
								CutSceneManager.csm.addCutScene(BattingScoreCardCutScene.instance);
							}
						}
						else
						{
							if (!BowlingScorecardCutScene.instance.hasShownCutScene)
							{
								CutSceneManager.csm.addCutScene(BowlingScorecardCutScene.instance);
							}
						}

					}

					// When the AI bowls and no bowler is set for a new over, the next bowler is
					// picked. The side is -1 for a right-handed bowler and 1 otherwise. Mid-over,
					// changeBowlingSide is called with no argument.
					if (isAIBowling)
					{
						if (overManager.currentOver.balls.Count == 0)
						{
							if (overManager.currentOver.bowledBy == null)
							{
								MyDebug.log("changeBowlerCondition");
								bowlingTeam.changeToNextBowler(overManager.currentOver);

								if (bowlingTeam.currentBowler.info.isRightHandedBowler)
								{
									BowlerManager.bm.changeBowlingSide(-1);
								}
								else
								{
									BowlerManager.bm.changeBowlingSide(1);
								}
							}
						}
						else
						{
							BowlerManager.bm.changeBowlingSide();
						}
					}



					// The walk-out and walk-in pair needs all of these: not yet shown, a new
					// batsman who has faced 0 balls, a previous batsman, and a last ball that was
					// a wicket.
					if (!WalkinBatsmanCutScene.instance.hasShownCutScene)
						if (battingTeam.justCameToPitch != null)
							if (battingTeam.justCameToPitch.ballsFaced == 0)
								if (battingTeam.previousBatsman != null)
									if (Match.mmd.currentInnings.overManager.lastBall != null && Match.mmd.currentInnings.overManager.lastBall.isWicket)
									{
										CutSceneManager.csm.addCutScene(WalkoutBatsmanCutScene.instance);
										CutSceneManager.csm.addCutScene(WalkinBatsmanCutScene.instance);
										return;
									}


					// A human bowler must pick a bowler for a new over before play goes on.
					if (!isAIBowling)
						if (overManager.currentOver.balls.Count == 0)
							if (overManager.currentOver.bowledBy == null)
								if (!BowlerSelectionCutScene.instance.hasShownCutScene)
								{
									CutSceneManager.csm.addCutScene(BowlerSelectionCutScene.instance);
									return;
								}


					// Every gate has passed: the players are placed, the state moves to
					// bowlerWaiting, and then endsChanged and the cutscene flags are cleared so
					// the next begin state queues them again.
					assignPositions();
					moveToPositionsInstantly();//to ensure no player is in wrong position
					changeState_beginState_bowlerWaiting();
					endsChanged = false;
					CurrentBatsmanStatsCutScene.instance.hasShownCutScene = false;


					WalkinBatsmanCutScene.instance.hasShownCutScene = false;
					CurrentBolwerStatsCutScene.instance.hasShownCutScene = false;
					CurrentBatsmanStatsCutScene.instance.hasShownCutScene = false;
					BattingScoreCardCutScene.instance.hasShownCutScene = false;
					BowlingScorecardCutScene.instance.hasShownCutScene = false;
					BowlerSelectionCutScene.instance.hasShownCutScene = false;
					TeamWalkinCutScene.instance.hasShownCutScene = false;
				}
				break;


			case "bowlerWaiting_1":
				Update_bowlerWaiting();
				break;


			case "bowlerRuning_2":
				Update_bowlerRunning();
				break;

			case "balldelivered_3":
				Update_ballDelivered();
				break;

			// While the hit ball travels, the fielders, keeper, batsman input and bowler all
			// update each frame.
			case "ballHitTravelling_5":
				Update_ballHitTravelling();
				FieldManager.fm.FielderUpdate();
				WicketKeeperManager.wkm.wicketKeeperUpdate(inningStates);
				BatsmanInputProcessor.bip.BatsmanStrokeSelectionUpdate();
				BowlerManager.bm.ballHitTravelling();
				break;

			// Same as travelling, but without the fielder update.
			case "ballReturningBack_6":
				WicketKeeperManager.wkm.wicketKeeperUpdate(inningStates);
				BatsmanInputProcessor.bip.BatsmanStrokeSelectionUpdate();
				BowlerManager.bm.ballHitTravelling();
				break;

			// While in the umpire state, each frame is handed to the umpire.
			case "Umpire_8":
				Umpire.ump.UmpireUpdate();
				break;
		}//switch ends

	}


	public void Update_bowlerWaiting()
	{
		// Nothing runs while the main camera animation plays; changeState_beginState_bowlerWaiting
		// starts that animation.
		if (MainCameraAnimation.instance.isPlaying)
		{
			return;
		}

		ShotSelector.ss.maxShotScore = -1;

		// Because of short-circuiting, lastBall is read only when the current over already has
		// balls. A new over, a wicket or a boundary queues both stats cutscenes, gated on the
		// bowler stats flag alone.
		if (overManager.currentOver.balls.Count == 0 || overManager.lastBall.isWicket || overManager.lastBall.reachedBoundary)
		{
			if (!CurrentBolwerStatsCutScene.instance.hasShownCutScene)
			{
				CutSceneManager.csm.addCutScene(CurrentBatsmanStatsCutScene.instance);
				CutSceneManager.csm.addCutScene(CurrentBolwerStatsCutScene.instance);
				return;
			}
		}
		else if (ballEndedAtGameplayCam)
		{

			if (isAIBatting)
			{
				if (!CurrentBolwerStatsCutScene.instance.hasShownCutScene)
				{
					CutSceneManager.csm.addCutScene(CurrentBolwerStatsCutScene.instance);
					return;
				}
			}
			else
			{
				if (!CurrentBatsmanStatsCutScene.instance.hasShownCutScene)
				{
					CutSceneManager.csm.addCutScene(CurrentBatsmanStatsCutScene.instance);
					return;
				}
			}
		}

		// Bowling waits until no player is still running to position.
		if (PlayerGOholder.pp.checkIfPlayersStillRunning())
		{
			return;
		}

		// beginBowlingUI runs once per waiting period; the flag is cleared when the bowlerWaiting
		// state is entered.
		if (!executedStartBowling)
		{
			executedStartBowling = true;
			BowlingUser.bUI.beginBowlingUI();
		}

		// The AI bowls at once; a human bowler goes on through the bowling UI each frame.
		if (isAIBowling)
		{
			changeState_bowlerWaiting_bowlerRunning();
		}
		else
		{
			BowlingUser.bUI.updateBowlingUI();
		}
	}

	public void Update_bowlerRunning()
	{
		BatsmanInputProcessor.bip.BatsmanStrokeSelectionUpdate();
		BowlerManager.bm.bowlerRunning();
		WicketKeeperManager.wkm.wicketKeeperUpdate(inningStates);
	}

	public void Update_ballDelivered()
	{
		WicketKeeperManager.wkm.wicketKeeperUpdate(inningStates);
		BatsmanInputProcessor.bip.BatsmanStrokeSelectionUpdate();
	}

	void Update_ballHitTravelling()
	{
	}







	public void changeState_bowlerWaiting_bowlerRunning()
	{
		// Both stats flags are cleared here so the next waiting period can show them again.
		CrowdSoundModulator.csm.SetEnthusiasmTo(0.16f, 0.25f);

		CurrentBolwerStatsCutScene.instance.hasShownCutScene = false;
		CurrentBatsmanStatsCutScene.instance.hasShownCutScene = false;


		// The batsman input and the bowler are started before the state changes; fielders are
		// readied and recording starts afterwards.
		BatsmanInputProcessor.bip.changeStateToBowlerRunning();
		BowlerManager.bm.beginBowling();


		inningStates = "bowlerRuning_2";
		FieldManager.fm.makeAllFieldersReady();


		// Strafe controls appear only when the user is batting.
		if (!Match.mmd.currentInnings.isAIBatting)
		{
			BatsmanMoveControlPannel.bmc.showStrafeControls();
		}

		RecordManager.Instance.startRecording();
	}

	public void changeState_bowlerRunning_ballDelivered()
	{
		CrowdSoundModulator.csm.SetEnthusiasmTo(0.18f, 0.25f);

		inningStates = "balldelivered_3";
		GameHUD.instance.updateMsgBallDelivered();
	}

	public void changeState_ballDelivered_BeginState()
	{
		// Goes to "Umpire_8", whose frames UpdateInning passes to Umpire.ump.UmpireUpdate.
		inningStates = "Umpire_8";
	}

	public void changeState_fromTo_ballHittedTravelling()
	{
		CrowdSoundModulator.csm.SetEnthusiasmTo(0.4f, 0.2f);


		inningStates = "ballHitTravelling_5";

	}

	/// <summary>
	/// Sets up a new ball: radar, drop bar, wall reset and camera animation, with the bat selection
	/// flag cleared.
	/// </summary>
	public void changeState_beginState_bowlerWaiting()
	{
		CrowdSoundModulator.csm.SetEnthusiasmTo(0.13f, 0.25f);

		FieldView.instance.showFieldRadar();
		FieldView.instance.getplayerPos_();
		GameHUD.instance.showDropBar();
		BatSelectionCutscene.instance.hasShownCutScene = false;
		inningStates = "bowlerWaiting_1";
		Stadium.instance.resetWalls();


		// Lets Update_bowlerWaiting run beginBowlingUI again for this ball.
		executedStartBowling = false;

		MainCameraAnimation.instance.startAnimation();

		fielderCam.fc.generateNewRandom();
	}

	public void changeState_BallHittedTravelling_To(Innings state)
	{
		// Goes back to the begin state through the setter.
		inningStates = "beginState_0";
	}

	public void changeState_BallHittedTravelling_ballReturningBack()
	{
		inningStates = "ballReturningBack_6";
		// The wicket keeper is told the new state right away.
		WicketKeeperManager.wkm.changeStateTo(inningStates);
	}



	//a method to assign current state to begin state from Umpire state
	public void changeState_Umpire_BeginState()
	{
		// Going through the setter here runs the begin-state entry effects (umpire ready, wickets
		// reset, HUD score) before the crowd level is set.
		inningStates = "beginState_0";
		CrowdSoundModulator.csm.SetEnthusiasmTo(0.2f, 0.25f);
	}

}
