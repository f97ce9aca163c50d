/*
 * Two numbers an object carries: an id and a group.
 */
using UnityEngine;

public class ObjManager : MonoBehaviour
{
    public int myID;
    public int myGroup;
}
