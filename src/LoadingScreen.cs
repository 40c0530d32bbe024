/// <summary>
/// Loading screen.
/// Faz o efeito de tela de carregamento
/// 
/// Deve haver apenas uma tela de carregamento, por isso, quando esse script é disparado ele
/// checa se já existe outro. Caso exista destrói esse que ele copiou e usa o outro.
/// O GUITexture ocupa a tela inteira, e serve pra gente colocar uma imagem de loading por cima.
/// 
/// O show() e o hide(), como são static, podem ser chamadas de qualquer lugar: LoadingScreen.show()
/// </summary>
using UnityEngine;

public class LoadingScreen : MonoBehaviour
{
    //---------------------------------------------------
    // Variáveis
    //---------------------------------------------------
    public Texture2D texture;
    private static LoadingScreen instance;

    //---------------------------------------------------
    // Inicialização
    //---------------------------------------------------
    void Awake()
    {
        if(instance)
        {
            Destroy(gameObject);
            hide();
        }
        else
        {
            instance = this;
            gameObject.AddComponent<GUITexture>().enabled = false;
            GetComponent<GUITexture>().texture = texture;
            transform.position = new Vector3(0.5f, 0.5f, 1);
            DontDestroyOnLoad(this);
        }
    }

    void Update()
    {
        if(!Application.isLoadingLevel)
        {
            hide();
        }
    }

    //---------------------------------------------------
    // Métodos públicos
    //---------------------------------------------------
    public static void show()
    {
        if(InstanceExists() == false)
        {
            return;
        }

        instance.GetComponent<GUITexture>().enabled = true;
    }

    public static void hide()
    {
        if(InstanceExists() == false)
        {
            return;
        }

        instance.GetComponent<GUITexture>().enabled = false;
    }

    //---------------------------------------------------
    // Métodos auxiliares
    //---------------------------------------------------
    private static bool InstanceExists()
    {
        if (instance == false)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
}
