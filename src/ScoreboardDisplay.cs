/*
 * Drives the in-game scoreboard. Score and game-clock values are written to a main label and
 * mirrored to a "Court" label, and shot-clock text goes to every label in shotClockLabels. An
 * Animator shows and hides the board. Clocks are fed float seconds and rewrite text only when the
 * whole-second value changes. The public Show and Hide bools act as one-shot triggers polled in
 * Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreboardDisplay : MonoBehaviour 
{
	public Text quarterLabel;

	public Text[] shotClockLabels;
	public Text gameClockLabel;
	public Text gameClockLabelCourt;
	public Text scoreALabel;
	public Text scoreBLabel;
	public Text scoreALabelCourt;
	public Text scoreBLabelCourt;
	
	public int scoreA;
	public int scoreB;

	public Animator scoreBoardAnimator;

	public Text TeamALabel;
	public Text TeamBLabel;

	public bool Show;
	public bool Hide;

	public void UpdateTeamLabel(string teamLeft, string teamRight)
	{
		TeamALabel.text = teamLeft;
		TeamBLabel.text = teamRight;
	}

	/// <summary>
	/// Cached whole seconds, starting at 0, so a first call with any value under 1 writes nothing.
	/// </summary>
	int currentGameClock;
	int currentShotClock;

	public void ShotClockEnabled(bool val)
	{
		foreach (Text shotClockLabel in shotClockLabels)
		{
			shotClockLabel.enabled = val;
		}
	}

    /// <summary>
    /// Write-only property that sends the same text to every shot-clock label.
    /// </summary>
    private string shotClockLabel
    {
        set
        {
            foreach (Text shotClockLabel in shotClockLabels)
            {
                shotClockLabel.text = value;
            }
        }
    }
	
	/// <summary>
	/// Speed 0 freezes the board animation; NormalSpeed restores it.
	/// </summary>
	public void ZeroSpeed()
	{
		scoreBoardAnimator.speed =0;
	}

	public void NormalSpeed()
	{
		scoreBoardAnimator.speed=1;
	}


	void Update()
	{
		// Each flag fires its trigger once and resets itself, so it can be set from the Inspector
		// or other scripts.
		if(Show)
		{
			Show = false;
			scoreBoardAnimator.SetTrigger("Show");
		}

		if(Hide)
		{
			Hide = false;
			scoreBoardAnimator.SetTrigger("Hide");
		}
	}


	public void UpdateQuarterLabel(string _quarterText)
	{
		quarterLabel.text = _quarterText;
	}
	
	public void UpdateShotClock(float shotClockRemaining)
	{
		// The cast truncates, so 23.9 and 23.1 both count as 23 and cause no rewrite.
		if(currentShotClock == (int)shotClockRemaining) return;

		currentShotClock = (int)shotClockRemaining;
		shotClockLabel = string.Format("{0}",currentShotClock);
	}
	
	public void UpdateGameClock(float gameClockRemaining)
	{
		if(currentGameClock == (int)gameClockRemaining) return;

		currentGameClock = (int)gameClockRemaining;
		
		// 83.4 gives mins 1 and 23 whole seconds, shown as "1:23". 42.7 shows ":42", and 7.5 shows
		// ":7" because that branch has no zero padding.
		int mins = (int)(gameClockRemaining / 60);
		float secs = gameClockRemaining%60;
		float wholeSecs = (int)secs;
		
		if(mins > 0)
		{
			gameClockLabel.text = string.Format("{0}:{1:00}",mins,wholeSecs);
		}else
		{
			gameClockLabel.text = string.Format(":{0}",wholeSecs);
		}
		
		gameClockLabelCourt.text = gameClockLabel.text;
	}
	
	public void ShowScoreBoard()
	{
		scoreBoardAnimator.SetTrigger("Show");
	}
	
	public void UpdateScoreLeft(int _scoreA)
	{
		scoreA = _scoreA;
		scoreALabel.text = scoreA+string.Empty;
		scoreALabelCourt.text = scoreALabel.text;
	}
	
	public void UpdateScoreRight(int _scoreB)
	{
		scoreB = _scoreB;
		scoreBLabel.text = scoreB+string.Empty;
		scoreBLabelCourt.text = scoreBLabel.text;
	}
	
}
