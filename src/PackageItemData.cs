/*
 * View of one inventory slot addressed by PackageType and index. Apart from those two keys and the
 * three row fields at the end, every property forwards to a matching Datapool.me getter or setter.
 * Reads therefore reflect current stored state, and writes go straight to storage. Set PackageType
 * and index before touching anything else; changing either points the object at a different slot
 * rather than moving the item. Five attribute type/value pairs are reachable by number through
 * GetAttrType/GetAttr or through the fixed AttrTypeN/AttrN properties.
 */
using UnityEngine;
using EasyExcelGenerated;


public class PackageItemData {
    /// <summary>
    /// Only the slot index carries the serialization attribute; packageType does not.
    /// </summary>
    [SerializeField()]
    private int _index;
    public int index {
        get {
            return _index;
        }
        set {
            _index = value;
        }
    }

    private E_PackageType packageType;
    public E_PackageType PackageType {
        get {
            return packageType;
        }
        set {
            packageType = value;
        }
    }

    public bool Has {
        get {
            return Datapool.me.GetPackageItemHas (packageType, index);
        }
        set {
            Datapool.me.SetPackageItemHas(packageType,index,value);
        }
    }

    public string GUID {
        get {
            return Datapool.me.GetPackageItemGUID (packageType, index);
        }
        set {
            Datapool.me.SetPackageItemGUID(packageType,index,value);
        }
    }

    public int TypeId {
        get {
            return Datapool.me.GetPackageItemStaticID (packageType, index);
        }
        set {
            Datapool.me.SetPackageItemStaticID(packageType, index, value);
        }
    }

	public bool Locked {
		get {
			return Datapool.me.GetPackageItemLocked (packageType, index);
		}
		set {
			Datapool.me.SetPackageItemLocked (packageType, index, value);
		}
	}

	public bool Equiped {
		get {
			return Datapool.me.GetPackageItemEquip (packageType, index);
		}
		set {
			Datapool.me.SetPackageItemEquip (packageType, index, value);
		}
	}

	/// <summary>
	/// AttrIndex is the same number the AttrTypeN/AttrN properties pass, 1 to 5.
	/// </summary>
	public int GetAttrType(int AttrIndex) {
		return Datapool.me.GetPackageItemAttributeType (packageType, index, AttrIndex);
	}

	public void SetAttrType(int AttrIndex,int value) {
		Datapool.me.SetPackageItemAttributeType (packageType, index, AttrIndex, value);
	}

	public float GetAttr(int AttrIndex) {
		return Datapool.me.GetPackageItemAttributeNumber (packageType, index, AttrIndex);
	}

	/// <summary>
	/// Takes an int, so only whole numbers can be written this way; Attr1 to Attr5 accept float
	/// values.
	/// </summary>
	public void SetAttr(int AttrIndex,int value) {
		Datapool.me.SetPackageItemAttributeNumber (packageType, index, AttrIndex, value);
	}

    public int AttrType1 {
		get {
			return Datapool.me.GetPackageItemAttributeType (packageType, index, 1);
		}
		set {
			Datapool.me.SetPackageItemAttributeType (packageType, index, 1, value);
		}
	}

	public float Attr1 {
		get {
			return Datapool.me.GetPackageItemAttributeNumber (packageType, index, 1);
		}
		set {
			Datapool.me.SetPackageItemAttributeNumber (packageType, index, 1, value);
		}
	}

    public int AttrType2 {
		get {
			return Datapool.me.GetPackageItemAttributeType (packageType, index, 2);
		}
		set {
			Datapool.me.SetPackageItemAttributeType (packageType, index, 2, value);
		}
	}

	public float Attr2 {
		get {
			return Datapool.me.GetPackageItemAttributeNumber (packageType, index, 2);
		}
		set {
			Datapool.me.SetPackageItemAttributeNumber (packageType, index, 2, value);
		}
	}

	public int AttrType3 {
		get {
			return Datapool.me.GetPackageItemAttributeType (packageType, index, 3);
		}
		set {
			Datapool.me.SetPackageItemAttributeType (packageType, index, 3, value);
		}
	}

	public float Attr3 {
		get {
			return Datapool.me.GetPackageItemAttributeNumber (packageType, index, 3);
		}
		set {
			Datapool.me.SetPackageItemAttributeNumber (packageType, index, 3, value);
		}
	}

	public int AttrType4 {
		get {
			return Datapool.me.GetPackageItemAttributeType (packageType, index, 4);
		}
		set {
			Datapool.me.SetPackageItemAttributeType (packageType, index, 4, value);
		}
	}

	public float Attr4 {
		get {
			return Datapool.me.GetPackageItemAttributeNumber (packageType, index, 4);
		}
		set {
			Datapool.me.SetPackageItemAttributeNumber (packageType, index, 4, value);
		}
	}

	public int AttrType5 {
		get {
			return Datapool.me.GetPackageItemAttributeType (packageType, index, 5);
		}
		set {
			Datapool.me.SetPackageItemAttributeType (packageType, index, 5, value);
		}
	}

	public float Attr5 {
		get {
			return Datapool.me.GetPackageItemAttributeNumber (packageType, index, 5);
		}
		set {
			Datapool.me.SetPackageItemAttributeNumber (packageType, index, 5, value);
		}
	}


	public int Count {
        get {
            return Datapool.me.GetPackageItemNumber (packageType, index);
        }
        set {
            Datapool.me.SetPackageItemNumber (packageType, index, value);
        }
    }

	public bool IsNew {
		get {
			return Datapool.me.GetPackageItemNew (packageType, index);
		}
		set {
			Datapool.me.SetPackageItemNew (packageType, index, value);
		}
	}

	/// <summary>
	/// Plain fields, not routed through Datapool, so they hold only what the owner assigns to this
	/// object.
	/// </summary>
	public EasyExcelGenerated.Stone store;
	public Part part;
	public equipment equipment;
}
