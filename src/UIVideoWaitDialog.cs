/*
 * Waits up to five seconds for Unity Ads to become ready, polling every half second, then closes
 * the dialog through UITopMenu and shows the ad, or just closes on timeout. OpenDialog must run
 * first, since Update compares real time against the timers it sets.
 */
using UnityEngine;

public class UIVideoWaitDialog : MonoBehaviour
{
    float lastTime;
    float timeOutTime;


    public void OpenDialog()
    {
        NGUITools.SetActive(this.gameObject, true);

        lastTime = Time.realtimeSinceStartup;
        timeOutTime = lastTime;

        // Example: opened at realtime 12.0, the dialog times out at 17.0.
        timeOutTime += 5;
    }

    public void CloseDialog()
    {
        Object.Destroy(this.gameObject);
    }

    public void ClickCloseDialog()
    {
        SingletonUnity<UITopMenu>.Instance.CloseDialog();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (timeOutTime < Time.realtimeSinceStartup)
        {
            ClickCloseDialog();
        }
        else if (lastTime + 0.5f < Time.realtimeSinceStartup)
        {
            // Resetting here spaces the ad checks half a second apart.
            lastTime = Time.realtimeSinceStartup;

            if (SingletonDontDestoryUnity<GameManger>.Instance.CanShowUnityAds())
            {
                ClickCloseDialog();
                SingletonDontDestoryUnity<GameManger>.Instance.ShowUnityAds();
            }
        }
    } 
}
