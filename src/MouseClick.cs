using UnityEngine;

/// <summary>
/// Sits on the Camera and fires the slingshot on a left click in the game. Inventory disables it
/// while the panel is open.
/// </summary>
public class MouseClick : MonoBehaviour
{
    public GameObject mark;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Inventory inventory = GameObject.Find("Player").GetComponent<Inventory>();
            // The same conditions under which the slingshot page says "Left Click to Use in Game".
            if (inventory.inv[7].Amount > 0 && inventory.inv[0].Amount >= 1)
            {
                RaycastHit hit;
                if (Physics.Raycast(GetComponent<Camera>().ScreenPointToRay(Input.mousePosition), out hit))
                {
                    inventory.inv[0].Amount--;
                    // The stick lands as a Mark, which draws enemies within 15 units; only the last
                    // shot's Mark stays.
                    Destroy(mark);
                    mark = Instantiate(Resources.Load("Prefab/" + inventory.inv[0].MeshName) as GameObject, hit.point, Quaternion.identity);
                    mark.tag = "Mark";
                }
            }
        }
    }
}
