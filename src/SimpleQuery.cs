using UnityEngine;
using SimpleSQL;

/// <summary>
/// Holds the SimpleSQLManager; DatabaseManager gets it from the "DBManager" object's SimpleQuery
/// component.
/// </summary>
public class SimpleQuery : MonoBehaviour
{
    // There should only ever be one instance of SimpleSQLManager created during runtime.
    // You can reference that manager by assigning its value to an instance variable in a
    // MonoBehavior script (which you are likely already using within your own project).
    public SimpleSQLManager dbManager;

    // Use this for initialization
    void Start()
    {
    }
}
