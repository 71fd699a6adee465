using UnityEngine;

/// <summary>
/// The values of each level: the animals' walking speed, how many walk at once (three rows, so
/// never above 3), their animation, the coins a kill pays and the kills that end the level.
/// Levels past the table keep the last row.
/// </summary>
public class LevelManager {

	public static LevelManager _instances = new LevelManager();

	public float _CurrentTargetSpeed;
	public int _CurrentNoOfDuck;
	public string _sCurrentAnimationType;
	public int _icurrentDeerAnimationSpeed;
	public int _CurrentDuckCost;
	public int _currentLevelUpLimit;

	private float[] mTargetSpeed = {2.0f, 2.5f, 3.0f, 3.5f, 4.0f};
	private int[] mNoOfDuck = {2, 2, 3, 3, 3};
	private string[] mAnimationType = {"walk", "walk", "walk", "run", "run"};
	private int[] mDeerAnimationSpeed = {1, 1, 2, 2, 3};
	private int[] mDuckCost = {10, 15, 20, 25, 30};
	private int[] mLevelUpLimit = {5, 8, 10, 12, 15};

	public void CurrentLevelData(int level){
		int i = Mathf.Clamp(level, 1, mTargetSpeed.Length) - 1;
		_CurrentTargetSpeed = mTargetSpeed[i];
		_CurrentNoOfDuck = mNoOfDuck[i];
		_sCurrentAnimationType = mAnimationType[i];
		_icurrentDeerAnimationSpeed = mDeerAnimationSpeed[i];
		_CurrentDuckCost = mDuckCost[i];
		_currentLevelUpLimit = mLevelUpLimit[i];
	}
}
