using UnityEngine;

public static class ItemGen  {

    /// <summary>
    /// Builds an item from a fixed id table. Ids 0 to 4 are materials that start at 1. Ids 100 to
    /// 102 are crafted items that start at 0. Any other id falls back to a rock with id 2.
    /// </summary>
    public static Item CreateItem(int ItemID)
    {
        Item item = new Item();
        //Add ID Name, Icon, etc.
        string name = string.Empty;
        int amount = 0;
        string icon = string.Empty;
        string meshName = string.Empty;

        switch (ItemID)
        {
            case 0:
                name = "Sticks";
                amount = 1;
                icon = "Stick";
                meshName = "Stick";
                break;
            case 1:
                name = "Vines";
                amount = 1;
                icon = "Vine";
                meshName = "Vine";
                break;
            case 2:
                name = "Rocks";
                amount = 1;
                icon = "Rock";
                meshName = "Rock";
                break;
            case 3:
                name = "Logs";
                amount = 1;
                icon = "Log";
                meshName = "Log";
                break;
            case 4:
                name = "Grass";
                amount = 1;
                icon = "Grass";
                meshName = "Grass";
                break;
            case 100: //Fire
                name = "Fire";
                icon = "Fire";
                meshName = "Fire";
                break;
            case 101: //Bridge
                name = "Bridge";
                icon = "Bridge";
                meshName = "Bridge";
                break;
            case 102: //SlingShot
                name = "Sling Shot";
                icon = "Slingshot";
                meshName = "Slingshot";
                break;
            default:
                ItemID = 2;
                name = "Rocks";
                amount = 1;
                icon = "Rock";
                meshName = "Rock";
                break;
        }

        item.Name = name;
        item.ID = ItemID;
        item.Amount = amount;
        // Loads the icon from Resources/Icons. A missing texture leaves Icon null rather than
        // throwing.
        item.Icon = Resources.Load("Icons/"+icon) as Texture2D;
        item.MeshName = meshName;

        return item;
    }
	
}
