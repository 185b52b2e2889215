// Replacement for the first-person player package the game is built on (no registry serves it): the
// player's health, hunger and thirst, its weapons and camera, written from what the game calls.
using System.Collections;
using UnityEngine;

/// <summary>The player's state: hunger and thirst run from 0 (fed) to 100 (starving), health up to 100.</summary>
public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100f, hungerPoints, thirstPoints;
    public void UpdateHunger(float amount) => hungerPoints = Mathf.Clamp(hungerPoints + amount, 0, 100);
    public void UpdateThirst(float amount) => thirstPoints = Mathf.Clamp(thirstPoints + amount, 0, 100);
    public void HealPlayer(float amount, bool fromItem) => hitPoints = Mathf.Clamp(hitPoints + amount, 0, 100);
}

/// <summary>The weapons are its children in order, 0 the bare hands.</summary>
public class PlayerWeapons : MonoBehaviour
{
    public int currentWeapon;
    public IEnumerator SelectWeapon(int index, bool queued, bool instant)
    {
        currentWeapon = index;
        yield return null;
    }
}

public class WeaponBehavior : MonoBehaviour
{
    public bool haveWeapon;
}

public class CameraControl : MonoBehaviour
{
    public bool thirdPersonActive;
}

/// <summary>On the animals: the bow and knife attacks that hit them are counted here.</summary>
public class CharacterDamage : MonoBehaviour
{
    public static int bowcountattack, knifecountattack;
}
