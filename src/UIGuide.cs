/*
 * Shows the guide pages in mGuideObj one at a time and then returns to the menu scene. Start hides
 * every page, and SetActive then shows the next page every 10 s, starting at 3 s. After the last
 * page it loads Sence_Menu 10 s later.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGuide : MonoBehaviour {

	public GameObject[] mGuideObj; 

	private List<UIPanel> mPanelList = new List<UIPanel>();  
	
	private int mTotal; 
	private int mIndex; 

	private float mCurrentTime=0.5f;
	private bool isUP=true;
	private float mSpeed=1;
	private bool isStart;

	void Start()
	{
		Find();
		InvokeRepeating("SetActive",3,10);
	}
	void Find()
	{
		mTotal = mGuideObj.Length; 

		for (int i = 0; i < mTotal; i++) 
		{
			mPanelList.Add(mGuideObj[i].GetComponent<UIPanel>()); 
			mGuideObj[i].SetActive(false); 
		}
	}
	
	void Check()
	{
		if (mCurrentTime < 0.5f)
        {  
            isUP = true;  
        }  
        else if (mCurrentTime > 1)  
        {  
            isUP = false;  
        }  
   
        if (isUP)
        {  
            mCurrentTime += Time.fixedTime * mSpeed;  
        }  
        else  
        {  
            mCurrentTime -= Time.fixedTime * mSpeed;  
        }  

		if(mIndex<mTotal)
		mPanelList[mIndex].alpha = mCurrentTime;
	}
	void FixedUpdate()
	{
	}

	/// <summary>
	/// Shows page mIndex and hides the one before it, so the last page stays up. With 3 pages they
	/// appear at 3, 13 and 23 s, and the menu loads at 33 s.
	/// </summary>
	void SetActive()
	{
		mGuideObj[mIndex].SetActive(true);
		if(mIndex>0)
		mGuideObj[mIndex-1].SetActive(false); 
		mIndex++;

		if(mIndex==mTotal)
		{
			CancelInvoke("SetActive");
			Invoke("CompleteGuide",10f);
		}
	}

	void CompleteGuide()
	{
		Application.LoadLevel("Sence_Menu");
	}
	
}
