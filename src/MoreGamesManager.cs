using UnityEngine;
using UnityEngine.UI;

public class MoreGamesManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Opens the developer's store listing in the platform's default URL handler.
	/// </summary>
	public void MoreBtnClickFun()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample Studio");
	}
}
