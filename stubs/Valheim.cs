// Stand-in for Valheim's own classes.
using UnityEngine;

public class Player : MonoBehaviour
{
    public static Player m_localPlayer;

    /// <summary>
    /// Only lowers the stack here, while Valheim's version also applies food or effects.
    /// </summary>
    public void ConsumeItem(ItemDrop.ItemData item) => item.m_stack--;
}

public class ItemDrop : MonoBehaviour
{
    public ItemData m_itemData = new();

    public class ItemData
    {
        public SharedData m_shared = new();
        public int m_stack = 1;

        public enum ItemType
        {
            Consumable = 2
        }

        public class SharedData
        {
            public string m_name, m_description;
            public ItemType m_itemType;
            public float m_food;
        }
    }
}

public class ZNetScene
{
    public static List<GameObject> m_prefabs = new();
}
