/*
 * Runs the BossSpawnEggs plug-in in the stub world: Host.Start loads it, the registered items are
 * printed, each command-line name is eaten by the local player, and spawned objects are listed
 * last.
 */
using System.Reflection;
using Jotunn.Managers;
using UnityEngine;

Host.Start();
ItemManager.Instance.Items.ForEach(item => Console.WriteLine(Host.Describe(item)));
foreach (var name in args)
{
    var item = PrefabManager.Instance.GetPrefab(name).GetComponent<ItemDrop>().m_itemData;
    Player.m_localPlayer.ConsumeItem(item);
    // ConsumeItem lowers the prefab's own ItemData, so a repeated name keeps counting down.
    Console.WriteLine($"{name}: {item.m_stack} left");
}
Array.ForEach(GameObject.FindObjectsOfType<GameObject>(), boss => Console.WriteLine($"{boss.name} at {boss.transform.position}"));

public static class Host
{
    // the parts of BepInEx, Valheim and Jotunn
    public static void Start()
    {
        // Add calls the plug-in's Awake at once, before the prefab list below is filled, so the
        // prefabs reach it only through the callback invoked last.
        new GameObject { name = "BepInEx" }.AddComponent(Assembly.Load("BossSpawnEggs").GetTypes().First(type => type.IsDefined(typeof(BepInEx.BepInPlugin))));
        ZNetScene.m_prefabs = new[] { "ChickenEgg", "Eikthyr", "gd_king", "Bonemass", "Dragon", "GoblinKing" }.Select(name => new GameObject { name = name }).ToList();
        ZNetScene.m_prefabs[0].AddComponent(typeof(ItemDrop));
        Player.m_localPlayer = (Player)new GameObject { name = "Player" }.AddComponent(typeof(Player));
        PrefabManager.OnVanillaPrefabsAvailable();
    }

    public static string Describe(Jotunn.Entities.CustomItem item)
    {
        var shared = item.ItemDrop.m_itemData.m_shared;
        // Gives, for example, "EikthyrEgg: Eikthyr Egg, Summon Eikthyr on use, Consumable, food 0,
        // piece_workbench, 2 TrophyDeer".
        return $"{item.ItemDrop.gameObject.name}: {shared.m_name}, {shared.m_description}, {shared.m_itemType}, food {shared.m_food}, {item.Recipe.CraftingStation}, "
            + string.Join(", ", item.Recipe.Requirements.Select(requirement => requirement.Amount + " " + requirement.Item));
    }
}
