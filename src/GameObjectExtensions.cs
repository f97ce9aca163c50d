/*
 * Shortcuts on a GameObject: reading and setting its world position, and reaching its Image for
 * the sprite, pointer hits and drawing; the Image ones fail on an object without an Image.
 */
using UnityEngine;
using UnityEngine.UI;

public static class GameObjectExtensions
{
    public static Sprite GetSprite(this GameObject obj)
    {
        return obj.GetComponent<Image>().sprite;
    }

    public static Vector3 GetPosition(this GameObject obj)
    {
        return obj.transform.position;
    }

    public static void SetPosition(this GameObject obj, GameObject target)
    {
        obj.transform.position = target.transform.position;
    }

    public static void SetPosition(this GameObject obj, float x, float y, float z)
    {
        obj.transform.position = new Vector3(x, y, z);
    }

    // Whether it takes the pointer, so that it can be dragged.
    public static void EnableDrag(this GameObject obj, bool enable)
    {
        obj.GetComponent<Image>().raycastTarget = enable;
    }

    /// <summary>
    /// Turns off only the drawing; the object stays active.
    /// </summary>
    public static void VisibleObj(this GameObject obj, bool visible)
    {
        obj.GetComponent<Image>().enabled = visible;
    }
}
