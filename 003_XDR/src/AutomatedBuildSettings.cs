using UnityEngine;

/// <summary>
/// Settings the automated build writes into its asset (Resources/AutomatedBuildSettings): the game
/// version, "major.minor.build", that HSP and the lobby join are told.
/// </summary>
public class AutomatedBuildSettings : ScriptableObject
{
	private const string RESOURCE_PATH = "AutomatedBuildSettings";

	[SerializeField] private string _gameVersion = "1.0.0";

	private static AutomatedBuildSettings _instance;

	public static AutomatedBuildSettings Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = Resources.Load<AutomatedBuildSettings>(RESOURCE_PATH);
				if (_instance == null)
					_instance = CreateInstance<AutomatedBuildSettings>();
			}
			return _instance;
		}
	}

	public string GameVersion
	{
		get { return _gameVersion; }
	}
}
