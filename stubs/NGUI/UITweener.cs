// Replacement of NGUI's UITweener: the base of the tweens, running a factor 0..1 over duration.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;

	// Where the tween stands between its start (0) and end (1); not serialized, as in NGUI, so a
	// clone starts at 0.
	float mFactor = 0f;
	// +1/duration when playing forward, -1/duration in reverse.
	float mAmountPerDelta = 1000f;

	float amountPerDelta
	{
		get
		{
			if (duration == 0f)
			{
				return 1000f;
			}
			return Mathf.Abs(1f / duration) * Mathf.Sign(mAmountPerDelta);
		}
	}

	// Enables the tween and runs it toward its end (forward) or its start (!forward), going on from
	// where it stands, as NGUI does; Update moves it at once by one frame.
	public void Play(bool forward)
	{
		mAmountPerDelta = Mathf.Abs(amountPerDelta);
		if (!forward)
		{
			mAmountPerDelta = -mAmountPerDelta;
		}
		enabled = true;
		Update();
	}

	// Protected so the engine's message lookup finds it on the derived tween types.
	protected void Update()
	{
		mFactor += amountPerDelta * Time.deltaTime;
		if (duration == 0f || mFactor > 1f || mFactor < 0f)
		{
			mFactor = Mathf.Clamp01(mFactor);
			OnUpdate(mFactor, true);
			enabled = false;
		}
		else
		{
			OnUpdate(mFactor, false);
		}
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}
