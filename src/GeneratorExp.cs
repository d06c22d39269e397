/*
 * Static formulas for quest and bonus experience, required energy, experience thresholds and
 * energy pool size, all simple arithmetic on levels.
 */
using UnityEngine;

public class GeneratorExp {
	
	public static int ENERGY_ON_START = 40;
	
	public static int GetExp(Quest quest) {
		return 100 + quest.level * 10 + quest.mode * 10 + quest.side * 10;
	}

	public static int GetBonusExp(int level) {
		return 50 + level * 10;
	}
	
	public static int GetRequiredEnergy(int level) {
		return level;
	}
	
	public static int GetNextExpCount(int playerLevel) {	
		if (playerLevel == 0) return 0;
		// Level 1 needs 130; above that it is (level - 1) * 180, so level 4 needs 540.
		if (playerLevel == 1) return 130;
		return (playerLevel - 1) * 180;	
	}
	
	public static int GetEnergyCount(int playerLevel) {
		return ENERGY_ON_START + playerLevel * 5; 
	}
}
