/*
 * xUnit tests of CommonManager's static helpers: coins and level strings in PlayerPrefs, a
 * shuffle, template copies, money breakdown, eye animation, sprite fitting and side-panel layout.
 * xUnit builds the class anew per test, so the constructor empties PlayerPrefs, and
 * PlayerPrefs.txt with it, before each one. The assembly attribute stops parallel runs in both
 * test classes, as PlayerPrefs, Debug.logged and CommonManager's panel fields are shared statics.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HelperTests
{
    public HelperTests()
    {
        PlayerPrefs.DeleteAll();
    }

    static GameObject Template()
    {
        GameObject obj = new GameObject("Template");
        obj.AddComponent<Image>();
        obj.AddComponent<ObjManager>();
        return obj;
    }

    [Fact]
    public void CoinsAreAddedAndRemoved()
    {
        CommonManager.AddCoins(500);
        CommonManager.RemoveCoins(200);
        Assert.Equal(300, PlayerPrefs.GetInt("CoinCount"));
    }

    [Fact]
    public void LevelsAreAddedThenMarkedComplete()
    {
        CommonManager.AddLevels("Levels", 3);
        CommonManager.UpdateLevels("Levels", 1);
        CommonManager.AddLevels("Levels", 2);
        // The expected value reads as 000 from the first call, 010 after marking index 1, then two
        // more zeros.
        Assert.Equal("01000", PlayerPrefs.GetString("Levels"));
    }

    [Fact]
    public void ShuffleIsAPermutation()
    {
        int[] shuffled = CommonManager.GenerateRandArray1(new int[6], 6);
        // Sorting before comparing checks only that 0 to 5 each appear once, not any order.
        Assert.Equal(Enumerable.Range(0, 6), shuffled.OrderBy(n => n));
    }

    [Fact]
    public void CreateGameObjectMakesASizedCopyUnderItsParent()
    {
        GameObject template = Template();
        Transform parent = new GameObject("Parent").transform;
        parent.localPosition = new Vector3(10, 10, 0);
        Sprite sprite = new Sprite(2, 3);

        // After the parent come id 7, size factor 50 and group 4: the 2 by 3 sprite gives 100 by
        // 150, and x is the parent's 10 plus 1.
        GameObject copy = CommonManager.CreateGameObject(template, sprite, new Vector3(1, 2, 0), parent, 7, 50, 4);

        Assert.NotSame(template, copy);
        Assert.Same(sprite, copy.GetComponent<Image>().sprite);
        Assert.Equal(100, copy.GetComponent<RectTransform>().sizeDelta.x);
        Assert.Equal(150, copy.GetComponent<RectTransform>().sizeDelta.y);
        Assert.Same(parent, copy.transform.parent);
        Assert.Equal(11, copy.transform.position.x);
        Assert.Equal((7, 4), (copy.GetComponent<ObjManager>().myID, copy.GetComponent<ObjManager>().myGroup));
        Assert.Equal("7", copy.name);
        Assert.Null(template.GetComponent<Image>().sprite);
        Assert.Equal(0, template.GetComponent<ObjManager>().myID);

        // Without a sprite, the copy keeps the template's empty one.
        GameObject plain = CommonManager.CreateGameObject(template, new Vector3(3, 0, 0), parent);
        Assert.Equal(3, plain.transform.localPosition.x);
        Assert.Null(plain.GetComponent<Image>().sprite);
        GameObject sized = CommonManager.CreateGameObject(template, sprite, new Vector3(3, 0, 0), parent, 10f);
        Assert.Equal(20, sized.GetComponent<RectTransform>().sizeDelta.x);
    }

    [Fact]
    public void MoneyIsBrokenIntoTheLargestPiecesFirst()
    {
        Sprite[] sprites = { new Sprite(1, 1), new Sprite(1, 1), new Sprite(1, 1) };
        Transform pile = new GameObject("Pile").transform;
        pile.localPosition = new Vector3(100, 50, 0);
        GameObject[] money = CommonManager.GenerateMoney(17, Template(), sprites, new[] { 1, 5, 10 }, pile);

        // 17 splits as 10 + 5 + 1 + 1; myID holds each piece's value and myGroup its index in the
        // values array.
        Assert.Equal(new[] { 10, 5, 1, 1 }, money.Select(m => m.GetComponent<ObjManager>().myID));
        Assert.Equal(new[] { 2, 1, 0, 0 }, money.Select(m => m.GetComponent<ObjManager>().myGroup));
        Assert.All(money, m => Assert.InRange(m.transform.position.x - 100, -1, 1));
    }

    [Fact]
    public void EyeControlPlaysOnlyANewState()
    {
        Animator eyes = new GameObject("Eyes").AddComponent<Animator>();
        CommonManager.EyeControl(eyes, "Blink");
        Assert.True(eyes.GetCurrentAnimatorStateInfo(0).IsName("Blink"));

        // An empty log after clearing proves no second Play, since Play logs each call.
        Debug.logged.Clear();
        CommonManager.EyeControl(eyes, "Blink");
        Assert.Empty(Debug.logged);
    }

    [Fact]
    public void SetSpriteGFitsTo130Wide()
    {
        GameObject obj = Template();
        CommonManager.SetSpriteG(obj, new Sprite(4, 3), null, null, null);
        // 130 wide for a 4 by 3 sprite makes 97.5 high, expected as 97.
        Assert.Equal(130, obj.GetComponent<RectTransform>().sizeDelta.x);
        Assert.Equal(97, obj.GetComponent<RectTransform>().sizeDelta.y);
    }

    static void SidePanel(float buttonSize)
    {
        // Rebuilds CommonManager's static panel fields: a 200 by 400 panel, start y 100, three
        // square buttons.
        CommonManager.panel3 = new GameObject("Panel3");
        CommonManager.panel3.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 400);
        CommonManager.resize = new GameObject("Resize");
        CommonManager.parentStartY = 100;
        CommonManager.Btns = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            CommonManager.Btns[i] = new GameObject("Btn" + i);
            CommonManager.Btns[i].GetComponent<RectTransform>().sizeDelta = new Vector2(buttonSize, buttonSize);
        }
    }

    [Fact]
    public void ButtonsThatFitAreLaidOutDownThePanel()
    {
        SidePanel(50);
        CommonManager.checkHeight();

        // Steps of 93.25, a 50 button plus 43.25, start half a button below the top; resize sits
        // 43.25 below parentStartY.
        Assert.Equal(new[] { -25f, -118.25f, -211.5f }, CommonManager.Btns.Select(b => b.transform.localPosition.y));
        Assert.Equal(100 - 43.25f, CommonManager.resize.transform.localPosition.y);
    }

    [Fact]
    public void ButtonsThatDoNotFitShrinkUntilTheyFit()
    {
        SidePanel(200);
        CommonManager.checkHeight();

        // Three 200 buttons, 600 in all, overflow the 400 panel, so each shrinks to 103, the first
        // 51.5 down.
        Assert.All(CommonManager.Btns, b => Assert.Equal(103, b.GetComponent<RectTransform>().sizeDelta.y));
        Assert.Equal(-51.5f, CommonManager.Btns[0].transform.localPosition.y);
    }
}
