/*
 * Drives the in-match score strip and its one-line message, all read from
 * Match.mmd.currentInnings. setHUDScore copies runs, wickets, overs and flag to the HUD and to the
 * stadium scoreboard. The message method that writes msgText is chosen in one of two ways.
 * changeHUDMsgBeginState takes a random step through per-innings delegate tables, while
 * callHUD_Msg_Show follows a fixed schedule keyed on the over number and the balls bowled in it.
 * setOverBallsText and setDropBarMsg format the current over and the batsman and bowler figures
 * for the drop-down bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameHUD : MonoBehaviour {
	public delegate void ParameterLessDelegate();

	public GameObject hUDsRoot;
	public Text countryName;
	public Image countryImage;
	public Text score;
	public Text overs;

	public string  message;
	public Text msgText;
	public Text overBalls;
	public Text overBallsBg;

	public DropBar dropBar;

	public static GameHUD instance;
	public int w;
	/// <summary>
	/// First-innings message table; curRunRateMsg fills four of its six slots, so it comes up most
	/// often.
	/// </summary>
	ParameterLessDelegate[] firstInningMsgFunctionArray=new ParameterLessDelegate[6];
	
	/// <summary>
	/// Chase message table, with defaultHUDMsg2 in the last three of its eleven slots.
	/// </summary>
	ParameterLessDelegate[] secondInningMsgFunctionArray=new ParameterLessDelegate[11];
	public void Awake()
	{
		instance=this;
		dropBar=GetComponentInChildren<DropBar>();
	    // The object is switched off only after instance is set, so the HUD starts hidden but is
	    // still reachable.
	    this.gameObject.SetActive(false);
		firstInningMsgFunctionArray[0]= new ParameterLessDelegate(curRunRateMsg);
		firstInningMsgFunctionArray[1]= new ParameterLessDelegate(curRunRateMsg);
		firstInningMsgFunctionArray[2]= new ParameterLessDelegate(boundariesMsg);
		firstInningMsgFunctionArray[3]= new ParameterLessDelegate(curRunRateMsg);
		firstInningMsgFunctionArray[4]= new ParameterLessDelegate(extrasMsg);
		firstInningMsgFunctionArray[5]= new ParameterLessDelegate(curRunRateMsg);
		
		secondInningMsgFunctionArray[0]= new ParameterLessDelegate(reqRunRateMsg);
		secondInningMsgFunctionArray[1]= new ParameterLessDelegate(curRunRateMsg);
		secondInningMsgFunctionArray[2]= new ParameterLessDelegate(targetRunRateMsg);
		secondInningMsgFunctionArray[3]= new ParameterLessDelegate(boundariesMsg);
		secondInningMsgFunctionArray[4]= new ParameterLessDelegate(extrasMsg);
		secondInningMsgFunctionArray[5]= new ParameterLessDelegate(reqRunRateMsg);
		secondInningMsgFunctionArray[6]= new ParameterLessDelegate(curRunRateMsg);
		secondInningMsgFunctionArray[7]= new ParameterLessDelegate(targetRunRateMsg);
		secondInningMsgFunctionArray[8]= new ParameterLessDelegate(defaultHUDMsg2);
		secondInningMsgFunctionArray[9]= new ParameterLessDelegate(defaultHUDMsg2);
		secondInningMsgFunctionArray[10]= new ParameterLessDelegate(defaultHUDMsg2);
		
	}

	public void showGameHUD()
	{
		hUDsRoot.SetActive(true);
	}
	public void hideGameHUD()
	{
		hUDsRoot.SetActive(false);
	}

	public void resetHUDScore()
	{
		countryName.text=Match.mmd.currentInnings.battingTeam.teamName;
		score.text=Match.mmd.currentInnings.overManager.totalRuns+"/"+Match.mmd.currentInnings.battingTeam.wicketsFallen;
		countryImage.sprite=Match.mmd.currentInnings.battingTeam.flag;
		overs.text=Match.mmd.currentInnings.overManager.oversStatusString();
	}
	public void setHUDScore()
	{

		Innings currInning=Match.mmd.currentInnings;

		countryName.text=currInning.battingTeam.teamName;
		score.text=currInning.overManager.totalRuns+"/"+Match.mmd.currentInnings.battingTeam.wicketsFallen;
		countryImage.sprite=currInning.battingTeam.flag;
		overs.text=currInning.overManager.oversStatusString();

		if(Match.mmd.gameMode.mode==Mode.FULLGAME)
		{
			// In a full game the first innings has no target to show. In the second innings,
			// target - 1 is shown as the first side's score: target 151 shows 150.
			if(Match.mmd.firstInnings==currInning)
			{
				StadiumScoreBoard.setScoreBoard(currInning.battingTeam, currInning.bowlingTeam, score.text, "",overs.text, "",true);
			}
			else
			{
				StadiumScoreBoard.setScoreBoard(currInning.battingTeam, currInning.bowlingTeam, score.text,(Match.mmd.target-1)+"/"+Match.mmd.firstInnings.battingTeam.wicketsFallen, overs.text,Match.mmd.noOfOvers+"",true);
			}
		}
		else
		{
			// Outside full games the opponent's wickets are the wickets lost set for the chase.
			StadiumScoreBoard.setScoreBoard(currInning.battingTeam, currInning.bowlingTeam, score.text,(Match.mmd.target-1)+"/"+ Match.mmd.wicketsLost , overs.text,Match.mmd.noOfOvers+"",true);
		}
	}
	public void showPopUps(string popMsg)
	{
		changeHUDMsgBeginState();
	}
	
	public void changeHUDMsgBeginState()
	{
		setOverBallsText();
		// TARGETSCORE mode always uses the chase table, even in its first innings.
		if(Match.mmd.currentInnings.isFirstInnings&&Match.mmd.gameMode.mode!=Mode.TARGETSCORE)
		{
			
			// Until the first over holds more than one ball, the default message is shown instead
			// of a random pick.
			if(Match.mmd.currentInnings.overManager.overs.Count<=1 && Match.mmd.currentInnings.overManager.overs[0].balls.Count<=1  )
			{
				defaultHUDMsg();
				return;
			}
			// Random.Range with ints excludes its upper bound, so the step runs from 0 to Length-2
			// and the same slot can repeat. Example: Length 6, w 4 and a step of 3 give (3+4)%6 =
			// 1.
			w=(Random.Range(0,(firstInningMsgFunctionArray.Length-1))+w)%firstInningMsgFunctionArray.Length;
			firstInningMsgFunctionArray[w] ();
			
		}
		else
		{
			
			if(Match.mmd.currentInnings.overManager.overs.Count<=1 && Match.mmd.currentInnings.overManager.overs[0].balls.Count<=1  )
			{
				
				defaultHUDMsg();
				return;
			}
			w=(Random.Range(0,(secondInningMsgFunctionArray.Length-1))+w)%secondInningMsgFunctionArray.Length;
			secondInningMsgFunctionArray[w] ();
		}
	}
	
	public void updateMsgBallDelivered()
	{
		changeHUDMsgBeginState();
	}
	
	public void curRunRateMsg()
	{
		MyDebug.log("createCurrRunRate_Msgs called");
		
		Debug.Log("Current msgs m aaya h");
		
		OverManagement om=Match.mmd.currentInnings.overManager;
		// Balls bowled are totalOvers() times six plus the countable deliveries of the current
		// over. Example: 45 runs with 7 overs and 3 balls gives 45 balls, and 45 / (45/6) = 6.00.
		int overBalls=om.totalOvers()*6+om.currentOver.getCountableDeliveries();
		
		
		if(overBalls==0)
			message="";
		else
			message="Current Run Rate : "+(((float)om.totalRuns)/((float)overBalls/6)).ToString("F2")+" rpo";
		msgText.text=message;
		
	}
	
	public void reqRunRateMsg()
	{
		
        OverManagement om=Match.mmd.currentInnings.overManager;
		int restRuns= Match.mmd.target - om.totalRuns;
		// Balls left in the innings. This is 0 once all overs are done, when no rate is shown.
		int restBalls= 	(Match.mmd.noOfOvers*6) -(om.totalOvers()*6+om.currentOver.getCountableDeliveries());
		
		if(restBalls==0)
			message="";
		else
			message="Required Run Rate : "+(((float)restRuns/(float)restBalls)*6f).ToString("F2")+" rpo";
		msgText.text=message;
	}
	
	public void targetRunRateMsg()
	{
		message="Target : "+Match.mmd.target;
		msgText.text=message;
	}
	
	public void extrasMsg()
	{
		int extrasRuns=0;
	
		foreach(Over o in Match.mmd.currentInnings.overManager.overs)
		{
			extrasRuns+=o.getExtras();
		}
		
		message="Innings Extras   "+extrasRuns;
		msgText.text=message;
	}
	
	public void boundariesMsg()
	{
		int fours=0;
		int sixes=0;
		foreach(Over o in Match.mmd.currentInnings.overManager.overs)
		{
			fours+=o.getFoursBoundaries();
			sixes+=o.getSixesBoundaries();
		}
		
		message="Innings  Fours  "+fours+ " Sixes  "+sixes;
		msgText.text=message;
	}
	
	public void defaultHUDMsg()
	{
		// An empty current over shows the fixed banner. Otherwise the current run rate is shown,
		// computed as runs * 6 / balls.
		if(Match.mmd.currentInnings.overManager.currentOver.balls.Count==0)
		{
			msgText.text="LIVE FROM MELBOURNE";
		}
		else
		{
			OverManagement om=Match.mmd.currentInnings.overManager;
			int overBalls=om.totalOvers()*6+om.currentOver.getCountableDeliveries();
			if(overBalls==0)
				message="";
			else
				message="Current Run Rate : "+((float)om.totalRuns*6f/(float)overBalls).ToString("F2")+" rpo";
			msgText.text=message;
		}
	}

	public void defaultHUDMsg2()
	{
		try
		{
		OverManagement om=Match.mmd.currentInnings.overManager;
		
		int runs= Match.mmd.target - om.totalRuns;
		
		// Balls left in the current over; 6 means none has been counted yet.
		int bowlerBalls=6-om.currentOver.getCountableDeliveries();
		
		// Example: a 20-over match with 16 overs in the list and 2 balls counted gives overs 4 and
		// bowlerBalls 4, shown as 4.4 Overs.
		int overs= Match.mmd.noOfOvers - om.overs.Count;
		
		message=Match.mmd.currentInnings.battingTeam.fullName+" Needs ";
		message+=runs + ((runs>1)?" Runs in ":" Run in ");
		if(overs >= 2)
		{
			
			
			// With no counted ball yet, the current over is shown whole, so overs 4 is shown as
			// 5.0 Overs.
			if(bowlerBalls ==6)
					message=message+(overs+1) + "."+ 0 + " Overs";
			else
				message = message+ overs +"." + bowlerBalls + " Overs";
			
		}
		else
		{
			// With fewer than two overs left, the remainder is given in balls: overs 1 and
			// bowlerBalls 3 give 9 Balls.
			message=message+(overs*6+bowlerBalls) + " Balls";
		}
		
		msgText.text=message;
		}
		catch
		{
			// Any exception while building the chase text falls back to the boundaries message.
			boundariesMsg();
		}
	}
	
	public void setOverBallsText()
	{
		Over currOver=Match.mmd.currentInnings.overManager.currentOver;
		if(Match.mmd.currentInnings.overManager.currentOver.balls.Count>0)
		{
			string ballsText="";

			for(int i=0;i<currOver.balls.Count;i++)
			{
				ballsText=ballsText+""+currOver.balls[i].ballStatus()+"  ";
			}

			// Each status is followed by two spaces. The background copy drops the last two spaces
			// and ends with !!, while the foreground copy keeps them.
			overBallsBg.text=""+ballsText.Substring(0,ballsText.Length-2)+"!!";
			overBalls.text="This Over:   "+ballsText;

		}
		else
		{
			overBallsBg.text="   ";
			overBalls.text="  ";
		}
	}
	
	

	public void setDropBarMsg()
	{
		Player batsman1=Match.mmd.currentInnings.battingTeam.currentBatsman;
		Player batsman2=Match.mmd.currentInnings.battingTeam.runner;
		Player bowler=Match.mmd.currentInnings.bowlingTeam.currentBowler;
		
		string text =string.Format("              {0}* {1}({2})       {3} {4}({5})              {6} {7}-{8}",
		                            batsman1.info.name,batsman1.runsScored,batsman1.ballsFaced,
		                            batsman2.info.name,batsman2.runsScored,batsman2.ballsFaced,
		                            bowler.info.name,bowler.runsGiven,bowler.wicketsTaken);
		
		string text2 = "";
		if(Match.mmd.currentInnings.overManager.lastBall!=null)
		    text2 ="Last Ball Speed : " + (Match.mmd.currentInnings.overManager.lastBall.speed*3.6f).ToString("F1") + " Kmph";
		
		dropBar.setText(text, text2);
	}
	
	public void showDropBar()
	{
		setOverBallsText();
		setDropBarMsg();
		dropBar.animator.SetTrigger("DropDown");
	}

	/// <summary>
	/// Chooses a message from overNo, the 1-based number of the current over, and the ball count of
	/// overs[overNo-1]. A chase opens over 1 with the target. The first ball of an over leaves the
	/// text unchanged. At two balls, even overs and multiples of 3 show the current run rate.
	/// </summary>
	public void callHUD_Msg_Show()
	{
		setOverBallsText();
		int overNo=Match.mmd.currentInnings.overManager.currentOver.overNo;

		if(overNo==1 )
		{
			if(Match.mmd.gameMode.mode==Mode.TARGETSCORE||Match.mmd.currentInnings==Match.mmd.secondInnings)
			if(Match.mmd.currentInnings.overManager.overs[overNo-1].balls.Count==0)
			{
				targetRunRateMsg();
				return;
			}
		}
		
		
		if(Match.mmd.currentInnings.overManager.currentOver.balls.Count==1)
		{
		}
		else if(overNo%2==0 && Match.mmd.currentInnings.overManager.overs[overNo-1 ].balls.Count==2)
		{curRunRateMsg();return;}
		else if(overNo%3==0 && Match.mmd.currentInnings.overManager.overs[overNo-1 ].balls.Count==2)
		{curRunRateMsg();return;}
		else
		{
			// At three balls, multiples of 3 in a chase show the required rate. At four balls the
			// text is kept. At five balls the even-over check comes first, so over 6 gets
			// boundaries rather than extras.
			if(overNo%3==0)
			{
				if(Match.mmd.gameMode.mode==Mode.TARGETSCORE||Match.mmd.currentInnings==Match.mmd.secondInnings)
				{
					if(Match.mmd.currentInnings.overManager.overs[overNo-1 ].balls.Count==3)
					{
						reqRunRateMsg();return;
					}		
				}
			
			}
			
			
			if(Match.mmd.currentInnings.overManager.overs[overNo-1 ].balls.Count==4)
			{return;
			}
			else if(overNo%2==0 && Match.mmd.currentInnings.overManager.overs[overNo-1 ].balls.Count==5)
				boundariesMsg();
			else if(overNo%3==0 && Match.mmd.currentInnings.overManager.overs[overNo-1 ].balls.Count==5)
				extrasMsg();
			else if(overNo%2==0 && Match.mmd.currentInnings.overManager.overs[overNo-1 ].balls.Count==1)
			{return;
			}
			else if(overNo%3==0 && Match.mmd.currentInnings.overManager.overs[overNo-1 ].balls.Count==1)
			{return;
			}
			else
			{
				// Any other point shows the chase summary in a chase and the default message
				// otherwise.
				if(Match.mmd.gameMode.mode==Mode.TARGETSCORE||Match.mmd.currentInnings==Match.mmd.secondInnings)
			{defaultHUDMsg2();return;}
				else
			{defaultHUDMsg();return;}
			}
			
		}
	}

}
