/*
 * Runs the win screen. Start stops the music, schedules the win sound two seconds later, rates the
 * run in stars from the Move component's result, plays one star tween per star, pays money, passes
 * the stars to UILevelData.UpdateLevel, then shows the kill count. Closed moves the player on: to
 * a UIInfo panel when this level unlocks a plane or a level up and was cleared for the first time,
 * otherwise to the menu scene, showing an interstitial either way and destroying this window.
 * m_FirstCross, set while paying money, carries that first-clear state from Start to Closed.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIWinWindow : MonoBehaviour {
		
	public TweenAlpha m_star1;
    public TweenAlpha m_star2;
    public TweenAlpha m_star3;
    
    public UILabel m_rewardmoney;
    public UILabel m_rewardkill;
    
    private float m_result;
    
    private bool m_FirstCross;
		
	void Start () {
        AudioManager.Instance.StopMusic();
        // Invoke finds PlayEffect by name, so renaming that method stops the sound without a
        // compile error.
        Invoke("PlayEffect",2);
        InitStar();
        
        ShowKill();
	}
    
    /// <summary>
    /// Opens the store page for this app's own package, only on Android; on other platforms it does
    /// nothing.
    /// </summary>
    void ShowAppUrl()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            string appPackageName = jo.Call<string>("getPackageName");
            string appDrawPageName = "market://details?id=" + appPackageName;
                    
            Application.OpenURL(appDrawPageName);
        }
    }
    
    void PlayEffect()
    {
        AudioManager.Instance.PlayEffects(this.gameObject, "win", 0.5f);
    }   
    
    void ShowMoney(int star)
    {
        float reward = 0;
        
        reward = UILevelData.GetLevelMoney(EnemyData.Level);
        
        DB_Level lvData = UILevelData.GetLevelById(EnemyData.Level);
        
        //previously Star
        int pre = UILevelData.GetLevelStar(lvData.Id);
        
        // InitStar calls UpdateLevel only after this method, so pre is read before this run's
        // stars are passed on; level 10 opens the store page only when it is cleared for the first
        // time.
        if(star > 0 && pre == 0 && EnemyData.Level == 10)
		{
			ShowAppUrl();	
		}
        
        // Each rise in stars pays a share of the level money, and the shares add up to the full
        // amount however three stars are reached: 0 to 1 pays 0.5, 1 to 2 pays 0.3, 2 to 3 pays
        // 0.2, 0 to 2 pays 0.8. With level money 1000, a rise from 1 to 3 stars pays 500.
        if(star > pre)
        {
            //first cross
            if(star == 1)
            {
                reward *= 0.5f;
                m_FirstCross = true;
            }
            else if(star == 2 && pre == 0)
            {
                reward *= 0.8f;
                m_FirstCross = true;
            }
            else if(star == 2 && pre == 1)
            {
                reward *= 0.3f;
            }
            else if(star == 3 && pre == 0)
            {
                reward *= 1f;
                m_FirstCross = true;
            }
            else if(star == 3 && pre == 1)
            {
                reward *= 0.5f;
            }
            else if(star == 3 && pre == 2)
            {
                reward *= 0.2f;
            }
            else
            {
                reward = UILevelData.GetLevelReplayMoney(EnemyData.Level);
            }
        }
        else
        {
            // No rise in stars pays the level's replay money instead.
            reward = UILevelData.GetLevelReplayMoney(EnemyData.Level);
        }
        
        // The cast truncates: 333 * 0.5 = 166.5 shows and pays 166.
        m_rewardmoney.text = ((int)reward).ToString();
		
		UIShopData.Money += (int)reward;
    }
    
    void ShowKill()
    {
        m_rewardkill.text = EnemyData.EnemyCount.ToString();
    }
    
    void PlayStar1()
    {
        m_star1.Play(true);
    }
    
    void PlayStar2()
    {
        m_star2.Play(true);
    }
    
    void PlayStar3()
    {
        m_star3.Play(true);
    }
    
    void InitStar()
    {
        int star = GetStar();

        // A run with no stars plays no star, pays no money and does not call UpdateLevel.
        if (star <= 0)
            return;

        if (star == 3)
        {
            PlayStar1();
            PlayStar2();
            PlayStar3();
        }
        else if (star == 2)
        {
            PlayStar1();
            PlayStar2();
        }
        else if (star == 1)
        {
            PlayStar1();
        }

        ShowMoney(star);
        UILevelData.UpdateLevel(star);
    }


    void InitInterface()
    {
    }
    
    int GetStar()
    {
        // Needs an active object named MoveParent that has a Move component; if there is none,
        // Find or GetComponent returns null and the call throws.
        Move move = GameObject.Find("MoveParent").GetComponent<Move>();

        m_result = move.GetResultStar();
        
        // For example, 0.7 gives 3 stars, 0.55 gives 2, 0.1 gives 1, and 0 or less gives 0.
        if(m_result >= 0.7f)
        {
            return 3;
        }
        else if(m_result >= 0.4f)
        {
            return 2;
        }
        else if(m_result > 0)
        {
            return 1;
        }  

        return 0;
    }
    

    void CheckUp()
    {
        List<int> unlocks = UIShopData.GetLevelUnLockPlane();

        List<int> levelUpList = UIShopData.GetLevelUpLevel();
		 
        // A plane unlock is checked before a level up. m_FirstCross is true only when ShowMoney
        // ran and raised the stars from zero, so a replay always goes back to the menu.
        if(unlocks.Contains(EnemyData.Level) && m_FirstCross)
        {                     
            UIInfo.Instance.Show(true);
            ADManger.ShowInterstitial();
            Destroy(this.gameObject);
        }
        else if(levelUpList.Contains(EnemyData.Level) && m_FirstCross)
        {
            UIInfo.Instance.Show(false);
            ADManger.ShowInterstitial();
            Destroy(this.gameObject);
        }
        else
        {
            Application.LoadLevel("Sence_Menu");
            ADManger.ShowInterstitial();
            Destroy(this.gameObject);
        }
    }
    
    /// <summary>
    /// Public entry for closing the window; CheckUp does the work.
    /// </summary>
    public void Closed()
    {
        CheckUp();
    }
    
}
