/*
 * Offers a replay of the current level in one of three ways: spend a stored summoner, pay 10 of
 * the second balance, or take the ads path. Each way closes the dialog through UITopMenu, sets
 * SetUseAgain and reloads the level's scene by way of the Empty scene. OpenDialog picks the
 * container to show from the summoner count, and ShowInfo fills the level text and decides whether
 * the ad option stays visible. Cancel moves GameInUIManager to the game over state.
 */
using UnityEngine;

public class UIUseSummoner : MonoBehaviour
{
    public UILabel LevelInfo;
    public GameObject UiContainer1;
    public UILabel Container1LabelInfo;
    public GameObject UiContainer2;

    public UILabel showPriceLable;
    public GameObject AdsObject;

    private void ShowInfo()
    {
        LevelManager levelManager = SingletonDontDestoryUnity<GameManger>.Instance.LevelManager;
        LevelInfo.text = StringUtil.GetPlayingObjectInfoStr(levelManager);
        showPriceLable.text = "10";


        // With no summoners left, AdsObject is hidden when adReviveLevelName already holds this
        // level's name, and the name is stored afterwards. So the first opening on a level keeps
        // the ad option, and a second opening on the same level hides it.
        if (PlayerDataManager.GetSummoner() <= 0)
        {
            if (PlayerDataManager.adReviveLevelName == levelManager.LevelData.LevelName && AdsObject != null)
            {
                NGUITools.SetActive(AdsObject, false);
            }
            PlayerDataManager.adReviveLevelName = levelManager.LevelData.LevelName;
        }
        
    }

    public void OpenDialog()
    {
        NGUITools.SetActive(base.gameObject, true);

        // With summoners, the count goes into Container1LabelInfo and UiContainer2 is hidden.
        // Without summoners, UiContainer1 is hidden instead.
        if (PlayerDataManager.GetSummoner() > 0)
        {
            Container1LabelInfo.text = "x " + PlayerDataManager.GetSummoner().ToString() + " left.";
            NGUITools.SetActive(UiContainer2, false);
        }
        else
        {
            NGUITools.SetActive(UiContainer1, false);
        }

        this.ShowInfo();
    }

    public void CloseDialog()
    {
        NGUITools.SetActive(base.gameObject, false);
    }

    public void ClickCancel()
    {
        SingletonUnity<UITopMenu>.Instance.CloseDialog();
        SingletonUnity<GameInUIManager>.Instance.SetState(GameInUIManager.State.GameOverState);
    }

    public void ClickBuyUse()
    {
        // A negative result is treated as the missing amount. For example, -6 opens the shop on
        // the first pack above 6, with this dialog left open beneath it on UITopMenu's stack.
        int balance = PlayerDataManager.UseCoinsTwo(10);
        if (balance < 0)
        {
            SingletonUnity<UITopMenu>.Instance.OpenBuyCoinDialog(1,-balance);
            SingletonUnity<UITopMenu>.Instance.SetEnableOptions(false);
            return;
        }
        // The dialog is popped from UITopMenu's stack before the scene changes.
        SingletonUnity<UITopMenu>.Instance.CloseDialog();
        Singleton<AchievementManager>.Instance.AddAchievementSummoner();
        LevelManager levelManager = SingletonDontDestoryUnity<GameManger>.Instance.LevelManager;
        LevelData levelData = levelManager.LevelData;

        string sceneName = levelData.ScenceName;
        PlayerDataManager.SetUseAgain(true);
        SingletonDontDestoryUnity<GameManger>.Instance.ScenceName = sceneName;
        SingletonDontDestoryUnity<GameManger>.Instance.UnloadResources();
        SingletonDontDestoryUnity<GameManger>.Instance.FlurrySend(GameManger.string_11, GameManger.string_17, levelData.LevelName);
        // Goes through the "Empty" scene; the target scene name has already been stored in
        // ScenceName on GameManger.
        Application.LoadLevel("Empty");
    }

    public void ClickUse()
    {
        SingletonUnity<UITopMenu>.Instance.CloseDialog();
        PlayerDataManager.UseSummoner();
        Singleton<AchievementManager>.Instance.AddAchievementSummoner();
        LevelManager levelManager = SingletonDontDestoryUnity<GameManger>.Instance.LevelManager;
        LevelData levelData = levelManager.LevelData;
        string sceneName = levelData.ScenceName;

        PlayerDataManager.SetUseAgain(true);
        SingletonDontDestoryUnity<GameManger>.Instance.ScenceName = sceneName;
        SingletonDontDestoryUnity<GameManger>.Instance.UnloadResources();
        SingletonDontDestoryUnity<GameManger>.Instance.FlurrySend(GameManger.string_11, GameManger.string_16, levelData.LevelName);
        Application.LoadLevel("Empty");
    }

    /// <summary>
    /// Same reload as ClickUse but without UseSummoner or the summoner achievement, and reported
    /// under the same event as ClickUse.
    /// </summary>
    public void AdsUse()
    {
        SingletonUnity<UITopMenu>.Instance.CloseDialog();

        LevelManager levelManager = SingletonDontDestoryUnity<GameManger>.Instance.LevelManager;
        LevelData levelData = levelManager.LevelData;
        string sceneName = levelData.ScenceName;

        PlayerDataManager.SetUseAgain(true);
        SingletonDontDestoryUnity<GameManger>.Instance.ScenceName = sceneName;
        SingletonDontDestoryUnity<GameManger>.Instance.UnloadResources();

        SingletonDontDestoryUnity<GameManger>.Instance.FlurrySend(GameManger.string_11, GameManger.string_16, levelData.LevelName);

        Application.LoadLevel("Empty");
    }
}
