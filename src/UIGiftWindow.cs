/*
 * Runs a pick-one-of-three card reward. The player's tap flips the chosen card, reveals a random
 * amount and adds it to UIShopData.Money. The other two cards are then flipped to show amounts
 * that are not paid. GetItemGift starts everything and schedules the rest by name with Invoke, so
 * ChangeInfo, OpenAll and Closed run on timers rather than being called directly. The picked card
 * is kept in m_item, which blocks later picks and lets OpenAll skip that card.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIGiftWindow : MonoBehaviour {

	public GameObject m_item1;
	public GameObject m_item2;
	public GameObject m_item3;
	/// <summary>
	/// Null until the first pick, and set only once; the window is destroyed afterwards.
	/// </summary>
	GameObject m_item;
	public TweenScale m_sc;
	public List<Texture> m_texturelist = new List<Texture>();
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// The collider is turned off so the same card cannot be picked twice, and once one is picked
	/// no other card pays. Timeline: the face changes at 0.25 s, partway through the flip; the
	/// other cards open at 1.5 s; the window closes at 5 s.
	/// </summary>
	public void GetItemGift(GameObject obj)
	{
		if(m_item!=null)
		{
			return;
		}
		obj.GetComponent<TweenRotation>().Play(true);
		obj.collider.enabled = false;
		m_item = obj;
		// The targets are method names given as strings, so renaming ChangeInfo, OpenAll or Closed
		// breaks these calls without a compile error.
		Invoke("ChangeInfo",0.25f);
		Invoke("OpenAll",1.5f);
		Invoke("Closed",5f);
	}
	void ChangeInfo()
	{
		// Hides the back pieces b1 and l1 so the Label underneath shows; the children must exist
		// under exactly these names.
		m_item.transform.FindChild("b1").gameObject.SetActive(false);
		m_item.transform.FindChild("l1").gameObject.SetActive(false);
		// Random.Range with ints excludes the upper bound, so the roll is 1 to 20 and the prize is
		// 100 to 2000 in steps of 100; a roll of 7 shows and pays 700.
		int score = Random.Range(1,21)*100;
		m_item.transform.FindChild("Label").GetComponent<UILabel>().text = score.ToString();
		UIShopData.Money+=score;
	}
	void ChangeWithOutMoney1()
	{
		m_item1.transform.FindChild("b1").gameObject.SetActive(false);
		m_item1.transform.FindChild("l1").gameObject.SetActive(false);
		int score = Random.Range(1,21)*100;
		m_item1.transform.FindChild("Label").GetComponent<UILabel>().text = score.ToString();
	}
	void ChangeWithOutMoney2()
	{
		m_item2.transform.FindChild("b1").gameObject.SetActive(false);
		m_item2.transform.FindChild("l1").gameObject.SetActive(false);
		int score = Random.Range(1,21)*100;		
		m_item2.transform.FindChild("Label").GetComponent<UILabel>().text = score.ToString();
	}
	void ChangeWithOutMoney3()
	{
		m_item3.transform.FindChild("b1").gameObject.SetActive(false);
		m_item3.transform.FindChild("l1").gameObject.SetActive(false);
		int score = Random.Range(1,21)*100;
		m_item3.transform.FindChild("Label").GetComponent<UILabel>().text = score.ToString();
	}
	/// <summary>
	/// Flips a card the player did not pick, dims its b2 texture to 0.3 and turns off its collider.
	/// The face change is looked up by name, so index must be 1, 2 or 3 to match
	/// ChangeWithOutMoney1 to 3.
	/// </summary>
	void OpenOther(GameObject obj,int index)
	{
		obj.GetComponent<TweenRotation>().Play(true);
		obj.transform.FindChild("b2").GetComponent<UITexture>().alpha = 0.3f;
		obj.collider.enabled = false;
		Invoke("ChangeWithOutMoney"+index.ToString(),0.25f);
	}
	void OpenOtherTexture(GameObject obj,int index)
	{
		obj.GetComponent<TweenRotation>().Play(true);
		obj.collider.enabled = false;
		Invoke("ChangeWithTexture"+index.ToString(),0.25f);
	}
	void ChangeWithTexture1()
	{
		m_item1.transform.FindChild("b1").gameObject.SetActive(false);
		m_item1.transform.FindChild("b2").GetComponent<UISprite>().alpha = 1f;
		m_item1.transform.FindChild("money").GetComponent<UISprite>().alpha = 0;
		m_item1.transform.FindChild("Label").GetComponent<UILabel>().alpha = 0;
		UITexture t = m_item1.transform.FindChild("b3").GetComponent<UITexture>();
		t.enabled=true;
		t.alpha = 0.4f;
		int index = Random.Range(0,m_texturelist.Count);
		t.mainTexture = m_texturelist[index];
	}
	void ChangeWithTexture2()
	{
		m_item2.transform.FindChild("b1").gameObject.SetActive(false);
		m_item2.transform.FindChild("b2").GetComponent<UISprite>().alpha = 1f;
		m_item2.transform.FindChild("money").GetComponent<UISprite>().alpha = 0;
		m_item2.transform.FindChild("Label").GetComponent<UILabel>().alpha = 0;
		m_item2.transform.FindChild("b1").gameObject.SetActive(false);
		UITexture t = m_item2.transform.FindChild("b3").GetComponent<UITexture>();
		t.enabled=true;
		t.alpha = 0.4f;
		int index = Random.Range(0,m_texturelist.Count);
		t.mainTexture = m_texturelist[index];
	}
	void ChangeWithTexture3()
	{
		m_item3.transform.FindChild("b1").gameObject.SetActive(false);
		m_item3.transform.FindChild("b2").GetComponent<UISprite>().alpha = 1f;
		m_item3.transform.FindChild("money").GetComponent<UISprite>().alpha = 0;
		m_item3.transform.FindChild("Label").GetComponent<UILabel>().alpha = 0;
		m_item3.transform.FindChild("b1").gameObject.SetActive(false);
		UITexture t = m_item3.transform.FindChild("b3").GetComponent<UITexture>();
		t.enabled=true;
		t.alpha = 0.4f;
		int index = Random.Range(0,m_texturelist.Count);
		t.mainTexture = m_texturelist[index];
	}
	/// <summary>
	/// Compares each card by reference with the picked one, so the picked card is skipped and the
	/// rest flip.
	/// </summary>
	void OpenAll()
	{
		if(m_item1!=m_item)
		{
			OpenOther(m_item1,1);
		}
		if(m_item2!=m_item)
		{
			OpenOther(m_item2,2);
		}
		if(m_item3!=m_item)
		{
			OpenOther(m_item3,3);
		}
	}
	/// <summary>
	/// Plays m_sc forward and destroys the window 2 s later, giving the tween time to play.
	/// GetItemGift calls this at 5 s, after every scheduled flip has run.
	/// </summary>
	public void Closed()
	{
		m_sc.Play(true);
		Destroy(gameObject,2f);
	}
}
