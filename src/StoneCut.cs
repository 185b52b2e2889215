using UnityEngine;
///<summary>
///On the rocks: counts the pickaxe's hits, which wear the pickaxe out
///</summary>

public class StoneCut : MonoBehaviour
{
    public static int pickaxecount;
}
