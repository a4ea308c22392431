/*
 * Builds the mission result screen and reacts to its outcome. Start takes the level manager and
 * fills the labels through ShowInfo. It then follows one branch (truck helper, shot helper,
 * thermal tip, win or loss), which may grant player value and queue a delayed level-up, five-star
 * or upgrade prompt. The shown score counts toward a target score each frame, while bonus lines
 * play on two labels and add their values to that target. A queued prompt sets isShowingTips and
 * top-menu lockState 2 until it ends, and every button handler returns early meanwhile.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
public class GameEndControl : MonoBehaviour
{	
	public UILabel UITotalScoreLabel;
	public UILabel UIObjectiveLabel;
	public UISprite UIResoultIconSprite;
	public GameObject UINextObject;
	public GameObject UIWeaponStoreObject;
	public GameObject UIRetryObject;
	public UIButton uiretryButton;
	LevelManager levelManager;
	public ParticleSystem rewardParticleSystem;
	public UILabel animaNumLabel1;
	public UILabel animaNumLabel2;
	public UILabel NoUseNameLabel1;
	public UILabel NoUseNameLabel2;
	/// <summary>
	/// Next entry of animaString and animaInt to show. Both labels advance this shared index, so
	/// entries alternate between them.
	/// </summary>
	int animaIndex = 0;
	/// <summary>
	/// Score currently displayed. UpdateNum moves it toward finalTotal, the target that the bonuses
	/// and the quality reward raise.
	/// </summary>
	int mTotalScore;
	int finalTotal;
	UITweener[] mUITweener;
	UITweener[] mUITweener2;

	/// <summary>
	/// Per-frame increment: about one thirtieth of the remaining gap, never below 1.
	/// </summary>
	int scoreStep;
	bool loadthermal = false;
	/// <summary>
	/// True while a delayed prompt coroutine is pending; it blocks the button handlers.
	/// </summary>
	bool isShowingTips = false;
	/// <summary>
	/// Parallel lists holding the label text and the amount for each nonzero organ bonus, in heart,
	/// brain, lung order.
	/// </summary>
	List<string> animaString = new List<string>();
	List<int> animaInt = new List<int>();

	StringBuilder mTotalScoreStringBuilder = new StringBuilder(128);

	
	/// <summary>
	/// GetReward runs before any reward getter is read. Example: level reward 500, quality 100,
	/// heart 50, lung 30 and brain 0 give two bonus entries. The target becomes 600 at once with
	/// scoreStep max(100/30,1)=3, then heart adds 50 after 1.2 s and lung adds 30 after 1.8 s, for
	/// a final 680.
	/// </summary>
	public void ShowInfo()
	{
		if(levelManager.CurrentLeveState != LevelManager.LevelState.Won)
		{	
			UIResoultIconSprite.spriteName = "Mission_result_Failed";
			UINextObject.SetActiveRecursively(false);
			UIRetryObject.SetActiveRecursively(true);
		}
		else
		{
			UIResoultIconSprite.spriteName = "Mission_result_Complete";
			UINextObject.SetActiveRecursively(true);
			UIRetryObject.SetActiveRecursively(false);
		}

		levelManager.GetReward();
		NoUseNameLabel2.text = levelManager.GetQualityReward().ToString();
		NoUseNameLabel1.text = (levelManager.GetHeartReward()+levelManager.GetBrainReward()+levelManager.GetLungReward()).ToString();
		mTotalScore = finalTotal = levelManager.GetLevelReward();
		UITotalScoreLabel.text = mTotalScore.ToString();

		UIObjectiveLabel.text = StringUtil.GetObjectInfoStr(levelManager);

		animaString.Clear();
		animaInt.Clear();

		if(levelManager.GetHeartReward()>0)
		{
			animaString.Add("+ "+levelManager.GetHeartReward()+" Heart Bonus");
			animaInt.Add(levelManager.GetHeartReward());
		}
		if(levelManager.GetBrainReward()>0)
		{
			animaString.Add("+ "+levelManager.GetBrainReward()+" Brain Bonus");
			animaInt.Add(levelManager.GetBrainReward());
		}
		if(levelManager.GetLungReward()>0)
		{
			animaString.Add("+ "+levelManager.GetLungReward()+" Lung Bonus");
			animaInt.Add(levelManager.GetLungReward());
		}

		// Animation starts before the quality reward is added, so the scoreStep computed below
		// covers only the quality gap. AddTarget recomputes it as the delayed bonuses land.
		PlayAnim(1.2f);

		finalTotal += levelManager.GetQualityReward();

		scoreStep = Mathf.Max((finalTotal - mTotalScore) / 30,1);
	}

	void InitNoUseInfo(LevelData levelData)
	{

	}


	/// <summary>
	/// Resets each tweener before playing so it restarts from its first frame; a time of zero or
	/// less becomes a 0.05 s delay.
	/// </summary>
	public void PlayTweener(UITweener[] tweeners , float time)
	{
		for (int i = 0; i < tweeners.Length; i++) {

			if(time>0)
			{
				tweeners[i].delay = time;			
			}
			else
			{
				tweeners[i].delay = 0.05f;
			}
			tweeners[i].ResetToBeginning();
			tweeners[i].PlayForward();	
		}
	}

	/// <summary>
	/// With two or more entries both labels run, the second 0.6 s later, and each label's first
	/// tweener calls back on finish to show the next entry. With one entry only the first label
	/// plays, once; with none, nothing plays.
	/// </summary>
	void PlayAnim(float time)
	{
		if(animaInt.Count > 1)
		{
			mUITweener = animaNumLabel1.gameObject.GetComponents<UITweener>();
			EventDelegate.Add(mUITweener[0].onFinished,GetNext1);
			GetNext1(time);
			
			mUITweener2 = animaNumLabel2.gameObject.GetComponents<UITweener>();
			EventDelegate.Add(mUITweener2[0].onFinished,GetNext2);
			GetNext2(time+0.6f);
		}
		else if(animaInt.Count > 0)
		{
			mUITweener = animaNumLabel1.gameObject.GetComponents<UITweener>();
			GetNext1(time);
		}
	}

	/// <summary>
	/// With a positive time the bonus joins the target only after that delay, matching the label's
	/// tween delay. The finish-callback path passes 0 and adds the bonus immediately.
	/// </summary>
	void GetNext1(float time)
	{
		if(animaIndex < animaString.Count)
		{
			animaNumLabel1.text = animaString[animaIndex];
			if(time > 0)
			{
				StartCoroutine(AddTarget(time, animaInt[animaIndex]));
			}
			else
			{
				finalTotal += animaInt[animaIndex];
			}
			PlayTweener(mUITweener, time);
			animaIndex++;
		}
	}

	void GetNext1()
	{
		GetNext1(0);
	}

	void GetNext2(float time)
	{
		if(animaIndex < animaString.Count)
		{
			animaNumLabel2.text = animaString[animaIndex];
			if(time > 0)
			{
				StartCoroutine(AddTarget(time, animaInt[animaIndex]));
			}
			else
			{
				finalTotal += animaInt[animaIndex];
			}
			PlayTweener(mUITweener2, time);
			animaIndex++;
		}
	}

	void GetNext2()
	{
		GetNext2(0);
	}


	/// <summary>
	/// Recomputes the step from the current displayed value, so the remaining gap still takes about
	/// 30 frames.
	/// </summary>
	IEnumerator  AddTarget(float time,int value)
	{
		yield return new WaitForSeconds (time);

		finalTotal += value;
		scoreStep = Mathf.Max((finalTotal - mTotalScore) / 30, 1);
	}

	/// <summary>
	/// Keeps the top menu locked through the dialog's opening and the 0.8 s after it, then grants
	/// full energy and the level-up reward and refreshes the level display.
	/// </summary>
	IEnumerator WaitTimeShowLevelUp(float time)
	{
		isShowingTips = true;
		UITopMenu.Instance.lockState = 2;
		yield return new WaitForSeconds(time);

		UITopMenu.Instance.OpenLevelUpDialog();
		yield return new WaitForSeconds(0.8f);

		PlayerDataManager.AddFullEnergy();
		PlayerDataManager.AddPlayerLevelupReward();
		UITopMenu.Instance.ShowPlayerLevel();
		isShowingTips = false;
		UITopMenu.Instance.lockState = 0;
	}

	IEnumerator WaitTimeShowFiveStar(float time, int index)
	{
		UITopMenu.Instance.lockState = 2;
		isShowingTips = true;
		yield return new WaitForSeconds(time);

		UITopMenu.Instance.OpenFiveStarTips();
		PlayerDataManager.SetShowFiveStarState(index);
		isShowingTips = false;
		UITopMenu.Instance.lockState = 0;
	}

	IEnumerator WaitTimeShowUpgrade(float time)
	{
		UITopMenu.Instance.lockState = 2;
		isShowingTips = true;
		yield return new WaitForSeconds(time);

		UITopMenu.Instance.OpenUpgradeTips();
		PlayerDataManager.RemoveGameFaiure();
		isShowingTips = false;
		UITopMenu.Instance.lockState = 0;
	}
	
	/// <summary>
	/// Example: displayed 500, target 680 and step 6 give 506, 512 and so on, and the last step is
	/// clamped to 680.
	/// </summary>
	void UpdateNum()
	{
		if (mTotalScore != finalTotal) {
			mTotalScore += scoreStep;
			if (mTotalScore > finalTotal)
				mTotalScore = finalTotal;
			mTotalScoreStringBuilder.Length = 0;
			mTotalScoreStringBuilder.Append(mTotalScore);
			UITotalScoreLabel.text = mTotalScoreStringBuilder.ToString();
		}
	}
	
	void Update()
	{
		UpdateNum();

		// The static flag is cleared before the callback is registered, so each setting of the
		// flag is acted on once.
		if(AdPayCallback.doubleReward)
		{
			AdPayCallback.doubleReward = false;
			AdVedioCallBack.Instance.SetCallback(Adunion4Unity.Instance.VideoCallBack_Double);
		}
	}

	void Start()
	{
		AdVedioCallBack.Instance.DoDelay("12");
		isShowingTips = false;
		levelManager = GameManger.Instance.LevelManager;
		ShowInfo();
		UITopMenu.Instance.SetEnableOptions(false);
		AchievementManager.Instance.showAchievement();

		// Every third result screen shows the full-screen view and restarts the count. This also
		// skips the five-star check in the win branch on that screen.
		PlayerDataManager.gameEndCount++;
		if(PlayerDataManager.gameEndCount == 3)
		{
			GameManger.Instance.ShowGameInFullScreen();
			PlayerDataManager.gameEndCount = 0;
		}

		// Only the first matching branch runs, so the helper tutorials take priority over the
		// plain win or loss handling.
		if(GameHelperManager.Instance.GetHelperState(GameHelperManager.HelpState.TRUCK_STATE))
		{
			Debug.Log("+++ TRUCK");
			if(levelManager.CurrentLeveState != LevelManager.LevelState.Won)
			{
				GameHelperManager.Instance.ShowHelpState(GameHelperManager.HELPINDEXSTATE.TRUCK_SHOT_FAIL_STATE, 1f, 0f, false);
				GameHelperManager.Instance.AddPanel(UIRetryObject, 14);
			}
			else
			{
				PlayerDataManager.AddPlayerValue(levelManager.LevelData.playerValue);
				if(SingletonUnity<UITopMenu>.HasInstance)
				{
					UITopMenu.Instance.ShowPlayerProgress();
				}
				GameHelperManager.Instance.ShowHelpState(GameHelperManager.HELPINDEXSTATE.TRUCK_SHOT_WON_STATE, 1f, 0f, false);
				GameHelperManager.Instance.AddPanel(UINextObject, 14);
				PlayerDataManager.SetGameHelper(GameHelperManager.HelpState.TRUCK_STATE);
			}
			UITopMenu.Instance.lockState = 2;
			GameInUIManager.Instance.isHelping = true;
		}
		else if(GameHelperManager.Instance.GetHelperState(GameHelperManager.HelpState.SHOT_STATE))
		{
			Debug.Log("+++ SHOT");
			AdPayCallback.icon = true;
			PlayerDataManager.SetGameHelper(GameHelperManager.HelpState.SHOT_STATE);
			if(levelManager.CurrentLeveState == LevelManager.LevelState.Won)
			{
				// A true result starts the level-up sequence; otherwise the first five-star prompt
				// may be queued.
				if(PlayerDataManager.AddPlayerValue(levelManager.LevelData.playerValue))
				{
					StartCoroutine(WaitTimeShowLevelUp(1f));
					string levelInfo = levelManager.LevelData.RegionName + "--" + levelManager.LevelData.missionMode + "--" + levelManager.LevelData.LevelName;
					GameManger.Instance.FlurrySend(GameManger.LEVEL_UP, "Level" + PlayerDataManager.GetPlayerLevel(), levelInfo);
				}
				else if(PlayerDataManager.GetShowFiveStarState(0))
				{
					StartCoroutine(WaitTimeShowFiveStar(1f, 0));
				}
				if(SingletonUnity<UITopMenu>.HasInstance)
				{
					UITopMenu.Instance.ShowPlayerProgress();
				}
			}
			// StartCoroutine runs each prompt coroutine up to its first wait at once, so
			// isShowingTips already tells whether a prompt was queued.
			UITopMenu.Instance.lockState = isShowingTips ? 2 : 0;
			GameInUIManager.Instance.isHelping = false;
		}
		else if(GameHelperManager.Instance.IsHelpIndexState(GameHelperManager.HELPINDEXSTATE.THERMAL_STATE_SHOT_STATE))
		{
			Debug.Log("+++ THERMAL");
			// The weapon-store tip is shown only when ReadThremalTips returns true, and it is then
			// saved as shown.
			if(PlayerDataManager.ReadThremalTips())
			{
				loadthermal = true;
				UITopMenu.Instance.lockState = 2;
				GameInUIManager.Instance.isHelping = loadthermal;
				GameHelperManager.Instance.AddPanel(UIWeaponStoreObject, 14);
				GameHelperManager.Instance.ShowHelpState(GameHelperManager.HELPINDEXSTATE.THERMAL_STATE_GO_WEAPON_STATE, 1f, 0f, false);
				PlayerDataManager.thermalTipsShown = true;
				PlayerDataManager.SaveThremalTips();
				PlayerDataManager.SetGameHelper(GameHelperManager.HelpState.THERMAL_STATE);
			}
			else
			{
				PlayerDataManager.SetGameHelper(GameHelperManager.HelpState.THERMAL_STATE);
				UITopMenu.Instance.lockState = 0;
				loadthermal = false;
				GameInUIManager.Instance.isHelping = loadthermal;
			}
		}
		else if(levelManager.CurrentLeveState == LevelManager.LevelState.Won)
		{
			Debug.Log("+++ WON");
			AdPayCallback.icon = true;
			GameManger.Instance.showFeatureView(0);
			if(PlayerDataManager.AddPlayerValue(levelManager.LevelData.playerValue))
			{
				StartCoroutine(WaitTimeShowLevelUp(1f));
				string levelInfo = levelManager.LevelData.RegionName + "--" + levelManager.LevelData.missionMode + "--" + levelManager.LevelData.LevelName;
				GameManger.Instance.FlurrySend(GameManger.LEVEL_UP, "Level" + PlayerDataManager.GetPlayerLevel(), levelInfo);
			}
			else
			{
				if(SingletonUnity<UITopMenu>.HasInstance)
				{
					UITopMenu.Instance.ShowPlayerProgress();
				}
				// Example: progress 5 can show only prompt 0, while progress 12 falls back to
				// prompt 1 when GetShowFiveStarState(0) is false.
				int progress = PlayerDataManager.GetRegionLevelProgress(PlayerDataManager.GetCurrentRegionName() + LevelData.MissionMode.LevelMode);
				if(progress > 2 && PlayerDataManager.gameEndCount != 0)
				{
					if(PlayerDataManager.GetShowFiveStarState(0))
					{
						StartCoroutine(WaitTimeShowFiveStar(1f, 0));
					}
					else if(progress > 10 && PlayerDataManager.GetShowFiveStarState(1))
					{
						StartCoroutine(WaitTimeShowFiveStar(1f, 1));
					}
				}
			}
		}
		else
		{
			GameManger.Instance.showFeatureView(0);
			Debug.Log("+++ FAIL");
			AdPayCallback.icon = true;
			// A loss with a failure count above 1000 queues the upgrade tip, whose coroutine then
			// calls RemoveGameFaiure.
			if(PlayerDataManager.GetGameFaiure() > 1000)
			{
				StartCoroutine(WaitTimeShowUpgrade(1.2f));
			}
		}
	}
	


	private  void EnterState(GameInUIManager.State state)
	{
	}
	
	void OnEnable ()
	{
		if(SingletonUnity<GameInUIManager>.HasInstance)
		{				
			GameInUIManager.Instance.mAction += EnterState;
		}
	}
	
	void OnDisable ()
	{				
		if(SingletonUnity<GameInUIManager>.HasInstance)
		{				
			GameInUIManager.Instance.mAction -= EnterState;
		}
	}
	
	public  void ClickExitButton()
	{
		if(isShowingTips)
		{
			return;
		}

		if(GameManger.Instance.LevelManager.CurrentLeveState == LevelManager.LevelState.Won)
		{
			GameManger.Instance.ExitGamein(MenuUIManager.UIState.MainMenuState);

		}
		else
		{
			GameManger.Instance.ExitGamein(MenuUIManager.UIState.ShowMissionState);
		}

		
	}
	
	public void UpgradeClickButton()
	{
		if(isShowingTips)
		{
			return;
		}

		GameManger.Instance.ExitGamein(MenuUIManager.UIState.ShopWeaponUpgradeState);
	}
	
	public void WeaponStore()
	{
		if(isShowingTips)
		{
			return;
		}

		GameManger.Instance.ExitGamein(MenuUIManager.UIState.ShopMenuState);

		// Leaving from the thermal go-to-weapon step records the thermal helper through
		// SetGameHelper.
		if(GameHelperManager.Instance.IsHelpIndexState(GameHelperManager.HELPINDEXSTATE.THERMAL_STATE_GO_WEAPON_STATE))
		{
			PlayerDataManager.SetGameHelper(GameHelperManager.HelpState.THERMAL_STATE);
		}
	}
	
	public  void ClickRetryButton()
	{
		if(isShowingTips)
		{
			return;
		}

		LevelManager levelManager = GameManger.Instance.LevelManager;
		// UsePlayerEnergy is first called with true to choose between retrying and opening the
		// energy purchase, then called with false once the retry goes ahead.
		if(PlayerDataManager.UsePlayerEnergy(levelManager.LevelData.energyCost, true))
		{
			nextTime = Time.realtimeSinceStartup+1.5f;
			GameInUIManager.Instance.SetClickEnable();
			
			// Waits one frame before disabling and dimming the retry button.
			StartCoroutine(NextFrame());
			PlayerDataManager.UsePlayerEnergy(levelManager.LevelData.energyCost,false);
			GameManger.Instance.SetGameStateNone();
			GameManger.Instance.DisableFeatureView();
			Invoke("RetryGame",1);
		}
		else
		{
			UITopMenu.Instance.ClickBuyEnergy();
			GameManger.Instance.FlurrySend(GameManger.BUY_ENERGY,GameManger.FROM_FREE_CONTINUE,PlayerDataManager.GetPlayerLevel().ToString());
		}


		
	}

	IEnumerator NextFrame()
	{
		yield return null;
		uiretryButton.enabled = false;
		uiretryButton.GetComponent<UISprite>().color = new Color(0.5f,.5f,.5f,0.2f);

	}

	
	/// <summary>
	/// Unloads resources and stores the level's scene name on the game manager before loading the
	/// scene named Empty.
	/// </summary>
	public  void RetryGame()
	{
		GameManger.Instance.UnloadResources();
		LevelManager levelManager = GameManger.Instance.LevelManager;
		GameManger.Instance.ScenceName = levelManager.LevelData.ScenceName;

		GameManger.Instance.FlurrySend(GameManger.LEVEL_FAIL,"level_fail_retry",levelManager.LevelData.LevelName);

		Application.LoadLevel("Empty");
	}
	
	public void ClickContinueButton()
	{
		if(isShowingTips)
		{
			return;
		}

		GameManger.Instance.SetNext();
	}

	float nextTime = -1;
	public static int doubleReward = 0;
}
