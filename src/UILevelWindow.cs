/*
 * Level-select window that builds a grid of level buttons for one stage from UILevelData and
 * starts the chosen level. Each button shows a lock, stars and boss markers taken from saved
 * progress. Start loads the data and restores the last stage from the LevelState key. InitPosition
 * may then switch to the current level's stage, and ScrollLevel runs at 0.3 s, after the grid's
 * delayed Reposition at 0.01 s has reset the scroll. Stage tabs call changeStage, level buttons
 * call StartGame, and Closed hands back to the menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILevelWindow : MonoBehaviour {
	public GameObject m_prefab;
	public GameObject m_parent;
	public UIPanel m_panel;
	public TweenPosition m_tp;
	public TweenPosition m_tp2;
	public TweenPosition m_tp5;
    private int m_stage;
    public TweenPosition m_tp3;
	public TweenPosition m_tp4;
	public GameObject m_loading;
	public GameObject m_GridParent;
	public UIScrollBar m_scrollbar;
	List<string> m_tiplist = new List<string>();
	public GameObject m_zhuan;
	public GameObject m_boom;
	
	public UILabel[] mLabelArray; 
	public UILabel m_tip;
	public UISprite mLevelState;
	
	void Start () {
		AudioManager.Instance.PlayMusic("level");
		UILevelData.Init();
		BackPt2();
		m_stage = PlayerPrefs.GetInt("LevelState",1);
		InitLevel(m_stage);
		InitPosition();
		Invoke("ScrollLevel",0.3f);
	}
	/// <summary>
	/// The button sits under a cell named with the zero-padded level Id, so the parent's name
	/// parses back to the Id; cell 007 gives level 7. The loading panel appears at 1 s and the
	/// Classic scene loads at 2 s.
	/// </summary>
	public void StartGame(GameObject obj)
	{
		AudioManager.Instance.PlayEffects(this.gameObject,"bt");
		int level = int.Parse(obj.transform.parent.name);
		EnemyData.Level = level;
		m_tp3.Play(true);
		m_tp4.Play(true);
		Invoke("ShowLoading",1f);
		Invoke("ShowGame",2f);
	}
	// The level InitPosition last turned to; 0 before any level is played.
	static int m_positionedLevel;
	void InitPosition()
	{
		// Assumes 21 levels per stage from Id 1. Example: Level 45 gives 44/21 + 1 = 3. A result of
		// 5 has no stage button, so it returns early. It turns to a level's stage once, so a stage
		// the player chose afterwards, saved as LevelState, is reopened.
		int stage = (EnemyData.Level-1)/21+1;
		if(stage==5 || EnemyData.Level==m_positionedLevel)
		return;
		m_positionedLevel = EnemyData.Level;
		GameObject obj = m_GridParent.transform.FindChild(stage.ToString()).gameObject;
		changeStage(obj);
	}
	void ScrollLevel()
	{
		// Position within a 21-level block, from 1. Example: Level 37 gives 16, which is above 15,
		// so the list scrolls toward its end.
		int levelInStage = (EnemyData.Level-1)%21+1;
		if(levelInStage>15)
		{
			m_scrollbar.value = 1;
			m_panel.GetComponent<UIScrollView>().Scroll(-8);
		}
	}
	void SetBarAlpha()
	{
		m_scrollbar.alpha = 1;
		m_panel.GetComponent<UIScrollView>().showScrollBars = UIScrollView.ShowCondition.Always;
	}
	void ShowLoading()
	{
		m_loading.SetActive(true);
	}
	void ShowGame()
	{
		Application.LoadLevel("Classic");
	}
	void GoPt()
	{
		m_tp.Play(false);
		Invoke("BackPt",0.2f);
	}
	void BackPt()
	{
		m_tp.Play(true);
	}
	void GoPt2()
	{
		m_tp.Play(false);
		m_tp5.Play(false);
	}
	public void BackPt2()
	{
		m_tp.Play(true);
		m_tp5.Play(true);
	}
	
	/// <summary>
	/// The tab's object name must be its stage number. Saving it as LevelState makes the next Start
	/// reopen this stage. InitPosition calls this too, so it also plays the click sound.
	/// </summary>
	public void changeStage(GameObject obj)
	{
		AudioManager.Instance.PlayEffects(this.gameObject,"bt");
		m_stage = int.Parse(obj.name);
		PlayerPrefs.SetInt("LevelState",m_stage);
		InitLevelStage();
	}
	void InitLevelStage()
	{
		InitLevel(m_stage);
	}
	/// <summary>
	/// Resets all four tab labels to their numbers with a black outline, so InitLevel only has to
	/// mark the current tab in green. A stage outside 1 to 4 leaves every tab black and the state
	/// sprite unchanged.
	/// </summary>
	void ClearLabelColor()
	{
		mLabelArray[0].text = "1";
		mLabelArray[1].text = "2";
		mLabelArray[2].text = "3";
		mLabelArray[3].text = "4";
		
		mLabelArray[0].effectColor = Color.black;
		mLabelArray[1].effectColor = Color.black;
		mLabelArray[2].effectColor = Color.black;
		mLabelArray[3].effectColor = Color.black;
	}
	void InitLevel(int stage)
	{

		ClearLabelColor();
		switch(stage)
		{
			case 1:
			{
				mLabelArray[0].text = "1";
				mLabelArray[0].effectColor = Color.green;
			
				mLevelState.spriteName = "stage1";
				break;
			}			
			case 2:
			{
				mLabelArray[1].effectColor = Color.green;
				
				mLabelArray[1].text = "2";				
				mLevelState.spriteName = "stage2";
				break;
			}			
			case 3:
			{
				mLabelArray[2].effectColor = Color.green;
				mLabelArray[2].text = "3";				
				mLevelState.spriteName = "stage3";
				break;
			}
			case 4:
			{
				mLabelArray[3].effectColor = Color.green;
				mLabelArray[3].text = "4";			
				mLevelState.spriteName = "stage4";
				break;
			}
		}
		ClearGrid();
		List<DB_Level> list = UILevelData.GetLevelByStage(stage);
		foreach(DB_Level dr in list)
		{
			GameObject cell = AssetManager.Instantiate(m_prefab,m_parent.transform);
			cell.transform.localPosition = new Vector3(0,0,0);
			cell.SetActive(true);
			// Pads the Id to three digits, so 5 becomes 005; StartGame parses this name back.
			cell.name = string.Format("{0:000}",dr.Id);
			UILabel label=cell.transform.FindChild("Button/Label").GetComponent<UILabel>();
			label.text = dr.LevelIndex.ToString();
			UISprite l1 = cell.transform.FindChild("Button/lock").GetComponent<UISprite>();
			UISprite s1 = cell.transform.FindChild("Button/1").GetComponent<UISprite>();
			UISprite s2 = cell.transform.FindChild("Button/2").GetComponent<UISprite>();
			UISprite s3 = cell.transform.FindChild("Button/3").GetComponent<UISprite>();
			UISprite boss1 = cell.transform.FindChild("Button/boss1").GetComponent<UISprite>();
			UISprite boss2 = cell.transform.FindChild("Button/boss2").GetComponent<UISprite>();
			int starnum = UILevelData.GetLevelStar(dr.Id);
			// A stored -1 locks the cell by turning off its collider and hiding its number; 0 to 3
			// shows that many stars. Any other value leaves the prefab's defaults.
			if(starnum==-1)
			{
				cell.GetComponentInChildren<BoxCollider>().enabled = false;
				label.enabled = false;
				l1.alpha = 1;
				s1.alpha = 0;
				s2.alpha = 0;
				s3.alpha = 0;
			}
			else if(starnum==0)
			{
				label.enabled = true;
				l1.alpha = 0;
				s1.alpha = 0;
				s2.alpha = 0;
				s3.alpha = 0;
			}
			else if(starnum==1)
			{
				label.enabled = true;
				l1.alpha = 0;
				s1.alpha = 1;
				s2.alpha = 0;
				s3.alpha = 0;
			}
			else if(starnum==2)
			{
				label.enabled = true;
				l1.alpha = 0;
				s1.alpha = 1;
				s2.alpha = 1;
				s3.alpha = 0;
			}
			else if(starnum==3)
			{
				label.enabled = true;
				l1.alpha = 0;
				s1.alpha = 1;
				s2.alpha = 1;
				s3.alpha = 1;
			}
			// BossFlag 0 hides both boss markers, 1 shows boss1 and 2 shows boss2.
			if(dr.BossFlag==0)
			{
				boss1.alpha = 0;
				boss2.alpha = 0;
			}
			else if(dr.BossFlag==1)
			{
				boss1.alpha = 1;
				boss2.alpha = 0;
			}
			else if(dr.BossFlag==2)
			{
				boss1.alpha = 0;
				boss2.alpha = 1;
			}
		}
		// Destroy takes effect only after the current frame, so the grid is repositioned slightly
		// later, once the old cells are gone.
		Invoke("Reposition",0.01f);
	}
	/// <summary>
	/// Destroys only active children, so an inactive template under the grid parent survives each
	/// rebuild.
	/// </summary>
	void ClearGrid()
	{
		foreach(Transform child in m_parent.transform)
		{
			if(child.gameObject.activeSelf)
			{
				Destroy(child.gameObject);
			}
		}
	}
	
	/// <summary>
	/// Sets the panel and its clip offset back to fixed values, which returns the scroll view to
	/// its start. ScrollLevel depends on running after this.
	/// </summary>
	void Reposition()
	{
		m_parent.GetComponent<UIGrid>().Reposition();
		m_panel.transform.localPosition = new Vector3(-12.83f,0,0);
		m_panel.clipOffset = new Vector3(0,-70f,0);
	}
	
	/// <summary>
	/// Waits 1 s; Des then shows the menu before destroying this window.
	/// </summary>
	public void Closed()
	{
		AudioManager.Instance.PlayEffects(this.gameObject,"bt");
		Invoke("Des",1f);
	}
	void Des()
	{
		UIMenu.Instance.Show();
		Destroy(gameObject);
	}
}
