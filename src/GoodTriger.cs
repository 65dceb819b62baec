using System;
using UnityEngine;

/// <summary>
/// Trigger on the truck bed: counts the listed goods inside and posts "GoodChange" as they leave
/// or come back.
/// </summary>
public class GoodTriger : MonoBehaviour
{
    public int totleGoods;
    public GameObject[] goods = new GameObject[0];

    void Start()
    {
        totleGoods = goods.Length;
    }

    void OnTriggerEnter(Collider other)
    {
        Change(other, 1);
    }

    void OnTriggerExit(Collider other)
    {
        Change(other, -1);
    }

    void Change(Collider other, int count)
    {
        if (Array.IndexOf(goods, other.gameObject) < 0)
        {
            return;
        }
        totleGoods = Mathf.Clamp(totleGoods + count, 0, goods.Length);
        NotificationCenter.DefaultCenter.PostNotification(this, "GoodChange");
    }
}
