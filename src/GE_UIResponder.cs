using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TalraTia.Tech;

/// <summary>
/// Opens the asset store page of a package.
/// </summary>
public class GE_UIResponder : MonoBehaviour
{
	public string m_PackageTitle;

	public string m_TargetURL = "";

	void Start()
	{
		// An empty URL is built from the package title, once in Start.
		if (m_TargetURL.Length == 0)
		{
			//retrieve target URL from assetstore addresser
			m_TargetURL = "https://assetstore.unity.com/packages/slug/" + m_PackageTitle;
		}
	}

	void Update()
	{
	}

	public void OnButton_AssetName()
	{
		// Opens whatever URL is set at click time.
		Application.OpenURL(m_TargetURL);
	}
}
