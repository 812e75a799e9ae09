/*
 * Holds shared state for repairable objects; subclasses check Fixed every frame, and players fix
 * only objects whose color matches theirs.
 */
using UnityEngine;

public class Fixables : MonoBehaviour {
    public GameObject Visual;
    public enum E_Color
    {
        Red = 0,
        Green = 1,
        Blue = 2,
        Yellow = 3
    }

    public E_Color E_Fixable;
    public bool Fixed;

    public BoxCollider TopBox;
    public BoxCollider BottomBox;
}
