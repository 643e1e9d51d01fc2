using UnityEngine;

/// <summary>
/// Weapon picker for the plane the hangar shows (mPlane, PlayerPrefs "PlaneType"): a pick is saved
/// for that plane through WeaponData, whose per-plane keys the battle reads.
/// </summary>
public class WeaponUI : MonoBehaviour {

    private DB_PlaneType mPlaneType;

    public Transform mWeaponParent;
    

    public Transform mPlane;

    public WeaponPos mWeaponPos;
    
    public UIGrid mGrid;

    private int id;

    void Start()
    {
        id = PlayerPrefs.GetInt("PlaneType",1);
            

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

        for (int i = 0; i < mPlaneType.MissileMaxNum; i++)
        {
        }

        for (int i = 0; i < mPlaneType.BallisticsMaxNum; i++)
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
        
        // A Type outside 1 to 3 still changes the mounts but saves nothing; the other slots keep
        // their weapons.
        switch (t.Type)
        {
                case 1:
                WeaponData.SaveCurrentPlaneBallisticWeapons(t.Id);
                break;
            case 2:
                WeaponData.SaveCurrentPlaneLaserWeapons(t.Id);
                break;
                case 3:
                WeaponData.SaveCurrentPlaneMissileWeapons(t.Id);
                break;
        }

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
