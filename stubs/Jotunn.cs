// Small working replacement for the Jotunn library.
using Jotunn.Entities;
using UnityEngine;

namespace Jotunn
{
    public class Main
    {
        public const string ModGuid = "com.jotunn.jotunn";
    }
}

namespace Jotunn.Configs
{
    public record RequirementConfig(string Item, int Amount, int AmountPerLevel, bool Recover);

    public class ItemConfig
    {
        public string Name, Description, CraftingStation;
        public List<RequirementConfig> Requirements = new();

        public void AddRequirement(RequirementConfig requirement) => Requirements.Add(requirement);
    }
}

namespace Jotunn.Entities
{
    public class CustomLocalization;

    public class CustomItem
    {
        public ItemDrop ItemDrop;
        public Configs.ItemConfig Recipe;

        public CustomItem(string name, string basePrefabName, Configs.ItemConfig itemConfig)
        {
            var prefab = GameObject.Instantiate(Managers.PrefabManager.Instance.GetPrefab(basePrefabName));
            prefab.name = name;
            ItemDrop = prefab.GetComponent<ItemDrop>();
            var shared = ItemDrop.m_itemData.m_shared;
            shared.m_name = itemConfig.Name;
            shared.m_description = itemConfig.Description;
            Recipe = itemConfig;
        }
    }
}

namespace Jotunn.Managers
{
    public class PrefabManager
    {
        public static PrefabManager Instance = new();
        /// <summary>
        /// A plain static field here, so any caller can invoke or overwrite it, while Jotunn
        /// declares it as an event that only its own code can raise.
        /// </summary>
        public static Action OnVanillaPrefabsAvailable;

        public GameObject GetPrefab(string name) => ZNetScene.m_prefabs.Find(prefab => prefab.name == name);
    }

    public class ItemManager
    {
        public static ItemManager Instance = new();
        public List<CustomItem> Items = new();

        public void AddItem(CustomItem item)
        {
            Items.Add(item);
            ZNetScene.m_prefabs.Add(item.ItemDrop.gameObject);
        }
    }

    public class LocalizationManager
    {
        public static LocalizationManager Instance = new();

        public CustomLocalization GetLocalization() => new();
    }
}
