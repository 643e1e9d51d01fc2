/*
 * Moves a GUITexture crosshair toward the screen position of ConstantData.mBulletPoint and colours
 * it red while a ray through that point hits a collider tagged Enemy. Start scales the texture and
 * keeps retrying InitPlayer until the player's plane exists. From then on, every fixed step spawns
 * an aim object from the plane and then updates the crosshair.
 */
using UnityEngine;

public class RealAttackPoint : MonoBehaviour
{
    private GameObject mPlayer;
    private Vector3 mCrosshairPoint;
    public GUITexture mtex;
    private float m_scale;

    private Ray ray;
    private RaycastHit hitInfo;
    private bool bStart;

	void Start () {

        InitPlayer();
        if (mPlayer == null)
        {
            InvokeRepeating("InitPlayer", 0.05f, 0.02f);
        }
        // pixelInset is authored for a screen 422 pixels tall; on 844 pixels every value doubles.
        m_scale = (float)Screen.height / 422;
        mtex.pixelInset = new Rect(mtex.pixelInset.x * m_scale, mtex.pixelInset.y * m_scale, mtex.pixelInset.width * m_scale, mtex.pixelInset.height * m_scale);
        transform.localPosition = new Vector3(0.5f, 0.5f, 0);
	}

    private void InitPlayer()
    {
        // The plane id saved under BattleShip picks which child of MoveParent/WW2 to follow.
        // Finding it stops the retries and lets FixedUpdate start.
        int mPlayerId = PlayerPrefs.GetInt("BattleShip");
        DB_Plane mplane = UIShopData.GetPlaneById(mPlayerId);
        mPlayer = GameObject.Find("MoveParent/WW2/" + mplane.PlaneName);
        if (mPlayer != null)
        {
            bStart = true;
            CancelInvoke("InitPlayer");
        }
    }


    private void FixedUpdate()
    {
        if (bStart)
        {
            CreateBulletPoint();
            UpdateCrosshair();
        }
    }
	
	void UpdateCrosshair () {

        if (mPlayer == null)
        {
            transform.localPosition = new Vector3(0.5f, 0.5f, 0);
            gameObject.SetActive(false);
        }
        else
        {
            mCrosshairPoint = Camera.main.WorldToViewportPoint(ConstantData.mBulletPoint);
            mCrosshairPoint.z = 0;
            // Each fixed step closes fixedDeltaTime × 20 of the gap, which is 0.4 at a 0.02 s
            // step.
            transform.localPosition = Vector3.Lerp(transform.localPosition, mCrosshairPoint, Time.fixedDeltaTime * 20);
        }

        ray = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(ConstantData.mBulletPoint));
        // When the ray hits nothing, the colour is left as it was.
        if (Physics.Raycast(ray, out hitInfo))
        {
            if (hitInfo.collider.tag == "Enemy")
            {
                mtex.color = Color.red;
            }
            else
            {
                mtex.color = Color.white;
            }
        }
             
    }

    void CreateBulletPoint()
    {
        GameObject bulletPoint = new GameObject();
        bulletPoint.name = "bullet";
        bulletPoint.transform.position = mPlayer.transform.position;
        bulletPoint.AddComponent<BulletPont>();
        // Faces a point 800 units ahead and 9.5 units up along the plane's own axes.
        bulletPoint.transform.LookAt(mPlayer.transform.position + mPlayer.transform.forward * 800 + mPlayer.transform.up * 9.5f);
    }
	
}
