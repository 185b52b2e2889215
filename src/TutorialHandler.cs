using UnityEngine;
///<summary>
///On each tutorial button: the GameController switches it on while the tutorial shows that button
///</summary>

public class TutorialHandler : MonoBehaviour
{
}
