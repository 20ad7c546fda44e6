using UnityEngine;

/// <summary>
/// Retry screen. Its Start resets the stored lives to 5 before any level is chosen again.
/// </summary>
public class retryUI : MonoBehaviour {

	private AudioSource audioS;
    private string urlLULA = "http://metrics.example/acessos/?personagem=lula";
    private string urlAECIO = "http://metrics.example/acessos/?personagem=aecio";
    private string urlCUNHA = "http://metrics.example/acessos/?personagem=cunha";

	// Use this for initialization
	void Start () 
	{
		// Adiciona o som ao pressionar o botão
		audioS = GetComponent<AudioSource>();


		// Reinicia a variável de vidas
		PlayerPrefs.SetInt ("life", 5);
	}

	// Volta para o menu inicial
	public void back(){
		// The click sound can be cut off, because the level change starts before Play is called.
		Application.LoadLevel(0);

		// Som ao pressionar o botão
		if (audioS.isPlaying == false){audioS.Play();}
	}
	
    /// <summary>
    /// Uses the same level numbers as the menu: 1, 2 and 3, each followed by its own statistics
    /// request.
    /// </summary>
    public void scene1(){
		Application.LoadLevel(1);

		// Som ao pressionar o botão
		if (audioS.isPlaying == false){audioS.Play();}

        WWW www = new WWW(urlCUNHA);
    }
		
	public void scene2(){
		Application.LoadLevel(2);
		
		// Som ao pressionar o botão
		if (audioS.isPlaying == false){audioS.Play();}
        WWW www = new WWW(urlLULA);
    }
		
	public void scene3(){
		Application.LoadLevel(3);

		// Som ao pressionar o botão
		if (audioS.isPlaying == false){audioS.Play();}
        WWW www = new WWW(urlAECIO);
    }
}
