/*
 * Cycles an Image through a sprite array at a fixed interval while playing, and separately starts
 * an endless back-and-forth position tween in Start. Play and Stop only toggle the flag Update
 * checks, and the elapsed time and index are kept, so cycling resumes where it paused.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UISpriteTweener : MonoBehaviour
{
    public Sprite[] SpriteGroup;
	public float Interval = 1f;
	public bool IsPlayOnAwake;
	public bool IsPlaying { get; private set; }
	
	public Vector3 PositionTween;
	public float PositionTweenDuration;

    Image currentImage;
    int currentIndex;
    float currentTime;

    void Start()
    {
        currentImage = GetComponent<Image>();

		if (IsPlayOnAwake) {
			IsPlaying = true;
		}

        Vector3 originalPos = transform.position;
        // Moves in world space from the position at Start, looping back and forth until the object is
        // destroyed, even when sprite swapping is stopped.
        transform.DOMove(originalPos + PositionTween, PositionTweenDuration).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo).SetLink(gameObject);
    }

	public void Play()
	{
		IsPlaying = true;
	}

	public void Stop()
	{
		IsPlaying = false;
	}

    void Update()
    {
		if (IsPlaying) {
            SwapSprite();
		}
    }

    void SwapSprite()
    {
        if (currentImage != null)
        {
            currentTime += Time.deltaTime;
            if (currentTime > Interval)
            {
                // Resetting to zero drops the overshoot: with Interval 1 and 0.3s frames, the swap
                // comes at 1.2s and the extra 0.2s is lost.
                currentTime = 0;

                // The index advances before assignment, so the first swap shows element 1.
                currentIndex++;
                if (currentIndex >= SpriteGroup.Length)
                {
                    currentIndex = 0;
                }
                currentImage.sprite = SpriteGroup[currentIndex];
            }
        }  
    }
}
