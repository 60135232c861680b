using BepInEx;
using HarmonyLib;
using Jotunn.Configs;
using Jotunn.Entities;
using Jotunn.Managers;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace BossSpawnEggs
{
    /// When the "consume item" function on the player triggers, detect if the item is one of my eggs, and if so, spawn
    /// the appropriate boss and consume the item (and egg, even if the boss isn't defeated)
    [HarmonyLib.HarmonyPatch(typeof(Player), "ConsumeItem")]
    class ConsumePatch
    {
        /// <summary>
        /// Always returns true, so the game's own ConsumeItem still runs and removes the egg
        /// whether or not a boss spawned.
        /// </summary>
        static bool Prefix(ItemDrop.ItemData item)
        {
            var itemName = item.m_shared.m_name;
            if (string.IsNullOrEmpty(itemName)) return true; // no name, let another mod handle it

            // look up the boss based on the name of the egg
            GameObject bossPrefab = null;
            {
                // Keys must equal the item names built in AddEggRecipes (boss + " Egg"); values
                // are the game's boss prefab names, which can differ from the display name, e.g.
                // "Moder" spawns "Dragon".
                Dictionary<string, string> eggToBossMap = new Dictionary<string, string>
                {
                    { "Eikthyr Egg", "Eikthyr" }, // prefab names for bosses
                    { "TheElder Egg", "gd_king" },
                    { "Bonemass Egg", "Bonemass" },
                    { "Moder Egg", "Dragon" },
                    { "Yagluth Egg", "GoblinKing" }
                };

                // if the item being consumed (probably) isn't one of mine, let another mod handle it
                if (!eggToBossMap.ContainsKey(itemName))
                {
                    return true;
                }

                var prefabName = eggToBossMap[itemName];
                if (prefabName != null)
                {
                    // find the boss prefab and spawn it near the player
                    bossPrefab = PrefabManager.Instance.GetPrefab(prefabName);
                    // If the prefab lookup fails, nothing spawns but the egg is still consumed.
                    if (bossPrefab != null)
                    {
                        // Spawns 2 units ahead of the local player and 1 unit up, e.g. a player at
                        // (0,0,0) facing +z gets the boss at (0,1,2).
                        Object.Instantiate(bossPrefab, Player.m_localPlayer.transform.position + Player.m_localPlayer.transform.forward * 2 + Vector3.up, Quaternion.identity);
                    }
                    
                }
            }

            return true; // carry on - clear the item
        }
    }

    [BepInDependency(Jotunn.Main.ModGuid, BepInDependency.DependencyFlags.HardDependency)]
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    internal class BossSpawnEggs : BaseUnityPlugin
    {
        /// <summary>
        /// Also used as the Harmony instance id.
        /// </summary>
        public const string PluginGUID = "com.ralrivex.BossSpawnEggs";
        public const string PluginName = "BossSpawnEggs";
        public const string PluginVersion = "0.0.1";

        private void Awake()
        {
            // once recipes are available, add new items
            PrefabManager.OnVanillaPrefabsAvailable += AddEggRecipes;

            // make sure we get notified once an item is consumed by the player
            harmony.PatchAll(Assembly.GetExecutingAssembly());
        }

        // Assets
        public static CustomLocalization Localization = LocalizationManager.Instance.GetLocalization();
        // Harmony
        private Harmony harmony = new Harmony(PluginGUID);

        // mapping boss name to requirements needed to craft their egg.
        private void AddEggRecipes()
        {
            Dictionary<string, RequirementConfig[]> bossToRecipeMap = new Dictionary<string, RequirementConfig[]>();
            // Arguments are item, amount, amount per level and recover, e.g. two TrophyDeer with
            // no upgrade cost.
            bossToRecipeMap.Add("Eikthyr", new RequirementConfig[] { new RequirementConfig("TrophyDeer", 2, 0, false) });
            bossToRecipeMap.Add("TheElder", new RequirementConfig[] { new RequirementConfig("AncientSeed", 3, 0, false) });
            bossToRecipeMap.Add("Bonemass", new RequirementConfig[] { new RequirementConfig("WitheredBone", 10, 0, false) });
            bossToRecipeMap.Add("Moder", new RequirementConfig[] { new RequirementConfig("DragonEgg", 3, 0, false) });
            bossToRecipeMap.Add("Yagluth", new RequirementConfig[] { new RequirementConfig("GoblinTotem", 5, 0, false) });

            // for each boss above, build their item using its recipe data.
            foreach (var entry in bossToRecipeMap)
            {
                var boss = entry.Key;
                var recipe = entry.Value;
                Logger.LogInfo("BossSpawnEggs - Adding " + boss + " Summoning Egg");
                ItemConfig eggItemConfig = new ItemConfig();
                // This display name is what ConsumePatch looks up, so changing it breaks
                // summoning.
                eggItemConfig.Name = boss + " Egg";
                eggItemConfig.Description = "Summon " + boss + " on use";
                eggItemConfig.CraftingStation = "piece_workbench";
                // Add all the requirements to the recipe
                foreach (var requirement in recipe)
                {
                    eggItemConfig.AddRequirement(requirement);
                }
                // The prefab name has no space, e.g. "BonemassEgg", unlike the display name; it is
                // cloned from ChickenEgg.
                var egg = new CustomItem(boss + "Egg", "ChickenEgg", eggItemConfig);
                egg.ItemDrop.m_itemData.m_shared.m_itemType = ItemDrop.ItemData.ItemType.Consumable;
                egg.ItemDrop.m_itemData.m_shared.m_food = 0;
                ItemManager.Instance.AddItem(egg);
            }

            // Register only once.
            PrefabManager.OnVanillaPrefabsAvailable -= AddEggRecipes;
        }
    }
}
