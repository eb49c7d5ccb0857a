/*
 * Runs a blitz or challenge match as a state of the game's state machine and handles its UI and
 * analytics. Init copies the stage and scenarios from the stage manager's random blitz data into a
 * new MatchData, stores it and starts the match. Init also hooks countdown and stage-load events
 * and switches off the global panel. The countdown events show the timer panel and record the
 * player's rank, which HandleOnMatchEnded compares to decide whether the round-over panel reports
 * a rank gain. DeInit unhooks the events, destroys panels and clears the stored match data. Focus
 * changes schedule or cancel a daily reminder notification.
 */
using System;
using System.Collections.Generic;
using Facebook.MiniJSON;
using SelneRa;
using UnityEngine;
using System.Globalization;

public class BlitzLogic : StateBase
{
	public MatchLogic match;
	public PauseMenu _PauseMenu;

	[HideInInspector]
    public BlitzTimerPanel blitzTimerPanel;
	public CareerMapLogic _CareerMapLogic;
	public BlitzPreMatchLogic _BlitzPreMatchLogic;

	private ShotFeedbackPanel mShotFeedBackPanel;
	private UiTournamentRoundOver mRoundOverUi;

	/// <summary>
	/// Set in OnAwake, so Instance is null until this component has woken.
	/// </summary>
	static BlitzLogic mInstance = null;
	/// <summary>
	/// Recorded when the countdown ends; lower numbers are better ranks.
	/// </summary>
	int mPlayerRankBeforeMatch;
	[NonSerialized]public bool _NewRankAchieved;

    public const string WorldTournamentID ="WorldTournament";
    public      const string TournamentDataKey = "TournamentData";
    public const string GuestTournamentDataKey = "GuestTournamentData";

	public static BlitzLogic Instance
	{
		get{ return mInstance;}
	}
	protected override void OnAwake()
	{
		base.OnAwake();
		mInstance = this;
	}
    protected override void Init()
    {
    	// Init needs the stage manager's blitz data to be filled before this state starts.
    	BlitzData data = StageManager.Instance.blitzData;
    	BullyDebug.Assert( data != null );

        base.Init();

        MatchLogic.StageLoaded += HandleStageLoaded;

        MatchData _data = ScriptableObject.CreateInstance<MatchData>();
        _data.stage = (Stage)data.randomBlitz.stage;
        _data.stageModel = data.randomBlitz._StageModel;
        _data.scenarios = new List<ScenarioData>();

        // The type may be replaced below when the current match type is Challenge.
        _data.type = MatchData.Type.Blitz;              /// Mark match as blitz

        CGDebug.Log( "rsc: " + data.randomBlitz.randomScenarios.Count );
        // Scenarios keep the order of the random list. Each one is looked up by its match and
        // scenario pair.
        for( int i = 0; i < data.randomBlitz.randomScenarios.Count; ++i)
        {
        	RandomScenarioData scenarioData = data.randomBlitz.randomScenarios[i];
        	ScenarioData scenarioInfo = ScenarioData.GetScenarioData(scenarioData.match, scenarioData.scenario);
            _data.scenarios.Add( scenarioInfo );
        }

        _data.scoreBonus = 0;
        // Id -1 and no score bonus set this generated match apart from fixed career matches.
        _data.id = -1;

        if(StageManager.CurrentMatchType == MatchData.Type.Challenge)
        {
            _data.type = MatchData.Type.Challenge;
        }
        else
        {
            _data.type = MatchData.Type.Blitz;  
        }

        /// Save this blitz match data
        StageManager.SetBlitzMatchData(_data);

        match.Initialize( _data );
        // Both handlers remove themselves after one call, so each acts once per match.
        match.scenarioLogic._Countdown.OnCountDownDone += OnCountDownDone;
        match.scenarioLogic._Countdown.OnCountDownStart += OnCountDownStart;

        Singleton<PlayerModelAligner>.Instance.SetPositionMode(PositionMode.SinglePlayer);

         GlobalPanel.SetStyles(
                new GlobalPanel.Style[]
                {
                      GlobalPanel.Style.Off, 
                      GlobalPanel.Style.CloseOff,
                      GlobalPanel.Style.SignInOff,
                      GlobalPanel.Style.SettingsOff,
                      GlobalPanel.Style.BackgroundOff,
                      GlobalPanel.Style.LinkButtonsDisabled,
                      GlobalPanel.Style.QuestOff,
                      GlobalPanel.Style.TopBarOff,
		              GlobalPanel.Style.EnergyButtonOff
                });

         _CareerMapLogic.HideUI();
         GuiManager.SetStallPanelActive(false);

        // The shot feedback panel is optional; if the prefab does not load, the field stays null
        // and DeInit skips it.
        UnityEngine.Object goalFeedbackPrefab = ResourceManager.LoadFromResources( "Panel - Goal Feedback" );
        if( goalFeedbackPrefab != null )
        {
            mShotFeedBackPanel = ((GameObject)GameObject.Instantiate(goalFeedbackPrefab)).GetComponent<ShotFeedbackPanel>();
            mShotFeedBackPanel.transform.parent = GuiManager.Instance._StatePanels;
            mShotFeedBackPanel.transform.localPosition = Vector3.zero;
            mShotFeedBackPanel.transform.localScale = Vector3.one;
            mShotFeedBackPanel.gameObject.SetActive( true );
        }
        
    }

    void HandleStageLoaded()
    {
        GuiManager.HideTransitionPanel();		
    }

	void OnCountDownStart()
	{
		if(blitzTimerPanel != null)
			blitzTimerPanel.ShowTimer();
		// Unsubscribing here makes this run only once even if the countdown starts again.
		match.scenarioLogic._Countdown.OnCountDownStart -= OnCountDownStart;
	}
    void OnCountDownDone()
    {
        if(blitzTimerPanel != null)
        {
            blitzTimerPanel.ShowTimer();

            // get player rank.. to be used on match end UI comparison to determine if player improved rank
            mPlayerRankBeforeMatch = blitzTimerPanel.GetPlayerEntry().rank;
        }
        match.scenarioLogic._Countdown.OnCountDownDone -= OnCountDownDone;
    }

    /// <summary>
    /// Parents the HUD under the state panels with a reset position and scale, so it lines up with
    /// other panels. The timer is shown at once unless the panel already reports itself shown.
    /// </summary>
    public void LoadBlitzTimerPanel(){
        UnityEngine.Object blitzTimerPanelPrefab = ResourceManager.LoadFromResources( "Panel - BlitzHUD" );
        if( blitzTimerPanelPrefab != null )
        {
            blitzTimerPanel = ((GameObject)GameObject.Instantiate(blitzTimerPanelPrefab)).GetComponent<BlitzTimerPanel>();
            blitzTimerPanel.transform.parent = GuiManager.Instance._StatePanels;
            blitzTimerPanel.transform.localPosition = Vector3.zero;
            blitzTimerPanel.transform.localScale = Vector3.one;

			if( !blitzTimerPanel.isShown )
			{
				blitzTimerPanel.ShowTimer();
			}
        }
    }

    protected override void DeInit()
    {           
		base.DeInit();

		// Removing handlers that already removed themselves does nothing, so this also covers a
		// countdown that never fired.
		match.scenarioLogic._Countdown.OnCountDownDone -= OnCountDownDone;
		match.scenarioLogic._Countdown.OnCountDownStart -= OnCountDownStart;
        MatchLogic.StageLoaded -= HandleStageLoaded;
        match.DeInitialize();

        if( mShotFeedBackPanel != null )
        {
            GameObject.Destroy(mShotFeedBackPanel.gameObject);
        }

		StageManager.ClearBlitzMatchData();
    }

    public void HandleOnMatchEnded()
    {
        // Calls that come in after the state has stopped running are ignored.
        if (isRunning)
        {
			CGDebug.LogWarning("BlitzLogic.HandleOnMatchEnded - isRunning = true", CGDebug.Mask.None , CGDebug.Priority.Mid);
			SendCustomEvents();

            if (blitzTimerPanel != null)
            {
                // Unity defers Destroy to the end of the frame, so the rank read below still comes
                // from this panel in the same call.
                GameObject.Destroy(blitzTimerPanel.gameObject);
            }


			ScheduleLocalNotification();

            if( _PauseMenu.isShown )
                _PauseMenu.Hide(true);

            // The round-over panel is made once and reused for the state's lifetime. It stays null
            // if the prefab fails to load.
            if (mRoundOverUi == null)
            {
                UnityEngine.Object roundOverUiPrefab = ResourceManager.LoadFromResources("Panel - TournamentRoundOver");
                if (roundOverUiPrefab != null)
                {
                    mRoundOverUi = ((GameObject)GameObject.Instantiate(roundOverUiPrefab)).GetComponent<UiTournamentRoundOver>();

                    mRoundOverUi.transform.parent = GuiManager.Instance._StatePanels;
                    mRoundOverUi.transform.localPosition = Vector3.zero;
                    mRoundOverUi.transform.localScale = Vector3.one;

                    mRoundOverUi.Show(true);
                }

            }

            if (blitzTimerPanel != null && blitzTimerPanel.GetPlayerEntry() != null)
            {
                int newRank = blitzTimerPanel.GetPlayerEntry().rank;
                // A smaller rank number means the player moved up.
                _NewRankAchieved = newRank < mPlayerRankBeforeMatch;
                mRoundOverUi.ShowRoundOver(_NewRankAchieved);
            }
        }
    }

    /// <summary>
    /// Counts finished rounds in player prefs and sends an event when the new count equals one of
    /// the configured TournamentRounds. Example: rounds "1,5,10" and a stored count of 4 gives 5,
    /// which matches index 1, so the second name token is used.
    /// </summary>
    private void SendCustomEvents()
    {
        //Get Round Number
        string[] Rounds = GameDataConfig.GetString("TournamentRounds", string.Empty).Split(new char[] { ',' });
        string[] nameToken = GameDataConfig.GetString("TournamentRoundPlayedNameToken", string.Empty).Split(new char[] { ',' });

        // The count is stored and saved before any event goes out. The counter always advances,
        // even when no round matches.
        int currentRound = PlayerPrefs.GetInt("Adjust_TournamentRoundPlayed", 0);
        //Increment Round
        currentRound++;
        //Store Round
        PlayerPrefs.SetInt("Adjust_TournamentRoundPlayed", currentRound);
        PlayerPrefs.Save();

        for (int i = 0; i < Rounds.Length; i++)
        {
            // Each entry in nameToken pairs with the round entry at the same index, written as
            // facebook|adjust. An empty or missing side skips that service.
            string[] services = i < nameToken.Length ? nameToken[i].Split(new char[] { '|' }) : new string[0];
            string facebook = services.Length > 0 ? services[0] : string.Empty;
            string adjust = services.Length > 1 ? services[1] : string.Empty;

            try
            {
                // A round entry that fails to parse is logged and skipped, and the loop goes on to
                // the next entry.
                if (currentRound == int.Parse(Rounds[i]))
                {
                    if (!string.IsNullOrEmpty(adjust))
                        CGAdjustAnalytics.SendCustomEvent(adjust);
                    if (!string.IsNullOrEmpty(facebook))
                        Facebook.Unity.FB.LogAppEvent(facebook);

                    // Only the first matching round sends events.
                    break;
                }
            }
            catch (Exception e)
            {
                CGDebug.LogError("Failed to parse string to int with error :" + e, CGDebug.Mask.None, CGDebug.Priority.High);
            }
        }
    }

    /// <summary>
    /// Called when the connection drops: removes the HUD, ends the match and clears the round-over
    /// panel.
    /// </summary>
    public void ConnectionLost()
    {
        if (blitzTimerPanel != null)
        {
            GameObject.Destroy(blitzTimerPanel.gameObject);
        }

        if (match != null)
        {
            match.EndMatch();
        }       

        // After EndMatch, which shows the round-over panel.
        if (mRoundOverUi != null)
        {
            GameObject.Destroy(mRoundOverUi.gameObject);
        }
    }
	public void HandleExitGame()
	{
		if (blitzTimerPanel != null)
        {
            GameObject.Destroy(blitzTimerPanel.gameObject);
        }
		// Returns to the pre-match state, whose exit runs DeInit.
		fsm.ChangeState(States.BlitzPreMatch);
	}    
    /// <summary>
    /// Losing focus schedules the reminder, but only after a match has set the NotificationSet
    /// flag. Regaining focus cancels every scheduled local notification.
    /// </summary>
    void OnApplicationFocus(bool inFocus)
    {
        if (inFocus == false)
        {
            if (PlayerPrefs.HasKey("NotificationSet"))
            {
                // The string holds only a time of day, so the parsed DateTime falls on today's
                // date.
                DateTime localeDate = System.DateTime.ParseExact(GameDataConfig.GetString("TournamentNotifiationTimer", "10:00:00 am"), "hh:mm:ss tt", CultureInfo.InvariantCulture);
                // Rebuilt to the second, which drops milliseconds before the comparison.
                DateTime now = new DateTime(System.DateTime.Now.Year,System.DateTime.Now.Month,System.DateTime.Now.Day,System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second);
                                
                if (now > localeDate)
                {
                   TimeSpan difference  = now - localeDate;
                   // Once today's time has passed, the delay points at the same time tomorrow.
                   // Example: with 10:00 am and now 15:30, difference is 5.5 hours, giving 18.5
                   // hours, or 66600 seconds.
                   double remainingTime  = 24.00 - difference.TotalHours;

                   remainingTime *= 3600;
                   if (remainingTime > 0)
                       NotificationsManager.ScheduleLocalNotification(GameDataConfig.GetInt("TournamentNotifID", 2),  Localization.Get("notification_title"), Localization.Get("league_notification_message"), (long)remainingTime);
                }
                else
                {
                    // Before today's time, the delay runs up to it. Example: with 08:00 now, it is
                    // 7200 seconds.
                    TimeSpan remainingTime = localeDate - now;
                    if (remainingTime.TotalSeconds >= 0)
						NotificationsManager.ScheduleLocalNotification(GameDataConfig.GetInt("TournamentNotifID",2), Localization.Get("notification_title"), Localization.Get("league_notification_message"), (long)remainingTime.TotalSeconds);
                }                
            }
        }
        else
        {
			NotificationsManager.CancelScheduledLocalNotifications();
        }
    }
	/// <summary>
	/// Only sets the flag. The reminder itself is scheduled in OnApplicationFocus.
	/// </summary>
	private static void ScheduleLocalNotification(){
        PlayerPrefs.SetString("NotificationSet","true");
        PlayerPrefs.Save();
	}
}
