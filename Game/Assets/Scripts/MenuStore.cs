/*
 * Holds simple price records for store items. MenuStore builds its list of coin packs in
 * StoreInit.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class StoreCoins
{
	
	public float mValue;
	public float mSale;
	public float mDollar;
	
	public StoreCoins(float aValue, float aSale, float aDollar)
	{
		mValue		= aValue;
		mSale 		= aSale;
		mDollar 	= aDollar;
	}
};


public class StoreGoodyBags
{
	
	public float mValue;
	public bool mFree;
	public float mSale;
	public float mDollar;
	
	
};

public class StoreBoost
{
	
	public float mValue;
	public bool mFree;
	public float mSale;
	public float mDollar;

	
};

public class MenuStore : MonoBehaviour 
{

	// store coins
	
	List<StoreCoins> StoreCoinsList;
	
			
	void StoreInit()
	{

		StoreCoinsList = new List<StoreCoins>();
		
		for(int i = 0; i < 10; i ++){
		// Coins fall by 6000 per pack, from 95000 down to 41000. The sale is 0, 5, 10 or 15,
		// because the integer Range excludes 4. Every pack costs 0.99.
		StoreCoinsList.Add(new StoreCoins( 95000-i*6000, 5*UnityEngine.Random.Range(0,4), .99f));
		}
	}
	
	void Start () 
	{
		
	}
			
	void Update () 
	{
		
	}
}
