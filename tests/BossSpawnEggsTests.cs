/*
 * Tests the plug-in against the stubs; the static constructor runs Host.Start once, so all tests
 * share its registry and scene, which is why later checks use the last spawned object or a
 * before-and-after count.
 */
using Jotunn.Managers;
using UnityEngine;
using Xunit;

public class BossSpawnEggsTests
{
    static BossSpawnEggsTests() => Host.Start();

    [Fact]
    public void AddsFiveEggsOnce()
    {
        // Fires the callback a second time, and the expected list still holds five items, so the
        // handler must not register twice.
        PrefabManager.OnVanillaPrefabsAvailable?.Invoke();
        // Each entry splits at its first space into boss name and recipe text, e.g. ["Moder", "3
        // DragonEgg"].
        var eggs = "Eikthyr 2 TrophyDeer,TheElder 3 AncientSeed,Bonemass 10 WitheredBone,Moder 3 DragonEgg,Yagluth 5 GoblinTotem".Split(',').Select(egg => egg.Split(' ', 2));
        Assert.Equal(eggs.Select(egg => $"{egg[0]}Egg: {egg[0]} Egg, Summon {egg[0]} on use, Consumable, food 0, piece_workbench, {egg[1]}"), ItemManager.Instance.Items.Select(Host.Describe));
    }

    [Fact]
    public void EatingAnEggSpawnsItsBoss()
    {
        var egg = PrefabManager.Instance.GetPrefab("TheElderEgg").GetComponent<ItemDrop>().m_itemData;
        Player.m_localPlayer.ConsumeItem(egg);
        var boss = GameObject.FindObjectsOfType<GameObject>().Last();
        Assert.Equal(("gd_king(Clone)", new Vector3(0, 1, 2), 0), (boss.name, boss.transform.position, egg.m_stack));
    }

    [Theory]
    [InlineData("$item_chicken_egg")]
    [InlineData(null)]
    public void OtherItemsAreOnlyUsedUp(string name)
    {
        var item = new ItemDrop.ItemData { m_shared = { m_name = name } };
        var spawned = GameObject.FindObjectsOfType<GameObject>().Length;
        Player.m_localPlayer.ConsumeItem(item);
        Assert.Equal((spawned, 0), (GameObject.FindObjectsOfType<GameObject>().Length, item.m_stack));
    }
}
