/*
 * Locks objects behind rewarded videos and keeps a per-object unlock string under rewardName.
 * StartReward clones a button per object, hides the buttons already unlocked and disables dragging
 * on the rest. A click shows a prompt if a video is ready, or requests one otherwise.
 * closeAndPlayAd then plays the video, and onVideoComplete unlocks the chosen object, saves the
 * string and fires unlockHome. StartReward must run before any click.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class RewardMenu : MonoBehaviour
{
    public GameObject[] rewardBtns, rewardObjs, ParentObj;
    public GameObject curRewardBtn, adPop1, adPop2, RewardBtnD;
    public ParticleSystem rewardPart;
    public string rewardName,rewardDefault;
    int rewardLength, curRewardId,sInd;
    bool isAvailable=false;
    public string[] levelsComplete;

    public bool isTesting;
    public bool resetAll;
    public bool rewardOnStart;
    public bool alignWithObj;
    public Rect BtnOffset;
    public static RewardMenu instance;

    public UnityEvent unlockHome;
    /// <summary>
    /// resetAll wipes every PlayerPrefs key, coins included. With UnlockAll set, no buttons are
    /// created. The template is hidden after any cloning.
    /// </summary>
    void Start()
    {
        instance = this;
        if (isTesting)
        {
            isAvailable = true;
        }
        if (resetAll)
        {
            PlayerPrefs.DeleteAll();
        }
        if(PlayerPrefs.GetInt("UnlockAll")==1)
        {
            rewardOnStart = false;
        }
        if (rewardOnStart)
        {
            StartReward();
        }
        
        RewardBtnD.SetActive(false);

    }
    /// <summary>
    /// Awake runs before Start and clears rewardOnStart early for UnlockAll.
    /// </summary>
    void Awake()
    {

        if (PlayerPrefs.GetInt("UnlockAll") == 1)
        {
            rewardOnStart = false;
        }
    }

    public void StartReward()
    {
        rewardLength = rewardObjs.Length;
        rewardBtns = new GameObject[rewardLength];
        for (int i = 0; i < rewardLength; i++)
        {
            // Clones are parented to this object with ID 0, ratio 150 and group 0, so the template
            // needs an ObjManager.
            GameObject temp = CommonManager.CreateGameObject(RewardBtnD, RewardBtnD.GetSprite(), RewardBtnD.GetPosition(), transform, 0, 150, 0);
            rewardBtns[i] = temp;
        }

        rewardDefault = string.Empty;
        for (int i = 0; i < rewardLength; i++)
        {
            rewardDefault += "0";
            // The index after "-" is parsed back in rewardAdClick.
            rewardBtns[i].name = "RewardBtn-" + i;
            if (alignWithObj)
            {
                rewardBtns[i].transform.SetParent(ParentObj[i].transform);
                rewardBtns[i].SetPosition(rewardObjs[i]);
                Vector3 pos = rewardBtns[i].GetPosition();
                rewardBtns[i].SetPosition(pos.x + BtnOffset.x, pos.y + BtnOffset.y, pos.z);
            }
        }
        levelsComplete = new string[rewardLength];
        // On first use the saved string is all zeros. A saved string shorter than rewardObjs makes
        // the read loop below throw.
        if (PlayerPrefs.GetString(rewardName) == string.Empty)
        {
            PlayerPrefs.SetString(rewardName, rewardDefault);
        }
        string tempStr = PlayerPrefs.GetString(rewardName);
        if (isTesting)
        {
            print("Start Check: " + tempStr);
        }
        for (int i = 0; i < levelsComplete.Length; i++)
        {
            levelsComplete[i] = tempStr[i].ToString();
        }
        for (int i = 0; i < levelsComplete.Length; i++)
        {
            if (levelsComplete[i] == "1")
            {
                rewardBtns[i].SetActive(false);
            }
            else
            {
                rewardObjs[i].EnableDrag(false);
            }
        }
    }

    public void rewardAdClick(GameObject rew)
    {
        if (VideoAdHandler.Instance.IsRewardedVideoAvailable())
        {
            adPop1.SetActive(true);
            string[] arry = rew.name.Split('-');
            // Records which button and object onVideoComplete will unlock.
            curRewardId = int.Parse(arry[1]);
            curRewardBtn = rew;
        }
        else
        {
            CG_MediationHandler.Instance.RequestRewardBasedVideo();
            adPop2.SetActive(true);
        }
        
            
        
    }
    

    public void closeAndPlayAd()
    {
        adPop1.SetActive(false);
        // In testing mode no video is shown; the prompt just closes.
        if (isTesting)
        {
        }
        else
        {
            VideoAdHandler.Instance.ShowRewardVideo(onVideoComplete);
        }
    }

    public void videoAvailable()
    {
        isAvailable = true;
    }

    

    public void onVideoComplete()
    {
        curRewardBtn.VisibleObj(false);
        rewardPart.gameObject.SetPosition(curRewardBtn);
        rewardPart.Play();
        rewardObjs[curRewardId].EnableDrag(true);
        levelsComplete[curRewardId] = "1";
        string temp = string.Empty;
        for (int i = 0; i < levelsComplete.Length; i++)
        {
            temp += levelsComplete[i];
        }
        PlayerPrefs.SetString(rewardName, temp);
        if (isTesting)
        {
            print("End Check: " + temp);
        }
        isAvailable = false;

        unlockHome.Invoke();
    }

    void OnEnable()
    {
    }
    void OnDisable()
    {
     
    }

    


    public void OnReward()
    {
        // Writes one "1" per button, which relies on StartReward having filled rewardBtns.
        PlayerPrefs.SetString(rewardName, new string('1', rewardBtns.Length));
        rewardOnStart = false;
        for (int i = 0; i < rewardBtns.Length; i++)
        {
            rewardBtns[i].SetActive(false);
        }
    }
}
