using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Heart icon that dims to translucent black when the stored lives are 1 or fewer.
/// </summary>
public class life5 : MonoBehaviour { 

	public Image img;

	// Use this for initialization
	void Start () 
	{	
	}

	// Update is called once per frame
	void Update () 
	{
		// Quando não tem mais vida muda o objeto para escuro
		if(PlayerPrefs.GetInt("life", 5) <= 1)
		{
			img.color = new Color(0f,0f,0f,0.4f);
		}
	}
}
