/*
 * Positions the batting pair and runs them between the creases. The reposition methods reset the
 * batting anchor, refresh ActualBattingAdjustmant at once, move idle roster players away and send
 * the batsman and runner to their marks, either walking or instantly. takeRun and cancelRun use
 * the parity of the ball's runScore to choose each player's destination, with a completion
 * callback on one player that adds a run or just clears takingRun. takingRun allows only one run
 * command to be in progress at a time.
 */
using UnityEngine;

public class BattingManager : MonoBehaviour {


	public Transform battingPosition;
	public Transform leftyBattingPosition;
	public Transform actual;
	public Transform runnerPosition;
	public Transform resetPositionForBatsman;

	public static BattingManager bm;

	/// <summary>
	/// True from an accepted takeRun until CompleteRun, CompleteCancelRun, cancelRun or a
	/// reposition method clears it.
	/// </summary>
	public bool takingRun;
	public void Awake(){
		bm = this;
	}
	public void moveBatsmanNRunnerToPosition(){
		// After resetting the anchor, ActualBattingAdjustmant's placement runs immediately rather
		// than on its next frame, before actual.position is read below.
		battingPosition.position = resetPositionForBatsman.position;
		ActualBattingAdjustmant.aba.Update ();
		takingRun = false;
		// Every roster player other than the current batsman and the runner is sent to the shared
		// reset point.
		foreach(Player p in Match.mmd.currentInnings.battingTeam.rosterPlayers){
			if(p == Match.mmd.currentInnings.battingTeam.currentBatsman || p== Match.mmd.currentInnings.battingTeam.runner){
				continue;
			}
			p.transform.position = StdPositions.s.resetPositionForPlayers.position;
		}
		
		Player player = Match.mmd.currentInnings.battingTeam.currentBatsman;
		// A player more than 60 units from the origin is pulled in to 50 along the same direction,
		// so (80,0,0) becomes (50,0,0) before walking back.
		if(player.transform.position.magnitude > 60f){
			player.transform.position = player.transform.position.normalized * 50f;
		}
		player.assignAnimatorRole("Batsman0");
		player.goToPosition(actual.position,BowlerManager.bm.bowlingPosition.position);
		
		player = Match.mmd.currentInnings.battingTeam.runner;
		if(player.transform.position.magnitude > 60f){
			player.transform.position = player.transform.position.normalized * 50f;
		}
		player.assignAnimatorRole ("Runner1");
		// A bowlingSide value of 1 puts the runner on the left runner mark; any other value uses
		// the right.
		runnerPosition.position = (int)BowlerManager.bm.bowlingSide == 1 ? StdPositions.s.runnerPosLeft.position : StdPositions.s.runnerPosRight.position;
		player.goToPosition(runnerPosition.position,battingPosition.position);
	}

	public void moveBatsmanToPositionInstantly(){
		
		battingPosition.position = resetPositionForBatsman.position;
		ActualBattingAdjustmant.aba.Update ();
		takingRun = false;

		// Unlike the walking version, every roster player, including the batsman and runner, is
		// first moved to the reset point. The pair is then placed instantly and their targetCrease
		// is cleared.
		foreach(Player p in Match.mmd.currentInnings.battingTeam.rosterPlayers){
			p.transform.position = StdPositions.s.resetPositionForPlayers.position;
		}
		
		Player player = Match.mmd.currentInnings.battingTeam.currentBatsman;
		player.assignAnimatorRole("Batsman0");
		player.goToPositionInstantly(actual.position,BowlerManager.bm.bowlingPosition.position);
		player.targetCrease = null;
		
		player = Match.mmd.currentInnings.battingTeam.runner;
		player.assignAnimatorRole ("Runner1");
		runnerPosition.position = (int)BowlerManager.bm.bowlingSide == 1 ? StdPositions.s.runnerPosLeft.position : StdPositions.s.runnerPosRight.position;
		player.goToPositionInstantly(runnerPosition.position,battingPosition.position);
		player.targetCrease = null;

	}

	/// <summary>
	/// Re-places only the runner for the current bowlingSide, leaving the batsman where he is.
	/// </summary>
	public void moveRunnerToNewPositionInstantly () {
		Player player = Match.mmd.currentInnings.battingTeam.runner;
		runnerPosition.position = (int)BowlerManager.bm.bowlingSide == 1 ? StdPositions.s.runnerPosLeft.position : StdPositions.s.runnerPosRight.position;
		player.goToPositionInstantly(runnerPosition.position,battingPosition.position);
	}

	public void Update (){

		if(GameManager.gm != null){
			if(GameManager.gm.currentState == GameState.MatchRunning && !RecordManager.Instance.isPlaying){
				if(Input.GetMouseButtonUp(0)){
					MyDebug.log("<color=yellow>mouseUpInput</color>",this);
					if(Input.mousePosition.x > Screen.width*0.6f){
						if(Input.mousePosition.y > Screen.height*0.8f){
						}
					}
				}
			}
		}
	}

	public void takeRun(float multiplier){
		MyDebug.log("TAKERUN",this);
		MyDebug.log("takingRun :: "+takingRun);
		// A takeRun call while takingRun is true is ignored.
		if(!takingRun){
			takingRun = true;

			//2x Speed Boos Implementation
			if(multiplier>1.1f && InventoryData.instance.twoX_Speed_Boost>0){
				InventoryData.instance.twoX_Speed_Boost--;
				
				GoogleAnalyticsV3.instance.LogEvent ("Power Up", "Used", "2x Speed Boost", 1);
				InventoryData.instance.setInventory();
				InGameIAPElements.instance.refreshIAPInventoryText();
			}

			// Even runScore sends the batsman to a runner mark and the runner to a batsman mark;
			// odd runScore sends them back. Only the player heading to a runner mark gets
			// CompleteRun. With bowlingSide 1 and 0 runs, the batsman goes to runnerPosRight and
			// the runner to batsmanPosLeft. On arrival runScore becomes 1, so the next call takes
			// the odd branch. Base speed is 0.6, or 1.02 with the 1.7 multiplier.
			if(BallInformationHolder.ballInfo.ballchar.runScore%2 == 0){
				
				Player player1 = Match.mmd.currentInnings.battingTeam.currentBatsman;
				player1.animator.speed = 1.0f;
				player1.goToPosition(BowlerManager.bm.bowlingSide==1 ? StdPositions.s.runnerPosRight.position:StdPositions.s.runnerPosLeft.position,
				                     StdPositions.s.battingCrease.position,0.6f*multiplier,CompleteRun);
				player1.targetCrease = BowlerManager.bm.bowlingSide==1 ? StdPositions.s.runnerPosRight : StdPositions.s.runnerPosLeft;
				
				Player player2 = Match.mmd.currentInnings.battingTeam.runner;
				player2.animator.speed = 1.0f;
				player2.goToPosition(BowlerManager.bm.bowlingSide==1 ? StdPositions.s.batsmanPosLeft.position:StdPositions.s.batsmanPosRight.position,StdPositions.s.runnerPosRight.position,0.6f*multiplier);
				player2.targetCrease = BowlerManager.bm.bowlingSide==1 ? StdPositions.s.batsmanPosLeft : StdPositions.s.batsmanPosRight;
				
			}else{
				
				Player player1 = Match.mmd.currentInnings.battingTeam.currentBatsman;
				player1.animator.speed = 1.0f;
				player1.goToPosition(BowlerManager.bm.bowlingSide==1 ? StdPositions.s.batsmanPosRight.position:StdPositions.s.batsmanPosLeft.position,StdPositions.s.runnerPosRight.position,0.6f*multiplier);
				player1.targetCrease = BowlerManager.bm.bowlingSide==1 ? StdPositions.s.batsmanPosRight : StdPositions.s.batsmanPosLeft;
				
				Player player2 = Match.mmd.currentInnings.battingTeam.runner;
				player2.animator.speed = 1.0f;
				player2.goToPosition(BowlerManager.bm.bowlingSide==1 ? StdPositions.s.runnerPosLeft.position:StdPositions.s.runnerPosRight.position,
				                     StdPositions.s.battingCrease.position,0.6f*multiplier,CompleteRun);
				player2.targetCrease = BowlerManager.bm.bowlingSide==1 ? StdPositions.s.runnerPosLeft : StdPositions.s.runnerPosRight;
			}
		}
	}

	public void cancelRun () {
		MyDebug.log("CANCELRUN",this);
		// Only a run in progress can be cancelled. takingRun is cleared at once, so a new takeRun
		// can be accepted before the players arrive back.
		if(takingRun){
			takingRun = false;
			// Reverses the takeRun branch of the same parity: each player is sent to the mark the
			// odd or even branch would return him to, at the unboosted 0.6. CompleteCancelRun goes
			// on the player heading to a runner mark and leaves runScore unchanged.
			if(BallInformationHolder.ballInfo.ballchar.runScore%2 == 0){

				Player player1 = Match.mmd.currentInnings.battingTeam.currentBatsman;
				player1.cancelGoToPosition();
				player1.animator.speed = 1.0f;
				player1.goToPosition(BowlerManager.bm.bowlingSide==1 ? StdPositions.s.batsmanPosRight.position:StdPositions.s.batsmanPosLeft.position,StdPositions.s.runnerPosRight.position,0.6f);
				player1.targetCrease = BowlerManager.bm.bowlingSide==1 ? StdPositions.s.batsmanPosRight : StdPositions.s.batsmanPosLeft;
				
				Player player2 = Match.mmd.currentInnings.battingTeam.runner;
				player2.cancelGoToPosition();
				player2.animator.speed = 1.0f;
				player2.goToPosition(BowlerManager.bm.bowlingSide==1 ? StdPositions.s.runnerPosLeft.position:StdPositions.s.runnerPosRight.position,
				                     StdPositions.s.battingCrease.position,0.6f,CompleteCancelRun);
				player2.targetCrease = BowlerManager.bm.bowlingSide==1 ? StdPositions.s.runnerPosLeft : StdPositions.s.runnerPosRight;

			}else{

				Player player1 = Match.mmd.currentInnings.battingTeam.currentBatsman;
				player1.cancelGoToPosition();
				player1.animator.speed = 1.0f;
				player1.goToPosition(BowlerManager.bm.bowlingSide==1 ? StdPositions.s.runnerPosRight.position:StdPositions.s.runnerPosLeft.position,
				                     StdPositions.s.battingCrease.position,0.6f,CompleteCancelRun);
				player1.targetCrease = BowlerManager.bm.bowlingSide==1 ? StdPositions.s.runnerPosRight : StdPositions.s.runnerPosLeft;
				
				Player player2 = Match.mmd.currentInnings.battingTeam.runner;
				player2.cancelGoToPosition();
				player2.animator.speed = 1.0f;
				player2.goToPosition(BowlerManager.bm.bowlingSide==1 ? StdPositions.s.batsmanPosLeft.position:StdPositions.s.batsmanPosRight.position,StdPositions.s.runnerPosRight.position,0.6f);
				player2.targetCrease = BowlerManager.bm.bowlingSide==1 ? StdPositions.s.batsmanPosLeft : StdPositions.s.batsmanPosRight;
				
			}
		}
	}


	public float CompleteRun () {
		// Unity's overloaded == reports a destroyed component as null, so a callback arriving
		// after this manager is destroyed does nothing.
		if(this == null){
			return 0;
		}
		MyDebug.log("COMPLETERUN",this);
		// A wicket on this ball stops the run from counting, but takingRun is still cleared.
		if (!BallInformationHolder.ballInfo.ballchar.isWicket) {
						BallInformationHolder.ballInfo.ballchar.runScore ++;
				}
		takingRun = false;
		return 0;
	}

	public float CompleteCancelRun () {
		if(this == null){
			return 0;
		}
		MyDebug.log("COMPLETECANCELLEDRUN",this);
		takingRun = false;
		return 0;
	}


	Vector3 getBattingPosition (Player p) {
		return p.info.isRightHanded ? battingPosition.position : leftyBattingPosition.position;
	}
}
