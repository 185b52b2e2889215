using UnityEngine;
///<summary>
///Ad settings of the play area: ADTestMode is on in this build, which has no ads connected
///</summary>

public class LoadPlayAreaADs : MonoBehaviour
{
    public static bool ADTestMode = true;
    public static bool toogle;
}
