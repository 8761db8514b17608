using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Main menu. It only sets Manager.continuar before loading the battle scene, where Manager.Start
/// reads it.
/// </summary>
public class Menu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void BotonSalir()
	{
		Application.Quit();
	}
	public void BotonJugar()
	{
		Manager.continuar = false;
		SceneManager.LoadScene("SampleScene");
	}
    public void BotonContinuar()
	{
		Manager.continuar = true;
		SceneManager.LoadScene("SampleScene");
	}
}
