/*
 * Shows the current task's number and text. Start reads the saved unlock index and passes it to
 * setLevelDetail, which maps the index to one of sixteen fixed task texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaskDetailManager : MonoBehaviour {

    public Text taskNumber;
    public Text taskDetial;

    /// <summary>
    /// Read from PlayerPrefs key "missionUnlock", defaulting to 0 on first launch, so a new player
    /// sees task 1.
    /// </summary>
    int missionUnlock;

    // Use this for initialization
    void Start()
    {
        missionUnlock = PlayerPrefs.GetInt("missionUnlock", 0);
        setLevelDetail(missionUnlock);
        
    }
    /// <summary>
    /// Accepts indices 0 through 15, and every case shows level + 1 as the task number. For
    /// example, level 3 shows "4" with "#Feed an Animal". Any other value matches no case, so both
    /// Text fields keep their previous contents.
    /// </summary>
    public void setLevelDetail(int level)
    {
        switch (level)
        {
            case 0:
                // Concatenating with "" turns the int into a string for Text.text.
                taskNumber.text = (level + 1) + "";
                taskDetial.text = "#Blue Whale Drawing";
                break;
            case 1:
				taskNumber.text = (level + 1) + "";
				taskDetial.text = "#Signing currency note.";
                break;
            case 2:
                taskNumber.text = (level + 1) + "";
                taskDetial.text = "#Help the Poor";
                break;
            case 3:
                taskNumber.text = (level + 1) + "";
                taskDetial.text = "#Feed an Animal";
                break;
            case 4:
                taskNumber.text = (level + 1) + "";
                taskDetial.text = "#Draw landscape";
                break;
            case 5:
                taskNumber.text = (level + 1) + "";
                taskDetial.text = "#Cooking favorite dish";
                break;
            case 6:
                taskNumber.text = (level + 1) + "";
                taskDetial.text = "#Take a selfie with a Goat";
                break;
            case 7:
                taskNumber.text = (level + 1) + "";
                taskDetial.text = "#Gender Transformation";
                break;
            case 8:
                taskNumber.text = (level + 1) + "";
                taskDetial.text = "#Clean the place you live";
                break;
            case 9:
                taskNumber.text = (level + 1) + "";
                taskDetial.text = "#Getting up before sunshine";
                break;
            case 10:
                taskNumber.text = (level + 1) + "";
                taskDetial.text = "#Arranging a party for all";
                break;
            case 11:
                taskNumber.text = (level + 1) + "";
                taskDetial.text = "#Watching 3D movie";
                break;
            case 12:
                taskNumber.text = (level + 1) + "";
                taskDetial.text = "#Dancing on road";
                break;
            case 13:
                taskNumber.text = (level + 1) + "";
                taskDetial.text = "#Going for Picnic";
                break;
            case 14:
                taskNumber.text = (level + 1) + "";
                taskDetial.text = "#Blood Donation";
                break;
            // This is the last case, so a saved index of 16 or above shows no task text.
            case 15:
                taskNumber.text = (level + 1) + "";
                taskDetial.text = "#Family Time";
                break;
           
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
