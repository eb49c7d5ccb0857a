/*
 * Runs the career match-select screen as a state of a state machine. Init stores the stage match
 * list from the database in StageManager, shows the panel, starts menu music and listens for audio
 * being toggled; DeInit undoes those steps. Picking a match stores it as a career match and enters
 * SinglePlayer. The back button or Escape returns to CareerMap.
 */
using UnityEngine;

public class MatchSelectLogic : StateBase
{
	public MatchSelectPanel panel;
	public SinglePlayerLogic singlePlayerLogic;
	
	protected override void OnAwake()
	{
		// These handlers are added once in OnAwake, not in Init, so entering the state again does
		// not attach them twice.
		panel.OnMatchButtonPressed += OnMatchButtonPressed;
		panel.OnBackButtonPressed += HandleOnBackButtonPressed;
	}
	
	void Update()
	{
		if(isRunning)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				// Escape does nothing while a tutorial is active, so the player cannot leave the
				// screen partway through it.
				if(!Singleton<TutorialManager>.Instance.IsTutorialActive)
				{
					HandleOnBackButtonPressed();
				}
			}
		}
	}

	public void OnMatchButtonPressed(int id)
	{
		SelneRa.CGDebug.Log("Match ID: "+id, SelneRa.CGDebug.Mask.None, SelneRa.CGDebug.Priority.Low);
		// These StageManager fields are set before ChangeState, so they are in place when the
		// SinglePlayer state starts.
		StageManager.currentMatch = id;
		StageManager.CurrentMatchType = MatchData.Type.Career;
		StageManager.shouldIntroduceStage = true;
		fsm.ChangeState(States.SinglePlayer);
	}
	
	protected override void Init()
	{
		base.Init();
		HandleMatchInfo(PlayerIOManager.Database.GetStageData());
		// This handler is removed again in DeInit, so audio toggles only affect music while this
		// screen is active.
		SingletonMonoBehaviour<AudioController>.Instance.OnDisableAudio += HandleOnDisableAudio;
		
		StartMenuMusic();
	}

	void HandleMatchInfo (MatchInfo[] matches)
	{
		StageManager.CurrentStageMatchInfo = matches;
		panel.Show(true);
	}
	
	void HandleMatchSocialInfo (MatchSocialInfo[] matchSocialInfoArray)
	{
		panel.SetMatchSocialInfoArray(matchSocialInfoArray);
	}
	
	protected override void DeInit()
	{
		base.DeInit();
		panel.Hide(true);
		SingletonMonoBehaviour<AudioController>.Instance.OnDisableAudio -= HandleOnDisableAudio;
	}
	
	public void HandleOnBackButtonPressed()
	{
		fsm.ChangeState(States.CareerMap);
	}

	void HandleOnDisableAudio (bool disabled)
	{
		if(disabled)
		{
			AudioController.StopAll(1.0f);
		}
		else
		{
			// Stopping the menu track first makes StartMenuMusic play it again, because
			// StartMenuMusic skips tracks that are already playing.
			if(AudioController.IsPlaying("Main Menu Music"))
			{
				AudioController.Stop("Main Menu Music");
			}
			StartMenuMusic();
		}
	}

	private void StartMenuMusic()
	{
		if(SingletonMonoBehaviour<AudioController>.Instance.DisableAudio)
			return;
		
		// Other music fades out over one second while the menu track keeps playing, and it is
		// started only if it is not already running.
		foreach(AudioObject audioObject in AudioController.GetPlayingAudioObjectsInCategory("Music", false))
		{
			if(audioObject.audioID != "Main Menu Music")
				audioObject.Stop(1.0f);
		}
		if(!AudioController.IsPlaying("Main Menu Music"))
		{
			AudioController.Play("Main Menu Music");
		}		
	}
}
