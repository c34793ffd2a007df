using UnityEngine;

/// <summary>
/// The waves of a WaveScript level: TotalWaves[i].Wave holds the enemies of wave i.
/// </summary>
[System.Serializable]
public class Array2D_Int_GameObject
{
	public WaveRow[] TotalWaves;

	[System.Serializable]
	public class WaveRow
	{
		public GameObject[] Wave;
	}
}
