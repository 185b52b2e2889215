using UnityEngine;
///<summary>
///On the missions' end points: tutorialscenefor is 1 when the next scene is the tutorial scene
///</summary>

public class EndPointsController : MonoBehaviour
{
    public static int tutorialscenefor;
}
