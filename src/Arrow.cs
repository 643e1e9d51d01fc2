/*
 * Hides seven direction-indicator objects when the component starts and hands each one out through
 * its own getter. The objects are assigned in the Inspector, and callers reach them only through
 * the getters.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {

    public GameObject TopLeft;
    public GameObject CenterLeft;
    public GameObject DownLeft;
    public GameObject DownRight;
    public GameObject CenterRight;
    public GameObject TopRight;
    public GameObject Top;

	/// <summary>
	/// Each field is dereferenced with no null check, so all seven must be assigned or Start throws
	/// at the first empty one.
	/// </summary>
	void Start () 
    {
        TopLeft.SetActive(false);
        CenterLeft.SetActive(false);
        DownLeft.SetActive(false);
        DownRight.SetActive(false);
        CenterRight.SetActive(false);
        TopRight.SetActive(false);
        Top.SetActive(false);
	}

    public GameObject GetTopLeft()
    {
        return TopLeft;
    }

    public GameObject GetCenterLeft()
    {
        return CenterLeft;
    }

    public GameObject GetDownLeft()
    {
        return DownLeft;
    }
    public GameObject GetDownRight()
    {
        return DownRight;
    }
    public GameObject GetCenterRight()
    {
        return CenterRight;
    }
    public GameObject GetTopRight()
    {
        return TopRight;
    }
    public GameObject GetTop()
    {
        return Top;
    }

}
