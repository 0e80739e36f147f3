/*
 * Loads the LevelSelection scene asynchronously when clicked and copies the load operation's
 * progress into a slider every frame until the load completes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ClickToLoadAsync : MonoBehaviour
{

    public Slider loadingBar;
    AsyncOperation async;

    public void ClickAsync(GameObject level)
    {
        string nameOfLevel = "LevelSelection";
        StartCoroutine(LoadLevelWithBar(nameOfLevel));
    }

    IEnumerator LoadLevelWithBar(string level)
    {
        async = Application.LoadLevelAsync(level);

        while (!async.isDone)
        {
            loadingBar.value = async.progress;

            // Waiting one frame per loop lets the slider redraw between progress reads.
            yield return null;
        }
    }

}
