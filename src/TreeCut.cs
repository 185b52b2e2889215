using UnityEngine;
///<summary>
///On the trees: counts the axe's hits, which wear the axe out
///</summary>

public class TreeCut : MonoBehaviour
{
    public static int countaxe;
}
