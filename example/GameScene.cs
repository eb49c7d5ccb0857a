/*
 * Builds in code the objects the main scene holds, then wires them together. It instantiates the
 * GUI root from the "GUI Root" resource and adds a "Game" object with audio, stage, quest and
 * tutorial components and a "Match" object. It parents the panels under the root's state and
 * overlay parents, then adds "States", "Managers" and "Console" objects whose components point at
 * those panels. The order matters because each later group refers to objects made before it.
 * Groups whose Awake needs their fields are built while inactive and switched on once wired.
 * Finally it loads the "main" level and returns the scene with the references callers read.
 */
using System.Collections.Generic;
using UnityEngine;
using SelneRa;

/// <summary>
/// The engine's part: the main scene's boot objects as the scene holds them (the GUI root from its
/// prefab, the state machine with its states, a stage of matches, the managers and the console).
/// </summary>
public class GameScene
{
	/// <summary>
	/// Set by Load; Program reads pStateMachine's current state once input ends.
	/// </summary>
	public StateMachine pStateMachine;
	public MatchSelectPanel pMatchSelectPanel;
	public MatchLogic pMatch;
	public UiTournamentMenu pTournamentMenu;

	public static GameScene Load(States inStartState)
	{
		GameScene scene = new GameScene();
		GamePrefabs.Register();
		// GuiManager registers itself as the singleton in Awake, so GuiManager.Instance returns
		// this root from then on.
		GuiManager gui = ((GameObject)Object.Instantiate(Resources.Load("GUI Root"))).GetComponent<GuiManager>();

		GameObject game = new GameObject("Game");
		AudioController audio = game.AddComponent<AudioController>();
		// Two one-item categories made by Category: "Music" holding "Main Menu Music" and "SFX"
		// holding "Kick".
		audio.AudioCategories = new AudioCategory[] { Category("Music", "Main Menu Music"), Category("SFX", "Kick") };
		StageManager stages = game.AddComponent<StageManager>();
		// Matches with ids 0, 1 and 2, one for each of the three match buttons built below.
		for(int i = 0; i < 3; i++)
			stages._Matches.Add(Match(i));
		stages.blitzData = new BlitzData();
		// One default scenario, so the random blitz list is not empty.
		stages.blitzData.randomBlitz.randomScenarios.Add(new RandomScenarioData());
		game.AddComponent<QuestManager>();
		game.AddComponent<TutorialManager>();
		game.AddComponent<PlayerModelAligner>();

		GameObject matchObject = new GameObject("Match");
		scene.pMatch = matchObject.AddComponent<MatchLogic>();
		// The scenario logic and its countdown sit on the same "Match" object; this one MatchLogic
		// is later handed to both SinglePlayerLogic and BlitzLogic.
		scene.pMatch.scenarioLogic = matchObject.AddComponent<ScenarioLogic>();
		scene.pMatch.scenarioLogic._Countdown = matchObject.AddComponent<Countdown>();

		// Panels start inactive, as the scene holds them; their state shows them.
		scene.pMatchSelectPanel = Panel<MatchSelectPanel>(gui._StatePanels, "Panel - Match Select");
		scene.pMatchSelectPanel._MatchButtons = new CGWidget[3];
		for(int i = 0; i < 3; i++)
		{
			// Buttons are named "Button - Match 1" to "Button - Match 3" (i + 1), and each gets a
			// "Label" child so CGWidget.SetText finds a label under it.
			GameObject button = Child(scene.pMatchSelectPanel.gameObject, "Button - Match " + (i + 1));
			Child(button, "Label").AddComponent<UILabel>();
			scene.pMatchSelectPanel._MatchButtons[i] = button.AddComponent<CGWidget>();
		}
		scene.pMatchSelectPanel._BackButton = Child(scene.pMatchSelectPanel.gameObject, "Button - Back").AddComponent<UIButton>();
		CareerMapPanel map = Panel<CareerMapPanel>(gui._StatePanels, "Panel - Career Map");
		UiFriendChallengeNotification alert = Child(map.gameObject, "Alert - Challenges").AddComponent<UiFriendChallengeNotification>();
		alert._Text = Child(alert.gameObject, "Label").AddComponent<UILabel>();
		// The alert starts inactive under the career map panel and is handed to PWFLogic below.
		alert.gameObject.SetActive(false);
		PauseMenu pause = Panel<PauseMenu>(gui._OverlayPanels, "Panel - Pause");
		StageSelectPanel stagePanel = Panel<StageSelectPanel>(gui._StatePanels, "Panel - Stage Select");
		UiPlayWithFriends friends = Child(gui._StatePanels.gameObject, "Panel - Play With Friends").AddComponent<UiPlayWithFriends>();
		friends._InboxTab = Child(friends.gameObject, "Tab - Inbox");
		friends._FriendsTab = Child(friends.gameObject, "Tab - Friends");
		friends._InboxGrid = Child(friends._InboxTab, "Grid - Inbox").AddComponent<UIGrid>();
		friends._ChallengeTemplate = Child(friends.gameObject, "Row - Challenge");
		friends._ChallengeTemplate.AddComponent<UILabel>();
		// The challenge row is a template: it holds a label and stays inactive.
		friends._ChallengeTemplate.SetActive(false);
		friends._BackButton = Child(friends.gameObject, "Button - Friends Back").AddComponent<UIButton>();
		// Hide(false) goes straight to OnHideTweenFinished and deactivates the panel, leaving it
		// inactive like the panels Panel builds.
		friends.Hide(false);
		UiTournament tournament = Panel<UiTournament>(gui._StatePanels, "Panel - Tournament");
		tournament._PlayerTemplateWidget = PrefabParts.LeaderboardRow(tournament.gameObject, "Row - Player").gameObject;
		tournament._NewRankWidget = Child(tournament.gameObject, "New Rank");
		tournament._PlayButton = Child(tournament.gameObject, "Button - Play").AddComponent<UIButton>();
		tournament._BackButton = Child(tournament.gameObject, "Button - Tournament Back").AddComponent<UIButton>();
		tournament._FilterButtons = new UIButton[3];
		for(int i = 0; i < 3; i++)
			tournament._FilterButtons[i] = Child(tournament.gameObject, "Button - " + (TournamentFilterType)i).AddComponent<UIButton>();
		// The board and the tournament panel hold each other, and the scene keeps the board as
		// pTournamentMenu.
		UiTournamentMenu board = scene.pTournamentMenu = Child(tournament.gameObject, "Leaderboard").AddComponent<UiTournamentMenu>();
		board._TournamentUI = tournament;
		tournament._TournamentMenu = board;
		board._ScrollView = Child(board.gameObject, "Scroll View").AddComponent<UIScrollView>();
		board._TemplateWidget = PrefabParts.LeaderboardRow(board.gameObject, "Row").gameObject;
		board._TemplateWidget.AddComponent<CGWidget>();
		board._TemplateWidget.SetActive(false);
		board._UnRankedWidget = PrefabParts.LeaderboardRow(tournament.gameObject, "Row - Unranked");
		board._UnRankedWidget.gameObject.SetActive(false);
		AudioSettingsPanel audioPanel = Panel<AudioSettingsPanel>(gui._OverlayPanels, "Panel - Audio Settings");
		audioPanel._Table = Child(audioPanel.gameObject, "Table").AddComponent<UITable>();
		audioPanel._Template = Child(audioPanel.gameObject, "Slider");
		audioPanel._Template.SetActive(false);
		UISlider slider = audioPanel._Template.AddComponent<UISlider>();
		// The slider template sends its changes to the panel's OnVolumeChanged.
		slider.eventReceiver = audioPanel.gameObject;
		slider.functionName = "OnVolumeChanged";
		// A close button needs no UIButton here: the listener calls OnClose on each click.
		UIEventListener.Get(Child(audioPanel.gameObject, "Button - Close Audio")).onClick = go => audioPanel.OnClose();
		Child(audioPanel._Template, "Name").AddComponent<UILabel>();
		// Program's slide command reads this "Percentage" label after it sets a slider.
		Child(audioPanel._Template, "Percentage").AddComponent<UILabel>();

		// The states wake once their fields are set.
		GameObject states = new GameObject("States");
		// Without this, AddComponent would run each state's Awake at once, while its links are
		// still null.
		states.SetActive(false);
		scene.pStateMachine = states.AddComponent<StateMachine>();
		// The state given to Load; Program passes the command-line state, CareerMap when none is
		// given.
		scene.pStateMachine._StartState = inStartState;
		CareerMapLogic careerMap = states.AddComponent<CareerMapLogic>();
		careerMap._MapPanel = map;
		SinglePlayerLogic singlePlayer = states.AddComponent<SinglePlayerLogic>();
		singlePlayer.match = scene.pMatch;
		MatchSelectLogic matchSelect = states.AddComponent<MatchSelectLogic>();
		matchSelect.panel = scene.pMatchSelectPanel;
		matchSelect.singlePlayerLogic = singlePlayer;
		BlitzPreMatchLogic preMatch = states.AddComponent<BlitzPreMatchLogic>();
		preMatch._TournamentPanel = tournament;
		BlitzLogic blitz = states.AddComponent<BlitzLogic>();
		blitz.match = scene.pMatch;
		blitz._PauseMenu = pause;
		// BlitzLogic links to the pause menu, the career map state and the pre-match state, so
		// those are built before it.
		blitz._CareerMapLogic = careerMap;
		blitz._BlitzPreMatchLogic = preMatch;
		states.AddComponent<PWFLogic>()._Notification = alert;
		states.AddComponent<StageSelectLogic>().stagePanel = stagePanel;
		states.AddComponent<HomeLogic>();
		states.SetActive(true);

		GameObject managers = new GameObject("Managers");
		// Kept inactive until the friend handler and the More Games button are set, so no manager
		// wakes half wired.
		managers.SetActive(false);
		managers.AddComponent<InternetReachabilityVerifier>();
		managers.AddComponent<ConnectivityMonitor>();
		managers.AddComponent<FriendManager>();
		// A kept session signs in at FacebookManager's Awake; its friends then load the buddies.
		managers.AddComponent<FacebookManager>().OnGetFriends += FriendManager.LoadFBFriends;
		OneSignalWrapper push = managers.AddComponent<OneSignalWrapper>();
		managers.AddComponent<NativeShare>();
		managers.AddComponent<SalePromoManager>();
		GameObject moreGames = Child(map.gameObject, "Button - More Games");
		Child(moreGames, "Icon").AddComponent<UITexture>();
		managers.AddComponent<MoreGamesManager>()._MoreGamesButton = moreGames;
		UserNotifyManager notices = managers.AddComponent<UserNotifyManager>();
		notices._Notifies = new UserNotify[] { managers.AddComponent<UserNotifySalePromo>(), managers.AddComponent<UserNotifySonyExperiaReward>(), managers.AddComponent<UserNotifyTournamentRewards>() };
		managers.SetActive(true);
		// Called after activation, so it runs after the managers' Awake.
		push.Init();

		GameObject console = new GameObject("Console");
		console.AddComponent<TutorialConsole>();
		console.AddComponent<AudioConsole>()._Settings = audioPanel;
		ResourceManager.LoadLevel("main");
		return scene;
	}

	static AudioCategory Category(string inName, string inAudioId)
	{
		AudioCategory category = new AudioCategory();
		category.Name = inName;
		// A category with exactly one audio id.
		category.AudioItems = new string[] { inAudioId };
		return category;
	}

	/// <summary>
	/// A MatchData with the given id and one scenario whose obstacle list is empty, not null.
	/// </summary>
	static MatchData Match(int inId)
	{
		ScenarioData scenario = ScriptableObject.CreateInstance<ScenarioData>();
		scenario.obstacles = new List<ObstacleData>();
		MatchData match = ScriptableObject.CreateInstance<MatchData>();
		match.id = inId;
		match.scenarios = new List<ScenarioData> { scenario };
		return match;
	}

	static T Panel<T>(Transform inParent, string inName) where T : GuiPanel
	{
		GameObject go = Child(inParent.gameObject, inName);
		// Deactivated before AddComponent, so T's Awake waits until the panel is first shown.
		go.SetActive(false);
		return go.AddComponent<T>();
	}

	static GameObject Child(GameObject inParent, string inName)
	{
		GameObject go = new GameObject(inName);
		// Setting parent keeps the world position, so the child's local position is the origin
		// relative to the parent.
		go.transform.parent = inParent.transform;
		return go;
	}
}
