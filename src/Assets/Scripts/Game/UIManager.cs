/*
 * Shows speed rounded with a km/h suffix, e.g. 36.4 becomes "36km/h".
 */
using TMPro;
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public TextMeshProUGUI text;

    public virtual void changeText(float speed){
        text.text = Mathf.Round(speed) + "km/h";
    }
}
