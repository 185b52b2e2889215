/*
 * Plays the scene's sounds through a single AudioSource. Awake publishes this instance in a static
 * field, the button, eating and drinking clips play over it as one-shots, and the game-play clip
 * is set as the source's own clip to start or stop.
 */
using UnityEngine;
///<summary>
///Plays the game's music and its one-shot sounds
///</summary>

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public AudioSource audio_source;
    public AudioClip GamePlayClip, ButtonClip, EatingClip, DrinkingClip;
    private void Awake()
    {
        Instance = this;
    }
    public void ButtonSound()
    {
        audio_source.PlayOneShot(ButtonClip);
    }
    public void EatingSoundfun()
    {
        audio_source.PlayOneShot(EatingClip);
    }
    public void DrinkingSoundfun()
    {
        audio_source.PlayOneShot(DrinkingClip);
    }
    public void StartGamePlaySound()
    {
        audio_source.clip = GamePlayClip;
        audio_source.Play();
    }
    public void StopGamePlaySound()
    {
        audio_source.Stop();
    }
}
