/*
 * Queues commentary clips and plays them in order through one AudioSource, while event methods
 * choose clips from CommentrySoundPack.csp and set crowd targets on CrowdSoundModulator.csm. Awake
 * keeps one persistent instance in the static ca. playAudio appends a clip and adds its length to
 * bufferLength; Update counts that down and plays the head of the queue whenever the source is
 * idle. Pickers add a rising per-category counter to a random index, modulo the array length.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommentryAudio : MonoBehaviour {

	public static CommentryAudio ca;
	void Awake(){
		MyDebug.log("Awake _ Player GO Holder ");
		// If ca already holds a different instance, that one wins and this one is destroyed with
		// its GameObject; a repeat Awake on the same instance only resets the early flag.
		if(ca!=null)
		{
			if(ca != this)
			{
				Destroy(this);
				DestroyImmediate(this.gameObject);
			}
			else
			{
				hasBattingLongSentenceEarlyPlayed = false;
			}
		}
		else
		{
			DontDestroyOnLoad(this);
			ca = this;
			// Update uses this source unchecked, so an AudioSource must sit on this GameObject.
			umpireAudioSource = GetComponent<AudioSource>();
		}
	}

	public List<AudioClip> playBuffer = new List<AudioClip>(5);
	/// <summary>
	/// Seconds of queued commentary left: the lengths of added clips minus elapsed frame time,
	/// floored at zero.
	/// </summary>
	public float bufferLength;
	public AudioSource umpireAudioSource;

	// Use this for initialization
	public void Start () {
		bufferLength = 0;

		hasBattingLongSentenceEarlyPlayed = false;
	}

	/// <summary>
	/// Only enqueues, and Update starts playback; the clip must be non-null because its length is
	/// read.
	/// </summary>
	public void playAudio(AudioClip ac){
		playBuffer.Add(ac);
		bufferLength+=ac.length;
	}
	public void clearBufferAndStop(){
		playBuffer.Clear();
		bufferLength = 0;
		umpireAudioSource.Stop();
	}

	/// <summary>
	/// Per-category counters are added to the random pick so the same clip is less likely to
	/// repeat. matchOverCounter is shared by all three match results, and runOutAndWelcomeCounter
	/// by run out, welcome and walk-in.
	/// </summary>
	int niceFieldingCounter,dotBallCounter=1,oneBounceFourCounter=3,niceCatchCounter=3,longSentenceEarlyCounter=1,longSentenceMidCounter=1,goodHitNoRunsCounter=1,looseHitNoRunsCounter=1,fourCounter=1,sixCounter=1,runOutAndWelcomeCounter=1,notPlayedCounter=4,singleCounter=4,doubleCounter=4,allOutCounter=5,oversFinishedCounter=3,matchOverCounter;
	public bool hasBattingLongSentenceEarlyPlayed, hasBBattingLongSentenceMid2ndInningPlayed;
	// Update is called once per frame
	public void Update () {
		// Can dip below zero for one frame, e.g. 0.01 minus 0.016 gives -0.006, which is reset on
		// the next frame.
		if(bufferLength>0)
		{
			bufferLength -= Time.deltaTime;
		}
		else{
			bufferLength = 0;
		}

		// Clips start only when nothing is playing, so they never overlap; volume is set per clip,
		// so a sound-setting change applies from the next clip.
		if(!umpireAudioSource.isPlaying)
		{
			if(playBuffer.Count>0)
			{
				umpireAudioSource.clip = playBuffer[0];
				umpireAudioSource.volume = Prefences.p.IsSoundActive() ?  1 : 0;
				umpireAudioSource.Play();
				playBuffer.RemoveAt(0);
			}
			else{
				bufferLength = 0;
			}
		}

	}



	/// <summary>
	/// Each switch adds the incremented dotBallCounter to a uniform random value, so every case
	/// stays equally likely while the counter shifts which value maps to which case.
	/// </summary>
	public void dotBall(BallChar bc, BallChar lastBc){
		CrowdSoundModulator.csm.SetEnthusiasmTo(0.15f,0.3f);
		
		if(!bc.isStruckByBat)
		{
			if(!lastBc.isStruckByBat)
			{
				// When neither ball was hit, 5 of 9 outcomes speak; e.g. counter 1 becomes 2 and
				// random 7 gives 9 % 9 = 0, so OweAnotherMiss is queued.
				switch(((dotBallCounter+=1)+Random.Range(0,9))%9)
				{
				case 0:
				case 1:
					playAudio(CommentrySoundPack.csp.OweAnotherMiss); 
					break;
				case 2:
					playAudio(CommentrySoundPack.csp.TheBatsmanIsHavingAHardTimeSpottingTheBall); 
					break;
				case 3:
					playAudio(CommentrySoundPack.csp.ThatsADotBallAgain); 
					break;
				case 4:
					playAudio(CommentrySoundPack.csp.OneMoreDotBallInThisOver); 
					break;
				case 5:
					break;
				case 6:
					break;
				case 7:
					break;
				case 8:
					break;
				}
			}
			else
			{

				// When the previous ball was hit, 4 of 9 outcomes speak.
				switch(((dotBallCounter+=1)+Random.Range(0,9))%9)
				{
				case 0:
				case 1:
					playAudio(CommentrySoundPack.csp.TheBatsmanIsHavingAHardTimeSpottingTheBall); 
					break;
				case 2:
					playAudio(CommentrySoundPack.csp.OneMoreDotBallInThisOver);
					break;
				case 3:
					playAudio(CommentrySoundPack.csp.ThatsADotBallAgain);
					break;
				case 4:
					break;
				case 5:
					break;
				case 6:
					break;
				case 7:
					break;
				case 8:
					break;
				}
			}
		}
		else
		{
			// When this ball was struck, 2 of 6 outcomes speak.
			switch(((dotBallCounter+=1)+Random.Range(0,6))%6)
			{
			case 0:
				playAudio(CommentrySoundPack.csp.ThatsADotBallAgain); 
				break;
			case 1:
				playAudio(CommentrySoundPack.csp.OneMoreDotBallInThisOver);
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
			case 5:
				break;
			}
		}
	}

	/// <summary>
	/// A later SetEnthusiasmTo call in the same run replaces an earlier target, so the branches
	/// below can override the slow-hit target.
	/// </summary>
	public void goodHit(Vector3 velocity){
		float groundSpeed = Mathf.Sqrt(velocity.x * velocity.x + velocity.z * velocity.z);
		
		if(velocity.magnitude<7)
		{
			CrowdSoundModulator.csm.SetEnthusiasmTo(0.2f,0.5f);
		}
		// A shot counts as lofted when its vertical speed exceeds 0.7 times its horizontal speed;
		// e.g. (0,12,5) has ground speed 5, 12 > 3.5 and magnitude 13 > 10, so ThisIsInTheAir is
		// queued.
		if(velocity.y>groundSpeed*0.7f)
		{
			if(velocity.magnitude>10)
			{
				playAudio(CommentrySoundPack.csp.ThisIsInTheAir);
				CrowdSoundModulator.csm.SetEnthusiasmTo(0.3f,0.6f);
			}
		}
		else
		{
			
			// Flat shots are banded by total speed; a magnitude of exactly 10 matches no band.
			if(velocity.y<10)
			{
				if(velocity.magnitude>30)
				{
					playAudio(CommentrySoundPack.csp.FantasticShot);
					CrowdSoundModulator.csm.SetEnthusiasmTo(0.45f,0.4f);
				}
				else if(velocity.magnitude>20)
				{
					playAudio(CommentrySoundPack.csp.LovelyShot);
					CrowdSoundModulator.csm.SetEnthusiasmTo(0.35f,0.4f);
				}
				else if(velocity.magnitude>10)
				{
					CrowdSoundModulator.csm.SetEnthusiasmTo(0.15f,0.4f);
				}
				else if(velocity.magnitude<10)
				{
					CrowdSoundModulator.csm.SetEnthusiasmTo(0.12f,0.2f);
				}
			}
		}
	}

	public void four(int bounceValue){
		CrowdSoundModulator.csm.SetEnthusiasmTo(0.4f,0.4f);
		SfxPlayer.sp.playSound(SfxClips.sp.Drums[0],0.6f);
		if(bounceValue==1)
		{
			// The counter starts at 3, so the third one-bounce four (counter 6) and every fourth
			// one after it gets a special line; the return skips BattingFour.
			if((++oneBounceFourCounter)%4 == 2)
			{
				switch(Random.Range(0,2))
				{
				case 0:
					playAudio(CommentrySoundPack.csp.OneBounceAndOverTheBoundary); 
					break;
				case 1:
					playAudio(CommentrySoundPack.csp.AulTheWayFor4Runs); 
					break;
				}
				return;
			}
		}
		BattingFour();
	}

	/// <summary>
	/// Speaks in 3 of 4 calls; an empty array throws on the modulo by zero.
	/// </summary>
	public void NiceFielding2Words(){
		if(Random.Range(0,4)>0)
			playAudio(CommentrySoundPack.csp.NiceFieldingStop2Words[(Random.Range(0,CommentrySoundPack.csp.NiceFieldingStop2Words.Length)+(++niceFieldingCounter))%CommentrySoundPack.csp.NiceFieldingStop2Words.Length]);
	}
	public void NiceCatchSentence(){
		if(Random.Range(0,4)>0)
			playAudio(CommentrySoundPack.csp.NiceCatchSentence[(Random.Range(0,CommentrySoundPack.csp.NiceCatchSentence.Length)+(++niceCatchCounter))%CommentrySoundPack.csp.NiceCatchSentence.Length]);
	}
	
	/// <summary>
	/// E.g. Length 4, counter 1 becoming 2 and random 3 give index 5 % 4 = 1; the pickers below use
	/// the same formula.
	/// </summary>
	public void BattingLongSentenceEarly(){
		playAudio(CommentrySoundPack.csp.BattingLongSentenceEarly[(Random.Range(0,CommentrySoundPack.csp.BattingLongSentenceEarly.Length)+(++longSentenceEarlyCounter))%CommentrySoundPack.csp.BattingLongSentenceEarly.Length]);
	}
	public void BattingLongSentenceMid2ndInning(){
		playAudio(CommentrySoundPack.csp.BattingLongSentenceMid2ndInning[(Random.Range(0,CommentrySoundPack.csp.BattingLongSentenceMid2ndInning.Length)+(++longSentenceMidCounter))%CommentrySoundPack.csp.BattingLongSentenceMid2ndInning.Length]);
	}
	public void BattingGoodHitNoRuns(){
		playAudio(CommentrySoundPack.csp.BattingGoodHitNoRuns[(Random.Range(0,CommentrySoundPack.csp.BattingGoodHitNoRuns.Length)+(++goodHitNoRunsCounter))%CommentrySoundPack.csp.BattingGoodHitNoRuns.Length]);
	}
	public void BattingLooseHitNoRuns(){
		playAudio(CommentrySoundPack.csp.BattingLooseHitNoRuns[(Random.Range(0,CommentrySoundPack.csp.BattingLooseHitNoRuns.Length)+(++looseHitNoRunsCounter))%CommentrySoundPack.csp.BattingLooseHitNoRuns.Length]);
	}
	public void BattingFour(){
		playAudio(CommentrySoundPack.csp.BattingFour[(Random.Range(0,CommentrySoundPack.csp.BattingFour.Length)+(++fourCounter))%CommentrySoundPack.csp.BattingFour.Length]);
	}
	/// <summary>
	/// Also raises the crowd target and plays the drum, passing 0.7 where four passes 0.6.
	/// </summary>
	public void BattingSix(){
		CrowdSoundModulator.csm.SetEnthusiasmTo(0.45f,0.4f);
		SfxPlayer.sp.playSound(SfxClips.sp.Drums[0],0.7f);
		playAudio(CommentrySoundPack.csp.BattingSix[(Random.Range(0,CommentrySoundPack.csp.BattingSix.Length)+(++sixCounter))%CommentrySoundPack.csp.BattingSix.Length]);
	}
	public void BattingRunOut(){
		playAudio(CommentrySoundPack.csp.BattingRunOut[(Random.Range(0,CommentrySoundPack.csp.BattingRunOut.Length)+(++runOutAndWelcomeCounter))%CommentrySoundPack.csp.BattingRunOut.Length]);
	}
	public void BattingNotPlayed(){
		playAudio(CommentrySoundPack.csp.BattingNotPlayed[(Random.Range(0,CommentrySoundPack.csp.BattingNotPlayed.Length)+(++notPlayedCounter))%CommentrySoundPack.csp.BattingNotPlayed.Length]);
	}
	public void BattingSingle(){
		playAudio(CommentrySoundPack.csp.BattingSingle[(Random.Range(0,CommentrySoundPack.csp.BattingSingle.Length)+(++singleCounter))%CommentrySoundPack.csp.BattingSingle.Length]);
	}
	public void BattingDouble(){
		playAudio(CommentrySoundPack.csp.BattingDouble[(Random.Range(0,CommentrySoundPack.csp.BattingDouble.Length)+(++doubleCounter))%CommentrySoundPack.csp.BattingDouble.Length]);
	}
	public void InningOverAllOut(){
		playAudio(CommentrySoundPack.csp.InningOverAllOut[(Random.Range(0,CommentrySoundPack.csp.InningOverAllOut.Length)+(++allOutCounter))%CommentrySoundPack.csp.InningOverAllOut.Length]);
	}
	public void InningOverOversFinished(){
		playAudio(CommentrySoundPack.csp.InningOverOversFinished[(Random.Range(0,CommentrySoundPack.csp.InningOverOversFinished.Length)+(++oversFinishedCounter))%CommentrySoundPack.csp.InningOverOversFinished.Length]);
	}
	/// <summary>
	/// Wins and losses read only the first-batting arrays, whichever side batted first.
	/// </summary>
	public void MatchOverWon(){
		
		playAudio(CommentrySoundPack.csp.MatchOverWin1stBatting[(Random.Range(0,CommentrySoundPack.csp.MatchOverWin1stBatting.Length)+(++matchOverCounter))%CommentrySoundPack.csp.MatchOverWin1stBatting.Length]);
	}
	public void MatchOverLoss(){
		playAudio(CommentrySoundPack.csp.MatchOverLoss1stBatting[(Random.Range(0,CommentrySoundPack.csp.MatchOverLoss1stBatting.Length)+(++matchOverCounter))%CommentrySoundPack.csp.MatchOverLoss1stBatting.Length]);
	}
	public void MatchOverTie(){
		playAudio(CommentrySoundPack.csp.MatchOverTie[(Random.Range(0,CommentrySoundPack.csp.MatchOverTie.Length)+(++matchOverCounter))%CommentrySoundPack.csp.MatchOverTie.Length]);
	}
	/// <summary>
	/// Queues the first three clips of one entry back to back, so every entry needs at least three;
	/// e.g. Length 3, random 1, counter 2 and frame 100 give 103 % 3 = 1.
	/// </summary>
	public void StadiumRoamWelcome(){
		int ctr = CommentrySoundPack.csp.StadiumRoamWelcome.Length;
		int rVoice = ((Random.Range(0,ctr)+(++runOutAndWelcomeCounter)+ Time.renderedFrameCount)%ctr);
		playAudio(CommentrySoundPack.csp.StadiumRoamWelcome[rVoice].audioClip[0]);
		playAudio(CommentrySoundPack.csp.StadiumRoamWelcome[rVoice].audioClip[1]);
		playAudio(CommentrySoundPack.csp.StadiumRoamWelcome[rVoice].audioClip[2]);	
	}
	public void TeamWalkin(){
		playAudio(CommentrySoundPack.csp.TeamWalkin[(Random.Range(0,CommentrySoundPack.csp.TeamWalkin.Length)+(++runOutAndWelcomeCounter) + Time.renderedFrameCount)%CommentrySoundPack.csp.TeamWalkin.Length]);	
	}



	/// <summary>
	/// Speaks once per flag reset, when totalOvers() equals noOfOvers / 4 truncated (20 gives 5)
	/// and the current over holds exactly 3 balls.
	/// </summary>
	public void beginStateStarted(Innings innings){
		if((int)(Match.mmd.noOfOvers/4f) == innings.overManager.totalOvers() && innings.overManager.currentOver.balls.Count ==3 && !hasBattingLongSentenceEarlyPlayed){
			BattingLongSentenceEarly();
			hasBattingLongSentenceEarlyPlayed = true;
		}
	}
	/// <summary>
	/// A dot lastBall also triggers dotBall; a no-run line follows in every case, chosen from the
	/// innings' own last ball, so two clips can be queued.
	/// </summary>
	public void DotBall (BallChar lastBall){
		if(lastBall.isDot)
		{
			ca.dotBall(BallInformationHolder.ballInfo.ballchar,lastBall);
		}
		Debug.Log("PlayNoRunsGoodShotAudio");
		if(Match.mmd.currentInnings.overManager.lastBall.isStruckByBat)
		{
			// A force under 9 counts as a loose hit, and 9 or more as a good hit.
			if(BallInformationHolder.ballInfo.forceMagnitude<9){
				Debug.Log("LULL HIT");
				BattingLooseHitNoRuns();
			}
			else
				BattingGoodHitNoRuns();

		}
		else
			BattingNotPlayed();
	}
}
