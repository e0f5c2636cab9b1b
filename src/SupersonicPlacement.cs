/// <summary>
/// Holds a placement name, reward name and reward amount, set only in the constructor and read
/// through getters. ToString joins them, e.g. "Home : Coins : 10".
/// </summary>
public class SupersonicPlacement {
	string rewardName;
	int rewardAmount;
	private string placementName;

	public SupersonicPlacement(string pName, string rName, int rAmount){
		this.placementName = pName;
		this.rewardName = rName;
		this.rewardAmount = rAmount;
	}

	public string getRewardName() {
		return rewardName;
	}
	
	public int getRewardAmount() {
		return rewardAmount;
	}
	
	public string getPlacementName() {
		return placementName;
	}
	
	public override string  ToString() {
		return placementName + " : " + rewardName + " : " + rewardAmount;
	}
}
