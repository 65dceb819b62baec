// Stand-in for the Unibill in-app billing plug-in: a purchase answers unpaid, so nothing is bought or restored.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum PurchaseType { Consumable, NonConsumable, Subscription }

public class PurchasableItem
{
    public string Id { get; private set; }
    public PurchaseType PurchaseType { get; private set; }

    /// <summary>
    /// Every item is NonConsumable here, while Unibill takes each item's type from its configured
    /// inventory.
    /// </summary>
    internal PurchasableItem(string id) { Id = id; PurchaseType = PurchaseType.NonConsumable; }
}

public static class Unibiller
{
    /// <summary>Only a test sets this: then a purchase is answered paid.</summary>
    public static bool answerPaidForTests;

    public static event System.Action onPurchaseComplete;
    public static event System.Action<bool> onTransactionsRestored;

    static readonly Dictionary<string, PurchasableItem> items = new Dictionary<string, PurchasableItem>();
    static readonly Dictionary<PurchasableItem, int> counts = new Dictionary<PurchasableItem, int>();

    public static bool Initialised { get; private set; }

    public static void Initialise()
    {
        Initialised = true;
        Debug.Log("[Unibill] initialised");
    }

    public static PurchasableItem GetPurchasableItemById(string id)
    {
        if (string.IsNullOrEmpty(id)) return null;
        PurchasableItem item;
        if (!items.TryGetValue(id, out item)) items[id] = item = new PurchasableItem(id);
        return item;
    }

    public static int GetPurchaseCount(PurchasableItem item)
    {
        int n;
        counts.TryGetValue(item, out n);
        return n;
    }

    public static void initiatePurchase(string id)
    {
        PurchasableItem item = GetPurchasableItemById(id);
        // Unibill hands the purchase to the platform store; here it succeeds only when
        // answerPaidForTests is set.
        if (item == null || !answerPaidForTests)
        {
            Debug.Log("[Unibill] the purchase of " + id + " was not paid");
            return;
        }
        counts[item] = GetPurchaseCount(item) + 1;
        Debug.Log("[Unibill] the purchase of " + id + " was paid");
        if (onPurchaseComplete != null) onPurchaseComplete();
    }

    public static void restoreTransactions()
    {
        bool found = counts.Keys.Any(i => i.PurchaseType == PurchaseType.NonConsumable);
        Debug.Log("[Unibill] restore transactions: " + (found ? "purchases found" : "nothing to restore"));
        if (onTransactionsRestored != null) onTransactionsRestored(found);
    }
}

/// <summary>The component of the "Unibill" prefab: initialises billing.</summary>
public class UnibillDemo : MonoBehaviour
{
    void Start() { Unibiller.Initialise(); }
}
