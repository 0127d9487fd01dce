using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// A ball from delivery to the umpire's decision. Balls the player faces run as in play: the run-up,
// the release, the swipe, the hit, the ground and the stumps. Where a test checks a rule that rests on
// what happened to the ball, it sets that and calls the game's own methods for the step it checks.
public class BallTests
{
	// A full match where the user won the toss and bowls: the computer bats first.
	internal static Innings FullGame(Action beforePlayers = null)
	{
		World.ToMatch(false);
		if (beforePlayers != null) beforePlayers();
		Assert.True(Program.RunUntil(() => CutSceneManager.csm.activeCutScene == TossCutScene.instance, 60f));
		MatchStartTests.TossUntil(true);
		Toss_Controller.instance.selectBowlingBtn();
		Assert.True(Program.RunUntil(() => GameManager.gm.currentState == GameState.MatchRunning, 30f));
		return Match.mmd.currentInnings;
	}

	static Innings Chase()
	{
		World.ToMatch(true);
		Assert.True(Program.RunUntil(() => CutSceneManager.csm.activeCutScene == TargetCutScene.instance, 60f));
		TargetCutScene.instance.nextButton();
		Assert.True(Program.RunUntil(() => GameManager.gm.currentState == GameState.MatchRunning, 30f));
		return Match.mmd.currentInnings;
	}

	// Plays on, as the player taps through the cards and picks a bowler, until the bowling controls show.
	internal static void PlayToNextBall(Innings inn)
	{
		for (int i = 0; i < 1000 && !(inn.inningStates == InningStates.bowlerWaiting && inn.executedStartBowling); i++)
		{
			CutScene scene = CutSceneManager.csm.activeCutScene;
			if (scene == BowlingScorecardCutScene.instance) BowlingScoreCard.bosc.nextButton();
			else if (scene == BowlerSelectionCutScene.instance)
			{
				Array.Find(BowlerSelectionCard.bosc.playerSCItem, item => item.player != null && item.player.oversBowled < Match.mmd.overLimitPerBowler).buttonPressed();
				BowlerSelectionCard.bosc.nextButton();
			}
			Program.Tap();
		}
		Assert.True(inn.executedStartBowling);
	}

	// The bowler runs up and lets the ball go; what then happened to it is set by the caller.
	static BallChar Deliver(Innings inn, Action<BallChar> outcome)
	{
		inn.changeState_bowlerWaiting_bowlerRunning();
		Application.RunFrame(Program.FrameTime);
		BallInformationHolder.ballInfo.transform.parent = null;
		inn.changeState_bowlerRunning_ballDelivered();
		BallChar bc = inn.overManager.getNewBall();
		BallInformationHolder.ballInfo.ballchar = bc;
		outcome(bc);
		return bc;
	}

	// The umpire signals and commits the ball; the innings returns to its begin state, or ends.
	static void Umpire(Innings inn)
	{
		inn.changeState_ballDelivered_BeginState();
		Assert.True(Program.RunUntil(() => inn.inningStates == InningStates.beginState || inn.isComplete, 20f));
	}

	// The ball hits the stumps while it is live.
	static void Bowled(Innings inn)
	{
		WicketCollider.wcl.collisionCode(BallInformationHolder.ballInfo.GetComponent<Collider>());
		Assert.True(Program.RunUntil(() => inn.inningStates == InningStates.beginState, 20f));
	}

	// Puts every ball of the innings but the last through the over, of one or two runs, making the runs asked.
	static void OversUpToLastBall(Innings inn, int runs)
	{
		for (int i = 1; i < Match.mmd.noOfOvers * 6; i++)
		{
			BallChar bc = inn.overManager.getNewBall();
			bc.runScore = i <= runs - (Match.mmd.noOfOvers * 6 - 1) ? 2 : 1;
			inn.overManager.UpdateBall(bc);
		}
	}

	// The user bats: the computer's next ball is aimed, without swing or spin, to bounce on the line
	// from its release to the point given, the fraction given of the way. The batsman swipes the way
	// given when the ball has come down the pitch to the z given, or not at all. Returns the states
	// the innings goes through until the next ball begins.
	static List<string> Face(Innings inn, Vector3 towards, float bounceAlong, Vector2? swipe, float swipeAtZ)
	{
		Program.ToNextBall();
		Vector3 release = BowlingAction.currentAction.getReleasePosition(BowlerManager.bm.bowlingSide).setY(0);
		BounceAt.bt.transform.position = Vector3.Lerp(release, towards, bounceAlong);
		BowlingAI.bAI.spinSwingValue = 0;
		Transform ball = BallInformationHolder.ballInfo.transform;
		Assert.True(Program.RunUntil(() => inn.inningStates == InningStates.ballDelivered && ball.position.z > swipeAtZ, 10f));
		if (swipe != null) Program.Swipe(swipe.Value);
		List<string> states = new List<string>();
		Assert.True(Program.RunUntil(() =>
		{
			if (states.Count == 0 || states[states.Count - 1] != inn.inningStates) states.Add(inn.inningStates);
			if (RecordManager.Instance.isPlaying) Program.Tap();
			return inn.inningStates == InningStates.beginState;
		}, 60f));
		return states;
	}

	[Fact]
	public void ALateSwipeMissesTheBallToTheKeeperAndOneInTimeHitsItToBeFieldedAndScored()
	{
		Innings inn = Chase();
		// A ball that passes the bat just outside the line of the straight drive's cube.
		Vector3 line = new Vector3(0.15f, 0, 7.5f);
		List<string> states = Face(inn, line, 0.8f, new Vector2(0, -1), 4f);
		BallChar late = inn.overManager.lastBall;
		Assert.False(late.isStruckByBat);
		Assert.DoesNotContain(InningStates.ballHitTravelling, states);

		states = Face(inn, line, 0.8f, new Vector2(0, -1), -3f);
		BallChar hit = inn.overManager.lastBall;
		Assert.True(hit.isStruckByBat);
		Assert.Equal("StraightDefensiveShot", hit.selectedShotName);
		Assert.Equal(new[] { InningStates.ballDelivered, InningStates.ballHitTravelling, InningStates.ballReturningBack, InningStates.Umpire, InningStates.beginState }, states.ToArray());
		Assert.Equal(2, inn.overManager.currentOver.balls.Count);
		Assert.Equal(inn.overManager.totalRuns + "/" + inn.battingTeam.wicketsFallen, GameHUD.instance.score.text);
		Assert.Equal("0.2", GameHUD.instance.overs.text);
	}

	[Fact]
	public void ABallLeftAloneThatMeetsTheStumpsBowlsTheBatsman()
	{
		Innings inn = Chase();
		int fallen = inn.battingTeam.wicketsFallen;
		Face(inn, StdPositions.s.battingWicket.position, 0.9f, null, 0f);
		BallChar bc = inn.overManager.lastBall;
		Assert.True(bc.isWicket);
		Assert.Equal(OUT_TYPE.BOLD, bc.outType);
		Assert.Contains(inn.battingTeam.rosterPlayers, p => p.isOut && p.deliveryWhichGotUOut == bc);
		Assert.Equal("0/" + (fallen + 1), GameHUD.instance.score.text);
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual);
	}

	[Fact]
	public void ADeliveryReachesItsBouncePointSwingsBeforeItOrTurnsAfterIt()
	{
		Team bowling = FullGame().bowlingTeam;
		BallDeliverer bd = BallDeliverer.bd;
		Transform ball = BallInformationHolder.ballInfo.transform;
		Vector3 bounce = new Vector3(0.3f, 0, 5);
		foreach (bool fast in new[] { false, true })
		{
			bowling.currentBowler = Array.Find(bowling.bowlers, p => p.info.ability.isFastBowler == fast && !p.info.ability.isSFastBowler);
			BowlingUser.bUI.setBowlingUITo(bounce, 22, 0.8f);
			bd.beforeDeliverBall();
			bd.deliverBall();
			BallChar bc = bd.ballChar;
			Assert.Same(bc, BallInformationHolder.ballInfo.ballchar);
			Assert.Equal(fast ? BallType.Swinging : BallType.Flicking, bc.balltype);
			Assert.False(bc.isNoBall);
			float tBounce = bd.timeToReachBouncePos();
			Near(bounce, bd.ballPositionAtTime(tBounce - 0.0001f));
			Near(bd.ballPositionAtZ(10), bd.ballPositionAtTime(bd.timeToReachZfromBalledPosition(10)));
			Vector3 mid = bd.ballPositionAtTime(tBounce / 2);
			float straight = Mathf.Lerp(bc.balledFrom.x, bounce.x, Mathf.InverseLerp(bc.balledFrom.z, bounce.z, mid.z));
			Vector3 before = (bounce - bc.balledFrom).setY(0), after = (bd.ballPositionAtTime(tBounce + 0.2f) - bounce).setY(0);
			Assert.InRange(Vector3.Angle(before, after), 20 * 0.8f * 0.32f - 0.1f, 20 * 0.8f * 0.32f + 0.1f);
			if (fast) Assert.True(Mathf.Abs(mid.x - straight) > 0.2f);
			else
			{
				Assert.True(Mathf.Abs(mid.x - straight) < 0.01f);
				// The ball flies along the path frame by frame, far past the batsman.
				Assert.True(Program.RunUntil(() => ball.position.z > 50, 5f));
				Near(bd.ballPositionAtTime(bd.timeInFlightSinceBowled), ball.position);
			}
		}
		// A super-fast bowler swings the ball as a medium-fast one does.
		bowling.currentBowler = Array.Find(bowling.bowlers, p => p.info.ability.isSFastBowler);
		BowlingUser.bUI.setBowlingUITo(bounce, 25, 0.8f);
		bd.deliverBall();
		Assert.Equal(BallType.Swinging, bd.ballChar.balltype);
		// The speed meter filled to its end is a no-ball; a yorker from the power-up panel is not.
		BowlingUser.bUI.setBowlingUITo(bounce, 100, 0);
		bd.deliverBall();
		Assert.True(bd.ballChar.isNoBall);
		UnityEngine.Object.FindObjectOfType<SpecialBallPanel>().yorkerBtn();
		BowlingUser.bUI.updateBowlingUI();
		bd.deliverBall();
		Assert.False(bd.ballChar.isNoBall);
		Near(SpecialBallProperty.yorker.bounceAt, bd.ballChar.bouncePosition);
		Assert.Equal(2, InventoryData.instance.yorkers);
	}

	[Fact]
	public void TheShotChosenIsTheOneWhoseDirectionFitsTheSwipeMirroredForALeftHander()
	{
		Innings inn = FullGame();
		BowlingUser.bUI.setBowlingUITo(new Vector3(0, 0, 5), 25, 0);
		BallDeliverer.bd.deliverBall();
		Player batsman = inn.battingTeam.currentBatsman;
		// A swipe to the right across the screen.
		Input.touches = new[] { new Touch { fingerId = 0, phase = TouchPhase.Began, position = new Vector2(400, 300) } };
		Application.RunFrame(Program.FrameTime);
		Input.touches = new[] { new Touch { fingerId = 0, phase = TouchPhase.Ended, position = new Vector2(700, 300) } };
		Application.RunFrame(Program.FrameTime);
		Input.touches = new Touch[0];
		foreach (bool right in new[] { true, false })
		{
			batsman.info.isRightHanded = right;
			BallChar bc = BallInformationHolder.ballInfo.ballchar;
			Assert.True(ShotSelector.ss.isAvailableThenSelectShotAndHit(Swipe.swipeGesture, bc, batsman.animator));
			Assert.Equal(right ? "PullShot" : "SquareCutShot", bc.selectedShotName);
			Assert.True(bc.isBattingAnimationPlayed);
		}
		// A swipe the way of a power-up shot plays a free one: the power-up shots are the batting panel's.
		batsman.info.isRightHanded = true;
		foreach (ShotBase power in new[] { ShotSelector.ss.helicopterShot, ShotSelector.ss.reverseShot, ShotSelector.ss.scoopShot, ShotSelector.ss.upperCutShot })
		{
			Swipe.swipeGesture.direction = power.shotSwipeDirection;
			Assert.True(ShotSelector.ss.isAvailableThenSelectShotAndHit(Swipe.swipeGesture, BallInformationHolder.ballInfo.ballchar, batsman.animator));
			Assert.NotEqual(power, ShotSelector.ss.maxScoreShot);
		}
	}

	[Fact]
	public void TheUmpireCommitsEachBallToTheOverTheFiguresAndTheScore()
	{
		Innings inn = FullGame();
		PlayToNextBall(inn);
		Team batting = inn.battingTeam;
		Player striker = batting.currentBatsman, partner = batting.runner, bowler = inn.bowlingTeam.currentBowler;

		Deliver(inn, b => b.runScore = 1);
		Umpire(inn);
		Assert.Same(partner, batting.currentBatsman);
		Assert.Same(striker, batting.runner);
		Deliver(inn, b => { b.reachedBoundary = b.hasBounced = true; });
		Umpire(inn);
		Deliver(inn, b => b.reachedBoundary = true);
		Umpire(inn);
		Deliver(inn, b => b.isWideBall = true);
		Umpire(inn);
		Deliver(inn, b => b.isNoBall = true);
		Umpire(inn);
		Assert.True(Deliver(inn, b => { }).isFreeHit);
		Bowled(inn);
		Assert.False(partner.isOut);
		BallChar bowled = Deliver(inn, b => { });
		Bowled(inn);
		Assert.True(partner.isOut);
		Assert.Equal(OUT_TYPE.BOLD, bowled.outType);

		PlayToNextBall(inn);
		Player newBatsman = batting.currentBatsman;
		Assert.False(newBatsman.isOut);
		Deliver(inn, b => { b.runScore = 1; b.isWicket = true; b.outType = OUT_TYPE.RUNOUT; batting.runner.isOut = true; batting.runner.deliveryWhichGotUOut = b; });
		Umpire(inn);

		Over over = inn.overManager.overs[0];
		Assert.Equal(new[] { "1", "4", "6", "Wd", "Nb", "0", "W", "W+1" }, over.balls.ConvertAll(b => b.ballStatus()).ToArray());
		Assert.Equal(2, over.getExtras());
		Assert.Same(over, inn.overManager.currentOver.previousOver);
		Assert.Equal(new[] { 1, 1 }, new[] { striker.runsScored, striker.ballsFaced });
		Assert.Equal(new[] { 10, 4, 1, 1 }, new[] { partner.runsScored, partner.ballsFaced, partner.foursHit, partner.sixesHit });
		Assert.Equal(new[] { 1, 1 }, new[] { newBatsman.runsScored, newBatsman.ballsFaced });
		Assert.True(striker.isOut);
		Assert.Equal(new[] { 14, 2, 6, 1 }, new[] { bowler.runsGiven, bowler.wicketsTaken, bowler.totalValidBallsBowled, bowler.oversBowled });
		Assert.Equal(2, batting.wicketsFallen);
		Assert.Equal("14/2", GameHUD.instance.score.text);
		Assert.Equal("1.0", GameHUD.instance.overs.text);
		Assert.Equal("14/2", StadiumScoreBoard.allBoards[0].yourScore.text);
	}

	[Fact]
	public void TheFirstInningsEndsWithItsOversAndSetsTheTargetOneAboveItsRuns()
	{
		Innings inn = FullGame();
		OversUpToLastBall(inn, 20);
		Deliver(inn, b => b.runScore = 2);
		Umpire(inn);
		Assert.True(inn.isComplete);
		Assert.True(Program.RunUntil(() => CutSceneManager.csm.activeCutScene == InningOverCutScene.instance, 10f));
		Assert.Same(Match.mmd.secondInnings, Match.mmd.currentInnings);
		int runs = inn.overManager.totalRuns;
		Assert.Equal(runs + 1, Match.mmd.target);
		Assert.Equal(" YOU NEED " + (runs + 1) + " RUNS TO WIN ", InningSummary.instance.matchSummary.text);
		Assert.Equal(runs.ToString(), InningSummary.instance.yourTeamScore.text);
	}

	[Fact]
	public void AChaseWonOnItsLastBallAndAFullGameLostShowTheResultAndPayTheCoinsOnce()
	{
		Innings inn = Chase();
		int target = Match.mmd.target, coins = PlayerPrefs.GetInt("totalCoins", 200);
		OversUpToLastBall(inn, target - 1);
		Deliver(inn, b => { b.reachedBoundary = b.hasBounced = true; });
		Umpire(inn);
		Assert.True(inn.isComplete);
		Assert.Equal("YOU HAVE WON THE MATCH BY 10 WICKETS", MatchSummary.ms.matchSummary.text);
		// Overs times 2, doubled for the win, plus the margin of 4 runs over target - 1, plus 5.
		Assert.Equal(coins + Match.mmd.noOfOvers * 2 * 2 + 4 + 5, PlayerPrefs.GetInt("totalCoins", 200));

		inn = FullGame();
		coins = PlayerPrefs.GetInt("totalCoins", 200);
		OversUpToLastBall(inn, 20);
		Deliver(inn, b => b.runScore = 2);
		Umpire(inn);
		Assert.True(Program.RunUntil(() => Match.mmd.currentInnings == Match.mmd.secondInnings, 5f));
		int firstRuns = inn.overManager.totalRuns;
		inn = Match.mmd.secondInnings;
		OversUpToLastBall(inn, firstRuns - 2);
		Deliver(inn, b => b.runScore = 1);
		Umpire(inn);
		Assert.True(inn.isComplete);
		Assert.Equal("LOST THE MATCH BY 1 RUN", MatchSummary.ms.matchSummary.text);
		Assert.Equal(coins + Match.mmd.noOfOvers * 5 + 5, PlayerPrefs.GetInt("totalCoins", 200));
	}

	[Fact]
	public void TheFieldingSideBowlsItsFirstBowlerStumpsAndCatchesEndingBothRunsAndDivesFromTheFielder()
	{
		string nonBowler = null;
		Innings inn = FullGame(() =>
		{
			// The bowling order, as the players are made from it, with a batsman put first.
			Team your = Match.mmd.yourTeam;
			Player batsman = Array.Find(your.rosterPlayers, p => p.info.ability.bowling <= 0.5f);
			nonBowler = batsman.info.keyName;
			your.bowlingOrder = your.bowlingOrder.Prepend(nonBowler).ToArray();
			your.bowlers = your.bowlers.Prepend(batsman).ToArray();
		});
		Team fielding = inn.bowlingTeam;
		Assert.Equal(nonBowler, fielding.bowlers[0].info.keyName);
		Assert.Same(Array.Find(fielding.bowlers, p => p.info.ability.bowling > 0.5f), fielding.currentBowler);
		Assert.Equal("Bowler2", fielding.currentBowler.playerRole);

		// The keeper breaks the stumps while the batsmen run: both stop.
		PlayToNextBall(inn);
		Deliver(inn, b => { });
		BatsmanInputProcessor.bip.runBtn();
		Player[] running = { inn.battingTeam.currentBatsman, inn.battingTeam.runner };
		WicketCollider.wcl.collisionFromStumping(BallInformationHolder.ballInfo.GetComponent<Collider>());
		Assert.All(running, p => Assert.False(p.playerStillRunning));
		Assert.Equal(OUT_TYPE.RUNOUT, BallInformationHolder.ballInfo.ballchar.outType);
		Umpire(inn);

		// A hit that goes up and comes down two metres from a fielder while the batsmen run.
		PlayToNextBall(inn);
		Player striker = inn.battingTeam.currentBatsman, runner = inn.battingTeam.runner;
		BallChar caught = Deliver(inn, b => b.isStruckByBat = true);
		Player[] fielders = Array.FindAll(fielding.rosterPlayers, p => p.playerRole == "fielder3");
		Transform ball = BallInformationHolder.ballInfo.transform;
		ball.position = fielders[0].transform.position + new Vector3(2, 1, 0);
		BallInformationHolder.ballInfo.setAsFreeFlowingRigidBody();
		ball.GetComponent<Rigidbody>().velocity = new Vector3(0, 3, 0);
		BatsmanInputProcessor.bip.runBtn();
		inn.changeState_fromTo_ballHittedTravelling();
		Application.RunFrame(Program.FrameTime);
		Assert.True(FieldManager.fm.canBeCatched);
		// Another fielder ten metres further out would dive to reach it.
		Vector3 ballOnGround = ball.position.setY(0);
		fielders[1].transform.position = ballOnGround + ballOnGround.normalized * 10;
		Assert.True(FieldManager.fm.canPlayerDive(fielders[1]));

		Assert.True(Program.RunUntil(() => inn.inningStates == InningStates.Umpire, 5f));
		Assert.Equal(OUT_TYPE.CATCH, caught.outType);
		Assert.True(striker.isOut);
		Assert.False(striker.playerStillRunning);
		Assert.False(runner.playerStillRunning);
	}

	[Fact]
	public void AFiftyShowsTheBatsmansMilestoneCutSceneOnce()
	{
		Innings inn = FullGame();
		PlayToNextBall(inn);
		Player striker = inn.battingTeam.currentBatsman;
		striker.runsScored = 46;
		Deliver(inn, b => { b.reachedBoundary = b.hasBounced = true; });
		inn.changeState_ballDelivered_BeginState();
		Assert.True(Program.RunUntil(() => CutSceneManager.csm.activeCutScene == CurrentBatsman50Or100.instance, 20f));
		Assert.Same(striker, CurrentBatsman50Or100.instance.batsman);
		Program.Tap();
		Assert.True(Program.RunUntil(() => inn.inningStates == InningStates.beginState, 5f));
		Assert.True(CurrentBatsman50Or100.instance.hasShownCutScene);

		CurrentBatsman50Or100.instance.hasShownCutScene = false;
		Deliver(inn, b => { b.reachedBoundary = b.hasBounced = true; });
		Umpire(inn);
		Assert.Equal(54, striker.runsScored);
		Assert.False(CurrentBatsman50Or100.instance.hasShownCutScene);
	}

	[Fact]
	public void AHelicopterShotFromTheBattingPanelPressedAsTheBallNearsHitsItAndSpendsOneFromStock()
	{
		// The user bats: the pair picked by default goes in, the card is passed, and the bowler runs up.
		Innings inn = Chase();
		Program.ToNextBall();
		GameObject panel = InGameIAPElements.instance.BattingPanel;
		Assert.True(panel.activeSelf);
		Transform ball = BallInformationHolder.ballInfo.transform;
		Assert.True(Program.RunUntil(() => inn.inningStates == InningStates.ballDelivered && ball.position.z > -3f, 10f));
		panel.GetComponent<BattingPanel>().helicopterShotBtn();
		Assert.Equal(2, InventoryData.instance.helicopters);

		BallChar bc = BallInformationHolder.ballInfo.ballchar;
		Application.RunFrame(Program.FrameTime);
		Assert.True(bc.userSwipeAccepted);
		Assert.IsType<HelicopterShot>(ShotSelector.ss.maxScoreShot);
		Assert.False(panel.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("helicopter"));
		Assert.True(Program.RunUntil(() => bc.isStruckByBat, 2f));
	}

	[Fact]
	public void InATutorialMatchTheUsersFirstBallBowledWithTheYorkerIsDeliveredAndDecided()
	{
		Innings inn = FullGame();
		PlayToNextBall(inn);
		Assert.True(TutorialManager.instance.isTutorialActive);
		UnityEngine.Object.FindObjectOfType<SpecialBallPanel>().yorkerBtn();
		Assert.True(Program.RunUntil(() => inn.inningStates == InningStates.ballDelivered, 10f));
		BallChar yorker = BallInformationHolder.ballInfo.ballchar;
		Near(SpecialBallProperty.yorker.bounceAt, yorker.bouncePosition);
		Assert.True(Program.RunUntil(() =>
		{
			if (RecordManager.Instance.isPlaying) Program.Tap();
			return inn.inningStates == InningStates.beginState;
		}, 60f));
		Assert.Same(yorker, inn.overManager.lastBall);
	}

	[Fact]
	public void AWicketShowsOnTheBowlersCardAndTheNextOverChangesEndsOnce()
	{
		Innings inn = FullGame();
		PlayToNextBall(inn);
		Deliver(inn, b => { });
		Bowled(inn);
		PlayToNextBall(inn);
		Assert.Equal("1", CurrentBolwerStatsCutScene.instance.wickets.text);

		// Five dot balls end the over; the next begins with the pair at the other ends, though the
		// bowler is picked on a card first.
		Team batting = inn.battingTeam;
		Player striker = batting.currentBatsman, partner = batting.runner;
		for (int i = 0; i < 5; i++)
		{
			Deliver(inn, b => { });
			Umpire(inn);
		}
		PlayToNextBall(inn);
		Assert.Same(partner, batting.currentBatsman);
		Assert.Same(striker, batting.runner);
	}

	[Fact]
	public void TheBowlingCardOrderedByBallsBowledLeavesTheTeamsBowlingOrder()
	{
		Innings inn = FullGame();
		Team fielding = inn.bowlingTeam;
		Player[] order = (Player[])fielding.bowlers.Clone();
		// The user picks his last bowler, who bowls a ball; then looks at the card.
		fielding.changeToNextBowler(inn.overManager.currentOver, order[order.Length - 1]);
		Deliver(inn, b => { });
		Umpire(inn);
		PauseMenu.pm.showBowlingScoreCardBtn();
		Assert.Equal(order, fielding.bowlers);
	}

	[Fact]
	public void LateInTheInningsTheOnlyBowlerLeftUnderTheLimitBowlsOn()
	{
		Innings inn = Chase();
		Team bowling = inn.bowlingTeam;
		Player bowler = bowling.currentBowler;
		foreach (Player p in bowling.bowlers) if (p != bowler) p.totalValidBallsBowled = Match.mmd.overLimitPerBowler * 6;
		for (int i = 1; i < 6; i++) inn.overManager.UpdateBall(inn.overManager.getNewBall());
		Deliver(inn, b => { });
		Umpire(inn);
		Program.ToNextBall();
		Assert.Same(bowler, inn.overManager.currentOver.bowledBy);
		Assert.Same(bowler, bowling.currentBowler);
	}

	// A hit as the bat leaves it: the ball at the place and speed given, after the fielding side has
	// stood still, one fielder at the place given and the others far off.
	static Player HitWithOneFielder(Innings inn, Vector3 ballAt, Vector3 velocity, Vector3 fielderAt)
	{
		PlayToNextBall(inn);
		Deliver(inn, b => b.isStruckByBat = true);
		Player[] fielders = Array.FindAll(inn.bowlingTeam.rosterPlayers, p => p.playerRole == "fielder3");
		foreach (Player p in fielders) p.transform.position = StdPositions.s.resetPositionForPlayers.position;
		fielders[0].transform.position = fielderAt;
		Application.RunFrame(Program.FrameTime);
		Application.RunFrame(Program.FrameTime);
		Transform ball = BallInformationHolder.ballInfo.transform;
		ball.position = ballAt;
		BallInformationHolder.ballInfo.setAsFreeFlowingRigidBody();
		ball.GetComponent<Rigidbody>().velocity = velocity;
		inn.changeState_fromTo_ballHittedTravelling();
		return fielders[0];
	}

	[Fact]
	public void AHitIsCaughtWithinItsFlightOrFieldedWithOnePickAtATime()
	{
		Innings inn = FullGame();
		// Up at 45 degrees, it lands about 20 m off 2 s later, 13.5 m from a fielder.
		Player fielder = HitWithOneFielder(inn, new Vector3(0, 1, 9), new Vector3(0, 10, -10), new Vector3(13.5f, 0, -11.4f));
		BallChar hit = BallInformationHolder.ballInfo.ballchar;
		Application.RunFrame(Program.FrameTime);
		Assert.True(FieldManager.fm.canBeCatched);
		Assert.Same(fielder, FieldManager.fm.closestP);
		Assert.True(Program.RunUntil(() => inn.inningStates == InningStates.Umpire, 5f));
		Assert.Equal(OUT_TYPE.CATCH, hit.outType);

		// While the batsmen run, a fielder 17 m from a ball rolling across him reaches early for it,
		// and no dive is started along with it.
		fielder = HitWithOneFielder(inn, new Vector3(0, 0.035f, -10), new Vector3(-12, 0, 0), new Vector3(-12, 0, -22));
		BatsmanInputProcessor.bip.runBtn();
		Application.RunFrame(Program.FrameTime);
		Assert.Same(fielder, FieldManager.fm.closestP);
		Assert.True(fielder.isReachEarlyNormalPick);
		Assert.False(FieldManager.fm.canBeDived);
		Assert.True(Program.RunUntil(() => inn.inningStates == InningStates.beginState, 30f));

		// A fielder 8 m off, running in at a ball driven straight at him, takes it with a running
		// pick: the manager moves him no further than the pick's own step. The manager rolls, each
		// frame, between that and a plain pick; the frame is tried again until the running pick comes.
		fielder = HitWithOneFielder(inn, new Vector3(0, 0.035f, -4.1f), new Vector3(0, 0, -15), new Vector3(0, 0, -12.1f));
		Vector3 start = fielder.transform.position;
		for (int i = 0; i < 40 && !fielder.isRunningPick; i++)
		{
			fielder.transform.position = start;
			fielder.transform.rotation = Quaternion.LookRotation(Vector3.forward);
			fielder.speedV = new Vector3(0, 0, 9);
			FieldManager.fm.FielderUpdate();
		}
		Assert.True(fielder.isRunningPick);
		Assert.InRange(Vector3.Distance(start, fielder.transform.position), 0f, FieldManager.fm.fielderRunningSpeed * Time.deltaTime * 1.5f);
	}

	[Fact]
	public void ABallThatStaysInTheStumpsBowlsTheBatsmanOnce()
	{
		Innings inn = FullGame();
		PlayToNextBall(inn);
		Deliver(inn, b => { });
		// The stumps' trigger reports the ball on each frame it stays in them.
		Collider ball = BallInformationHolder.ballInfo.GetComponent<Collider>();
		for (int i = 0; i < 250 && inn.inningStates == InningStates.ballDelivered; i++)
		{
			WicketCollider.wcl.collisionCode(ball);
			Application.RunFrame(Program.FrameTime);
		}
		Assert.True(Program.RunUntil(() => inn.inningStates == InningStates.beginState, 20f));
		Assert.Single(inn.overManager.currentOver.balls);
		Assert.Equal(1, inn.battingTeam.wicketsFallen);
	}

	[Fact]
	public void TheComputersSuperFastBowlerBowlsAPaceBall()
	{
		Innings inn = Chase();
		Team bowling = inn.bowlingTeam;
		Player superFast = Array.Find(bowling.bowlers, p => p.info.ability.isSFastBowler);
		bowling.currentBowler = superFast;
		Program.ToNextBall();
		Assert.True(Program.RunUntil(() => inn.inningStates == InningStates.ballDelivered, 10f));
		Assert.Same(superFast, bowling.currentBowler);
		Assert.Equal(BallType.Fast, BallInformationHolder.ballInfo.ballchar.balltype);
	}

	[Fact]
	public void TheComputerBattingRunsTwoOnEachBallLeftFarOut()
	{
		Innings inn = FullGame();
		// The ball stops 45 m out with the whole field far off, ball after ball.
		for (int i = 0; i < 2; i++)
		{
			HitWithOneFielder(inn, new Vector3(0, 0.035f, -45), Vector3.zero, StdPositions.s.resetPositionForPlayers.position);
			BallChar bc = BallInformationHolder.ballInfo.ballchar;
			Assert.True(Program.RunUntil(() => bc.runScore == 2, 15f));
			Umpire(inn);
		}
	}
}
