/*
 * Fills the coin settlement labels with collected, mission and total coins; Add later raises the
 * shown total by chest coins.
 */
using UnityEngine;

public class UICoinSettlement : MonoBehaviour
{
    const string IncrementFormat = "(+{0})";
    
	public UILabel collectLabel;
	public UILabel passedLabel;
    public UILabel totalLabel;

	int total;
    
    public void Own(int collect,int missionComplete)
    {
		string collectStr = collect.ToString();
		// CoinAdd acts as a percentage, truncated: 15 on 200 collected gives 30, shown as
		// "200(+30)" and added to the saved coin count here.
		int incrementColl = (int)(GirlDispose.Instance.girlAtbs.CoinAdd * collect / 100f);
		if (incrementColl > 0)
		{
			collectStr += string.Format(IncrementFormat, incrementColl);
			Save.GetPackData().CoinCount += incrementColl;
		}
		collectLabel.text = collectStr;
		total = collect + missionComplete + incrementColl;
		if(passedLabel != null)
			passedLabel.text = missionComplete.ToString();
		totalLabel.text = total.ToString();
    }
	
	public void Add(int chestCoins)
	{
		total += chestCoins;
		totalLabel.text = total.ToString();
	}
}
