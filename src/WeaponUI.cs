using UnityEngine;

/// <summary>
/// Weapon picker for the current plane. It saves choices under the global keys "mBallisticId",
/// "mLaserId" and "mMissileId", not the per-plane keys of WeaponData.
/// </summary>
public class WeaponUI : MonoBehaviour {

    private DB_PlaneType mPlaneType;

    public Transform mWeaponParent;
    

    public Transform mPlane;

    public WeaponPos mWeaponPos;
    
    public UIGrid mGrid;

    private int id;
    private int mBallisticId;
    private int mLaserId;
    private int mMissileId;

    void Start()
    {
        id = PlayerPrefs.GetInt("PlaneType",1);
        mBallisticId = PlayerPrefs.GetInt("mBallisticId",0);
        mLaserId = PlayerPrefs.GetInt("mLaserId",0);
        mMissileId = PlayerPrefs.GetInt("mMissileId",0);
            

        mPlaneType = GoodsData.GetPlaneTypeByID(id);

        if (mPlane)
        {
            // Replaces the inspector value only when mPlane is assigned.
            mWeaponPos = mPlane.GetComponent<WeaponPos>();
        }
    }

    void Update()
    {

    }

    public void InitPlaneBag()
    {
        for (int i = 0; i < mPlaneType.BallisticsMaxNum; i++)
        {
        }

        for (int i2 = 0; i2 < mPlaneType.MissileMaxNum; i2++)
        {
        }

        for (int i3 = 0; i3 < mPlaneType.BallisticsMaxNum; i3++)
        {
        }
    }

    public void ChangeWeapons(GameObject _obj)
    {
        // The button name must be one character followed by the weapon id, e.g. "w12" gives 12;
        // anything else makes int.Parse throw.
        int WeaponId = int.Parse(_obj.name.Substring(1));

        DB_WeaponsType t = GoodsData.GetWeaponsTypeByIndex(WeaponId);

        mWeaponPos.ChangeType(t);
        
        // A Type outside 1 to 3 still changes the mounts but records no id before saving.
        switch (t.Type)
        {
                case 1:
                mBallisticId = t.Id;
                break;
            case 2:
                mLaserId = t.Id;
                break;
                case 3:
                mMissileId = t.Id;
                break;
        }
        
        SavePlayerData();

    }

    void SavePlayerData(){
    
        // Writes back the plane id read in Start, unchanged.
        PlayerPrefs.SetInt("PlaneType",id);
        PlayerPrefs.SetInt("mBallisticId",mBallisticId);
        PlayerPrefs.SetInt("mLaserId",mLaserId);
        PlayerPrefs.SetInt("mMissileId",mMissileId);
    
    }

}

public class BitMaskAttribute : PropertyAttribute
{
    public System.Type propType;
    public BitMaskAttribute(System.Type aType)
    {
        propType = aType;
    }
}
