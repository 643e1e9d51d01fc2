/*
 * Repeatedly clones the templates in m_TrailList, one after another, as active children placed at
 * each template's local position. Enabling the object destroys the active children it already has.
 */
using UnityEngine;
using System.Collections.Generic;
public class TrailManager : MonoBehaviour {

    public List<GameObject> m_TrailList = new List<GameObject>();
    private int m_index;
    private float m_time=1;
	void Start () 
    {
        // The interval is read only here; ReSetTime restarts the repeat to change it.
        InvokeRepeating("CreateTrail", 0.01f, m_time);
	}

    public void ReSetTime(float time)
    {
        m_time = time;
        CancelInvoke("CreateTrail");
        InvokeRepeating("CreateTrail", 0.01f, m_time);
    }

    void OnEnable()
    {
        ClearList();
    }

    private void ClearList()
    {
        foreach (Transform tran in transform)
        {
            // Only active children are destroyed; inactive ones are kept.
            if (tran.gameObject.activeSelf)
            {
                Destroy(tran.gameObject);
            }
        }
    }

    void CreateTrail()
    {
        // The index advances before use, so with three templates the order is 1, 2, 0, 1 and so
        // on.
        m_index++;
        if (m_index>=m_TrailList.Count)
        {
            m_index = 0;
        }
        GameObject tarilObj = m_TrailList[m_index];
        GameObject copy = AssetManager.Instantiate(tarilObj);
        copy.SetActive(true);
        copy.transform.parent = gameObject.transform;
        copy.transform.localPosition =tarilObj.transform.localPosition;
    }

}
