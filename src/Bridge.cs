using UnityEngine;

/// <summary>
/// A gap that a bridge from the inventory can cross. While it is not built, it offers itself as
/// the Player's target when the Player is within 2 units; Inventory sets bridge once one is used.
/// </summary>
public class Bridge : MonoBehaviour
{
    public bool bridge;
    public GameObject bridgeMesh;

    Transform player;
    Inventory inventory;

    void Start()
    {
        player = GameObject.Find("Player").transform;
        inventory = player.GetComponent<Inventory>();
    }

    void Update()
    {
        if (bridge)
        {
            // Builds the bridge over this gap, once.
            if (bridgeMesh == null)
            {
                bridgeMesh = Instantiate(Resources.Load("Prefab/Bridge") as GameObject, transform.position, Quaternion.identity);
            }
        }
        else if (Vector3.Distance(player.position, transform.position) <= 2)
        {
            inventory.targetBridge = gameObject;
        }
        else if (inventory.targetBridge == gameObject)
        {
            inventory.targetBridge = null;
        }
    }
}
