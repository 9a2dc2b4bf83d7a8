/*
 * Plain data holder for one inventory entry: id, display name, stack count, icon texture and the
 * name of a prefab under Resources. Its properties read and write the backing fields directly with
 * no checks, so Amount can go negative and Name can be null.
 */
using UnityEngine;

public class Item{

    /*get, you can read from the variable
       set, you can write to the variable*/
    string _name;
    int _iD;
    int _amount;
    Texture2D _icon;
    string _mesh;

    /// <summary>
    /// Sets placeholder values only; Amount and Icon keep their defaults of 0 and null.
    /// </summary>
    public void Init()
    {
        this._iD = 0;
        this._name = "UnKnown";
        this._mesh = "Mesh Name";
    }

    public void Init(int iD, string name)
    {
        this._iD = iD;
        this._name = name;
    }

    public string Name
    {
        get
        {
            return this._name;
        }
        set
        {
            this._name = value;
        }
    }

    public int ID
    {
        get
        {
            return this._iD;
        }
        set
        {
            this._iD = value;
        }
    }

    public int Amount
    {
        get
        {
            return this._amount;
        }
        set
        {
            this._amount = value;
        }
    }

    public Texture2D Icon
    {
        get
        {
            return this._icon;
        }
        set
        {
            this._icon = value;
        }
    }

    public string MeshName
    {
        get
        {
            return this._mesh;
        }
        set
        {
            this._mesh = value;
        }
    }
}
