using UnityEngine;
using Talmenix.ParentCenter;

public class SoudsContrl : Singleton<SoudsContrl>
{
	public AudioClip cubeBoom;
	public AudioClip xuXianKuang;
	public AudioClip tipsAdd;
	
	public void PlayOneAudio(AudioClip clip, Vector3 position)
	{
		AudioSource.PlayClipAtPoint(clip, position);
	}
	
	/// <summary>
	/// Returns the object that loops the clip; destroying it stops the sound.
	/// </summary>
	public GameObject PlayerLoopAudio(AudioClip clip, Vector3 position)
	{
		GameObject loopObj = new GameObject(clip.name, typeof(AudioSource));
		loopObj.transform.position = position;
		AudioSource source = loopObj.GetComponent<AudioSource>();
		source.clip = clip;
		source.loop = true;
		source.Play();
		return loopObj;
	}
}
