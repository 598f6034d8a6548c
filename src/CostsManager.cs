/*
 * Keeps the vehicle catalogue in three parallel arrays and stores cash, remaining video counts and
 * unlocked names in PlayerPrefs. Lookups map a name to its index in CarNames and read the matching
 * cost or stored count, returning -1 for unknown names. Unlocks live in a 50-slot string array,
 * where each new name fills the first free slot. The first vehicle counts as unlocked without
 * being stored, and AddCash notifies _CoinHastoUpdate listeners after saving.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CostsManager : MonoBehaviour 
{
	/// <summary>
	/// Each index in CarNames lines up with CarCosts and VideoCounts, so all three arrays must keep
	/// the same order and length.
	/// </summary>
	private static string[] CarNames = { "WheelChair", "DustBin", "BathTub", "DashingCar", "GoKarting", "GrillBody", "JCB", "KidKart", "MarketTrolly", "MonsterSkateBoard", "OfficeChair", "RodeBody", "RoundChair", "ShopTrolly", "SkateBoard", "Stretcher", "Sofa", "Toilet", "TrashBoxLarge", "TrashCart", "WoodenBody" ,"Train"};
	private static int[] CarCosts = {0, 2500,5000,10000,25000,30000,40000,50000,100000,200000,300000,400000,500000,600000,700000,800000,900000,1000000,1200000, 1400000,1600000,1800000};
	private static int[] VideoCounts = {0,3,5,8,12,15,20,25,30,32,40,42,45,50,52,59,60,62,65,68,70,72}; 
	public delegate void CoinHastoUpdate();

	public static event CoinHastoUpdate _CoinHastoUpdate;
	public static int GetVehiclesCost(string VehName)
	{
		int cost =-1;
		foreach(string vehicleName in CarNames)
		{
			if(VehName == vehicleName)
			{
				// Example: DustBin is index 1, so its cost is 2500.
				cost = CarCosts[System.Array.IndexOf(CarNames,vehicleName)];
				break;
			}
		}
		return cost;
	}

    public static void UnlockBunchVehSix()
    {
        // Indices 5, 7, 8, 14, 16 and 18 are GrillBody, KidKart, MarketTrolly, SkateBoard, Sofa
        // and TrashBoxLarge.
        UnLockVehicle(CarNames[5]);
        UnLockVehicle(CarNames[7]);
        UnLockVehicle(CarNames[8]);
        UnLockVehicle(CarNames[14]);
        UnLockVehicle(CarNames[16]);
        UnLockVehicle(CarNames[18]);
    }

    public static int GetAvaliableCash(){

		return PlayerPrefs.GetInt("ImpossibleWheelsAvaliableCash",0);
	
	}


	public static void AddCash(int TempCash)
	{

		int AvaliableCash = GetAvaliableCash();
		AvaliableCash += TempCash;
		PlayerPrefs.SetInt("ImpossibleWheelsAvaliableCash",AvaliableCash);
        if (_CoinHastoUpdate != null)
        {
            _CoinHastoUpdate();
        }
   
    }
	
	public static void DeductCash(int AmountToDeduct)
	{
		
		int AvaliableCash = GetAvaliableCash();
		// When the balance is below the amount, it is saved unchanged, and unlike AddCash no
		// update event is raised.
		if(AvaliableCash >= AmountToDeduct)
		{
			AvaliableCash -= AmountToDeduct;
		}
	
		PlayerPrefs.SetInt("ImpossibleWheelsAvaliableCash",AvaliableCash);
	
	}

	public static int GetVideoCount(string VehName)
	{
		int videoCount = -1;
		// The first call seeds the stored counts from VideoCounts, and later decrements persist,
		// so BathTub reads 5 until DecVideoCount lowers it.
		if(!PlayerPrefs.HasKey("VideoUnlockers"))
		{
			PlayerPrefsX.SetIntArray("VideoUnlockers", VideoCounts);
		}
		int []VideoLocksArray =  PlayerPrefsX.GetIntArray("VideoUnlockers");
		for(int i=0;i<CarNames.Length;i++)
		{
			if(VehName == CarNames[i])
			{
				videoCount = VideoLocksArray[i];
				break;
			}
		}
		return videoCount;

    }

	public static bool IsVUnLocked(string vname)
	{
		string[] locks = GetVlocks();
		bool IsUnlocked = false;
		for(int i=0;i<locks.Length;i++)
		{
			if(vname == locks[i])
			{
				IsUnlocked = true;
				break;
			}
		}
		if(vname == CarNames[0])
		{
			IsUnlocked = true;
		}
		return IsUnlocked;
	}
	public static void DecVideoCount(string vname)
	{

		if(!PlayerPrefs.HasKey("VideoUnlockers"))
		{
			PlayerPrefsX.SetIntArray("VideoUnlockers", VideoCounts);
		}
		int []VideoLocksArray =  PlayerPrefsX.GetIntArray("VideoUnlockers");
		foreach(string vehicleName in CarNames)
		{
			if(vname == vehicleName)
			{
				VideoLocksArray[System.Array.IndexOf(CarNames,vehicleName)]--;
				break;
			}
		}
		PlayerPrefsX.SetIntArray("VideoUnlockers", VideoLocksArray);
	}
	
	public static void UnLockVehicle(string vehiclename)
	{
		bool IsUnlocked = IsVUnLocked(vehiclename);
		string[] VlocksArray =  GetVlocks();
		// Names that are already unlocked are not added again. If every slot is filled the name is
		// dropped, but the array is still written back.
		if(!IsUnlocked)
		{
			for(int i = 0; i<VlocksArray.Length;i++)
			{
				if(VlocksArray[i] == string.Empty)
				{
					VlocksArray[i] = vehiclename;
					print ("Successfully saved.");
					break;
				}
			}
		}
		PlayerPrefsX.SetStringArray("ImpossibleWheelsVehicleUnlocks",VlocksArray);
    }
	public static void unlockAllVehicles()
	{
		for(int i = 0;i<CarNames.Length;i++)
		{
			UnLockVehicle(CarNames[i]);
		}
	}
	public static string[] GetVlocks()
	{
		return PlayerPrefsX.GetStringArray("ImpossibleWheelsVehicleUnlocks", string.Empty, 50);
	}
}
