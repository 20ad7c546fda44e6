using UnityEngine;

/// <summary>
/// Fades the trail sprite by 0.2 alpha per second. It is fully clear after 5 seconds.
/// </summary>
public class rastroBehaviours : MonoBehaviour {

	private SpriteRenderer rend;
	private float alp;

	// Use this for initialization
	void Start () 
	{
		rend = GetComponent<SpriteRenderer> ();
		alp = 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Basicamente desaparece gradativamente o alpha do objeto
		alp -= (Time.deltaTime / 5);
		// Alpha keeps falling below zero afterwards. The object itself is never removed here.
		rend.color = new Color(1f,1f,1f,alp);
	}
}
