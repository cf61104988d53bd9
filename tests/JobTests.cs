using NUnit.Framework;
using UnityEngine;

public class JobTests
{
    [SetUp]
    public void Clean()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
    }

    [Test]
    public void MoneyBagFallingOntoThePlayerAddsFiveAndGoes()
    {
        var player = new GameObject("Player", typeof(PlayerScript), typeof(Collider2D)).GetComponent<PlayerScript>();
        player.transform.position = new Vector3(0f, -4f, 0f);
        var bag = new GameObject("MoneyBag", typeof(MoneyPickup), typeof(Drop), typeof(Collider2D));
        bag.transform.position = new Vector3(0f, -1f, 0f);

        for (int frame = 0; frame < 100; frame++)
            Engine.Frame();

        Assert.That(player.GetScore(), Is.EqualTo(5));
        Assert.That(bag == null, Is.True);
    }
}
