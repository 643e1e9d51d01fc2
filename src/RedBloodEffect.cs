/*
 * Flashes a UI sprite each time its object is enabled, then disables the object. Update alternates
 * the sprite's alpha between 0.48 and 1.1 on successive frames until mCurrentTime passes
 * mTotalTime (1 s). ReSetTime restarts that timer, which extends the flash.
 */
using UnityEngine;

public class RedBloodEffect : MonoBehaviour
{
    bool IsShow = false;
    float mCurrentTime = 0.0f;
    float mTotalTime = 1.0f;
    float mCurrentAphle = 1.0f;
    float mCurrentTotalAphle = 0.0f; 

    UISprite msprite;

    bool IsUp = false;

    void Start()
    {
    }

    void OnEnable()
    {
        if (msprite == null)
        {
            // Cached on first enable; the UISprite comes from this same object.
            msprite = gameObject.GetComponent<UISprite>();
        }

        IsShow = true;
        mCurrentTotalAphle = 1.0f;
        IsUp = false;
        mCurrentTime = 0.0f;
    }

    public void ReSetTime()
    {
        mCurrentTime = 0.0f;
    }

    void Update()
    {
        if (IsShow)
        {
            mCurrentTime += Time.deltaTime;

            //先增后减 1.0f -> 0.5f

            if (mCurrentTotalAphle > 1.0f)
            {
                IsUp = false;
            }
            else if (mCurrentTotalAphle < 0.5f)
            {
                IsUp = true;
            }

            // Trace: OnEnable sets 1.0 with IsUp false, so frame 1 writes 0.48. Then 0.48 < 0.5
            // flips IsUp, and frame 2 writes 1.1. Then 1.1 > 1.0 flips it back, so the alpha
            // alternates every frame.
            if (IsUp)
            {
                mCurrentTotalAphle = 1.1f;
            }
            else
            {
                mCurrentTotalAphle = 0.48f;
            }

            msprite.alpha = mCurrentTotalAphle;

            // After 1 s the object disables itself, and the next OnEnable restarts from alpha 1.0
            // with the timer at 0.
            if (mCurrentTime > mTotalTime)
            {
                IsShow = false;
                gameObject.SetActive(false);
            }
        }
    }
}
