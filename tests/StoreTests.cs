using CompleteProject;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StoreTests
{
    [Fact]
    public void TheStoreAnswersUnpaid()
    {
        PlayerPrefs.DeleteAll();
        GameObject iap = new GameObject("IAP");
        Purchaser purchaser = iap.AddComponent<Purchaser>();
        Engine.Step();
        purchaser.BuyNonConsumable();
        Assert.Equal(0, PlayerPrefs.GetInt("InAppDone"));
    }
}
