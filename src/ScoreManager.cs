/*
 * Shows the static score in this object's Text each frame, starting from the saved "score".
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    public static int score;
    Text text;
    void Awake()
    {
        text = GetComponent<Text>();
        score = PlayerPrefs.GetInt("score");
    }

    void Update()
    {
        text.text = "Score:" + score;
    }
}
