/*
 * xUnit tests of RewardMenu: StartRewards builds three shelves, each with an item, plus a
 * lock-button template, two ad pop-ups and particles, then runs Awake and Start. The tests check
 * which items get lock buttons from the saved Hats string and the UnlockAll flag, how an ad click,
 * a watched video or OnReward unlocks items, and whether a rebuilt menu remembers it. Each test
 * starts from empty PlayerPrefs and no loaded rewarded video.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

public class RewardTests
{
    /// <summary>
    /// Replaced by each StartRewards call, so a second call acts as the next scene start reading
    /// what the first saved.
    /// </summary>
    RewardMenu rewards;
    int unlockHomeRaised;

    public RewardTests()
    {
        PlayerPrefs.DeleteAll();
        // No rewarded video is left loaded by an earlier test.
        VideoAdHandler.Instance.ShowRewardVideo(() => { });
    }

    void StartRewards()
    {
        rewards = new GameObject("Rewards").AddComponent<RewardMenu>();
        rewards.ParentObj = new GameObject[3];
        rewards.rewardObjs = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            rewards.ParentObj[i] = new GameObject("Shelf-" + i);
            rewards.ParentObj[i].transform.localPosition = new Vector3(100 * i, 0, 0);
            rewards.rewardObjs[i] = new GameObject("Item-" + i);
            rewards.rewardObjs[i].AddComponent<Image>();
            // Parenting first, then the local position, puts item 2 at world (200, 50, 0).
            rewards.rewardObjs[i].transform.SetParent(rewards.ParentObj[i].transform);
            rewards.rewardObjs[i].transform.localPosition = new Vector3(0, 50, 0);
        }
        rewards.RewardBtnD = new GameObject("RewardBtn");
        rewards.RewardBtnD.AddComponent<Image>().sprite = new Sprite(1, 1);
        rewards.RewardBtnD.AddComponent<ObjManager>();
        rewards.adPop1 = new GameObject("AdPop1");
        rewards.adPop2 = new GameObject("AdPop2");
        rewards.adPop1.SetActive(false);
        rewards.adPop2.SetActive(false);
        rewards.rewardPart = new GameObject("Particles").AddComponent<ParticleSystem>();
        rewards.rewardName = "Hats";
        rewards.alignWithObj = true;
        rewards.rewardOnStart = true;
        // Button 2 is expected at (205, 57): item 2's x and y plus this offset.
        rewards.BtnOffset = new Rect(5, 7, 0, 0);
        rewards.unlockHome = new UnityEvent();
        rewards.unlockHome.AddListener(() => unlockHomeRaised++);
        MonoBehaviour.StartScene(rewards);
    }

    static bool Draggable(GameObject item)
    {
        return item.GetComponent<Image>().raycastTarget;
    }

    [Fact]
    public void StartLocksEachItemUnderItsButton()
    {
        StartRewards();
        // Buttons are named RewardBtn plus the item index, and the template itself is hidden.
        Assert.Equal(new[] { "RewardBtn-0", "RewardBtn-1", "RewardBtn-2" }, rewards.rewardBtns.Select(b => b.name));
        Assert.Equal(205, rewards.rewardBtns[2].GetPosition().x);
        Assert.Equal(57, rewards.rewardBtns[2].GetPosition().y);
        Assert.True(rewards.rewardBtns.All(b => b.activeSelf));
        Assert.All(rewards.rewardObjs, item => Assert.False(Draggable(item)));
        Assert.False(rewards.RewardBtnD.activeSelf);
    }

    [Fact]
    public void ItemsUnlockedBeforeGetNoButton()
    {
        // The third character, 1, marks item 2 unlocked before start.
        PlayerPrefs.SetString("Hats", "001");
        StartRewards();
        Assert.Equal(new[] { true, true, false }, rewards.rewardBtns.Select(b => b.activeSelf));
        Assert.True(Draggable(rewards.rewardObjs[2]));
    }

    [Fact]
    public void UnlockAllLeavesNoLockButtons()
    {
        PlayerPrefs.SetInt("UnlockAll", 1);
        StartRewards();
        // With UnlockAll set, no button array is made at all.
        Assert.Null(rewards.rewardBtns);
        Assert.True(rewards.rewardObjs.All(Draggable));
    }

    [Fact]
    public void AClickRequestsAVideoThenWatchingItUnlocksTheItem()
    {
        StartRewards();
        GameObject button = rewards.rewardBtns[1];
        // With no video loaded, the first click shows AdPop2; the test expects the second click to
        // show AdPop1 and remember the button.
        rewards.rewardAdClick(button);
        Assert.True(rewards.adPop2.activeSelf);
        Assert.False(rewards.adPop1.activeSelf);

        rewards.rewardAdClick(button);
        Assert.True(rewards.adPop1.activeSelf);
        Assert.Same(button, rewards.curRewardBtn);

        rewards.closeAndPlayAd();
        Assert.False(rewards.adPop1.activeSelf);
        // The button is hidden by its Image, not deactivated, and the particles play where it
        // stands.
        Assert.False(button.GetComponent<Image>().enabled);
        Assert.True(rewards.rewardPart.isPlaying);
        Assert.Equal(button.GetPosition(), rewards.rewardPart.transform.position);
        Assert.True(Draggable(rewards.rewardObjs[1]));
        // The saved string gains a 1 at index 1, and unlockHome fires once.
        Assert.Equal("010", PlayerPrefs.GetString("Hats"));
        Assert.Equal(1, unlockHomeRaised);

        StartRewards();
        Assert.False(rewards.rewardBtns[1].activeSelf);
        Assert.True(Draggable(rewards.rewardObjs[1]));
    }

    [Fact]
    public void OnRewardHidesEveryLockButton()
    {
        StartRewards();
        rewards.OnReward();
        Assert.True(rewards.rewardBtns.All(b => !b.activeSelf));

        StartRewards();
        Assert.True(rewards.rewardBtns.All(b => !b.activeSelf));
        Assert.True(rewards.rewardObjs.All(Draggable));
    }
}
