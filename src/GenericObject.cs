/*
 * Describes a product the player makes and sells: model, material, accessories with their
 * positions, amounts of the two consumables, cost, price with its level, currency and sale state.
 * The constructor sets empty or zero values, RON as the currency and an unset price level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Serializable]
public class Thing
{
    public Thing()
	{
		Model= string.Empty;
		Material= string.Empty;
	    accessories = new List<Accesoriu>();
	    nrConsumabil1 = 0;
	    nrConsumabil2 = 0;
	    nrAccesorii = 0;
        priceLevel = GameConfig.PriceLevel.NOT_SET;
	    price = 0;
        cost = 0;
        isRON = true;
        isSold = false;
    }

    public string Model { get; set; }
    public string Material { get; set; }
    public List<Accesoriu> accessories;
    /// <summary>
    /// Recreates the list if the public field was set to null.
    /// </summary>
    public List<Accesoriu> Accessories
    {
        get
        {
            if (accessories == null)
            {
                accessories = new List<Accesoriu>();
            }
            return accessories;
        }
    }

	public int nrConsumabil1;
	public int nrConsumabil2;
	public int nrAccesorii;
    public decimal cost;
    public decimal price;
    public GameConfig.PriceLevel priceLevel;
    public bool isRON;

    public bool isSold;
    /// <summary>
    /// SellProducts measures the waiting time from this; the constructor leaves it unset.
    /// </summary>
    public DateTime creationDate;
    public DateTime soldDate;

    public override string ToString()
    {
        return string.Format("[Model:{0}],[Material:{1}],[nrConsumabil1:{2}],[nrConsumabil2:{3}],[nrAccesorii:{4}],[price:{5}],[cost:{6}],[isRON:{7}],[isSold:{8}]", this.Model, this.Material, this.nrConsumabil1, this.nrConsumabil2, this.nrAccesorii, this.price, this.cost, this.isRON, this.isSold);
    }
}

[Serializable]
public class Accesoriu
{
    public string Name;
    public float PositionX;
    public float PositionY;
}
