/*
 * Runs a countdown that keeps counting while the app is closed. countDownTimerForNextLevel saves
 * an unlock time 24 hours ahead and sets the "isTimeStartToUnlock" flag in PlayerPrefs. On the
 * next Start, the saved time is read back and the remaining seconds are computed. Update counts
 * down only while the flag is 1, showing hh:mm:ss. At zero it clears the flag and brings back the
 * main menu.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

 public class Timer : MonoBehaviour {

    public float targetTime;
    [HideInInspector]

    public GUIStyle style;

    public Text timeText;

    DateTime currentDate;
    DateTime targetTimeToUnlock;

    TimeSpan difference;

    bool ShowlLabel = true;

    Rect rectTime;

    bool isTimeStartToWork;

    public GameObject mainMenu;
    public GameObject timePannel;

    void Start()
    {
        // Unity refuses Screen.width in a field initializer, so the rect is set here.
        rectTime = new Rect(Screen.width / 2, 70, 150, 100);
        // A flag of 1 means a countdown is pending, so the main menu stays hidden until it ends.
        int userState = PlayerPrefs.GetInt("isTimeStartToUnlock", 0);
        if (userState == 1)
            { isTimeStartToWork = true;
                mainMenu.SetActive(false);
            }else
        {
            isTimeStartToWork = false;
        }

        Invoke("ShowTime", .5f);
        currentDate = System.DateTime.Now;

        if (isTimeStartToWork)
        {
            // The unlock time was saved as the string form of DateTime.ToBinary, so it is parsed
            // to a long and decoded. If 90.4 seconds remain, targetTime becomes 90.
            DateTime oldDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("nextLevelTime")));
            difference = oldDate.Subtract(currentDate);

            print("Difference: " + difference);

            targetTime = (float)Math.Round((difference.TotalSeconds));
            print("istimestarttowork");

        }

    }
    void Update()
    {
        // This runs every frame while targetTime is at or below zero, so the flag reset and panel
        // switch repeat each frame.
        if (targetTime <= 0)
        {
            PlayerPrefs.SetInt("isTimeStartToUnlock", 0);
            mainMenu.SetActive(true);
            timePannel.SetActive(false);
        }
        else
        {
            int userState = PlayerPrefs.GetInt("isTimeStartToUnlock", 0);
            if(userState == 1)
            { isTimeStartToWork = true; }else
            {
                isTimeStartToWork = false;
            }
            if (isTimeStartToWork) {
            // Subtracting the frame time makes the countdown follow real seconds whatever the
            // frame rate.
            targetTime -= Time.deltaTime;

            print("wwwwwwwwwwwwwww");
            print(targetTime + "time");

            // With targetTime 3725.6, the hours part is 3725 / 3600 = 1, the minutes part is 125.6
            // / 60, truncated to 2, and the seconds part is 125.6 % 60, truncated to 5. This gives
            // "01:02:05".
            timeText.text = string.Format("{0:00}:{1:00}:{2:00}", ((int)targetTime / 3600), (int)((targetTime % 3600) / 60), (int)((targetTime % 3600) % 60));
        } }
        // Clamps the overshoot from the last frame's subtraction, so the time never goes negative.
        if (targetTime <= 0.0f)
        {
            targetTime = 0.0f;
        }

        if (targetTime <= 6)
        {
            style.normal.textColor = Color.red;
        }
    }

    public void btnStart()
    {
        countDownTimerForNextLevel();

    }

    /// <summary>
    /// 1440 minutes is one day. Reading the value back from PlayerPrefs gives a difference of 86400
    /// seconds, so the countdown starts from a full day.
    /// </summary>
    public void countDownTimerForNextLevel()
    {
        currentDate = System.DateTime.Now;
        /* 86400 sec. = a day 
           3600 sec. = 1 hour
           60 sec. = 1 min
         */
        targetTimeToUnlock = currentDate.AddMinutes(1440);

        PlayerPrefs.SetString("nextLevelTime", targetTimeToUnlock.ToBinary().ToString());

        print("Saving this date to prefs: " + targetTimeToUnlock);
        // Setting the flag lets Update start counting on the next frame and makes Start resume the
        // countdown after a restart.
        PlayerPrefs.SetInt("isTimeStartToUnlock", 1);
        //retrieving the date from prefs and calculating remaining time

        targetTimeToUnlock = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("nextLevelTime")));
        difference = targetTimeToUnlock.Subtract(currentDate);

        print("Difference: " + difference);

        targetTime = (float)Math.Round((difference.TotalSeconds));

    }




}
