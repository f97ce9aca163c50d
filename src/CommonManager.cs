/*
 * Static helpers and static state for the game, reached through the class rather than an instance.
 * The methods shuffle indices, spawn UI objects sized from their sprites, split an amount into
 * money objects, keep a coin total and per-level completion strings in PlayerPrefs, and stack a
 * column of buttons inside a panel. The CreateGameObject overloads finish with SetSprite, and
 * GenerateMoney builds on the overload that takes an item ID. For button layout, panel3, resize,
 * Btns and parentStartY must be set before checkHeight is called. checkHeight fills pos, btnHeight
 * and btnSpace, and setPosition then reads them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every member is static, so the component instance itself carries no state.
/// </summary>
public class CommonManager : MonoBehaviour
{
    public static int[] countryIds = new int[4];
    public static int objCount;
    public static int[] customerIds = new int[3];
    public static int curCharId;
    public static int countryId;
    public static int curCustId;
    public static int customerType;
    public static int curClothId;
    public static int clothType;
    public static Sprite[] dress = new Sprite[15];
    public static int[] NailsShapeIDDD = new int[6];
    public static int serveCount;
    public static bool isCustomerEntered;
    public static bool isSprAssigned;
    /// <summary>
    /// checkHeight writes one rect per button into this four-slot array, so Btns may hold at most
    /// four buttons.
    /// </summary>
    public static Rect[] pos = new Rect[4];
    public static GameObject panel3;
    public static GameObject resize;
    /// <summary>
    /// Buttons are laid out in array order from the top of the panel downward.
    /// </summary>
    public static GameObject[] Btns;
    public static Sprite[] panel3props;
    /// <summary>
    /// btnHeight is the summed height of all buttons; btnSpace is the equal gap checkHeight
    /// computes for every slot between and around them.
    /// </summary>
    public static float btnHeight, btnSpace;

    /// <summary>
    /// Base Y that setPosition offsets resize from when it centres the button column.
    /// </summary>
    public static float parentStartY;
    public static float scaleVall;
    public static Color myColor = Color.white;
    public static int custCount = 0;
    public static bool isMaked = false;
    public static bool isCleanCompleted = false;
    public static bool isProductShop = false;
    public static bool isWindowClean = false;
    public static bool IsDressArrange = false;
    public static int ThreadId = 0;

    public static int TotalcustCount = 0;
    public static int strichId = 0;

    public static bool isClaimed = false;
    public static int NailsIDDD = 0;

    //Shuffle an array from a List
    public static int[] GenerateRandArray1(int[] ary, int maxN)
    {
        // Fills ary[0..maxN-1] with a random permutation of 0..maxN-1 by drawing without
        // replacement, so ary must hold at least maxN entries. It is changed in place and also
        // returned. For example, maxN 3 may give 2,0,1, and maxN 0 leaves ary untouched.
        int tempRandNum = 0;
        List<int> listTemp = new List<int>();

        /* Filling temporary list with the same quantity of list elements as quantity of random numbers */
        for (int i = 0; i < maxN; i++)
        {
            listTemp.Add(i);
        }
        /* Selecting random numbers */
        for (int i = 0; i < maxN; i++)
        {
            // The int overload of Random.Range excludes its upper bound, so the index always falls
            // inside the shrinking list.
            tempRandNum = Random.Range(0, listTemp.Count); //Getting random number from existing in the current temp list
            ary[i] = listTemp[tempRandNum]; //Highlighting the array with the random num
            listTemp.RemoveAt(tempRandNum); //Deleting the used random num from the List
        }
        return ary;
    }


    /// <summary>
    /// Sizes the Image to the sprite's world bounds times ratio, so a 1.28 x 0.64 unit sprite at
    /// ratio 100 becomes 128 x 64. obj needs both an Image and a RectTransform.
    /// </summary>
    public static GameObject SetSprite(GameObject obj, Sprite spr, float ratio = 100)
    {
        float h = 0;
        float w = 0;
        obj.GetComponent<Image>().sprite = spr;
        w = spr.bounds.size.x * ratio;
        h = spr.bounds.size.y * ratio;
        obj.GetComponent<RectTransform>().sizeDelta = new Vector2(w, h);
        return obj;
    }

    public static GameObject CreateGameObject(GameObject obj, Sprite spr, Vector3 pos, Transform parentObj, int itemID = 0, float ratio = 100, int groupID = 0)
    {
        GameObject tempObj = Instantiate(obj, pos, Quaternion.identity) as GameObject;
        // SetParent keeps the world transform by default. The next two lines therefore reapply pos
        // as a position local to the parent and reset the scale to 1.
        tempObj.transform.SetParent(parentObj);
        tempObj.transform.localPosition = pos;
        tempObj.transform.localScale = new Vector3(1, 1, 1);
         
        // The prefab must carry an ObjManager. The name is set to the item ID, so siblings with
        // the same ID share a name.
        ObjManager objMng = tempObj.GetComponent<ObjManager>();
        objMng.myID = itemID;
        objMng.myGroup = groupID;
        tempObj.name = itemID.ToString();
        tempObj.SetActive(true);
        return SetSprite(tempObj, spr, ratio);
    }

    public static GameObject CreateGameObject(GameObject obj, Sprite spr, Vector3 pos, Transform parentObj, float ratio = 100)
    {
        GameObject tempObj = Instantiate(obj, pos, Quaternion.identity) as GameObject;
        tempObj.transform.SetParent(parentObj);
        tempObj.transform.localPosition = pos;
        tempObj.transform.localScale = new Vector3(1, 1, 1);
        tempObj.SetActive(true);
        return SetSprite(tempObj, spr, ratio);
    }
    /// <summary>
    /// The sprite is left unchanged, so the clone keeps the prefab's own size.
    /// </summary>
    public static GameObject CreateGameObject(GameObject obj, Vector3 pos, Transform parentObj, float ratio = 100)
    {
        GameObject tempObj = Instantiate(obj, pos, Quaternion.identity) as GameObject;
        tempObj.transform.SetParent(parentObj);
        tempObj.transform.localPosition = pos;
        tempObj.transform.localScale = new Vector3(1, 1, 1);
        tempObj.SetActive(true);
        return tempObj;
    }
    /// <summary>
    /// Greedy split from the last (largest) denomination down, so moneyVal must be ascending,
    /// positive and aligned with moneySprs. For example, 75 with {1,5,10,50} gives one 50, two 10s
    /// and one 5. A remainder smaller than the smallest value creates nothing. Each object gets the
    /// value as its ID and the denomination index as its group.
    /// </summary>
    public static GameObject[] GenerateMoney(int totalValue, GameObject runTimeObj, Sprite[] moneySprs, int[] moneyVal, Transform parentObj, float spriteRatio = 100)
    {
        List<GameObject> tempList = new List<GameObject>();
        for (int i = moneyVal.Length - 1; i >= 0; i--)
        {
            if (totalValue <= 0)
            {
                break;
            }
            while (totalValue >= moneyVal[i])
            {
                totalValue -= moneyVal[i];
                Vector3 pos = Vector3.zero;
                // Jitters each piece within ±1 of the parent's origin so that pieces don't stack
                // exactly.
                float x = Random.Range(-1f, 1f);
                float y = Random.Range(-1f, 1f);
                pos = new Vector3(pos.x + x, pos.y + y, pos.z);
                tempList.Add(CreateGameObject(runTimeObj, moneySprs[i], pos, parentObj,moneyVal[i] , spriteRatio,i));
            }

        }
        return tempList.ToArray();
    }

    public static Animator EyeControl(Animator ac, string stateName)
    {
        // Play is called only when layer 0 is not already in that state, so calling this every
        // frame does not keep re-triggering it.
        if (ac.GetCurrentAnimatorStateInfo(0).IsName(stateName))
        {
            return ac;
        }
        else
        {
            ac.Play(stateName);
            return ac;
        }
    }


    public static void AddCoins(int n)
    {
        // Read-add-write on the "CoinCount" key, which starts at 0 when unset. RemoveCoins does
        // the same with subtraction and no lower bound.
        int num = PlayerPrefs.GetInt("CoinCount", 0);
        num += n;
        PlayerPrefs.SetInt("CoinCount", num);
    }

    public static void RemoveCoins(int n)
    {
        int num = PlayerPrefs.GetInt("CoinCount", 0);
        num -= n;
        PlayerPrefs.SetInt("CoinCount", num);
    }

    public static void UpdateLevels(string levelName, int n)
    {
        string[] levelsComplete;
        string tempStr = string.Empty;
        // The stored value holds one character per level, where "1" marks a level complete. n must
        // be inside the string, so an unset key, which reads as empty, throws for any n. For
        // example, "0100" with n 2 becomes "0110".
        tempStr = PlayerPrefs.GetString(levelName);
        levelsComplete = new string[tempStr.Length];
        for (int i = 0; i < tempStr.Length; i++)
        {
            levelsComplete[i] = tempStr[i].ToString();
        }
        levelsComplete[n] = "1";
        tempStr = string.Empty;
        for (int i = 0; i < levelsComplete.Length; i++)
        {
            tempStr += levelsComplete[i];
        }
        PlayerPrefs.SetString(levelName, tempStr);
        print("STR "+tempStr);
    }

    public static void AddLevels(string levelName, int levelCount)
    {
        string[] newLevelsComplete;
        string tempStr = string.Empty;
        // Appends levelCount "0" characters after the existing ones. For example, "01" with 3
        // becomes "01000", and an unset key becomes all zeros, which makes it ready for
        // UpdateLevels.
        tempStr = PlayerPrefs.GetString(levelName);
        newLevelsComplete = new string[tempStr.Length + levelCount];
        for (int i = 0; i < newLevelsComplete.Length; i++)
        {
            if (i < tempStr.Length)
            {
                newLevelsComplete[i] = tempStr[i].ToString();
            }
            else
            {
                newLevelsComplete[i] = "0";
            }
        }
        tempStr = string.Empty;
        for (int i = 0; i < newLevelsComplete.Length; i++)
        {
            tempStr += newLevelsComplete[i];
        }
        PlayerPrefs.SetString(levelName, tempStr);
        print("Add Level str "+tempStr);
    }

    // This method is used to set sprite according to its lenght and width
    /// <summary>
    /// Sets the sprite g.
    /// </summary>
    /// <returns>The sprite g.</returns>
    /// <param name="obj">Object.</param>
    /// <param name="spr">Spr.</param>
    /// <param name="_panel3">Panel3.</param>
    /// <param name="_resize">Resize.</param>
    /// <param name="_Btns">Btns.</param>
    public static GameObject SetSpriteG(GameObject obj, Sprite spr, GameObject _panel3, GameObject _resize, GameObject[] _Btns)
    {

        float h = 0;
        float w = 0;

        obj.GetComponent<Image>().sprite = spr;
        // Uses a scale of 130 so the width comes out at a fixed 130. The height follows the
        // sprite's aspect ratio and is floored, so 2 x 1 unit bounds give 130 x 65.
        w = spr.bounds.size.x * 130;
        h = spr.bounds.size.y * 130;
        float ratio = w / h;
        while (w > 130)
        {
            w -= 1;
        }
        w = 130;
        h = w / ratio;
        h = Mathf.Floor(h);
        obj.GetComponent<RectTransform>().sizeDelta = new Vector2(w, h);
        return obj;
    }
    /// <summary>
    /// Resizes the buttons.
    /// </summary>
    /// <returns>The buttons.</returns>
    /// <param name="obj">Object.</param>
    /// <param name="rect">Rect.</param>
    public static GameObject resizeButtons(GameObject obj, Rect rect)
    {
        float h = 0;
        float w = 0;


        // Shrinks the width by one unit and recomputes the height from the original aspect ratio,
        // floored, so 100 x 50 becomes 99 x 49. It changes only sizeDelta.
        w = rect.width;
        h = rect.height;
        float ratio = w / h;

        w -= 1;
        h = w / ratio;
        h = Mathf.Floor(h);
        obj.GetComponent<RectTransform>().sizeDelta = new Vector2(w, h);
        return obj;
    }

    /// <summary>
    /// Checks the height.
    /// </summary>
    public static void checkHeight()
    {
        float cHeight = 0;
        for (int i = 0; i < Btns.Length; i++)
        {
            // pos caches each button's current rect, which is later passed to resizeButtons.
            pos[i] = Btns[i].GetComponent<RectTransform>().rect;
            cHeight += pos[i].height;
        }

        btnHeight = cHeight;
        // The space left after subtracting a fixed 77 and all button heights is split into
        // Btns.Length + 1 equal gaps.
        btnSpace = (panel3.GetComponent<RectTransform>().rect.height - 77 - btnHeight) / (Btns.Length + 1);
        // The buttons must fit while leaving at least 3 units per gap. For example, a 400-high
        // panel with 3 buttons allows 400 - 77 - 12 = 311 of total button height.
        float buffer = panel3.GetComponent<RectTransform>().rect.height - 77 - ((Btns.Length + 1) * 3);
        if (cHeight > buffer)
        {
            for (int i = 0; i < Btns.Length; i++)
            {
                resizeButtons(Btns[i], pos[i]);
            }
            // Each pass trims every button by one unit of width and recurses, so a large overflow
            // takes many recursive passes before setPosition runs.
            checkHeight();

        }
        else
        {
            setPosition();
        }
    }

    /// <summary>
    /// Sets the position.
    /// </summary>
    public static void setPosition()
    {
        // Puts the first button's top edge at the parent origin; each following button is placed
        // below the previous one by half of each height plus btnSpace.
        Btns[0].transform.localPosition = new Vector3(0, -(Btns[0].GetComponent<RectTransform>().rect.height / 2), 0);
        for (int i = 1; i < Btns.Length; i++)
        {
            float y = Btns[i - 1].GetComponent<RectTransform>().anchoredPosition.y - ((Btns[i - 1].GetComponent<RectTransform>().rect.height / 2) + btnSpace + (Btns[i].GetComponent<RectTransform>().rect.height / 2));
            Btns[i].transform.localPosition = new Vector3(0, y, 0);
        }
        
        // Half of what is left after the buttons and their inner gaps, which moves resize down to
        // centre the column. For example, panel 400, two buttons totalling 200 and btnSpace 41
        // give (323 - 241) / 2 = 41.
        float Space = (panel3.GetComponent<RectTransform>().rect.height - 77 - (btnHeight + btnSpace * (Btns.Length - 1))) / 2;
        resize.transform.localPosition = new Vector3(0, parentStartY - Space, 0);
    }

   
 
}
