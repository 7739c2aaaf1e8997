using UnityEngine;

/// <summary>
/// Counters live in GameData.statistics: slots 0 to 6 track quick games, 7 to 13 the other mode at
/// the same offsets plus 7, and 14 to 19 hold totals across modes, so the array needs at least 20
/// entries.
/// </summary>
public class StatisticsSystem {
	public StatisticsSystem () {
		
	}


	public static void onGameOver(bool isQuickGame) {
		if (isQuickGame) {
			GameData.statistics[0]++;
		} else {
			GameData.statistics[7]++;
		}

	}

	public static void onWinGame(bool isQuickGame) {
		if (isQuickGame) {
			GameData.statistics[1]++;
		} else {
			GameData.statistics[8]++;
		}

	}
	
	//冠军
	public static void onGetChampion() {
		GameData.statistics[19]++;

	}
	
	//硬币
	public static void onGetCoins(int count) {
		GameData.statistics[14] += count;
	}
	//跑动码数
	public static void onRunYardUpdate(bool isQuickGame, int yard) {
			// Slot 15 sums run yards from both modes before the per-mode split.
			GameData.statistics[15] += yard;
		if (isQuickGame) {
			GameData.statistics[2] += yard;
		} else {
			GameData.statistics[9] += yard;
		}

	}
	//传球码数
	public static void onPassYardUpdate(bool isQuickGame, int yard) {
		// Pass yards go into the same slots 2 and 9 as run yards, so 30 run plus 20 pass yards in
		// a quick game raise slot 2 by 50.
		if (isQuickGame) {
			GameData.statistics[2] += yard;
		} else {
			GameData.statistics[9] += yard;
		}
		
	}
	//侧躲
	public static void onJuke(bool isQuickGame) {
		// Slot 16, like 17 for spins, counts across both modes.
		GameData.statistics[16] ++;
		if (isQuickGame) {
			GameData.statistics[3]++;
		} else {
			GameData.statistics[10]++;
		}
	}
	//冲撞
	public static void onSpin(bool isQuickGame) {
		GameData.statistics[17] ++;
		if (isQuickGame) {
			GameData.statistics[4]++;
		} else {
			GameData.statistics[11]++;
		}
	}


	public static void onTackle(bool isQuickGame) {

		if (isQuickGame) {
			GameData.statistics[6] ++;
		} else {
			GameData.statistics[13] ++;
		}
	}

	//进球
	public static void onGoal(bool isQuickGame, int count) {
		if (isQuickGame) {
			GameData.statistics[5] += count;
		} else {
			GameData.statistics[12] += count;
		}
	}
	
	public static void onPass() {
		GameData.statistics[18] ++;
	}


}
