using UnityEngine;
using Talmenix.ParentCenter;

public class UiEffect : Singleton<UiEffect>
{
	// The glow on the Tips button.
	public GameObject ButtonLight;
	// The blur over the stage in tip time.
	public GameObject TipsBlur;
	
	public void ButtonEffect(bool isShow)
	{
		ButtonLight.SetActive(isShow);
	}
	
	public void DestroyNow()
	{
		TipsBlur.SetActive(false);
	}
}
