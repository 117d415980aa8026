using UnityEngine;

public class AudioCreator
{
	/// <summary>
	/// Plays the clip of that name under Resources and returns it.
	/// </summary>
	public static AudioClip PlaySound(string name)
	{
		AudioClip clip = Resources.Load<AudioClip>(name);
		AudioSource.PlayClipAtPoint(clip, Vector3.zero);
		return clip;
	}
}
