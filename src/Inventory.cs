/*
 * Keeps a fixed eight-slot inventory and draws a pausing crafting panel for it with Unity's
 * immediate-mode GUI. Start fills the list from ItemGen in a set order, and every other method
 * addresses slots by index: 0 to 4 are the materials, 5 the fire, 6 the bridge and 7 the sling
 * shot. Pressing C runs ToggleInv, which opens or closes the panel, freezes or resumes game time,
 * switches the camera's MouseClick component and records where the player stands. OnGUI then draws
 * one of four pages, picked by the fire, bridge and sling flags, where stock is spent on recipes
 * and crafted items are used. targetBridge is only cleared here, so it must be assigned from
 * outside this class before a bridge can be used.
 */
using System.Collections.Generic;
using UnityEngine;

public class Inventory : MonoBehaviour {

    /// <summary>
    /// True while the panel is open; the pages are drawn only then, and only ToggleInv changes it.
    /// </summary>
    public bool showInv;
    int _selectedIndex = 0;
    public Item selectedItem;

    /// <summary>
    /// Slot order is fixed by Start and OnGUI reads indices 0 to 7 directly, so the list must hold
    /// at least eight entries before the first OnGUI call.
    /// </summary>
    public List<Item> inv = new List<Item>();

    /// <summary>
    /// At most one of these three flags is set at a time, because every switch sets the other two
    /// to false; all false means the default page.
    /// </summary>
    public bool fire;
    public bool bridge;
    public bool sling;

    /// <summary>
    /// Player position snapshot with y fixed at 0.01; fires spawn here, not at the player's live
    /// position.
    /// </summary>
    public Vector3 playerPos;

    public GameObject plankMesh;
    public GameObject fireMesh;
    /// <summary>
    /// Background stretched behind each crafting page.
    /// </summary>
    public Texture2D grey;
    public GameObject targetBridge;

    void Start () {
        // List index equals slot, so inserting or reordering a line here shifts every index OnGUI
        // uses.
        inv.Add(ItemGen.CreateItem(0)); //Stick
        inv.Add(ItemGen.CreateItem(1)); //Vine
        inv.Add(ItemGen.CreateItem(2)); //rock
        inv.Add(ItemGen.CreateItem(3)); //log
        inv.Add(ItemGen.CreateItem(4)); //Grass
        inv.Add(ItemGen.CreateItem(100)); //Fire
        inv.Add(ItemGen.CreateItem(101)); //Bridge
        inv.Add(ItemGen.CreateItem(102)); //SlingShot

        //Sets counter to work from
        for (int i = 0; i < inv.Count; i++)
            inv[i].Amount = 0;

        // Loads the prefab named by the fire item's MeshName from the Prefab folder under
        // Resources; the fire Use button spawns copies of it. Reading inv[5] needs the Adds above
        // to have run first.
        fireMesh = Resources.Load("Prefab/" + inv[5].MeshName) as GameObject;

    }

    // Update is called once per frame
    void Update() {

        //CONTROLS
        if (Input.GetKeyDown(KeyCode.C))
        {
            // Update keeps running while timeScale is 0, so the same key also closes the paused
            // panel.
            ToggleInv();
            // Taken on both opening and closing; the fire Use button spawns at this snapshot.
            playerPos = new Vector3(this.transform.position.x, 0.01f, this.transform.position.z);
        }
    }

    /// <summary>
    /// Returns the new open state. Opening disables MouseClick on the object named Camera and sets
    /// timeScale to 0; closing reverses both and also clears the page flags, so the panel always
    /// reopens on the default page. An object named Camera with a MouseClick component must exist.
    /// </summary>
    public bool ToggleInv(){

        if (showInv)
        {
            showInv = false;
            GameObject.Find("Camera").GetComponent<MouseClick>().enabled = true;
            fire = false;
            bridge = false;
            sling = false;
            Time.timeScale = 1; //unfreezes game
            return false;
        }
        else
        {
            showInv = true;
            GameObject.Find("Camera").GetComponent<MouseClick>().enabled = false;
            Time.timeScale = 0; //freezes game
            return true;
        }
        
    }

    void OnGUI()
    {
        // The integer division happens before the float conversion, so the grid unit is truncated:
        // a 1366-pixel width gives 85, not 85.375. Every rect below is placed on this 16 by 9
        // grid.
        float rw = Screen.width / 16;
        float rh = Screen.height / 9;

        if (showInv)
        {
            // The page tests after this block are a separate if, so a button clicked here starts
            // drawing its page in the same pass.
            if (!fire && !bridge && !sling) //Are not opened, default page
            {
                //Fire button
                if (GUI.Button(new Rect(0.5f*rw, 5*rh, 0.75f*rw, 0.75f*rh), inv[5].Icon) == true)
                {
                    fire = true;
                    bridge = false;
                    sling = false;
                }

                //Bridge button
                if (GUI.Button(new Rect(0.5f*rw, 6*rh, 0.75f*rw, 0.75f*rh), inv[6].Icon) == true)
                {
                    fire = false;
                    bridge = true;
                    sling = false;
                }

                //slingshot button
                if(inv[7].Amount == 1)
                {
                    GUI.DrawTexture(new Rect(0.5f * rw, 7 * rh, 0.75f * rw, 0.75f * rh), inv[7].Icon);
                }
                else if (GUI.Button(new Rect(0.5f*rw, 7*rh, 0.75f*rw, 0.75f*rh), inv[7].Icon))
                {
                    fire = false;
                    bridge = false;
                    sling = true;
                }

            }
            if (fire && !bridge && !sling) //is fire button pressed
            {
                // Grey backdrop covering the page; the icons after it are drawn on top.
                GUI.DrawTexture(new Rect(0.5f*rw, 5 * rh, 4.75f * rw, 2.75f * rh), grey);

                //fire without use
                GUI.DrawTexture(new Rect(0.5f*rw, 5 * rh, 0.75f*rw, 0.75f*rh), inv[5].Icon);

                //use icon
                GUI.DrawTexture(new Rect(2.875f*rw, 5.25f * rh, 0.75f*rw, 0.75f*rh), inv[5].Icon);

                //material for fire
                GUI.DrawTexture(new Rect(1.78f*rw, 6.75f * rh, 0.75f * rw, 0.75f * rh), inv[0].Icon);
                GUI.DrawTexture(new Rect(2.875f * rw, 6.75f * rh, 0.75f * rw, 0.75f * rh), inv[2].Icon);
                GUI.DrawTexture(new Rect(3.92f * rw, 6.75f * rh, 0.75f * rw, 0.75f * rh), inv[4].Icon);

                // Recipe counts drawn over the icons: 3 sticks, 2 rocks and 1 grass, matching the
                // Create test below.
                GUI.Box(new Rect(1.78f*rw, 6.75f*rh, 0.75f*rw, 0.75f*rh), "3");
                GUI.Box(new Rect(2.875f * rw, 6.75f * rh, 0.75f * rw, 0.75f * rh), "2");
                GUI.Box(new Rect(3.92f * rw, 6.75f * rh, 0.75f * rw, 0.75f * rh), "1");

                //use fire
                if (inv[5].Amount > 0)
                {
                    // Use is offered only with stock; each click spawns one fire at playerPos and
                    // spends one.
                    if (GUI.Button(new Rect(3.92f * rw, 5.25f * rh, 1 * rw, 0.5f * rh), "Use"))
                    {
                        Instantiate(fireMesh, playerPos, Quaternion.identity);
                        inv[5].Amount--;
                        
                    }

                }


                // Create appears only when every cost is covered, so the subtractions cannot go
                // negative. Example: 4 sticks, 2 rocks and 1 grass become 1, 0 and 0, and fire
                // rises by 1.
                if (inv[0].Amount >= 3 && inv[2].Amount >= 2 && inv[4].Amount >= 1)
                {//if there are items availible and amounts pass the thresshold
                    if (GUI.Button(new Rect(3.92f*rw, 6*rh, 1*rw, 0.5f*rh), "Create"))
                    {
                        inv[0].Amount -= 3;
                        inv[2].Amount -= 2;
                        inv[4].Amount -= 1;

                        inv[5].Amount += 1;
                    }
                }

                //Bridge button
                if (GUI.Button(new Rect(0.5f * rw, 6 * rh, 0.75f * rw, 0.75f * rh), inv[6].Icon) == true)
                {
                    fire = false;
                    bridge = true;
                    sling = false;
                }

                //slingshot button
                if (inv[7].Amount == 1)
                {
                    GUI.DrawTexture(new Rect(0.5f * rw, 7 * rh, 0.75f * rw, 0.75f * rh), inv[7].Icon);
                }
                else if (GUI.Button(new Rect(0.5f * rw, 7 * rh, 0.75f * rw, 0.75f * rh), inv[7].Icon))
                {
                    fire = false;
                    bridge = false;
                    sling = true;
                }

            }

            /* -------------------------------BRIDGE--------------------------------*/
            else if (bridge && !fire && !sling) //is bridge pressed
            {
                GUI.DrawTexture(new Rect(0.5f * rw, 5 * rh, 4.75f * rw, 2.75f * rh), grey);

                 //use icon
                GUI.Box(new Rect(2.875f * rw, 5.25f * rh, 0.75f * rw, 0.75f * rh), inv[6].Icon);

                //material for bridge
                GUI.DrawTexture(new Rect(1.78f * rw, 6.75f * rh, 0.75f * rw, 0.75f * rh), inv[1].Icon);
                GUI.DrawTexture(new Rect(2.875f * rw, 6.75f * rh, 0.75f * rw, 0.75f * rh), inv[2].Icon);
                GUI.DrawTexture(new Rect(3.92f * rw, 6.75f * rh, 0.75f * rw, 0.75f * rh), inv[3].Icon);

                // Bridge recipe: 4 vines, 5 rocks and 2 logs, matching the Create test below.
                GUI.Box(new Rect(1.78f * rw, 6.75f * rh, 0.75f * rw, 0.75f * rh), "4");
                GUI.Box(new Rect(2.875f * rw, 6.75f * rh, 0.75f * rw, 0.75f * rh), "5");
                GUI.Box(new Rect(3.92f * rw, 6.75f * rh, 0.75f * rw, 0.75f * rh), "2");

                //use bridge
                if (inv[6].Amount > 0 && targetBridge != null)
                {
                    if (GUI.Button(new Rect(3.92f * rw, 5.25f * rh, 1 * rw, 0.5f * rh), "Use"))
                    {
                        targetBridge.GetComponent<Bridge>().bridge = true;
                        targetBridge = null;
                        inv[6].Amount--;
                    }

                }


                // Same pattern as fire: 4 vines, 6 rocks and 2 logs leave 0, 1 and 0 and add one
                // bridge.
                if (inv[1].Amount >= 4 && inv[2].Amount >= 5 && inv[3].Amount >= 2)
                {//if there are items availible and amounts pass the thresshold
                    if (GUI.Button(new Rect(3.92f * rw, 6 * rh, 1 * rw, 0.5f * rh), "Create"))
                    {
                        inv[1].Amount -= 4;
                        inv[2].Amount -= 5;
                        inv[3].Amount -= 2;

                        inv[6].Amount += 1;
                    }
                }

                //Fire button
                if (GUI.Button(new Rect(0.5f * rw, 5 * rh, 0.75f * rw, 0.75f * rh), inv[5].Icon) == true)
                {
                    fire = true;
                    bridge = false;
                    sling = false;
                }


                // A plain texture here, not a button, because this page is already showing.
                GUI.DrawTexture(new Rect(0.5f * rw, 6 * rh, 0.75f * rw, 0.75f * rh), inv[6].Icon);

                //slingshot button
                if (inv[7].Amount == 1)
                {
                    GUI.DrawTexture(new Rect(0.5f * rw, 7 * rh, 0.75f * rw, 0.75f * rh), inv[7].Icon);
                }
                else if (GUI.Button(new Rect(0.5f * rw, 7 * rh, 0.75f * rw, 0.75f * rh), inv[7].Icon))
                {
                    fire = false;
                    bridge = false;
                    sling = true;
                }

            }

            /* ----------------------------SLINGSHOT-------------------------------*/
            else if (sling && !fire && !bridge) //is sling pressed
            {
                GUI.DrawTexture(new Rect(0.5f * rw, 5 * rh, 4.75f * rw, 2.75f * rh), grey);

                //sling without use
                GUI.DrawTexture(new Rect(2.875f * rw, 5.25f * rh, 0.75f * rw, 0.75f * rh), inv[7].Icon);

                //material for sling
                GUI.DrawTexture(new Rect(1.78f * rw, 6.75f * rh, 0.75f * rw, 0.75f * rh), inv[0].Icon);
                GUI.DrawTexture(new Rect(2.875f * rw, 6.75f * rh, 0.75f * rw, 0.75f * rh), inv[1].Icon);
                GUI.DrawTexture(new Rect(3.92f * rw, 6.75f * rh, 0.75f * rw, 0.75f * rh), inv[2].Icon);

                // Sling recipe: 3 sticks, 2 vines and 1 rock.
                GUI.Box(new Rect(1.78f * rw, 6.75f * rh, 0.75f * rw, 0.75f * rh), "3");
                GUI.Box(new Rect(2.875f * rw, 6.75f * rh, 0.75f * rw, 0.75f * rh), "2");
                GUI.Box(new Rect(3.92f * rw, 6.75f * rh, 0.75f * rw, 0.75f * rh), "1");
 
                // With a sling owned, the page shows the Use button and the hint only while at
                // least one stick is in stock.
                if (inv[7].Amount > 0)
                {
                    if (inv[0].Amount >= 1)
                    {
                        //use slingshot: the shot is fired by a left click in the game
                        GUI.Button(new Rect(3.92f * rw, 5.25f * rh, 1 * rw, 0.5f * rh), "Use");

                        //Check sling is on
                        GUI.Box(new Rect(0.5f * rw, 4 * rh, 4.75f * rw, 0.75f * rh), "Left Click to Use in Game");
                    }

                }
                else if (inv[7].Amount <= 0)
                {
                    //Create Sling
                    if (inv[0].Amount >= 3 && inv[1].Amount >= 2 && inv[2].Amount >= 1)
                    {//if there are items availible and amounts pass the thresshold
                        // Create is reached only while none is owned, so this page brings the
                        // count to 1 at most, the value the slot-7 icon tests compare against.
                        if (GUI.Button(new Rect(3.92f * rw, 6 * rh, 1 * rw, 0.5f * rh), "Create"))
                        {
                            inv[0].Amount -= 3;
                            inv[1].Amount -= 2;
                            inv[2].Amount -= 1;
                            inv[7].Amount += 1;
                        }
                    }
                }

                //Fire button
                if (GUI.Button(new Rect(0.5f * rw, 5 * rh, 0.75f * rw, 0.75f * rh), inv[5].Icon) == true)
                {
                    fire = true;
                    bridge = false;
                    sling = false;
                }

                //Bridge button
                if (GUI.Button(new Rect(0.5f * rw, 6 * rh, 0.75f * rw, 0.75f * rh), inv[6].Icon) == true)
                {
                    fire = false;
                    bridge = true;
                    sling = false;
                }

                //Sling icon attention
                GUI.DrawTexture(new Rect(0.5f * rw, 7 * rh, 0.75f * rw, 0.75f * rh), inv[7].Icon);
            }

        }

        //Filled item place holder
        GUI.DrawTexture(new Rect(0.5f * rw, 8 * rh, 0.75f * rw, 0.75f * rh), inv[0].Icon);
        GUI.DrawTexture(new Rect(1.5f * rw, 8 * rh, 0.75f * rw, 0.75f * rh), inv[1].Icon);
        GUI.DrawTexture(new Rect(2.5f * rw, 8 * rh, 0.75f * rw, 0.75f * rh), inv[2].Icon);
        GUI.DrawTexture(new Rect(3.5f * rw, 8 * rh, 0.75f * rw, 0.75f * rh), inv[3].Icon);
        GUI.DrawTexture(new Rect(4.5f * rw, 8 * rh, 0.75f * rw, 0.75f * rh), inv[4].Icon);

        //Count
        GUI.Box(new Rect(0.5f * rw, 8 * rh, 0.75f * rw, 0.75f * rh), inv[0].Amount.ToString());
        // Each Box is drawn after its icon, so the count text sits on top of it.
        GUI.Box(new Rect(1.5f * rw, 8 * rh, 0.75f * rw, 0.75f * rh), inv[1].Amount.ToString());
        GUI.Box(new Rect(2.5f * rw, 8 * rh, 0.75f * rw, 0.75f * rh), inv[2].Amount.ToString());
        GUI.Box(new Rect(3.5f * rw, 8 * rh, 0.75f * rw, 0.75f * rh), inv[3].Amount.ToString());
        GUI.Box(new Rect(4.5f * rw, 8 * rh, 0.75f * rw, 0.75f * rh), inv[4].Amount.ToString());
    }
}
