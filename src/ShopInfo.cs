/*
 * One shop entry, as ShopManager parses it from a row of a tab-separated table.
 */
using UnityEngine;
public class ShopInfo
{
   public int id;
   public string ProductId;
   public string ProductName;
   public string ProductInstructions;
    public float Price;
    public int Coins;
}
