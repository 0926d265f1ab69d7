/*
 * StopSound stops the AudioSource whose array index equals the Sound value, so BG_MUSIC2 stops
 * sounds[1]. GetInstance finds the first active SoundManager.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public enum Sound
	{
		BG_MUSIC,
		BG_MUSIC2,
	};
	public AudioSource[] sounds;

	public static SoundManager GetInstance()
	{
		return FindObjectOfType<SoundManager>();
	}

	public void StopSound(Sound sound)
	{
		sounds[(int)sound].Stop();
	}
}
