using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Button handler that moves from the selection screen to the game scene.
/// </summary>
public class ToScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnClick()
    {
        // The scene name must match one in the build settings, or loading fails.
        SceneManager.LoadScene("SampleScene");
    }
}
